/*
 * Runs a fixed table of start-up steps in order: each entry pairs a name, the call to run and a
 * reader that formats the state that call changed, and Main runs the call and then the reader
 * before moving to the next entry. Each reader runs right after its own call, so a printed line
 * shows the state as it stood at that step. The help-path step goes through a local wrapper that
 * pins a managed string so it can be passed as a char pointer.
 */
using System;
using System.Globalization;

// Plays the native half's part at start-up: calls the Module1 start-up functions in the native program's order, one line each, printing what the call left behind.
internal static class Program
{
    /// <summary>
    /// Entries run top to bottom, so a step that relies on state set by an earlier call has to stay
    /// below that call. Three entries share ExitHandlers because they read the same registration
    /// list.
    /// </summary>
    static readonly (string Name, Action Call, Func<string> LeftBehind)[] StartUp =
    {
        ("zis", Module1.zis, () => $"binding redirects installed: {Seagull.Framework.Utility.DllBindingRedirectsHelper.installed}"),
        ("xun", Module1.xun, ExitHandlers),
        ("xup", Module1.xup, ExitHandlers),
        ("xhw", Module1.xhw, () => $"unhandled-exception handler installed: {BarTender.Managed.CrashDump.UnhandledException.installed}"),
        ("RegisterAtExit", Module1.RegisterAtExit, ExitHandlers),
        ("InitRegisteredMessage1", Module1.InitRegisteredMessage1, () => $"window message id in qcv: {Module1.qcv}"),
        ("InitRegisteredMessage2", Module1.InitRegisteredMessage2, () => $"window message id in qhd: {Module1.qhd}"),
        ("InitRegisteredMessage3", Module1.InitRegisteredMessage3, () => $"window message id in qka: {Module1.qka}"),
        ("InitRegisteredMessage4", Module1.InitRegisteredMessage4, () => $"window message id in qlv: {Module1.qlv}"),
        ("InitRegisteredMessage5", Module1.InitRegisteredMessage5, () => $"window message id in qnn: {Module1.qnn}"),
        ("zil", Module1.zil, () => $"UI culture: \"{CultureInfo.CurrentUICulture.Name}\" ({CultureInfo.CurrentUICulture.DisplayName})"),
        ("zik", SetHelpPath, () => $"help path: {BarTender.Managed.HelpUtility.HelpPath} (managed), {Seagull.Framework.Utility.HelpUtility.HelpPath} (framework)"),
        ("ziu", Module1.ziu, () => $"security resource released: {Seagull.Security.Utility.ResourceReleased}"),
    };

    /// <summary>
    /// Counts Module1.exitHandlers at print time, so the lines after xun, xup and RegisterAtExit
    /// each show the running total, not what that one step added.
    /// </summary>
    static string ExitHandlers() => $"exit handlers registered: {Module1.exitHandlers.Count}";

    /// <summary>
    /// Wraps zik, which takes a char pointer rather than a string, so that the table can hold it as
    /// a plain Action.
    /// </summary>
    static unsafe void SetHelpPath()
    {
        // A base directory of C:\App\ gives C:\App\Help. The pin lasts only for this statement, so
        // the pointer is valid only while zik runs.
        fixed (char* path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help")) Module1.zik(path);
    }

    /// <summary>
    /// Nothing catches exceptions here, so a call or reader that throws ends the program, and the
    /// later steps do not run.
    /// </summary>
    static void Main()
    {
        foreach (var step in StartUp)
        {
            step.Call();
            Console.WriteLine($"{step.Name}: {step.LeftBehind()}");
        }
    }
}
