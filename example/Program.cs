using System;

// Plays the native half's part at start-up: calls the Module1 start-up functions in the native program's order, one line each.
internal static class Program
{
    static readonly (string Line, Action Call)[] StartUp =
    {
        ("xun: exit handler xuo registered", Module1.xun),
        ("xup: exit handler xuq registered", Module1.xup),
        ("xhw: unhandled-exception handler installed", Module1.xhw),
    };

    static void Main()
    {
        foreach (var step in StartUp)
        {
            step.Call();
            Console.WriteLine(step.Line);
        }
    }
}
