/*
 * Writes log lines through System.Diagnostics.Trace, each line being the numeric severity followed
 * directly by the message text. TraceLine builds that form and can parse it back, and
 * WriteToConsole adds a console listener so later WriteLine calls also reach the console.
 */
using System.Diagnostics;

namespace Garranix.Classes
{
    class TraceLine
    {
        public LogType LogType;
        public string Message;

        public override string ToString()
        {
            // The enum value becomes a prefix digit, e.g. Warning with "disk low" gives "1disk
            // low".
            return ((int)LogType) + Message;
        }

        public TraceLine(string sLine)
        {
            // Only the first character is read as the severity, so an empty line or a non-digit
            // first character throws.
            char chLogType = sLine[0];
            Message = sLine.Substring(1);
            LogType = (LogType)int.Parse("" + chLogType);
        }

        public TraceLine(LogType logType, string sMessage)
        {
            this.LogType = logType;
            this.Message = sMessage;
        }
    }

    static class TheLog
    {
        public static void WriteToConsole()
        {
            // Each call adds another listener, so calling it twice prints every line twice.
            Trace.Listeners.Add(new ConsoleTraceListener());
        }

        /// <summary>
        /// Formatting happens only when arguments are passed, so a plain message containing braces
        /// is written as is.
        /// </summary>
        public static void WriteLine(LogType logType, string sMessage, params object[] args)
        {
            // format input string:
            sMessage = args.Length == 0 ? sMessage : string.Format(sMessage, args);
            string sLine = new TraceLine(logType, sMessage).ToString();
            Trace.WriteLine(sLine);
        }

        public static void WriteLine()
        {
            // Produces the bare line "0", an Info entry with no text.
            Trace.WriteLine(new TraceLine(LogType.Info, "").ToString());
        }
        public static void WriteLine(string sMessage, params object[] args)
        {
            // format input string:
            sMessage = args.Length == 0 ? sMessage : string.Format(sMessage, args);
            string sLine = new TraceLine(LogType.Info, sMessage).ToString();
            Trace.WriteLine(sLine);
        }

    }

    internal enum LogType
    {
        Info,
        Warning,
        Error
    }
}
