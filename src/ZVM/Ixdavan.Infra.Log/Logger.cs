/*
 * Formats each log call as one standard-error line holding the local timestamp, the level, the
 * logger name and the message. Both Info overloads and Error pass through Write.
 */
using System;

namespace Ixdavan.Infra.Log
{
    /// <summary>
    /// Writes each message as one line to standard error.
    /// </summary>
    public class Logger
    {
        public Logger(string name)
        {
            m_name = name;
        }

        public void Info(FormattableString message)
        {
            Write("INFO", message.ToString(), null);
        }

        public void Info(NonFormattableString message)
        {
            Write("INFO", message.Value, null);
        }

        public void Error(Exception exception, string message)
        {
            Write("ERROR", message, exception);
        }

        private void Write(string level, string message, Exception exception)
        {
            var line = string.Format("{0:O} {1} {2} {3}", DateTime.Now, level, m_name, message);
            // An exception adds only its type and message after the line, not its stack trace or
            // inner exceptions.
            Console.Error.WriteLine(exception == null ? line : string.Format("{0} {1}: {2}", line, exception.GetType(), exception.Message));
        }

        private readonly string m_name;
    }
}
