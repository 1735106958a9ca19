using System;

// Plays the native half's part at start-up: calls the Module1 start-up functions in the native program's order, one line each.
internal static class Program
{
    static readonly (string Line, Action Call)[] StartUp =
    {
        ("zis: binding redirects installed", Module1.zis),
        ("xun: exit handler xuo registered", Module1.xun),
        ("xup: exit handler xuq registered", Module1.xup),
        ("xhw: unhandled-exception handler installed", Module1.xhw),
        ("RegisterAtExit: exit handler aicy registered", Module1.RegisterAtExit),
        ("InitRegisteredMessage1: window message registered into qcv", Module1.InitRegisteredMessage1),
        ("InitRegisteredMessage2: window message registered into qhd", Module1.InitRegisteredMessage2),
        ("InitRegisteredMessage3: window message registered into qka", Module1.InitRegisteredMessage3),
        ("InitRegisteredMessage4: window message registered into qlv", Module1.InitRegisteredMessage4),
        ("InitRegisteredMessage5: window message registered into qnn", Module1.InitRegisteredMessage5),
        ("zil: UI culture updated, compatible text rendering off", Module1.zil),
        ("zik: help path given to both help utilities", SetHelpPath),
        ("ziu: security resource released", Module1.ziu),
    };

    static unsafe void SetHelpPath()
    {
        fixed (char* path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help")) Module1.zik(path);
    }

    static void Main()
    {
        foreach (var step in StartUp)
        {
            step.Call();
            Console.WriteLine(step.Line);
        }
    }
}
