/*
 * Exercises the XML event log on its own: writing, reading and filtering entries, and archiving
 * when the entry limit is reached. It also covers a damaged file, a full file that cannot be
 * renamed, and clearing, archiving and reopening a file. Each test gets a new Log in its own
 * temporary folder, so an archive can be found as the only other file there.
 */
using System;
using System.IO;
using System.Linq;
using AutoFtp.Control.Logging;
using Xunit;

namespace AutoFtp.Tests
{
    public class LogTests
    {
        /// <summary>
        /// This is a field initializer, so xUnit's new instance per test gives each test its own
        /// empty folder and log.
        /// </summary>
        private readonly Log _log = new Log("Test log", Path.Combine(Servers.NewFolder(), "Eventlog.xml"), "Tests");

        private string[] Messages(LogFilter filter = null)
        {
            var entries = filter == null ? _log.GetEntries() : _log.GetEntries(filter);
            // The list from GetEntries is read through Count and the indexer, and the messages
            // keep its order, newest first.
            return Enumerable.Range(0, entries.Count).Select(i => entries[i].Message).ToArray();
        }

        [Fact]
        public void Entries_are_written_with_date_time_and_type_and_read_back_newest_first()
        {
            _log.WriteEntry("first");
            _log.WriteEntry("second", LogEntryType.Error);

            // A new file starts with its own "Log-file created" entry, so two writes read back as
            // three messages.
            Assert.Equal(new[] { "second", "first", "Log-file created" }, Messages());
            var entry = _log.GetEntries()[0];
            Assert.Equal(LogEntryType.Error, entry.Type);
            Assert.Equal("Tests", entry.Source);
            Assert.True((DateTime.Now - entry.DateTime).TotalMinutes < 2);
            // The file stores the date in yyyy-MM-dd form in a Date attribute.
            Assert.Contains($"Date=\"{DateTime.Now:yyyy-MM-dd}\"", File.ReadAllText(_log.Path));
        }

        [Fact]
        public void Entries_filter_by_type_date_and_source()
        {
            _log.WriteEntry("error", LogEntryType.Error);
            _log.WriteEntry("warning", LogEntryType.Warning);

            // The log holds three entries: the creation entry and these two. Turning information
            // off drops the creation entry, while Date set to today keeps all three.
            Assert.Equal(new[] { "warning", "error" }, Messages(new LogFilter { IncludeEventTypeInformation = false }));
            Assert.Empty(Messages(new LogFilter { Date = DateTime.Today.AddDays(-1) }));
            Assert.Equal(3, Messages(new LogFilter { Date = DateTime.Today }).Length);
            Assert.Empty(Messages(new LogFilter { Source = "Other" }));
        }

        [Fact]
        public void Reaching_the_limit_archives_the_file_and_keeps_the_new_entry_in_a_fresh_one()
        {
            // A limit of 3 is refused and 4 is accepted.
            Assert.Throws<LogException>(() => _log.AutoArchiveMaxLimit = 3);
            _log.AutoArchiveMaxLimit = 4;
            _log.WriteEntry("one");
            _log.WriteEntry("two");
            _log.WriteEntry("three");

            // Before this write the file holds four entries, the creation entry plus one to three,
            // which reaches the limit of 4. The write archives that file and starts a new one,
            // whose newest entries are four and then the archive notice.
            _log.WriteEntry("four");

            var archive = Directory.GetFiles(Path.GetDirectoryName(_log.Path)).Single(file => file != _log.Path);
            Assert.Contains("three", File.ReadAllText(archive));
            Assert.DoesNotContain("four", File.ReadAllText(archive));
            var messages = Messages();
            Assert.Equal("four", messages[0]);
            Assert.StartsWith("Auto-Archive due to over 4 entries", messages[1]);
            Assert.DoesNotContain("three", messages);
        }

        [Fact]
        public void A_full_file_that_cannot_be_renamed_keeps_taking_entries()
        {
            // The timestamp makes the archive's name too long to rename to.
            var log = new Log("Test log", Path.Combine(Servers.NewFolder(), new string('n', 240) + ".xml"), "Tests") { AutoArchiveMaxLimit = 4 };
            log.WriteEntry("one");
            log.WriteEntry("two");
            log.WriteEntry("three");

            log.WriteEntry("four");

            var entries = log.GetEntries();
            Assert.Equal("four", entries[0].Message);
            // The notice names an error text where an archive path would be, and four is still
            // written and read back.
            Assert.StartsWith("Previous log file is now archived to Error during archive", entries[2].Message);
        }

        [Fact]
        public void A_damaged_file_is_archived_and_a_new_one_started()
        {
            File.WriteAllText(_log.Path, "not xml");

            // Writing to a file that is not XML moves it aside unchanged, starts a new file whose
            // newest entry is a damage notice, and drops the entry being written.
            _log.WriteEntry("lost");

            var archive = Directory.GetFiles(Path.GetDirectoryName(_log.Path)).Single(file => file != _log.Path);
            Assert.Equal("not xml", File.ReadAllText(archive));
            Assert.StartsWith("Previous log file was damaged", Messages()[0]);
            Assert.DoesNotContain("lost", Messages());
        }

        [Fact]
        public void Clear_Archive_and_opening_a_log_file()
        {
            _log.WriteEntry("old");

            // Archive returns the archive file's path, and the new file's newest entry names that
            // path.
            var archive = _log.Archive();
            Assert.Contains("old", File.ReadAllText(archive));
            Assert.Equal("Previous log file is now archived to " + archive, Messages()[0]);

            _log.Clear();
            // Clear leaves only the creation entry.
            Assert.Equal(new[] { "Log-file created" }, Messages());

            Assert.Equal("Test log", Log.GetLogFromFile(_log.Path).Name);
            File.WriteAllText(archive, "not xml");
            // Opening a file that is not XML throws LogException, whereas writing to one starts a
            // new file.
            Assert.Throws<LogException>(() => Log.GetLogFromFile(archive));
        }
    }
}
