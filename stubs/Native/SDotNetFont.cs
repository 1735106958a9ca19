// Stand-in for the native font and device-context calls: LOGFONTW, a device context, and GetDC/GetDeviceCaps/ReleaseDC on the screen.
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
internal unsafe struct tagLOGFONTW
{
    public int lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    public byte lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    public fixed char lfFaceName[32];
}

internal unsafe partial class Module1
{
    internal static CDC* abct(CWnd* wnd) => (CDC*)@new(8);
    internal static int abcs(CDC* dc, int index)
    {
        using (var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
            return index == 90 ? (int)g.DpiY : index == 88 ? (int)g.DpiX : 0;
    }
    internal static int abcr(CWnd* wnd, CDC* dc) { free(dc); return 1; }
}
