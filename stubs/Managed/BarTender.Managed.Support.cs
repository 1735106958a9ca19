// Stand-in for the app's managed support library: the crash handler and the table paginator.
using System;

namespace BarTender.Managed.CrashDump
{
    public static class UnhandledException
    {
        internal static bool installed;
        public static void InstallUnhandledExceptionHandler()
        {
            if (installed) return;
            installed = true;
            AppDomain.CurrentDomain.UnhandledException += (s, e) => Console.Error.WriteLine("Unhandled exception: " + e.ExceptionObject);
        }
    }
}
namespace BarTender.Managed.Layout { public class TablePaginator { } }
