using System;

namespace AutoFtp.Control.Logging
{
    /// <summary>
    /// A single entry read back from the file. Ordering is newest first.
    /// </summary>
    public class LogEntry : IComparable<LogEntry>
    {
        internal LogEntry(int id, DateTime dateTime, String source, String message,
                          LogEntryType type, int eventId, int category, string user, string database)
        {
            Id = id;
            Source = source;
            Message = message;
            Type = type;
            EventId = eventId;
            Category = category;
            DateTime = dateTime;
            Database = database;
            User = user;
        }

        /// <summary>
        /// Gets the identification of the log entry (internal use of LogEntry).
        /// </summary>
        /// <remarks>This is used for created the right order of the LogEntry entries</remarks>
        public int Id { get; set; }

        /// <summary>
        /// Gets the user, that generated the log-entry
        /// </summary>
        public string User { get; set; }

        /// <summary>
        /// Gets the database, that generated the log-entry
        /// </summary>
        public string Database { get; set; }

        /// <summary>
        /// Gets or sets the source (application's name).
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets the log entry's message.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the log-entry's type: Error, Information, Unknown, Warning.
        /// </summary>
        public LogEntryType Type { get; private set; }

        /// <summary>
        /// Gets the log-entry's event id.
        /// </summary>
        public int EventId { get; private set; }

        /// <summary>
        /// Gets the log entry's category.
        /// </summary>
        public int Category { get; private set; }

        /// <summary>
        /// Gets the log-entry's DateTime at which the event occured.
        /// </summary>
        public DateTime DateTime { get; private set; }

        public override string ToString()
        {
            return DateTime.ToString("yyyy-MM-dd | HH:mm") +
                   " | " + Type +
                   " | " + Message;
        }

        #region IComparable<LogEntry> Members

        /// <summary>
        /// The order is reversed so that sorting puts the newest first. Equal times then put the
        /// higher Id, meaning later in the file, first.
        /// </summary>
        public int CompareTo(LogEntry other)
        {
            if (this.DateTime != other.DateTime)
            {
                return this.DateTime.CompareTo(other.DateTime) * -1;
            }
            else
            {
                // if the dates are the same, return the entry who has the highest id
                return this.Id.CompareTo(other.Id) * -1;
            }
        }

        #endregion
    }
}
