using System;

namespace AutoFtp.Control.Logging
{
    /// <summary>
    /// The defaults leave nothing filtered out: every type is included, empty strings are
    /// wildcards, and -1 and MinValue turn those checks off.
    /// </summary>
    public class LogFilter
    {
        /// <overloads>Create one or all event-types, such as: error, warning or information. An unknown event also exist.</overloads>
        /// <summary>
        /// Create a new log-filter.
        /// </summary>
        /// <remarks>Default: Includes all event-types, source, user and eventids.</remarks>
        public LogFilter()
        {
            IncludeEventTypeError = true;
            IncludeEventTypeInformation = true;
            IncludeEventTypeUnknown = true;
            IncludeEventTypeWarning = true;
            IncludeNoValueDatabaseEntries = true;
            IncludeNoValueSourceEntries = true;
            IncludeNoValueUserEntries = true;

            Source = string.Empty;
            User = string.Empty;
            // -1 means any event id; 0 is a real id, the one used by the short WriteEntry
            // overloads.
            EventId = -1;
            Date = DateTime.MinValue;
            Database = string.Empty;
            Category = -1;
        }

        public bool IncludeEventTypeError { get; set; }

        public bool IncludeEventTypeWarning { get; set; }

        public bool IncludeEventTypeInformation { get; set; }

        public bool IncludeEventTypeUnknown { get; set; }

        /// <summary>
        /// Only the calendar day is compared. DateTime.MinValue disables the check.
        /// </summary>
        public DateTime Date { get; set; }

        public string User { get; set; }

        public string Database { get; set; }

        public string Source { get; set; }

        public int EventId { get; set; }

        public int Category { get; set; }

        public bool IncludeNoValueUserEntries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether database-entries with undefined values are added. 
        /// Default is true.
        /// </summary>
        public bool IncludeNoValueDatabaseEntries { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether source-entries with undefined values are added. 
        /// Default is true.
        /// </summary>
        public bool IncludeNoValueSourceEntries { get; set; }
    }
}
