// Stand-in for MFC's managed support (the WinForms hosting types of the native half).
using System.Runtime.InteropServices;

namespace Microsoft.VisualC.MFC
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct fe { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct afc { }
}
