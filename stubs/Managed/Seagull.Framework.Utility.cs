// Stand-in for the maker's framework utilities: a native window handle wrapped as a WinForms owner, the help path, the UI culture (taken from the UI_CULTURE environment variable when set) and the binding redirects (a request for any version of an assembly is answered with the loaded one of that name).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Seagull.Framework.Utility
{
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        public WindowWrapper(System.IntPtr handle) { Handle = handle; }
        public System.IntPtr Handle { get; }
    }

    public static class HelpUtility { public static string HelpPath { get; set; } }

    public static class CultureSupport
    {
        public static void UpdateCurrentUICulture()
        {
            var name = Environment.GetEnvironmentVariable("UI_CULTURE");
            if (!string.IsNullOrEmpty(name)) Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(name);
        }
    }

    public static class DllBindingRedirectsHelper
    {
        static bool installed;
        public static void InitializeForAppDomain()
        {
            if (installed) return;
            installed = true;
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == new AssemblyName(e.Name).Name);
        }
    }
}
