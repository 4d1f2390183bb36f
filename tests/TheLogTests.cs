using System;
using System.Diagnostics;
using System.IO;
using Garranix.Classes;
using Xunit;

public class TheLogTests
{
    private static string Capture(Action write)
    {
        StringWriter writer = new StringWriter();
        TextWriterTraceListener listener = new TextWriterTraceListener(writer);
        Trace.Listeners.Add(listener);
        try
        {
            write();
            listener.Flush();
        }
        finally
        {
            Trace.Listeners.Remove(listener);
        }
        return writer.ToString();
    }

    [Fact]
    public void WritesSeverityAndFormattedMessage()
    {
        Assert.Equal("1disk C: full" + Environment.NewLine,
            Capture(() => TheLog.WriteLine(LogType.Warning, "disk {0} full", "C:")));
    }

    [Fact]
    public void WritesInfoAndBlankLines()
    {
        string sNewLine = Environment.NewLine;
        Assert.Equal("0ready" + sNewLine + "0" + sNewLine, Capture(() =>
        {
            TheLog.WriteLine("ready");
            TheLog.WriteLine();
        }));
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
        TraceLine copy = new TraceLine(new TraceLine(LogType.Warning, "disk full").ToString());
        Assert.Equal(LogType.Warning, copy.LogType);
        Assert.Equal("disk full", copy.Message);
    }

    [Fact]
    public void BranchesAndErrors()
    {
        Assert.Equal("0{x}" + Environment.NewLine, Capture(() => TheLog.WriteLine("{x}")));
        Assert.Throws<FormatException>(() => new TraceLine("xboom"));
        Assert.Throws<IndexOutOfRangeException>(() => new TraceLine(""));
    }
}
