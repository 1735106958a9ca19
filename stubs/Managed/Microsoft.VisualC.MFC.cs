// Stand-in for MFC's managed support (the WinForms control host of the native half).
using System.Runtime.InteropServices;

namespace Microsoft.VisualC.MFC
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afc { }
}
