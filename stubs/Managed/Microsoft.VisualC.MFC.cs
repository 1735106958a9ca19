// Stand-in for MFC's managed support: the WinForms events helper that native hosts hold by handle, the WinForms control host, and the hosting windows that the pages' destructors take.
using System.Runtime.InteropServices;

namespace Microsoft.VisualC.MFC
{
    public class CWinFormsEventsHelper { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct DataValuesPageWnd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ControlHostWnd { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ace { }
}
