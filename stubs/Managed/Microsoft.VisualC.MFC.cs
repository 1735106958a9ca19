// Stand-in for MFC's managed support: the WinForms events helper that native hosts hold by handle, and the WinForms control host.
using System.Runtime.InteropServices;

namespace Microsoft.VisualC.MFC
{
    public class CWinFormsEventsHelper { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afc { }
}
