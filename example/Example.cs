/*
 * Logs three lines to the console, then parses a stored line back.
 */
#:project ../src/TheLog.csproj
using Garranix.Classes;

TheLog.WriteToConsole();
TheLog.WriteLine(LogType.Warning, "disk {0} full", "C:");
TheLog.WriteLine("ready");
TheLog.WriteLine();
TraceLine line = new TraceLine("2boom");
System.Console.WriteLine("{0}: {1}", line.LogType, line.Message);
