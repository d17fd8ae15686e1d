using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ELVELIA
{
    /// <summary>
    /// Settings, language texts, the progress window and the receiver helpers that every form
    /// shares. The settings come from ELVELIA.ini beside the program on first use.
    /// </summary>
    public static class Common
    {
        private const string Prompt = "[ELVELIA] # ";

        public static readonly string DirSep = Path.DirectorySeparatorChar.ToString();

        public static string IpAddress;
        public static string Gateway;
        public static string ServerIp;
        public static string TelnetUsername;
        public static string TelnetPassword;
        public static string FtpUsername;
        public static string FtpPassword;
        public static string[] TelnetFKeys = new string[12];
        public static int MainFormLeft;
        public static int MainFormTop;
        public static int MainFormWidth;
        public static int MainFormHeight;
        public static bool MainFormMax;
        public static string Language;
        public static string LastFtpDir;
        public static string ServerUrl;
        // Set while the progress window is shown, i.e. while an operation runs on the receiver.
        public static bool WorkInProgress = false;

        private static IniFile _languageFile;

        private static Form _progressForm = null;
        private static Label _progressLabel;
        private static ProgressBar _progressBar;

        static Common()
        {
            LoadSettings();
            LoadLanguage();
        }

        #region Settings

        private static string SettingsFile
        {
            get { return Application.StartupPath + DirSep + "ELVELIA.ini"; }
        }

        private static void LoadSettings()
        {
            IniFile ini = new IniFile();
            ini.LoadIni(SettingsFile);

            IpAddress = ini.ReadString("Settings", "IpAddress", "192.168.1.100");
            Gateway = ini.ReadString("Settings", "Gateway", "");
            ServerIp = ini.ReadString("Settings", "ServerIp", "");
            TelnetUsername = ini.ReadString("Settings", "TelnetUsername", "root");
            TelnetPassword = ini.ReadString("Settings", "TelnetPassword", "");
            FtpUsername = ini.ReadString("Settings", "FtpUsername", "root");
            FtpPassword = ini.ReadString("Settings", "FtpPassword", "");
            for (int i = 0; i < TelnetFKeys.Length; i++)
            {
                TelnetFKeys[i] = ini.ReadString("Settings", "TelnetF" + (i + 1), "");
            }

            // Without saved bounds the window opens at 800x600 in the middle of the screen.
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            MainFormWidth = int.Parse(ini.ReadString("Settings", "MainFormWidth", "800"));
            MainFormHeight = int.Parse(ini.ReadString("Settings", "MainFormHeight", "600"));
            MainFormLeft = int.Parse(ini.ReadString("Settings", "MainFormLeft", (screen.Left + (screen.Width - MainFormWidth) / 2).ToString()));
            MainFormTop = int.Parse(ini.ReadString("Settings", "MainFormTop", (screen.Top + (screen.Height - MainFormHeight) / 2).ToString()));
            MainFormMax = bool.Parse(ini.ReadString("Settings", "MainFormMax", "False"));

            Language = ini.ReadString("Settings", "Language", "Deutsch");
            LastFtpDir = ini.ReadString("Settings", "LastFtpDir", "");
            // The URL is given without a trailing slash; BaForm appends "/indexba.txt".
            ServerUrl = ini.ReadString("Settings", "ServerUrl", "");
        }

        public static void SaveSettings()
        {
            IniFile ini = new IniFile();
            ini.WriteString("Settings", "IpAddress", IpAddress);
            ini.WriteString("Settings", "Gateway", Gateway);
            ini.WriteString("Settings", "ServerIp", ServerIp);
            ini.WriteString("Settings", "TelnetUsername", TelnetUsername);
            ini.WriteString("Settings", "TelnetPassword", TelnetPassword);
            ini.WriteString("Settings", "FtpUsername", FtpUsername);
            ini.WriteString("Settings", "FtpPassword", FtpPassword);
            for (int i = 0; i < TelnetFKeys.Length; i++)
            {
                ini.WriteString("Settings", "TelnetF" + (i + 1), TelnetFKeys[i]);
            }
            ini.WriteString("Settings", "MainFormLeft", MainFormLeft.ToString());
            ini.WriteString("Settings", "MainFormTop", MainFormTop.ToString());
            ini.WriteString("Settings", "MainFormWidth", MainFormWidth.ToString());
            ini.WriteString("Settings", "MainFormHeight", MainFormHeight.ToString());
            ini.WriteString("Settings", "MainFormMax", MainFormMax.ToString());
            ini.WriteString("Settings", "Language", Language);
            ini.WriteString("Settings", "LastFtpDir", LastFtpDir);
            ini.WriteString("Settings", "ServerUrl", ServerUrl);
            ini.SaveIni(SettingsFile);
            Logger.Log("COMMON", LogLevel.Debug, "Settings saved to " + SettingsFile);
        }

        #endregion

        #region Language

        /// <summary>
        /// Reads Lng_&lt;Language&gt;.ini beside the program. Without that file every text keeps
        /// its default.
        /// </summary>
        public static void LoadLanguage()
        {
            _languageFile = new IniFile();
            _languageFile.LoadIni(Application.StartupPath + DirSep + "Lng_" + Language + ".ini");
        }

        public static string GetLanguageText(string section, string key, string defaultText)
        {
            // A language file writes a line break as \n.
            string text = _languageFile.ReadString(section, key, null);
            return text == null ? defaultText : text.Replace("\\n", "\n");
        }

        /// <summary>
        /// Sets the texts of the form's controls, nested ones too, from the section named after
        /// the form, keyed by control name. Controls without a key keep their text; the form's
        /// own caption and forms hosted inside it (the tab pages' forms) are left alone.
        /// </summary>
        public static void FillLanguageTexts(Control control)
        {
            FillLanguageTexts(control.Name, control.Controls);
        }

        private static void FillLanguageTexts(string section, Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if (c is Form)
                    continue;
                string text = GetLanguageText(section, c.Name, null);
                if (text != null)
                    c.Text = text;
                FillLanguageTexts(section, c.Controls);
            }
        }

        #endregion

        #region Progress dialog

        /// <summary>
        /// Shows a small window with the text, or changes the text of the one already shown. The
        /// callers keep the UI thread busy and pump it with DoEvents, so it is painted at once.
        /// </summary>
        public static void ShowProgressDialog(string text)
        {
            if (_progressForm == null)
            {
                _progressForm = new Form();
                _progressForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                _progressForm.ControlBox = false;
                _progressForm.ShowInTaskbar = false;
                _progressForm.TopMost = true;
                _progressForm.StartPosition = FormStartPosition.CenterScreen;
                _progressForm.ClientSize = new Size(320, 70);

                _progressLabel = new Label();
                _progressLabel.Location = new Point(12, 12);
                _progressLabel.Size = new Size(296, 20);
                _progressForm.Controls.Add(_progressLabel);

                // The bar appears with the first UpdateProgressDialog.
                _progressBar = new ProgressBar();
                _progressBar.Location = new Point(12, 38);
                _progressBar.Size = new Size(296, 18);
                _progressBar.Visible = false;
                _progressForm.Controls.Add(_progressBar);
            }
            _progressForm.Text = text;
            _progressLabel.Text = text + " ...";
            _progressForm.Show();
            _progressForm.Refresh();
            WorkInProgress = true;
        }

        public static void UpdateProgressDialog(int percent)
        {
            if (_progressForm == null)
                return;
            _progressBar.Value = percent;
            _progressBar.Visible = true;
            _progressForm.Refresh();
        }

        public static void HideProgessDialog()
        {
            if (_progressForm != null)
            {
                // Under Mono, Close() does not take while a modal dialog runs; Dispose() does.
                _progressForm.Dispose();
                _progressForm = null;
            }
            WorkInProgress = false;
        }

        #endregion

        #region Receiver

        /// <summary>
        /// Connects to the receiver's telnet port, logs in with the telnet settings and sets the
        /// shell prompt that every caller waits for. Null, after a message, if any step fails.
        /// </summary>
        public static TelnetConnection GetTelnetConnection()
        {
            TelnetConnection tn = new TelnetConnection(IpAddress, 23, 30);
            if (tn.Connect())
            {
                try
                {
                    tn.WaitFor("login:");
                    tn.SendMessage(TelnetUsername);
                    // An account without password is let in without a password prompt.
                    if (TelnetPassword.Length > 0)
                    {
                        tn.WaitFor("Password:");
                        tn.SendMessage(TelnetPassword);
                    }
                    tn.WaitFor("#");
                    // The quotes are split so that the echo of this line does not contain the
                    // prompt itself; only the new prompt ends the wait.
                    tn.SendAndWait("PS1='[ELVELIA]'' # '", Prompt);
                    return tn;
                }
                catch (Exception e)
                {
                    Logger.Log("COMMON", LogLevel.Debug, "Telnet login failed: " + e.Message);
                    tn.Disconnect();
                }
            }
            MessageBox.Show(String.Format(GetLanguageText("Common", "MsgTelnetFailed",
                    "Keine Telnet-Verbindung zum Receiver ({0})!\n\nBitte IP-Adresse, Benutzername und Passwort prüfen."), IpAddress),
                    "Telnet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        /// <summary>
        /// Runs the command and returns its output lines, without the echoed command line and
        /// the prompt. A command without output gives one empty line.
        /// </summary>
        public static string[] GetTelnetResponseFromCommand(TelnetConnection tn, string cmd)
        {
            tn.ClearSessionLog();
            tn.SendAndWait(cmd, Prompt);
            string resp = tn.SessionLog.Replace("\r", "");
            int pos = resp.LastIndexOf(Prompt);
            if (pos >= 0)
                resp = resp.Substring(0, pos);
            // The output starts after the echo of the command, which the shell's line editor
            // breaks into several lines when it is wider than the terminal.
            int i = 0;
            for (int j = 0; i < resp.Length && j < cmd.Length; i++)
            {
                if (resp[i] == cmd[j])
                    j++;
            }
            pos = resp.IndexOf('\n', i);
            resp = pos >= 0 ? resp.Substring(pos + 1) : "";
            if (resp.EndsWith("\n"))
                resp = resp.Substring(0, resp.Length - 1);
            return resp.Split('\n');
        }

        /// <summary>
        /// Opens the receiver's FTP server and logs in with the FTP settings. Null, after a
        /// message, if that fails.
        /// </summary>
        public static FtpConnection GetFtpConnection()
        {
            FtpConnection ftp = new FtpConnection();
            try
            {
                if (ftp.Open(IpAddress))
                {
                    if (ftp.Login(FtpUsername, FtpPassword))
                        return ftp;
                    ftp.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Log("COMMON", LogLevel.Debug, "FTP connect failed: " + e.Message);
            }
            MessageBox.Show(String.Format(GetLanguageText("Common", "MsgFtpFailed",
                    "Keine FTP-Verbindung zum Receiver ({0})!\n\nBitte IP-Adresse, Benutzername und Passwort prüfen."), IpAddress),
                    "FTP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return null;
        }

        public static bool CheckIfFtpServerIsRunning(TelnetConnection tn)
        {
            return FindTextInArray(GetTelnetResponseFromCommand(tn, "ps"), "ftpd");
        }

        public static bool CheckIfPvrmainIsRunning(TelnetConnection tn)
        {
            return FindTextInArray(GetTelnetResponseFromCommand(tn, "ps"), "pvrmain");
        }

        public static bool CheckIfEnigma2IsRunning(TelnetConnection tn)
        {
            return FindTextInArray(GetTelnetResponseFromCommand(tn, "ps"), "enigma2");
        }

        public static void KillEnigma(TelnetConnection tn)
        {
            tn.SendAndWait("killall enigma2", Prompt);
        }

        /// <summary>
        /// The receiver goes down at once, so no prompt is waited for; the caller disconnects.
        /// The pause lets the shell take the line first: a hang-up before that ends it unread.
        /// </summary>
        public static void RebootReceiver(TelnetConnection tn)
        {
            tn.SendMessage("reboot");
            System.Threading.Thread.Sleep(1000);
        }

        public static bool TelnetFileExists(TelnetConnection tn, string path)
        {
            string[] resp = GetTelnetResponseFromCommand(tn, "test -e \"" + path + "\"; echo $?");
            return resp[0] == "0";
        }

        /// <summary>
        /// Switches on the swap file of the BA disk, &lt;baRoot&gt;/swap/swapfile. True only when
        /// this call switched it on, so the caller switches it off again only then.
        /// </summary>
        public static bool SwapOn(TelnetConnection tn, string baRoot)
        {
            string swapFile = baRoot + "/swap/swapfile";
            // /proc/swaps writes a space in a path as \040.
            string swapEntry = swapFile.Replace(" ", "\\040");
            if (!TelnetFileExists(tn, swapFile) || FindTextInArray(GetTelnetResponseFromCommand(tn, "cat /proc/swaps"), swapEntry))
                return false;
            tn.SendAndWait("swapon \"" + swapFile + "\"", Prompt);
            return FindTextInArray(GetTelnetResponseFromCommand(tn, "cat /proc/swaps"), swapEntry);
        }

        public static void SwapOff(TelnetConnection tn, string baRoot)
        {
            tn.SendAndWait("swapoff \"" + baRoot + "/swap/swapfile\"", Prompt);
        }

        /// <summary>
        /// Finds the mounted USB device whose mount point holds the BA installation
        /// (&lt;root&gt;/ba/ba.sh). The boot menu, unpacked from its archive as "baboot" and
        /// installed by its bootinstall.sh, lives beside ba.sh. All three stay empty without BA.
        /// </summary>
        public static void GetBaInfo(TelnetConnection tn, out string device, out string root, out string bootMenu)
        {
            device = "";
            root = "";
            bootMenu = "";
            string[] mounts = GetTelnetResponseFromCommand(tn, "cat /proc/mounts");
            foreach (string line in mounts)
            {
                if (!line.StartsWith("/dev/sd"))
                    continue;
                string[] parts = line.Split(' ');
                // /proc/mounts writes a space in a mount point as \040.
                string mountPoint = parts[1].Replace("\\040", " ");
                if (TelnetFileExists(tn, mountPoint + "/ba/ba.sh"))
                {
                    device = parts[0];
                    root = mountPoint;
                    bootMenu = TelnetFileExists(tn, root + "/ba/baboot")
                        ? GetLanguageText("BaForm", "BootmenuInstalled", "Installiert")
                        : GetLanguageText("BaForm", "BootmenuNotInstalled", "Nicht installiert");
                    break;
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// True when any entry contains the text.
        /// </summary>
        public static bool FindTextInArray(string[] lines, string text)
        {
            foreach (string line in lines)
            {
                if (line.IndexOf(text) >= 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A size as text with the largest fitting unit and at most one decimal, e.g. df's
        /// "7122948" 1K blocks give "6.8 GB" (decimal sign of the current culture).
        /// </summary>
        public static string GetSizeText(string value, bool isKb)
        {
            string[] units = { "Bytes", "KB", "MB", "GB", "TB" };
            double size = double.Parse(value);
            int unit = 0;
            if (isKb)
                unit = 1;
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return string.Format("{0:0.#} {1}", size, units[unit]);
        }

        private static uint[] _crcTable = null;

        /// <summary>
        /// CRC-32 (polynomial 0xEDB88320, as U-Boot uses for its environment) of the whole data.
        /// </summary>
        public static uint CalculateCRC(byte[] data)
        {
            return CalculateCRC(data, 0);
        }

        /// <summary>
        /// CRC-32 of the data from offset to the end; MainForm skips its 16-byte image header.
        /// </summary>
        public static uint CalculateCRC(byte[] data, int offset)
        {
            if (_crcTable == null)
            {
                _crcTable = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    _crcTable[n] = c;
                }
            }

            uint crc = 0xFFFFFFFF;
            for (int i = offset; i < data.Length; i++)
                crc = _crcTable[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
            return crc ^ 0xFFFFFFFF;
        }

        #endregion
    }
}
