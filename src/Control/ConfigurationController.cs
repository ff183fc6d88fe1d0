/*
 * Reads and writes the job list kept in Config.xml beside the executable. GetConfigurations parses
 * every Configuration element, takes Id, Type and Logging from its attributes, and passes the
 * element to GetFtpConfiguration, which fills an FtpConfiguration from the child elements and
 * decrypts the passwords with PasswordKey. SaveConfigurations rewrites the whole file from a list,
 * using the same XmlStructure names and the same key. Load and save therefore stay in step only
 * while they share those names and that key. Only entries whose Type is Ftp are loaded; others are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AutoFtp.Model;
using Elderix.Utilities;

namespace AutoFtp.Control
{
    public class ConfigurationController
    {
        /// <summary>
        /// File name only. Load and save both combine it with Application.StartupPath, so the file
        /// sits beside the executable whatever the working directory is.
        /// </summary>
        private const string ConfigXmlFile = "Config.xml";
        /// <summary>
        /// Key for the FTP and mail passwords, from the PasswordKey setting in AutoFtp.exe.config.
        /// Changing it makes stored FTP passwords fail to decrypt, and that fails every load.
        /// </summary>
        private static readonly string PasswordKey = ConfigurationManager.AppSettings["PasswordKey"];

        /// <summary>
        /// Id, Type and Logging are attributes of the Configuration element; the rest are its child
        /// elements. Reader and writer both use these constants, so changing one changes the format
        /// in both directions. An existing file's child element under the old name is then ignored
        /// on load and keeps its default.
        /// </summary>
        private struct XmlStructure
        {
            // Root
            public const string RootTag = "Configurations";

            // Configuration
            public const string ConfigurationTag = "Configuration";
            public const string IdAttribute = "Id";
            public const string TypeAttribute = "Type";
            public const string LogginAttribute = "Logging";
            public const string Name = "Name";
            public const string Server = "Server";
            public const string Port = "Port";
            public const string Username = "Username";
            public const string Password = "Password";
            public const string RemoteFolder = "RemoteFolder";
            public const string LocalFolder = "LocalFolder";
            public const string UploadArchiveFolder = "UploadArchiveFolder";
            public const string UploadErrorFolder = "UploadErrorFolder";
            public const string Filter = "Filter";
            public const string Operation = "Operation";
            public const string UserPassive = "UserPassive";

            // Email
            public const string SuccessEmail = "SuccesesEmail";
            public const string ErrorEmail = "ErrorEmail";
            public const string EmailFrom = "EmailFrom";
            public const string EmailServer = "EmailServer";
            public const string EmailDomain = "EmailDomain";
            public const string EmailUserName = "EmailUserName";
            public const string EmailPassword = "EmailPassword";
            public const string EmailPort = "EmailPort";
        }

        /// <summary>
        /// Parses the file anew on every call, with no caching. A missing file, bad XML, a missing
        /// or non-numeric Id or Type, or a password that will not decrypt throws out of here, so
        /// one bad entry fails the whole list.
        /// </summary>
        public static List<IConfiguration> GetConfigurations()
        {
            var configurations = new List<IConfiguration>();

            // With XmlResolver null, no DTD or external entity named in the file is fetched while
            // loading.
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(System.IO.Path.Combine(Application.StartupPath, ConfigXmlFile));

            foreach (XmlNode node in doc.GetElementsByTagName(XmlStructure.ConfigurationTag))
            {
                // A missing Id makes the attribute indexer return null and .Value throw; a
                // non-number throws FormatException.
                var configId = Convert.ToInt32(node.Attributes[XmlStructure.IdAttribute].Value);

                // Default is logging if no attribute
                var logging = true;
                // A missing attribute throws NullReferenceException and anything but true or false
                // (in any case) throws FormatException. Both are swallowed here, which leaves
                // logging on.
                try
                {
                    logging = Convert.ToBoolean(node.Attributes[XmlStructure.LogginAttribute].Value);
                }
                catch
                {
                }

                // Cast without a range check. A number with no case in the switch is dropped with
                // no message.
                var type = (ConfigurationType)Convert.ToInt32(node.Attributes[XmlStructure.TypeAttribute].Value);
                switch (type)
                {
                    case ConfigurationType.Ftp:
                        configurations.Add(GetFtpConfiguration(configId, logging, type, node));
                        break;
                }
            }

            return configurations;
        }

        /// <summary>
        /// Returns one past the highest Id, so gaps are never reused: Ids 1, 2 and 5 give 6, and an
        /// empty list gives 1.
        /// </summary>
        public static int GetNextConfigurationId(List<FtpConfiguration> existing)
        {
            if (existing.Count > 0)
            {
                return existing.Max(x => x.Id) + 1;
            }

            return 1;
        }

        /// <summary>
        /// Every field starts at a default and is overwritten by each child element whose name
        /// matches a tag. A missing element keeps its default (port 21, Download, passive off,
        /// email port 0), and an unknown element, text node or comment matches no case and is
        /// ignored. A tag that appears twice is taken from its last occurrence.
        /// </summary>
        private static IConfiguration GetFtpConfiguration(int id, bool logginEnabled, ConfigurationType type, XmlNode configuration)
        {
            var name = "New configuration";
            var sever = string.Empty;
            var port = 21;
            var user = string.Empty;
            var pass = string.Empty;
            var remote = string.Empty;
            var local = string.Empty;
            var filter = string.Empty;
            var archive = string.Empty;
            var uploaderror = string.Empty;
            var operation = OperationType.Download;
            var usePassive = false;
            var successMail = string.Empty;
            var errorMail = string.Empty;
            var emailFrom = string.Empty;
            var emailServer = string.Empty;
            var emailDomain = string.Empty;
            var emailUserName = string.Empty;
            var emailPass = string.Empty;
            var emailPort = 0;


            foreach (XmlNode singleValue in configuration.ChildNodes)
            {
                switch (singleValue.Name)
                {
                    case XmlStructure.Name:
                        name = singleValue.InnerText;
                        break;
                    case XmlStructure.Server:
                        sever = singleValue.InnerText;
                        break;
                    case XmlStructure.Port:
                        // Parsed with the current culture. An empty Port element gives InnerText
                        // "", which Convert.ToInt32 rejects with FormatException; only a missing
                        // element gives 21.
                        port = Convert.ToInt32(singleValue.InnerText);
                        break;
                    case XmlStructure.Username:
                        user = singleValue.InnerText;
                        break;
                    case XmlStructure.Password:
                        try
                        {
                            // An empty element skips Decrypt and leaves the password empty,
                            // matching SaveConfigurations, which writes an empty element for an
                            // empty password.
                            if (!string.IsNullOrEmpty(singleValue.InnerText))
                            {
                                pass = Encryption.Decrypt(singleValue.InnerText, PasswordKey);
                            }
                        }
                        catch (Exception e)
                        {
                            // The inner exception's text goes into the message but is not set as
                            // InnerException.
                            throw new Exception("Could not load password: " + e);
                        }
                        break;
                    case XmlStructure.RemoteFolder:
                        remote = singleValue.InnerText;
                        break;
                    case XmlStructure.LocalFolder:
                        local = singleValue.InnerText;
                        break;
                    case XmlStructure.UploadArchiveFolder:
                        archive = singleValue.InnerText;
                        break;
                    case XmlStructure.UploadErrorFolder:
                        uploaderror = singleValue.InnerText;
                        break;
                    case XmlStructure.Filter:
                        filter = singleValue.InnerText;
                        break;
                    case XmlStructure.Operation:
                        // Cast without a range check. A number with no OperationType member passes
                        // here and is rejected later, when FtpController.Execute throws
                        // ArgumentOutOfRangeException.
                        operation = (OperationType)Convert.ToInt32(singleValue.InnerText);
                        break;
                    case XmlStructure.UserPassive:
                        // Passive mode is on only for an exact upper-case Y. Values such as "y",
                        // "true" or an empty element read as off, and SaveConfigurations writes
                        // only Y or N.
                        usePassive = singleValue.InnerText == "Y";
                        break;
                    case XmlStructure.SuccessEmail:
                        successMail = singleValue.InnerText;
                        break;
                    case XmlStructure.ErrorEmail:
                        errorMail = singleValue.InnerText;
                        break;
                    case XmlStructure.EmailFrom:
                        emailFrom = singleValue.InnerText;
                        break;
                    case XmlStructure.EmailServer:
                        emailServer = singleValue.InnerText;
                        break;
                    case XmlStructure.EmailDomain:
                        emailDomain = singleValue.InnerText;
                        break;
                    case XmlStructure.EmailUserName:
                        emailUserName = singleValue.InnerText;
                        break;
                    case XmlStructure.EmailPassword:
                        // A value that does not decrypt was saved in plain text by an earlier
                        // version, and is read as written.
                        try
                        {
                            emailPass = Encryption.Decrypt(singleValue.InnerText, PasswordKey);
                        }
                        catch
                        {
                            emailPass = singleValue.InnerText;
                        }
                        break;
                    case XmlStructure.EmailPort:
                        // As with Port, an empty element throws FormatException and a missing one
                        // leaves 0.
                        emailPort = Convert.ToInt32(singleValue.InnerText);
                        break;
                }
            }


            // Arguments are positional and many neighbours are strings, so a swap here still
            // compiles but moves values between fields.
            return new FtpConfiguration(id, type, sever, port, user, pass, remote, local, archive, uploaderror, filter, logginEnabled, operation, name, usePassive, successMail, errorMail, emailFrom, emailServer, emailDomain, emailUserName, emailPass, emailPort);
        }

        /// <summary>
        /// Overwrites Config.xml with exactly the given list, so a configuration left out of the
        /// list is removed from the file. The loader matches child elements by name, so the order
        /// written here does not matter to it.
        /// </summary>
        public static void SaveConfigurations(List<FtpConfiguration> ftpConfigurations)
        {
            // A null encoding makes XmlTextWriter write UTF-8 with no encoding attribute in the
            // declaration. The constructor creates the file, or truncates an existing one.
            var doc = new XmlTextWriter(Path.Combine(Application.StartupPath, ConfigXmlFile), null);

            doc.WriteStartDocument();
            doc.WriteStartElement(XmlStructure.RootTag);
            foreach (var configuration in ftpConfigurations)
            {
                doc.WriteStartElement(XmlStructure.ConfigurationTag);
                // Attributes
                doc.WriteAttributeString(XmlStructure.IdAttribute, configuration.Id.ToString(CultureInfo.InvariantCulture));
                // Type and Operation are written as invariant-culture integers, the form the
                // loader casts back.
                doc.WriteAttributeString(XmlStructure.TypeAttribute, Convert.ToInt32(configuration.Type).ToString(CultureInfo.InvariantCulture));
                doc.WriteAttributeString(XmlStructure.LogginAttribute, configuration.LogEnabled ? "true" : "false");

                // Values
                doc.WriteElementString(XmlStructure.Name, configuration.Name);
                doc.WriteElementString(XmlStructure.Server, configuration.Server);
                doc.WriteElementString(XmlStructure.Port, configuration.Port.ToString(CultureInfo.InvariantCulture));
                doc.WriteElementString(XmlStructure.Username, configuration.Username);
                // Encrypted only when non-empty. An empty password becomes an empty element, which
                // the loader leaves empty instead of decrypting.
                var pass = string.Empty;
                if (!string.IsNullOrEmpty(configuration.Password))
                {
                    pass = Encryption.Encrypt(configuration.Password, PasswordKey);
                }
                doc.WriteElementString(XmlStructure.Password, pass);
                doc.WriteElementString(XmlStructure.RemoteFolder, configuration.RemoteFolder);
                doc.WriteElementString(XmlStructure.LocalFolder, configuration.LocalFolder);
                doc.WriteElementString(XmlStructure.UploadArchiveFolder, configuration.UploadArchiveFolder);
                doc.WriteElementString(XmlStructure.UploadErrorFolder, configuration.UploadErrorFolder);
                doc.WriteElementString(XmlStructure.Filter, configuration.Filter);
                doc.WriteElementString(XmlStructure.Operation, Convert.ToInt32(configuration.Operation).ToString(CultureInfo.InvariantCulture));
                doc.WriteElementString(XmlStructure.UserPassive, configuration.UsePassive ? "Y" : "N");
                doc.WriteElementString(XmlStructure.SuccessEmail, configuration.SuccessEmail);
                doc.WriteElementString(XmlStructure.ErrorEmail, configuration.ErrorMail);
                doc.WriteElementString(XmlStructure.EmailFrom, configuration.EmailFrom);
                doc.WriteElementString(XmlStructure.EmailServer, configuration.EmailServer);
                doc.WriteElementString(XmlStructure.EmailDomain, configuration.EmailDomain);
                doc.WriteElementString(XmlStructure.EmailUserName, configuration.EmailUsername);
                // Same rule as the FTP password; on load, an element that does not decrypt is also
                // accepted as written.
                doc.WriteElementString(XmlStructure.EmailPassword, string.IsNullOrEmpty(configuration.EmailPassword) ? string.Empty : Encryption.Encrypt(configuration.EmailPassword, PasswordKey));
                doc.WriteElementString(XmlStructure.EmailPort, configuration.EmailPort.ToString(CultureInfo.InvariantCulture));

                doc.WriteEndElement();
            }
            doc.WriteEndElement();

            doc.WriteEndDocument();
            doc.Flush();
            doc.Close();
        }

    }
}
