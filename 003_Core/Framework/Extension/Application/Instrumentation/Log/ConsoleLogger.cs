/*
 * Formats each log call as a line with a timestamp, a severity tag and the logger's name, then
 * writes it to standard output and to the Trace listeners. The exception overloads append the
 * exception's ToString after the message.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Core.Framework.Extension.Application.Instrumentation.Log
{
    /// <summary>
    /// Writes each line to the console and to the trace listeners.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        public ConsoleLogger(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public void Info(string message) => WriteLine("INFO", message);

        public void InfoException(Exception exception, string message) => WriteLine("INFO", $"{message} {exception}");

        public void Warn(string message) => WriteLine("WARN", message);

        public void Warn(Exception exception, string message) => WriteLine("WARN", $"{message} {exception}");

        public void Error(string message) => WriteLine("ERROR", message);

        public void Error(Exception exception, string message) => WriteLine("ERROR", $"{message} {exception}");

        public void DevError(string message) => WriteLine("DEVERROR", message);

        /// <summary>
        /// Virtual, so a subclass can send lines elsewhere while keeping the format that
        /// GetOutputMessage builds.
        /// </summary>
        protected virtual void WriteLine(string severity, string message)
        {
            string line = GetOutputMessage(severity, message);
            Console.WriteLine(line);
            Trace.WriteLine(line);
        }

        protected string GetOutputMessage(string severity, string message)
        {
            // Local time with milliseconds, in invariant culture. For example, a warning from a
            // logger named Net gives "14:03:07.042 [WARN] Net: message".
            string time = DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return $"{time} [{severity}] {Name}: {message}";
        }
    }
}
