/*
 * Gates log writes behind one process-wide flag, which starts on and is changed by Initialize once
 * a job's Logging setting is known.
 */
using AutoFtp.Control.Logging;

namespace AutoFtp.Control
{
    internal static class LogController
    {
        private static bool _doLogging = true;

        public static void WriteDefaultLogEntry(string text)
        {
            if (_doLogging)
            {
                Log.WriteDefaultLogEntry(text);
            }
        }

        public static void Initialize(bool logEnabled)
        {
            _doLogging = logEnabled;
        }
    }
}
