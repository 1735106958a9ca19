// Stand-in for MFC's managed support: the WinForms events helper that native hosts hold by handle, the WinForms control host, and the hosting windows (CWinFormsControl holders) that the pages cast to CWnd.
using System.Runtime.InteropServices;

namespace Microsoft.VisualC.MFC
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xp { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xt { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct xz { }
    public class CWinFormsEventsHelper { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataValuesPageWnd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ControlHostWnd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ace { }
}
