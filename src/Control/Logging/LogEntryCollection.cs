using System.Collections.Generic;

namespace AutoFtp.Control.Logging
{
    /// <summary>
    /// Read-only to callers outside the assembly; only this assembly fills the list.
    /// </summary>
    public class LogEntryCollection
    {
        private readonly List<LogEntry> _innerList;

        internal LogEntryCollection()
        {
            _innerList = new List<LogEntry>();
        }

        /// <summary>
        /// Gets the log-entry at the specified index.
        /// </summary>
        public LogEntry this[int index]
        {
            get { return _innerList[index]; }
        }

        /// <summary>
        /// Gets the total number of log-entries.
        /// </summary>
        public int Count
        {
            get { return _innerList.Count; }
        }

        /// <summary>
        /// Gets the inner list which holds the log-entries.
        /// </summary>
        internal List<LogEntry> InnerList
        {
            get { return _innerList; }
        }
    }
}
