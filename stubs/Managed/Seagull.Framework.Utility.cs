// Stand-in for the maker's framework utilities: a native window handle wrapped as a WinForms owner, the help path, the assembly's version numbers, the Wasatch printer calls (from the printer settings file; a job is dropped into the printer's port folder), the logon check (a remote session), the UI culture (taken from the UI_CULTURE environment variable when set) and the binding redirects (a request for any version of an assembly is answered with the loaded one of that name).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using Seagull.PrinterSetup.PrinterSettingsConfiguration;

namespace Seagull.Framework.Utility
{
    public class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        public WindowWrapper(System.IntPtr handle) { Handle = handle; }
        public System.IntPtr Handle { get; }
    }
    public static class HelpUtility { public static string HelpPath { get; set; } }
    public static class AssemblyInfo
    {
        static System.Version Version => typeof(AssemblyInfo).Assembly.GetName().Version;
        public static int GetAssemblyVersionNumber() => Version.Major;
        public static int GetAssemblyReleaseNumber() => Version.Minor;
        public static int GetAssemblyBuildNumber() => Version.Build;
    }
    public static class PrinterUtility
    {
        public static bool IsNativeWasatchPrinter(string printer) => PrintingFeaturesDatabase.Has(printer, null, "Wasatch");
        public static int GetNativeWasatchPrinterOptimizedBatchSize(string printer, int pageWidth, int pageHeight) => PrintingFeaturesDatabase.Find(printer, null, "Wasatch")?.BatchSize ?? 0;
        public static bool SubmitNativeWasatchPrintJob(string port, string pdf, int copies, int page, int width, int height)
        {
            if (!File.Exists(pdf) || !Directory.Exists(port) || copies < 1) return false;
            File.Copy(pdf, Path.Combine(port, $"{Path.GetFileNameWithoutExtension(pdf)}_p{page}_x{copies}.pdf"), true);
            return true;
        }
    }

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
        internal static bool installed;
        public static void InitializeForAppDomain()
        {
            if (installed) return;
            installed = true;
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) => AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == new AssemblyName(e.Name).Name);
        }
    }
}

namespace Seagull.Framework.Extensions
{
    public static class WindowsIdentityExtensions
    {
        public static bool IsLoggedOnAcrossNetwork(this WindowsIdentity identity) => System.Windows.Forms.SystemInformation.TerminalServerSession;
    }
}
