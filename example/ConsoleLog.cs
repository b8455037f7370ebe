/*
 * Implements ILog by printing each call as one indented console line, so the example shows what
 * the libraries log; the caller's file path and line number reach LogException but are not
 * printed.
 */
using System;
using System.Runtime.CompilerServices;
using Foundation.Logging;

/// <summary>
/// Writes the libraries' log calls to the console.
/// </summary>
class ConsoleLog : ILog
{
    public void LogException(string version, Exception ex, string message = "", [CallerMemberName] string memberName = "unknown", [CallerFilePath] string filePath = "unknown", [CallerLineNumber] int lineNumber = -1)
    {
        Console.WriteLine($"  log exception ({version}, {memberName}): {message}: {ex.Message}");
    }

    /// <summary>
    /// string.Format throws FormatException if the message has more placeholders than
    /// formatArguments supplies.
    /// </summary>
    public void LogError(string version, string message, params object[] formatArguments)
    {
        Console.WriteLine($"  log error ({version}): " + string.Format(message, formatArguments));
    }

    public void LogInfo(string message, params object[] formatArguments)
    {
        Console.WriteLine("  log: " + string.Format(message, formatArguments));
    }
}
