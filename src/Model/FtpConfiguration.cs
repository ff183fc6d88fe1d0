/*
 * Holds every setting of one FTP job: connection, folders, filter, operation, logging and mail.
 * The loader builds it with the long constructor, and the short constructor gives a new job its
 * starting values. ToString returns Name, so anything that shows the object as text shows the
 * job's name.
 */
namespace AutoFtp.Model
{
    public class FtpConfiguration : IConfiguration
    {
        public int Id { get; set; }
        public ConfigurationType Type { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// Kept in plain text here; it is encrypted only when SaveConfigurations writes it to the
        /// file.
        /// </summary>
        public string Password { get; set; }
        public string RemoteFolder { get; set; }
        public string LocalFolder { get; set; }
        public string UploadArchiveFolder { get; set; }
        public string UploadErrorFolder { get; set; }
        public string Filter { get; set; }
        public bool LogEnabled { get; set; }
        public OperationType Operation { get; set; }
        public string Name { get; set; }
        public bool UsePassive { get; set; }

        public string SuccessEmail { get; set; }
        public string ErrorMail { get; set; }
        public string EmailFrom { get; set; }
        public string EmailServer { get; set; }
        public string EmailDomain { get; set; }
        public string EmailUsername { get; set; }
        public string EmailPassword { get; set; }
        public int EmailPort { get; set; }


        /// <summary>
        /// Assigns each argument to the property of the same name. GetFtpConfiguration calls it
        /// positionally, so this parameter order is part of that call.
        /// </summary>
        public FtpConfiguration(int id, ConfigurationType type, string server, int port, string username, string password, string remoteFolder, string localFolder, string uploadArchiveFolder, string uploadErrorFolder, string filter, bool logEnabled, OperationType operation, string name, bool usePassive, string successEmail, string errorMail, string emailFrom, string emailServer, string emailDomain, string emailUsername, string emailPassword, int emailPort)
        {
            Id = id;
            Type = type;
            Server = server;
            Port = port;
            Username = username;
            Password = password;
            RemoteFolder = remoteFolder;
            LocalFolder = localFolder;
            UploadArchiveFolder = uploadArchiveFolder;
            UploadErrorFolder = uploadErrorFolder;
            Filter = filter;
            LogEnabled = logEnabled;
            Operation = operation;
            Name = name;
            UsePassive = usePassive;
            SuccessEmail = successEmail;
            ErrorMail = errorMail;
            EmailFrom = emailFrom;
            EmailServer = emailServer;
            EmailDomain = emailDomain;
            EmailUsername = emailUsername;
            EmailPassword = emailPassword;
            EmailPort = emailPort;
        }

        /// <summary>
        /// The other strings stay null, and Port, EmailPort, LogEnabled and UsePassive stay zero or
        /// false. The download treats the Filter *.* as every file.
        /// </summary>
        public FtpConfiguration(int id)
        {
            Id = id;
            Type = ConfigurationType.Ftp;
            Operation = OperationType.Download;
            Name = "New connection";
            RemoteFolder = "/";
            Filter = "*.*";
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
