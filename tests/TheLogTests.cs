/*
 * Checks that TheLog writes each line to Trace listeners as a severity digit followed by the
 * message, and that TraceLine splits such a line back apart. Trace.Listeners is shared by the
 * whole process, so each test detaches the listener it added and later tests don't capture its
 * output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Garranix.Classes;
using Xunit;

public class TheLogTests
{
    [Fact]
    public void WritesSeverityAndFormattedMessage()
    {
        StringWriter writer = new StringWriter();
        TextWriterTraceListener listener = new TextWriterTraceListener(writer);
        Trace.Listeners.Add(listener);
        TheLog.WriteLine(LogType.Warning, "disk {0} full", "C:");
        Trace.Listeners.Remove(listener);
        // Warning is written as the digit 1 directly before the formatted text, with no separator.
        Assert.Equal("1disk C: full" + Environment.NewLine, writer.ToString());
    }

    [Fact]
    public void WritesInfoAndBlankLines()
    {
        StringWriter writer = new StringWriter();
        TextWriterTraceListener listener = new TextWriterTraceListener(writer);
        Trace.Listeners.Add(listener);
        TheLog.WriteLine("ready");
        TheLog.WriteLine();
        Trace.Listeners.Remove(listener);
        // With no severity the digit is 0, and the call without arguments still writes that
        // prefix.
        Assert.Equal("0ready" + Environment.NewLine + "0" + Environment.NewLine, writer.ToString());
    }

    [Fact]
    public void WriteToConsoleEchoesLines()
    {
        TextWriter oldOut = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try
        {
            TheLog.WriteToConsole();
            TheLog.WriteLine("echo");
        }
        finally
        {
            // Assumes WriteToConsole appended its listener last, so removing it keeps later lines
            // off the console.
            Trace.Listeners.RemoveAt(Trace.Listeners.Count - 1);
            Console.SetOut(oldOut);
        }
        Assert.Contains("0echo", writer.ToString());
    }

    [Fact]
    public void TraceLineReadsStoredLineBack()
    {
        TraceLine line = new TraceLine("2boom");
        Assert.Equal(LogType.Error, line.LogType);
        Assert.Equal("boom", line.Message);
        // Round trip: ToString of a constructed line parses back to the same severity and message.
        TraceLine copy = new TraceLine(new TraceLine(LogType.Warning, "disk full").ToString());
        Assert.Equal(LogType.Warning, copy.LogType);
        Assert.Equal("disk full", copy.Message);
    }

    [Fact]
    public void BranchesAndErrors()
    {
        StringWriter writer = new StringWriter();
        TextWriterTraceListener listener = new TextWriterTraceListener(writer);
        Trace.Listeners.Add(listener);
        TheLog.WriteLine("{x}");
        Trace.Listeners.Remove(listener);
        // Without arguments the text is written verbatim, so braces are not read as placeholders.
        Assert.Equal("0{x}" + Environment.NewLine, writer.ToString());
        // A first character that is not a digit fails to parse, and an empty string has no first
        // character.
        Assert.Throws<FormatException>(() => new TraceLine("xboom"));
        Assert.Throws<IndexOutOfRangeException>(() => new TraceLine(""));
    }
}
