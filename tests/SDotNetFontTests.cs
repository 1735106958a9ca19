/*
 * Builds native LOGFONTW records with a helper and checks how SDotNetFont turns them into managed
 * fonts and compares them. The helper frees the record right after construction, so every test
 * relies on the font keeping its own copy of the fields.
 */
using System.Drawing;
using SimpleNativeContainer;
using Xunit;

public unsafe class SDotNetFontTests
{
    static SDotNetFont FromLogFont(string face, int height, int weight, byte italic = 0, byte underline = 0, byte strikeOut = 0)
    {
        var lf = (tagLOGFONTW*)Module1.@new((ulong)sizeof(tagLOGFONTW));
        lf->lfHeight = height; lf->lfWeight = weight; lf->lfItalic = italic; lf->lfUnderline = underline; lf->lfStrikeOut = strikeOut;
        for (int i = 0; i < face.Length; i++) lf->lfFaceName[i] = face[i];
        var font = new SDotNetFont(lf);
        Module1.free(lf);
        return font;
    }

    [Fact]
    public void ToFontConvertsPixelsAtScreenDpiAndCarriesTheStyleFlags()
    {
        var window = (ui*)Module1.@new(8);
        using (Font bold = FromLogFont("DejaVu Sans", -16, 700, italic: 1, underline: 1, strikeOut: 1).ToFont(window))
        using (Font semibold = FromLogFont("DejaVu Sans", 16, 600).ToFont(window))
        {
            // A height of -16 pixels at 96 dots per inch gives 16 × 72 / 96 = 12 points.
            Assert.Equal(12f, bold.SizeInPoints, 2);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, bold.Style);
            // Weight 700 maps to Bold, but 600 stays Regular, so Bold starts above 600.
            Assert.Equal(FontStyle.Regular, semibold.Style);
        }
        Module1.free(window);
    }

    [Fact]
    public void EqualsMatchesMicrosoftAndMsFaceNamesButNeverEmptyNames()
    {
        var microsoft = FromLogFont("Microsoft Sans Serif", -11, 400);
        // The long and short forms of the Sans Serif face name compare equal and hash alike, but
        // only at the same height.
        Assert.True(microsoft.Equals(FromLogFont("MS Sans Serif", -11, 400)));
        Assert.Equal(microsoft.GetHashCode(), FromLogFont("MS Sans Serif", -11, 400).GetHashCode());
        Assert.False(microsoft.Equals(FromLogFont("MS Sans Serif", -12, 400)));
        Assert.False(microsoft.Equals(FromLogFont("Arial", -11, 400)));
        var empty = FromLogFont("", -11, 400);
        // Two empty face names never compare equal, though an instance still equals itself.
        Assert.False(empty.Equals(FromLogFont("", -11, 400)));
        Assert.True(empty.Equals(empty));
        // The hash is the face name's string hash.
        Assert.Equal("Arial".GetHashCode(), FromLogFont("Arial", -11, 400).GetHashCode());
    }
}
