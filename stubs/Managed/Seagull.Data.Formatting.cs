// Stand-in for the maker's formatting library: the picture formatter's settings and the numeric and date-time formatters held by native pages.
namespace Seagull.Data.Formatting
{
    public enum PictureFileFormat { Bmp, Jpeg, Png }
    public enum PictureColors { Monochrome, Grayscale, Color }
    public enum PictureColorDithering { None, Diffusion }
    public enum PictureSizing { Original, FitToRectangle, Percentage }
    public class PictureTypeFormatterSettings
    {
        public PictureFileFormat PictureFormat { get; set; }
        public PictureColors PictureColors { get; set; }
        public PictureColorDithering PictureDithering { get; set; }
        public int PictureJPEGQuality { get; set; }
        public PictureSizing PictureSizing { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool PictureFitToRectangle { get; set; }
        public int PicturePercentageOfOriginalSize { get; set; }
    }
    public class NumericTypeFormatter { }
    public class DateTimeTypeFormatter { }
}
