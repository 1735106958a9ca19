// Stand-in for MFC's managed support: the native window block that a hosted WinForms control wraps.
namespace Microsoft.VisualC.MFC { [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)] internal struct ace { } }
