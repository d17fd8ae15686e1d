/*
 * Runs shell commands (cd, mkdir, rmdir, mount, umount, tar) over a telnet connection and reports
 * each outcome as a bool. Each public method quotes and escapes its arguments, sends the command
 * through GetResponseFromCommand and passes the returned lines to CheckError. Any non-blank
 * response counts as failure, and its first line is stored in LastMessage. Exceptions thrown while
 * sending become a one-line response, so they fail the same way. LastMessage is only written on
 * failure, so after a success it still holds the earlier message.
 */
namespace ELVELIA
{
    public class TelnetHelper
    {
        private TelnetConnection _tn;
        string _lastMessage;

        public TelnetHelper(TelnetConnection connection)
        {
            // A null connection falls back to the one Common supplies; otherwise the caller's
            // connection is used for every command.
            if (connection == null)
            {
                _tn = Common.GetTelnetConnection();
            }
            else
            {
                _tn = connection;
            }
        }

        public string LastMessage
        {
            get { return _lastMessage; }
        }

        private string[] GetResponseFromCommand(string cmd)
        {
            string[] msg;
            try
            {
                msg = Common.GetTelnetResponseFromCommand(_tn, cmd);
            }
            catch (System.Exception e)
            {
                msg = new string[1] { e.Message };
            }
            return msg;
        }

        /// <summary>
        /// Success requires exactly one entry that is blank after trimming; a second entry or any
        /// visible text is a failure.
        /// </summary>
        private bool CheckError(string[] msg)
        {
            if (msg.Length > 1 || msg[0].Trim().Length > 0)
            {
                _lastMessage = msg[0];
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Backslashes are escaped first so those added for quotes, dollar signs and backticks are
        /// not doubled again; for example a"b becomes a\"b inside the double quotes.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("$", "\\$").Replace("`", "\\`");
        }

        #region chdir

        public bool ChangeDirectory(string directory)
        {
            string[] msg = GetResponseFromCommand("cd \"" + EscapeArgument(directory) + "\"");
            return CheckError(msg);
        }

        #endregion

        #region mkdir

        public bool MakeDirectory(string directory, bool ignoreError)
        {
            string[] msg = GetResponseFromCommand("mkdir \"" + EscapeArgument(directory) + "\"");

            // With ignoreError the response is discarded, so the result is true even if mkdir
            // failed, and LastMessage is not updated.
            if (ignoreError)
            {
                return true;
            }
            else
            {
                return CheckError(msg);
            }
        }

        public bool MakeDirectory(string directory)
        {
            return MakeDirectory(directory, false);
        }

        #endregion

        #region rmdir

        public bool RemoveDirectory(string directory, bool ignoreError)
        {
            string[] msg = GetResponseFromCommand("rmdir \"" + EscapeArgument(directory) + "\"");

            if (ignoreError)
            {
                return true;
            }
            else
            {
                return CheckError(msg);
            }
        }

        public bool RemoveDirectory(string directory)
        {
            return RemoveDirectory(directory, false);
        }

        #endregion

        #region mount

        public bool MountFilesystem(string device, string mountpoint)
        {
            return MountFilesystem(device, mountpoint, "");
        }

        public bool MountFilesystem(string device, string mountpoint, string fsType)
        {
            string cmd;

            // With fsType "ext4" the command is mount -t "ext4" "device" "mountpoint"; an empty
            // fsType leaves out the -t option.
            cmd = string.Format("mount {0}\"{1}\" \"{2}\"",
                fsType.Length > 0 ? "-t \"" + EscapeArgument(fsType) + "\" " : "",
                EscapeArgument(device), EscapeArgument(mountpoint)
            );

            string[] msg = GetResponseFromCommand(cmd);
            return CheckError(msg);
        }

        #endregion

        #region umount

        public bool UnmountFilesystem(string mountpoint)
        {
            string cmd;

            cmd = string.Format("umount \"{0}\"", EscapeArgument(mountpoint));

            string[] msg = GetResponseFromCommand(cmd);
            return CheckError(msg);
        }

        #endregion

        #region tar

        public bool ExtractFromArchive(string filename)
        {
            string cmd;

            // The gzip flag is chosen by a case-sensitive suffix check: "a.tgz" gives tar xzf
            // "a.tgz", while "a.tar" gives tar xf "a.tar".
            cmd = string.Format("tar {0} \"{1}\"",
                (filename.EndsWith(".tar.gz") || filename.EndsWith(".tgz")) ? "xzf" : "xf",
                EscapeArgument(filename));

            string[] msg = GetResponseFromCommand(cmd);
            return CheckError(msg); 
        }

        #endregion

    }
}
