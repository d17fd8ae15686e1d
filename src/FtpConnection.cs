using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

namespace ELVELIA {
    /// <summary>
    /// Passive-mode FTP client on one control connection; each transfer opens its own data
    /// connection. Open only connects, so a command before Login gets the server's refusal.
    /// An error reply or a broken connection throws and leaves its text in LastError.
    /// </summary>
    public class FtpConnection {
        public enum FtpFileTransferType { Ascii, Binary }

        public delegate void ProgressDelegate(int countBytes);
        public delegate void GotFileSizeDelegate(int size);
        public event ProgressDelegate Progress;
        public event GotFileSizeDelegate GotFileSize;

        private TcpClient _client;
        private NetworkStream _stream;
        private StreamReader _reader;

        public string LastError { get; private set; }

        public bool Open(string host) {
            try {
                _client = new TcpClient(host, 21);
                _stream = _client.GetStream();
                _reader = new StreamReader(_stream, Encoding.Default);
                ReadReply();
                return true;
            }
            catch (Exception ex) {
                LastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// PASS is sent only when the server asks for it with 331.
        /// </summary>
        public bool Login(string user, string password) {
            try {
                if (Command("USER " + user).StartsWith("331")) {
                    Command("PASS " + password);
                }
                return true;
            }
            catch {
                return false;
            }
        }

        public void Close() {
            try {
                Command("QUIT");
            }
            finally {
                _client.Close();
            }
        }

        public void SendCommand(string command) {
            Command(command);
        }

        /// <summary>
        /// The path is the text between the quotes of the 257 reply, doubled quotes undone.
        /// </summary>
        public string GetCurrentDirectory() {
            string reply = Command("PWD");
            int start = reply.IndexOf('"') + 1;
            return reply.Substring(start, reply.LastIndexOf('"') - start).Replace("\"\"", "\"");
        }

        public void SetCurrentDirectory(string dir) {
            Command("CWD " + dir);
        }

        public void MakeDir(string dir) {
            Command("MKD " + dir);
        }

        public void DeleteFile(string remoteName) {
            Command("DELE " + remoteName);
        }

        /// <summary>
        /// Lines that FtpDirEntry cannot read (such as "total 12") are left out.
        /// </summary>
        public List<FtpDirEntry> Dir() {
            MemoryStream ms = new MemoryStream();
            Transfer("LIST", ms, false);
            List<FtpDirEntry> entries = new List<FtpDirEntry>();
            foreach (string line in Encoding.Default.GetString(ms.ToArray()).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)) {
                FtpDirEntry entry = FtpDirEntry.GetFromString(line);
                if (entry != null) {
                    entries.Add(entry);
                }
            }
            return entries;
        }

        public void SendFile(string localPath, FtpFileTransferType type) {
            SendFile(localPath, Path.GetFileName(localPath), type);
        }

        public void SendFile(string localPath, string remoteName, FtpFileTransferType type) {
            using (FileStream fs = new FileStream(localPath, FileMode.Open, FileAccess.Read)) {
                SetType(type);
                if (GotFileSize != null) {
                    GotFileSize((int)fs.Length);
                }
                Transfer("STOR " + remoteName, fs, true);
            }
        }

        /// <summary>
        /// Without a local path the file goes into the process's current directory under its
        /// remote name.
        /// </summary>
        public void GetFile(string remoteName, FtpFileTransferType type) {
            GetFile(remoteName, remoteName, type);
        }

        /// <summary>
        /// SIZE comes before the local file is created, so a missing remote file throws without
        /// leaving an empty local file.
        /// </summary>
        public void GetFile(string remoteName, string localPath, FtpFileTransferType type) {
            GetSize(remoteName, type);
            using (FileStream fs = new FileStream(localPath, FileMode.Create)) {
                Transfer("RETR " + remoteName, fs, false);
            }
        }

        public void GetStream(string remoteName, Stream stream, FtpFileTransferType type) {
            GetSize(remoteName, type);
            Transfer("RETR " + remoteName, stream, false);
        }

        private void SetType(FtpFileTransferType type) {
            Command(type == FtpFileTransferType.Ascii ? "TYPE A" : "TYPE I");
        }

        private void GetSize(string remoteName, FtpFileTransferType type) {
            SetType(type);
            int size = int.Parse(Command("SIZE " + remoteName).Substring(4).Trim());
            if (GotFileSize != null) {
                GotFileSize(size);
            }
        }

        /// <summary>
        /// Runs one data command over a new passive connection, copying local to the server when
        /// upload is set and the server's data into local otherwise. Progress gets the running
        /// byte count after each block.
        /// </summary>
        private void Transfer(string command, Stream local, bool upload) {
            try {
                Match m = Regex.Match(Command("PASV"), @"(\d+),(\d+),(\d+),(\d+),(\d+),(\d+)");
                string ip = m.Groups[1].Value + "." + m.Groups[2].Value + "." + m.Groups[3].Value + "." + m.Groups[4].Value;
                int port = int.Parse(m.Groups[5].Value) * 256 + int.Parse(m.Groups[6].Value);
                using (TcpClient data = new TcpClient(ip, port)) {
                    Command(command);
                    Stream from = upload ? local : data.GetStream();
                    Stream to = upload ? data.GetStream() : local;
                    byte[] buffer = new byte[8192];
                    int count, total = 0;
                    while ((count = from.Read(buffer, 0, buffer.Length)) > 0) {
                        to.Write(buffer, 0, count);
                        total += count;
                        if (Progress != null) {
                            Progress(total);
                        }
                    }
                }
                // The data connection is closed first, which ends an upload; then the server
                // confirms the transfer.
                ReadReply();
            }
            catch (Exception ex) {
                LastError = ex.Message;
                throw;
            }
        }

        private string Command(string command) {
            Logger.Log("FtpClient", LogLevel.Debug, command.StartsWith("PASS ") ? "PASS ***" : command);
            try {
                byte[] data = Encoding.Default.GetBytes(command + "\r\n");
                _stream.Write(data, 0, data.Length);
                return ReadReply();
            }
            catch (Exception ex) {
                LastError = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Reads one reply; a multi-line reply ("123-") ends at the line starting with "123 ".
        /// Codes from 400 up throw with the reply text.
        /// </summary>
        private string ReadReply() {
            string reply = ReadLine();
            if (reply.Length > 3 && reply[3] == '-') {
                string end = reply.Substring(0, 3) + " ";
                do {
                    reply = ReadLine();
                } while (!reply.StartsWith(end));
            }
            Logger.Log("FtpClient", LogLevel.Debug, reply);
            if (reply[0] >= '4') {
                throw new IOException(reply);
            }
            return reply;
        }

        private string ReadLine() {
            string line = _reader.ReadLine();
            if (line == null) {
                throw new IOException("Connection closed by server");
            }
            return line;
        }
    }
}
