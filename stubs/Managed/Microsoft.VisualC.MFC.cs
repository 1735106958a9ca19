// Stand-in for MFC's managed support (the WinForms hosting types of the native half).
namespace Microsoft.VisualC.MFC { }
