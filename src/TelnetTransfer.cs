using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ELVELIA {
    /// <summary>
    /// Writes a local file on the receiver through the telnet shell alone, for receivers without
    /// an FTP server: every byte goes as an octal escape of printf, one chunk per line, a group
    /// of lines per command appended to the remote file; md5sum on the receiver checks the result.
    /// </summary>
    public class TelnetTransfer {
        // Four characters per byte keep a line below the 1024 characters that the busybox
        // shell's line editing accepts. A group of lines needs one wait for the prompt only.
        private const int ChunkSize = 200;
        private const int ChunksPerCommand = 32;

        private TelnetConnection _tn;

        public TelnetTransfer(TelnetConnection tn) {
            _tn = tn;
        }

        public delegate void ProgressDelegate(int percentDone);
        public event ProgressDelegate Progress;

        /// <summary>
        /// Throws when a command times out or the checksum on the receiver differs.
        /// </summary>
        public void SendFile(string localPath, string remotePath) {
            byte[] data = File.ReadAllBytes(localPath);
            Logger.Log("TELNET", LogLevel.Debug, "SendFile: [" + localPath + "] -> [" + remotePath + "]");

            int pos = 0;
            while (pos < data.Length) {
                // The first command creates the file, the others append to it.
                string redirect = (pos == 0) ? ">" : ">>";
                StringBuilder cmd = new StringBuilder("{");
                for (int n = 0; n < ChunksPerCommand && pos < data.Length; n++) {
                    int end = Math.Min(pos + ChunkSize, data.Length);
                    cmd.Append("\rprintf '");
                    for (; pos < end; pos++) {
                        cmd.Append("\\" + Convert.ToString(data[pos], 8).PadLeft(3, '0'));
                    }
                    cmd.Append("'");
                }
                cmd.Append("\r} " + redirect + " \"" + remotePath + "\"");
                _tn.SendAndWait(cmd.ToString(), "[ELVELIA] # ");
                // The echoed chunks are not kept, so the session log does not grow with the file.
                _tn.ClearSessionLog();

                if (Progress != null) {
                    Progress((int)((long)pos * 100 / data.Length));
                }
            }

            string md5 = BitConverter.ToString(MD5.Create().ComputeHash(data)).Replace("-", "").ToLower();
            string[] resp = Common.GetTelnetResponseFromCommand(_tn, "md5sum \"" + remotePath + "\"");
            if (!Common.FindTextInArray(resp, md5)) {
                Logger.Log("TELNET", LogLevel.Debug, "SendFile: checksum differs for [" + remotePath + "]");
                throw new Exception("Checksum error: " + remotePath);
            }
        }
    }
}
