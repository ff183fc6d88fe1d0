/*
 * Starts in one of two modes. With an argument, it runs each comma-separated configuration ID from
 * Config.xml in turn without a window, catching and logging errors per ID. With none, it opens the
 * settings window with logging on. Starting and Done are logged in both modes.
 */
using AutoFtp.Control;
using AutoFtp.Control.Logging;
using AutoFtp.Model;
using System;
using System.Linq;
using System.Windows.Forms;

namespace AutoFtp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Initialize loggin
            Log.DefaultLog = new Log("EventLog : Auto program", Application.StartupPath + System.IO.Path.DirectorySeparatorChar + @"Logs" + System.IO.Path.DirectorySeparatorChar + @"Eventlog.xml", "Eventlog");
            Log.WriteDefaultLogEntry("Starting");
            
            if (args.Length != 0)
            {
                // We got a config file argument
                var configIdSplit = args[0].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (var configIdString in configIdSplit)
                {
                    // This conversion is outside the try, so a non-numeric ID throws out of Main
                    // and skips the remaining IDs.
                    var configurationId = Convert.ToInt32(configIdString);
                    Log.WriteDefaultLogEntry(string.Format("Got a configuration ID: {0}", configurationId));

                    try
                    {
                        // The file is reloaded for every ID, so a load error is caught below and
                        // fails only this ID.
                        var configuration = ConfigurationController.GetConfigurations().FirstOrDefault(x => x.Id == configurationId);

                        if (configuration != null)
                        {
                            // Set from this job's flag before the job logs anything. Direct
                            // Log.WriteDefaultLogEntry calls bypass it and are always written.
                            LogController.Initialize(configuration.LogEnabled);
                            switch (configuration.Type)
                            {
                                case ConfigurationType.Ftp:
                                    LogController.WriteDefaultLogEntry(string.Format("Found an FTP configuration to run: {0}", configuration.Name));
                                    FtpController.Execute((FtpConfiguration)configuration);
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }
                        }
                        else
                        {
                            Log.WriteDefaultLogEntry(string.Format("No configuration for ID: {0} found. Please check the Config.xml.", configurationId));
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteException(string.Format("Error executing config with id: {0}. Exception: {1}", configurationId, ex));
                    }

                }
                
            }
            else
            {
                LogController.Initialize(true);
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Blocks until the window closes, after which Done is logged.
                Application.Run(new ConfigurationForm());
            }

            Log.WriteDefaultLogEntry("Done");
        }
    }
}
