// Stand-in for MFC's managed support (the WinForms hosting types of the native half).
namespace Microsoft.VisualC.MFC { [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)] internal struct ace { } }
