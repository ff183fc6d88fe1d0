/*
 * Exception raised by the log for bad settings, such as an auto-archive limit below 4, and for
 * unreadable log files; every constructor passes straight to Exception.
 */
using System;
using System.Runtime.Serialization;

namespace AutoFtp.Control.Logging
{
    public class LogException : Exception
    {
        public LogException()
        {
        }

        public LogException(string message) : base(message)
        {
        }

        public LogException(string message, Exception inner) : base(message, inner)
        {
        }

        protected LogException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
