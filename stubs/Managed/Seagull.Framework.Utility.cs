// Stand-in for the maker's framework utilities: a native window handle wrapped as a WinForms owner.
namespace Seagull.Framework.Utility
{
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        public WindowWrapper(System.IntPtr handle) { Handle = handle; }
        public System.IntPtr Handle { get; }
    }
}
