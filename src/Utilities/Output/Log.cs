/*
 * Writes console output for the CLI. Success, error and warning lines print in green, red and
 * yellow, and each restores the previous console color afterwards. Information lines print
 * plainly, and trace lines appear only when Verbose is set.
 */
using System.ComponentModel;

namespace PelbeTor.Cli.Utilities.Output;

internal static class Log
{
    /// <summary>
    /// Gates Trace output only; the other methods print regardless.
    /// </summary>
    public static bool Verbose { get; set; }

    internal static void Message(string message, bool isSuccess)
    {
        if (isSuccess) Success(message);
        else Error(message);
    }

    internal static void Success(string message)
    {
        var previousColor = Console.ForegroundColor;
        Console.ForegroundColor = ConsoleColor.Green;
        Console.WriteLine(message);
        Console.ForegroundColor = previousColor;
    }

    internal static void Error(string message)
    {
        var previousColor = Console.ForegroundColor;
        Console.ForegroundColor = ConsoleColor.Red;
        Console.WriteLine(message);
        Console.ForegroundColor = previousColor;
    }

    internal static void Warning(string operation, uint win32ErrorCode)
    {
        var previousColor = Console.ForegroundColor;
        Console.ForegroundColor = ConsoleColor.Yellow;
        // The Win32Exception built from the code supplies the system's message text for it.
        Console.WriteLine($"Win32 Error Code for {operation}: {win32ErrorCode} - {new Win32Exception((int)win32ErrorCode)}");
        Console.ForegroundColor = previousColor;
    }

    internal static void Warning(string message)
    {
        var previousColor = Console.ForegroundColor;
        Console.ForegroundColor = ConsoleColor.Yellow;
        Console.WriteLine(message);
        Console.ForegroundColor = previousColor;
    }

    internal static void Information(string? message)
    {
        // A null message prints nothing, not even an empty line.
        if (message == null) return;
        Console.WriteLine(message);
    }

    internal static void Trace(string message, bool breakLine = true)
    {
        if (!Verbose) return;

        // Passing false for breakLine lets several trace calls build one line.
        if (breakLine)
            Console.WriteLine(message);
        else
            Console.Write(message!);
    }
}
