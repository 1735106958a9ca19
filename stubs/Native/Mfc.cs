// Stand-in for MFC's base types (blank native blocks) and for the window calls, over a small table of windows that the stand-in keeps.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct AFX_MSGMAP { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CDataExchange { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct HWND__ { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagRECT { public int left, top, right, bottom; }
/// <summary>
/// Declares none of the left, top, right and bottom members that MFC's CRect takes from RECT; only
/// the 16-byte size matches.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CRect { }
/// <summary>
/// MFC's CPoint and the Win32 POINT expose x and y; this block and tagPOINT below have the 8 bytes
/// but no fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPoint { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagPOINT { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagMSG { }

internal sealed class NativeWindow
{
    public IntPtr Parent;
    public int Id;
    public uint Style;
    public string Text;
    public bool Visible = true, Enabled = true;
    public System.Windows.Forms.Control Control;
}

internal unsafe partial class Module1
{
    internal static readonly Dictionary<IntPtr, NativeWindow> windows = new Dictionary<IntPtr, NativeWindow>();
    internal static CWnd* CreateDialogItem(CWnd* parent, int id)
    {
        var w = (CWnd*)@new(64);
        windows[(IntPtr)w] = new NativeWindow { Parent = (IntPtr)parent, Id = id };
        return w;
    }
    internal static CWnd* anpk(CWnd* d, int id)
    {
        foreach (var w in windows) if (w.Value.Parent == (IntPtr)d && w.Value.Id == id) return (CWnd*)w.Key;
        return null;
    }
    internal static int anpi(CWnd* w, int cmd)
    {
        if (!windows.TryGetValue((IntPtr)w, out var s)) return 0;
        bool was = s.Visible; s.Visible = cmd != 0; return was ? 1 : 0;
    }
    internal static int anzr(CWnd* w, int enable)
    {
        if (!windows.TryGetValue((IntPtr)w, out var s)) return 0;
        bool was = s.Enabled; s.Enabled = enable != 0; return was ? 0 : 1;
    }
    internal static void anpq(CWnd* w)
    {
        if (windows.TryGetValue((IntPtr)w, out var s)) s.Control?.Dispose();
        windows.Remove((IntPtr)w);
    }
}
