// Stand-in for the maker's Elderix.Ftp library, which is not available: a small FTP client with
// the members that AutoFtp calls, handing the wire work to System.Net.FtpWebRequest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Elderix.Ftp
{
    public class FtpClient
    {
        private readonly string _server;
        private readonly NetworkCredential _credential;
        private readonly bool _enableSsl;
        private readonly bool _usePassive;

        /// <summary>
        /// server is a host or host:port.
        /// </summary>
        public FtpClient(string server, string username, string password, bool enableSsl, bool usePassive)
        {
            _server = server;
            _credential = new NetworkCredential(username, password);
            _enableSsl = enableSsl;
            _usePassive = usePassive;
        }

        public string CurrentDirectory { get; set; }

        public string LastError { get; private set; }

        /// <summary>
        /// Logs in and lists the current directory; false with LastError set when either fails.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                ReadResponse(CurrentDirectory, WebRequestMethods.Ftp.ListDirectory);
                return true;
            }
            catch (Exception e)
            {
                LastError = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Names of the files (not folders) in folder that match the wildcard filter; an empty
        /// filter matches all.
        /// </summary>
        public string[] ListDirectory(string folder, string filter)
        {
            var pattern = "^" + Regex.Escape(string.IsNullOrEmpty(filter) ? "*" : filter).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            // Unix listing: permissions, links, owner, group, size, month, day, time or year, name.
            return ReadResponse(folder, WebRequestMethods.Ftp.ListDirectoryDetails)
                .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => Regex.Match(line, @"^(?:\S+\s+){8}(.+)$"))
                .Where(match => match.Success && !match.Value.StartsWith("d"))
                .Select(match => match.Groups[1].Value)
                .Where(name => Regex.IsMatch(name, pattern, RegexOptions.IgnoreCase))
                .ToArray();
        }

        public void DownloadFile(string source, string destination, bool overwrite)
        {
            if (!overwrite && File.Exists(destination))
            {
                throw new IOException("The file exists: " + destination);
            }

            using (var response = Send(source, WebRequestMethods.Ftp.DownloadFile))
            using (var remote = response.GetResponseStream())
            using (var local = File.Create(destination))
            {
                remote.CopyTo(local);
            }
        }

        public void DeleteFile(string path)
        {
            Send(path, WebRequestMethods.Ftp.DeleteFile).Close();
        }

        /// <summary>
        /// Creates each missing folder of the path; a folder that exists is left as it is.
        /// </summary>
        public void CreateDirectoryIfNotExist(string folder)
        {
            var path = string.Empty;
            foreach (var part in (folder ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                path += "/" + part;
                try
                {
                    ReadResponse(path, WebRequestMethods.Ftp.ListDirectory);
                }
                catch (WebException)
                {
                    Send(path, WebRequestMethods.Ftp.MakeDirectory).Close();
                }
            }
        }

        /// <summary>
        /// Uploads localFile as remoteName into CurrentDirectory.
        /// </summary>
        public void Upload(string localFile, string remoteName)
        {
            var request = CreateRequest((CurrentDirectory ?? string.Empty).TrimEnd('/') + "/" + remoteName, WebRequestMethods.Ftp.UploadFile);
            using (var local = File.OpenRead(localFile))
            using (var remote = request.GetRequestStream())
            {
                local.CopyTo(remote);
            }
            request.GetResponse().Close();
        }

        private string ReadResponse(string path, string method)
        {
            using (var response = Send(path, method))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        private FtpWebResponse Send(string path, string method)
        {
            return (FtpWebResponse)CreateRequest(path, method).GetResponse();
        }

        private FtpWebRequest CreateRequest(string path, string method)
        {
            var segments = (path ?? string.Empty).Split('/').Select(Uri.EscapeDataString);
            var request = (FtpWebRequest)WebRequest.Create("ftp://" + _server + "/" + string.Join("/", segments).TrimStart('/'));
            request.Method = method;
            request.Credentials = _credential;
            request.EnableSsl = _enableSsl;
            request.UsePassive = _usePassive;
            request.KeepAlive = false;
            return request;
        }
    }
}
