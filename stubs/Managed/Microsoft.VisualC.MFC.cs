// Stand-in for MFC's managed support (the WinForms hosting types of the native half): the CWinFormsControl holders, blank native blocks that the files cast to CWnd.
using System.Runtime.InteropServices;

namespace Microsoft.VisualC.MFC
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xz { }
}
