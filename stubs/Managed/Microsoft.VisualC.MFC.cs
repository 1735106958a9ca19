// Stand-in for MFC's managed support: the WinForms events helper that native hosts hold by handle.
namespace Microsoft.VisualC.MFC { public class CWinFormsEventsHelper { } }
