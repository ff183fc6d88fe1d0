/*
 * Keeps an application event log as an XML file whose root element holds one Event element per
 * entry, each with date, time, type, source, id, category, user and database attributes and a
 * CDATA message. Every write reloads the whole file, appends one element and saves it again under
 * a lock on the instance, creating the file first when it is missing. Past a set number of events
 * the file is renamed with a timestamp and a fresh file is started, and a write that fails also
 * renames the damaged file away. Readers load the file into LogEntry objects sorted newest first
 * and can narrow them with a LogFilter, while static helpers route writes to a lazily created
 * default log.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoFtp.Control.Logging
{
    public class Log
    {
        private const string DefaultLogName = "EventLog";
        private const string DefaultLogSource = "Application";
        private const string DateFormat = "yyyy-MM-dd";
        private const string TimeFormat = "HH:mm";
        private const int DefaultAutoArchiveMaxLimit = 1000;
        
        /// <summary>
        /// The default log lives next to the executable, as EventLog.xml in the application's
        /// startup folder.
        /// </summary>
        private readonly static string DefaultLogPath = string.Format("{0}\\{1}.xml", Application.StartupPath, "EventLog");
        private static Log _defaultLog;

        /// <summary>
        /// Set while WriteEntry recovers from a failed write, so the note written into the
        /// replacement file cannot start another recovery; if that note fails too, the failure is
        /// swallowed.
        /// </summary>
        private bool _errorFailSafe;

        /// <summary>
        /// Set while auto-archiving, so the writes that it makes do not archive again when the
        /// file could not be renamed and is still full.
        /// </summary>
        private bool _autoArchiving;

        private readonly string _path;
        private string _source;
        private string _user;
        private string _database;
        /// <summary>
        /// Number of Event elements at which WriteEntry archives the file before writing; 1000
        /// unless changed through AutoArchiveMaxLimit.
        /// </summary>
        private int _autoArchiveMaxLimit;

        /// <summary>
        /// Constructor for new logs.
        /// </summary>
        public Log(string name, string path, string source)
        {
            // The file is not touched here; it is created on the first write or read, and Name
            // becomes the LogName attribute of its root element.
            Name = name;
            _path = path;
            _source = source;
            _user = string.Empty;
            _database = string.Empty;
            _autoArchiveMaxLimit = DefaultAutoArchiveMaxLimit;
        }

        /// <summary>
        /// Cnstructor for creating an instance of a new log, which already exists.
        /// </summary>
        public Log(string name, string path, string source, string database, string user)
        {
            Name = name;
            _path = path;
            _source = source;
            _user = user;
            _database = database;
            _autoArchiveMaxLimit = DefaultAutoArchiveMaxLimit;
        }

        public int AutoArchiveMaxLimit
        {
            get { return _autoArchiveMaxLimit; }

            // After an auto-archive the fresh file already holds four events: the creation note,
            // the archive note, the auto-archive note and the caller's message.
            set
            {
                // Set to one more than needed in order to recieve better results and clearer logging
                if (value <= 3)
                    throw new LogException("AutoArchiveMaxLimit cannot be below 4");

                _autoArchiveMaxLimit = value;
            }
        }

        /// <summary>
        /// Gets the name of the log.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the source (application's name).
        /// </summary>
        public string Source
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
            }
        }

        /// <summary>
        /// Gets or sets the database, that generated entry.
        /// </summary>
        public string Database
        {
            get { return _database; }
            set { _database = value; }
        }

        /// <summary>
        /// Gets or sets the user, that generated entry
        /// </summary>
        public string User
        {
            get { return _user; }
            set { _user = value; }
        }

        /// <summary>
        /// Deletes the file and recreates it at once, so afterwards the log holds the single
        /// "Log-file created" event instead of being absent.
        /// </summary>
        public void Clear()
        {
            File.Delete(Path);
            InitializeLog();
        }

        /// <summary>
        /// Renames the current file to a timestamped name, starts a new file and records the
        /// archive name in it; returns that name. When the rename threw, it returns ArchiveFile's
        /// error text instead, the new-file step finds the old file still present, and the note is
        /// appended to the old file.
        /// </summary>
        public string Archive()
        {
            string archiveFile = ArchiveFile();

            // We sleep shortly, to ensure that the file is actually deleted,
            // and that the file can thus be recreated with the same name, 
            // which was the initial log file name.
            Thread.Sleep(100);

            InitializeLog();
            WriteEntry("Previous log file is now archived to " + archiveFile);

            return archiveFile;
        }

        /// <overloads>Writes an entry.</overloads>
        /// <summary>
        /// Writes an entry.
        /// </summary>
        public void WriteEntry(string message)
        {
            // The shorter overloads use 0 for eventId and category, and Information as the type
            // when none is given.
            WriteEntry(message, LogEntryType.Information, 0, 0);
        }

        /// <summary>
        /// Writes an entry.
        /// </summary>
        /// <param name="message">The log-entry's message.</param>
        /// <param name="type">The log-entry's type: Error, Information, Warning or Unknown.</param>
        public void WriteEntry(string message, LogEntryType type)
        {
            WriteEntry(message, type, 0, 0);
        }

        /// <summary>
        /// Writes an entry.
        /// </summary>
        /// <param name="message">The log-entry's message.</param>
        /// <param name="type">The log-entry's type: Error, Information, Warning or Unknown.</param>
        /// <param name="eventId">the log-entry's event id.</param>
        public void WriteEntry(string message, LogEntryType type, int eventId)
        {
            WriteEntry(message, type, eventId, 0);
        }

        /// <summary>
        /// Writes an entry.
        /// </summary>
        /// <param name="message">The log-entry's message.</param>
        /// <param name="type">The log-entry's type: Error, Information, Warning or Unknown.</param>
        /// <param name="eventId">The log-entry's event id.</param>
        /// <param name="category">The log-entry's category.</param>
        public void WriteEntry(string message, LogEntryType type, int eventId, int category)
        {
            // The lock on this instance also serializes with GetEntries; because it is re-entrant
            // on one thread, InitializeLog and the archive and recovery paths can call WriteEntry
            // recursively without deadlock.
            lock (this)
            {
                try
                {
                    // When the file is missing, this creates it and writes "Log-file created"
                    // through a nested WriteEntry, whose own InitializeLog then finds the file and
                    // returns, so a first write yields two events.
                    InitializeLog();
                    DateTime date = DateTime.Now;

                    var xmlDataDoc = new XmlDataDocument();
                    // A null resolver keeps Load from fetching external DTDs or entities named in
                    // the file.
                    xmlDataDoc.XmlResolver = null;
                    xmlDataDoc.Load(Path);

                    // Counts Event elements anywhere in the document; with the default limit of
                    // 1000, a file already holding 1000 events is archived before this message is
                    // written, and the message lands in the new file.
                    if (xmlDataDoc.GetElementsByTagName(LogXmlStructure.Events.Event.Uid).Count >= _autoArchiveMaxLimit &&
                        _autoArchiveMaxLimit > 0 && !_autoArchiving)
                    {
                        // The recursive calls run in a new file that holds only a few events, or,
                        // when the rename failed, are added to the full file without archiving
                        // again. The lock is re-entrant on the same thread.
                        _autoArchiving = true;
                        try
                        {
                            this.Archive();
                            this.WriteEntry("Auto-Archive due to over " + _autoArchiveMaxLimit + " entries. Please see previous log");
                            this.WriteEntry(message, type, eventId, category);
                        }
                        finally
                        {
                            // Reset in finally so a thrown archive step does not leave
                            // auto-archiving switched off for later writes.
                            _autoArchiving = false;
                        }
                        // The append below is skipped, since the recursive call has already
                        // written the message.
                        return;
                    }

                    XmlAttribute logAttributeDate = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttDate);
                    // Time is kept to the minute only, so entries written within one minute share
                    // a timestamp and GetEntries orders them by position instead.
                    logAttributeDate.Value = date.ToString(DateFormat);

                    XmlAttribute logAttributeTime = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttTime);
                    logAttributeTime.Value = date.ToString(TimeFormat);

                    XmlAttribute logAttributeEventType = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttType);
                    logAttributeEventType.Value = type.ToString();

                    XmlAttribute logAttributeSource = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttSource);
                    logAttributeSource.Value = _source;

                    XmlAttribute logAttribEventId = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttEventId);
                    logAttribEventId.Value = eventId.ToString();

                    XmlAttribute logAttribCategory = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttCategory);
                    logAttribCategory.Value = category.ToString();

                    XmlAttribute logAttributeUser = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttUser);
                    logAttributeUser.Value = _user;

                    XmlAttribute logAttribDatabase = xmlDataDoc.CreateAttribute(LogXmlStructure.Events.Event.AttDatabase);
                    logAttribDatabase.Value = _database;

                    XmlElement elementEvent = xmlDataDoc.CreateElement(LogXmlStructure.Events.Event.Uid);
                    XmlElement elementData = xmlDataDoc.CreateElement(LogXmlStructure.Events.Event.Message.Uid);

                    // The message goes into a CDATA section, so characters such as < and & are
                    // stored without escaping.
                    XmlCDataSection dataSection = xmlDataDoc.CreateCDataSection(message);

                    // Add attributed to the event element.
                    elementEvent.Attributes.Append(logAttributeDate);
                    elementEvent.Attributes.Append(logAttributeTime);
                    elementEvent.Attributes.Append(logAttributeEventType);
                    elementEvent.Attributes.Append(logAttributeSource);
                    elementEvent.Attributes.Append(logAttribEventId);
                    elementEvent.Attributes.Append(logAttribCategory);
                    elementEvent.Attributes.Append(logAttribDatabase);
                    elementEvent.Attributes.Append(logAttributeUser);

                    // Add the log data element
                    elementData.AppendChild(dataSection);
                    elementEvent.AppendChild(elementData);

                    // Insert the element-event into the xml log-file.
                    if (xmlDataDoc.DocumentElement != null)
                        xmlDataDoc.DocumentElement.AppendChild(elementEvent);

                    // Saving is tried up to three times, 100 ms apart, to get past the file being
                    // briefly held elsewhere; a third XmlException is rethrown with the prefix
                    // "Unable to write to log", and any failure lands in the outer catch.
                    try
                    {
                        xmlDataDoc.Save(Path);
                    }
                    catch
                    {
                        Thread.Sleep(100);
                        try
                        {
                            xmlDataDoc.Save(Path);
                        }
                        catch
                        {
                            Thread.Sleep(100);

                            try
                            {
                                xmlDataDoc.Save(Path);
                            }
                            catch (XmlException ex)
                            {
                                throw new XmlException("Unable to write to log: " + ex.Message);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure above, from loading a corrupt file to a save that kept failing,
                    // moves the file aside and starts a new one whose first events explain why;
                    // the message being written is not recorded.
                    if (!_errorFailSafe)
                    {
                        _errorFailSafe = true;

                        try
                        {
                            // When the rename throws, archiveFile holds error text rather than a
                            // path, and the old file stays in place.
                            string archiveFile = ArchiveFile();

                            InitializeLog();
                            WriteEntry(
                                "Previous log file was damaged (" + ex + ")." + Environment.NewLine +
                                "A copy of the file was taken (" + archiveFile + "), " +
                                "and this new log-file was created. Please note that the event that caused the error was not written to the eventlog.");
                        }
                        finally
                        {
                            _errorFailSafe = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the archive name by inserting a local timestamp before the extension, so
        /// logs\EventLog.xml becomes logs\EventLog.&lt;yyyyMMdd-HHmmss-fff&gt;.xml, then moves the
        /// file there if it exists; a missing file still yields the name. Exceptions are not thrown
        /// but returned as text beginning "Error during archive of file:".
        /// </summary>
        private string ArchiveFile()
        {
            try
            {
                string folder = System.IO.Path.GetDirectoryName(Path);
                // The backslash is added only when there is a folder, so a bare name such as
                // EventLog.xml gives an archive in the current folder.
                if (!string.IsNullOrEmpty(folder))
                    folder += "\\";

                string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(Path);
                string extension = System.IO.Path.GetExtension(Path);

                string archiveFile = folder +
                                     fileNameWithoutExtension +
                                     "." +
                                     DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") +
                                     extension;

                if (File.Exists(Path))
                {
                    File.Move(Path, archiveFile);
                }

                return archiveFile;
            }
            catch (Exception ex)
            {
                return "Error during archive of file: " + ex;
            }
        }

        /// <summary>
        /// Makes sure the folder and file exist: creates a missing directory, and when the file is
        /// absent writes a UTF-8 document with an empty root carrying LogName, then logs its
        /// creation. It returns at once when the file exists, whatever that file contains.
        /// </summary>
        private void InitializeLog()
        {
            string file = this.Path;

            var directory = System.IO.Path.GetDirectoryName(file);
            // An empty directory comes from a bare file name and means the current folder, so
            // nothing is created.
            if (directory != null && (!Directory.Exists(directory) && directory != string.Empty))
            {
                Directory.CreateDirectory(directory);
            }

            if (File.Exists(file))
            {
                return;
            }

            var writer = new XmlTextWriter(file,
                                                    Encoding.UTF8);
            writer.WriteStartDocument();
            writer.WriteStartElement(LogXmlStructure.Events.Uid);
            writer.WriteAttributeString(LogXmlStructure.Events.AttLogName, Name);

            // WriteEndDocument closes the still-open root element before the writer is closed.
            writer.WriteEndDocument();
            writer.Close();

            // Write the first entry - indicating that the log-file now exists.
            WriteEntry("Log-file created");
        }

        /// <summary>
        /// Reads every Event into a LogEntry whose Id is its position in the file, then sorts with
        /// LogEntry.CompareTo: newest timestamp first, and for equal timestamps the higher Id
        /// first. Two events written in the same minute at positions 3 and 4 come out as 4, then 3.
        /// </summary>
        public LogEntryCollection GetEntries()
        {
            var entries = new LogEntryCollection();
            var xmlDataDoc = new XmlDataDocument();
            xmlDataDoc.XmlResolver = null;
            // The same lock as WriteEntry, so a write on another thread is never read half saved.
            lock (this)
            {
                // Creating the file when it is missing means a fresh log reads back as its single
                // creation event rather than a missing-file error.
                InitializeLog();
                xmlDataDoc.Load(Path);
            }

            // Parsing works on the loaded copy outside the lock, so writers are not held up by it.
            XmlNodeList list = xmlDataDoc.GetElementsByTagName(LogXmlStructure.Events.Event.Uid);

            for (var i = 0; i < list.Count; i++)
            {
                XmlNode node = list[i];
                
                // The Event's InnerText is the CDATA message, since the Message element is its
                // only content.
                var message = node.InnerText;

                var date = string.Empty;
                var time = string.Empty;
                var source = string.Empty;
                var type = string.Empty;
                var user = string.Empty;
                var database = string.Empty;

                // Event id and category stay 0 when absent or not numeric, because TryParse sets 0
                // on failure.
                var eventId = 0;
                var category = 0;

                if (node.Attributes != null)
                    for (int x = 0; x < node.Attributes.Count; x++)
                    {
                        switch (node.Attributes[x].Name)
                        {
                            case LogXmlStructure.Events.Event.AttDate:
                                date += node.Attributes[x].Value;
                                break;

                            case LogXmlStructure.Events.Event.AttTime:
                                time += node.Attributes[x].Value;
                                break;

                            case LogXmlStructure.Events.Event.AttSource:
                                source = node.Attributes[x].Value;
                                break;

                            case LogXmlStructure.Events.Event.AttType:
                                type = node.Attributes[x].Value;
                                break;

                            case LogXmlStructure.Events.Event.AttEventId:
                                int.TryParse(node.Attributes[x].Value, out eventId);
                                break;

                            case LogXmlStructure.Events.Event.AttCategory:
                                int.TryParse(node.Attributes[x].Value, out category);
                                break;

                            case LogXmlStructure.Events.Event.AttUser:
                                user = node.Attributes[x].Value;
                                break;

                            case LogXmlStructure.Events.Event.AttDatabase:
                                database = node.Attributes[x].Value;
                                break;
                        }
                    }

                DateTime eventDateTime;

                // Date and time text are joined and parsed against the joined format
                // yyyy-MM-ddHH:mm; a missing or malformed part leaves DateTime.MinValue, which
                // sorts such entries last.
                DateTime.TryParseExact(date + time,
                                       DateFormat + TimeFormat,
                                       CultureInfo.InvariantCulture,
                                       DateTimeStyles.None,
                                       out eventDateTime);

                var entryType = LogEntryType.Unknown;
                // IsDefined matches names exactly, so only Error, Information, Warning or Unknown
                // as written by type.ToString() map to their value; anything else, including other
                // casing, becomes Unknown.
                if (Enum.IsDefined(typeof (LogEntryType), type))
                {
                    entryType = (LogEntryType) Enum.Parse(typeof (LogEntryType), type, true);
                }

                var logEntry = new LogEntry(i,
                                                     eventDateTime,
                                                     source,
                                                     message,
                                                     entryType,
                                                     eventId,
                                                     category,
                                                     user,
                                                     database);
                entries.InnerList.Add(logEntry);
            }

            entries.InnerList.Sort();

            return entries;
        }

        /// <summary>
        /// Applies the filter to the sorted list and keeps its order. Empty user, database or
        /// source strings, DateTime.MinValue, and -1 for category or event id each mean no
        /// restriction on that field.
        /// </summary>
        public LogEntryCollection GetEntries(LogFilter filter)
        {
            LogEntryCollection entries = GetEntries();
            var filteredEntries = new LogEntryCollection();
            for (var i = 0; i < entries.Count; i++)
            {
                LogEntry entry = entries[i];

                // Match date
                if (filter.Date != DateTime.MinValue)
                {
                    // Only the day part is compared, so any time on the filter's date matches.
                    if (entry.DateTime.Date != filter.Date.Date)
                        continue;
                }

                // Match User
                if (filter.User != string.Empty)
                {
                    // An entry with no user passes a user filter only when
                    // IncludeNoValueUserEntries is set; with User "svc" and otherwise default
                    // settings, entries from "svc" and entries with no user are kept. The database
                    // and source checks below follow the same rule.
                    if (entry.User == string.Empty)
                    {
                        if (!filter.IncludeNoValueUserEntries)
                            continue;
                    }
                    else
                    {
                        if (entry.User != filter.User)
                            continue;
                    }
                }

                // Match Database
                if (filter.Database != string.Empty)
                {
                    if (entry.Database == string.Empty)
                    {
                        if (!filter.IncludeNoValueDatabaseEntries)
                            continue;
                    }
                    else
                    {
                        if (entry.Database != filter.Database)
                            continue;
                    }
                }

                // Match Source
                if (filter.Source != string.Empty)
                {
                    if (entry.Source == string.Empty)
                    {
                        if (!filter.IncludeNoValueSourceEntries)
                            continue;
                    }
                    else
                    {
                        if (entry.Source != filter.Source)
                            continue;
                    }
                }

                // Match Category & Eventid
                if (filter.Category == -1 || entry.Category == filter.Category)
                {
                    if (filter.EventId == -1 || entry.EventId == filter.EventId)
                    {
                        // Each of the four named types is kept only when its Include flag is set;
                        // any other value passes unconditionally.
                        switch (entry.Type)
                        {
                            case LogEntryType.Error:
                                if (filter.IncludeEventTypeError)
                                    filteredEntries.InnerList.Add(entry);
                                break;

                            case LogEntryType.Information:
                                if (filter.IncludeEventTypeInformation)
                                    filteredEntries.InnerList.Add(entry);
                                break;

                            case LogEntryType.Warning:
                                if (filter.IncludeEventTypeWarning)
                                    filteredEntries.InnerList.Add(entry);
                                break;

                            case LogEntryType.Unknown:
                                if (filter.IncludeEventTypeUnknown)
                                    filteredEntries.InnerList.Add(entry);
                                break;

                            default:
                                filteredEntries.InnerList.Add(entry);
                                break;
                        }
                    }
                }
            }

            return filteredEntries;
        }

        /// <summary>
        /// Gets a reference to the actual log-file; including folder, name and extension.
        /// </summary>
        public string Path
        {
            get { return _path; }
        }

        public static Log DefaultLog
        {
            // Created on first use with name EventLog and source Application; the setter lets
            // callers replace it with another log.
            get { return _defaultLog ?? (_defaultLog = new Log(DefaultLogName, DefaultLogPath, DefaultLogSource)); }
            set { _defaultLog = value; }
        }

        /// <summary>
        /// Writes an entry to the default log. Same as calling Log.DefaultLog.WriteEntry(message)
        /// </summary>
        public static void WriteDefaultLogEntry(string message)
        {
            // Only this single-argument helper checks the OnlyLogErrors setting; the overloads
            // that take a type write every time.
            if(!GeneralConfigController.GetConfig().OnlyLogErrors)
                DefaultLog.WriteEntry(message);
        }

        public static void WriteException(string message)
        {
            // Writes an Information entry without the OnlyLogErrors check made by
            // WriteDefaultLogEntry(string).
            DefaultLog.WriteEntry(message);
        }

        public static void WriteDefaultLogEntry(string message, LogEntryType type)
        {
            DefaultLog.WriteEntry(message, type);
        }

        public static void WriteDefaultLogEntry(string message, LogEntryType type, int eventId)
        {
            DefaultLog.WriteEntry(message, type, eventId);
        }

        public static void WriteDefaultLogEntry(string message, LogEntryType type, int eventId, int category)
        {
            DefaultLog.WriteEntry(message, type, eventId, category);
        }

        /// <summary>
        /// Opens an existing log by reading the LogName attribute of its root; the returned log has
        /// an empty source, so entries it writes carry none. Only malformed XML is turned into a
        /// LogException, which has no message.
        /// </summary>
        public static Log GetLogFromFile(string path)
        {
            try
            {
                var xmlDataDoc = new XmlDataDocument();
                xmlDataDoc.XmlResolver = null;
                xmlDataDoc.Load(path);

                var name = xmlDataDoc.DocumentElement.Attributes[LogXmlStructure.Events.AttLogName].Value;

                return new Log(name, path, string.Empty);
            }
            catch (XmlException)
            {
                throw new LogException();
            }
        }
    }
}
