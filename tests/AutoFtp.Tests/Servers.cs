/*
 * Shared fixture for the Servers collection. One instance starts two pyftpdlib servers on the same
 * root, one writable and one read-only, plus an aiosmtpd server that stores mail in a maildir. All
 * three run as python3 processes on loopback ports. The helpers build remote folders on disk, make
 * jobs aimed at these servers, run the program's entry by reflection, read the event log and drain
 * mail. Dispose kills the servers and removes the files the program leaves in its startup folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AutoFtp.Control;
using AutoFtp.Control.Logging;
using AutoFtp.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoFtp.Tests
{
    /// <summary>
    /// Classes marked [Collection("Servers")] use this name, so xUnit makes one Servers for all of
    /// them and disposes it after the last.
    /// </summary>
    [CollectionDefinition("Servers")]
    public class ServersCollection : ICollectionFixture<Servers>
    {
    }

    /// <summary>
    /// A read-write and a read-only FTP server (pyftpdlib) and an SMTP server (aiosmtpd, saving
    /// to a maildir) on 127.0.0.1, started once for all tests, and the helpers the tests share.
    /// </summary>
    public class Servers : IDisposable
    {
        /// <summary>
        /// This is the root served by both FTP servers; a remote path such as /x is FtpRoot/x on
        /// disk.
        /// </summary>
        public readonly string FtpRoot = NewFolder();
        public readonly int FtpPort = FreePort();
        public readonly int ReadOnlyFtpPort = FreePort();
        private readonly int _smtpPort = FreePort();
        /// <summary>
        /// Only the parent folder is created here, which is why TakeMails checks that the maildir's
        /// new folder exists.
        /// </summary>
        private readonly string _mailDir = Path.Combine(NewFolder(), "mail");
        private readonly List<Process> _servers = new List<Process>();

        public Servers()
        {
            // -w grants write access. The next server serves the same root without it, and both
            // accept the user and password that Job puts in every job.
            Start(FtpPort, $"-m pyftpdlib -i 127.0.0.1 -p {FtpPort} -w -d {FtpRoot} -u user -P secret");
            Start(ReadOnlyFtpPort, $"-m pyftpdlib -i 127.0.0.1 -p {ReadOnlyFtpPort} -d {FtpRoot} -u user -P secret");
            Start(_smtpPort, $"-m aiosmtpd -n -l 127.0.0.1:{_smtpPort} -c aiosmtpd.handlers.Mailbox {_mailDir}");
            // Gives Log.DefaultLog a file of its own before any test runs; LogText reads whatever
            // file DefaultLog points to.
            Log.DefaultLog = new Log("Tests", Path.Combine(NewFolder(), "Eventlog.xml"), "Tests");
        }

        public static string NewFolder()
        {
            // The N format gives 32 hex digits without dashes, so each folder name is unique.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "autoftp-" + Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>
        /// A new remote folder holding the named files, each with its name as content.
        /// </summary>
        public string RemoteFolder(params string[] files)
        {
            // The leading slash makes the name an FTP path from the server root, and it lets Local
            // append the name to FtpRoot.
            var name = "/" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Local(name));
            foreach (var file in files)
            {
                // Each file's content is its own name, so tests can check that the bytes came
                // through.
                File.WriteAllText(Path.Combine(Local(name), file), file);
            }

            return name;
        }

        /// <summary>
        /// The server's own path of a remote folder.
        /// </summary>
        public string Local(string remoteFolder)
        {
            return FtpRoot + remoteFolder;
        }

        public FtpConfiguration Job(int id, OperationType operation, string localFolder, string remoteFolder, int? ftpPort = null)
        {
            // The server string carries host:port, so the ftpPort argument can aim a job at the
            // read-only server. The last argument is the fixture's SMTP port.
            return new FtpConfiguration(id, ConfigurationType.Ftp, "127.0.0.1:" + (ftpPort ?? FtpPort), 21, "user", "secret", remoteFolder, localFolder,
                NewFolder(), NewFolder(), "*.*", true, operation, "Job " + id, true, "ok@example.com", "err@example.com", "auto@example.com",
                "127.0.0.1", string.Empty, string.Empty, string.Empty, _smtpPort);
        }

        /// <summary>
        /// The mails received since the last call, each as its raw text.
        /// </summary>
        public List<string> TakeMails()
        {
            var folder = Path.Combine(_mailDir, "new");
            // Before the first mail arrives, the maildir's new folder may be missing, which gives
            // no mails.
            var files = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            var mails = files.Select(File.ReadAllText).ToList();
            // Deleting what was read means the next call returns only later mail.
            Array.ForEach(files, File.Delete);
            return mails;
        }

        public static string LogText()
        {
            // Returns an empty string when the file doesn't exist, so a Contains check fails
            // rather than throwing.
            return File.Exists(Log.DefaultLog.Path) ? File.ReadAllText(Log.DefaultLog.Path) : string.Empty;
        }

        /// <summary>
        /// Runs the program's entry with these arguments, after starting a fresh event log.
        /// </summary>
        public static void RunProgram(params string[] args)
        {
            var logs = Path.Combine(Application.StartupPath, "Logs");
            if (Directory.Exists(logs))
            {
                // Deleting the Logs folder under the startup folder gives each run a fresh event
                // log, so log checks see only this run.
                Directory.Delete(logs, true);
            }

            try
            {
                // Main is static and not public, so it is found by reflection through the assembly
                // that holds ConfigurationForm.
                typeof(ConfigurationForm).Assembly.GetType("AutoFtp.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                // Invoke wraps whatever Main throws; rethrowing the inner exception lets tests
                // assert its own type, such as FormatException.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Runs action and answers each dialog it opens by clicking the button named answer; a
        /// folder dialog first selects the home folder. Returns the messages shown.
        /// </summary>
        public static List<string> Answer(string answer, Action action)
        {
            var messages = new List<string>();
            // A Windows Forms timer ticks on the thread's message loop, so it fires every 200 ms
            // while a modal dialog opened by action pumps messages on this thread.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // ToArray copies the open modal forms first, because clicking a button closes a
                // form and changes OpenForms.
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                {
                    // A message box's text is read from its private msgbox_text field when the
                    // type has one; other dialogs give their title.
                    messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(dialog) ?? dialog.Text);
                    var tree = Controls(dialog).OfType<TreeView>().FirstOrDefault();
                    if (tree != null)
                    {
                        // For a folder dialog, selects the first child of the tree's first node
                        // before the answer is clicked.
                        tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    }

                    // First throws when the dialog has no button with this text.
                    Controls(dialog).OfType<Button>().First(button => button.Text == answer).PerformClick();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }

            return messages;
        }

        private static IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control parent)
        {
            // Walks depth first: each child, then all of its descendants.
            return parent.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));
        }

        private static int FreePort()
        {
            // Port 0 lets the system choose a free port; the port is read and the listener stopped
            // so that a server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private void Start(int port, string arguments)
        {
            var server = Process.Start(new ProcessStartInfo("/usr/bin/python3", arguments) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
            // Reading both redirected streams keeps the pipes from filling, which would block the
            // server when it writes.
            server.BeginErrorReadLine();
            server.BeginOutputReadLine();
            _servers.Add(server);
            // Polls every 100 ms until the port accepts a connection. The filter catches tries 0
            // to 99, so the 101st failure, about ten seconds in, escapes and fails the fixture.
            for (var tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            // Kills each server process started in the constructor.
            _servers.ForEach(server => server.Kill());
            foreach (var file in new[] { "Config.xml", "GeneralConfig.xml", "Logs" }.Select(name => Path.Combine(Application.StartupPath, name)))
            {
                // Logs is a folder and is deleted with its contents; the other two are files.
                // File.Delete on a path that no longer exists does nothing.
                if (Directory.Exists(file))
                {
                    Directory.Delete(file, true);
                }

                File.Delete(file);
            }
        }
    }
}
