/*
 * Loads a flash image description file, checks its binary, and writes the image to a receiver over
 * a telnet session. Browsing reads the description as an INI file and resolves the binary next to
 * it. It enables the flash button only for a binary of the accepted size, and _kim and _binFile
 * are then used by the flash run. The flash run reads the receiver's partition table, prepares the
 * receiver, and uploads helper files and the image, either whole or split into per-partition
 * files. It then sets bootloader variables from the description and runs flashutil. Telnet output
 * is logged, moves the progress bar, and sets _flashOk when flashutil reports success, which
 * decides the final message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ELVELIA
{
    public partial class FlashForm : Form
    {
        /// <summary>
        /// Description of the chosen image, read as an INI file with an Image section. It is
        /// replaced on every browse, even one that fails the size check, and btnDoFlash_Click reads
        /// bootargs and bootcmd from it.
        /// </summary>
        private IniFile _kim = null;
        private string _binFile;
        /// <summary>
        /// Set true by AddStatus whenever logged text contains "Flashing finished". It is cleared
        /// before each flashutil call, so it reflects only the latest call.
        /// </summary>
        private bool _flashOk = false;

        public FlashForm()
        {
            InitializeComponent();
            SetLanguage();
        }

        public void SetLanguage()
        {
            Common.FillLanguageTexts(this);
        }

        private void btnImageBrowse_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "ELVELIA Flashimages (*.kim)|*.kim|All Files (*.*)|*.*";

            dlg.CheckFileExists = true;
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            _kim = new IniFile();
            _kim.LoadIni(dlg.FileName);

            var path = Path.GetDirectoryName(dlg.FileName);
            // An empty or missing binfile entry leaves only the directory plus a separator. That
            // path is not a file, so it fails the size check below.
            _binFile = path + Common.DirSep + _kim.ReadString("Image", "binfile", "");

            var fi = new FileInfo(_binFile);
            // Only images of exactly 16515072 bytes are accepted, and btnDoFlash is enabled only
            // after this check passes. A missing binary fails it too.
            if (!fi.Exists || fi.Length != 16515072)
            {
                MessageBox.Show(Common.GetLanguageText("FlashForm", "ErrorWrongSize", "Image has wrong size!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // desc is optional and shows as empty text when it is missing.
            lblImgDesc.Text = _kim.ReadString("Image", "desc", "");
            this.txtImageFile.Text = dlg.FileName.Trim();
            btnDoFlash.Enabled = true;
        }

        private void FlashForm_Load(object sender, EventArgs e)
        {
            // Flashing stays unavailable until btnImageBrowse_Click accepts an image.
            this.btnDoFlash.Enabled = false;
        }

        private void btnDoFlash_Click(object sender, EventArgs e)
        {
            // Inputs stay locked for the whole run, and each early return below unlocks all three
            // again. DoEvents repaints the cleared log before the blocking telnet calls start.
            this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = false;
            this.txtStatus.Text = "";
            Application.DoEvents();

            AddStatus(Common.GetLanguageText("FlashForm", "StatusConnecting", "Connecting to receiver"));
            var tn = Common.GetTelnetConnection();
            // Without a connection there is nothing to disconnect, so only the controls are
            // restored.
            if (tn == null)
            {
                this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = true;
                return;
            }

            AddStatus(Common.GetLanguageText("FlashForm", "StatusCheckImage", "Checking booted image"));
            // The lines of /proc/mtd drive all later choices: the partition layout, the booted
            // image and the preparation steps.
            var result = Common.GetTelnetResponseFromCommand(tn, "cat /proc/mtd");
            var bootedImage = "unknown";
            var isE2 = false;
            var isOriginal = false;
            var isSixBlocks = false;
            var flashType = -1;

            // Check for full image support
            if (!Common.FindTextInArray(result, "fc0000"))
            {
                // Without a partition line containing fc0000, the binary is split and each block
                // is flashed on its own. On this path flashType stays -1, which only affects the
                // fw_env choice further down.
                isSixBlocks = true;
                AddStatus(Common.GetLanguageText("FlashForm", "StatusSingleBlocks", "No full-image support, flashing single partitions"));
            }
            else
            {
                foreach (string str in result)
                {
                    // IndexOf > 0 ignores a match at column 0. The first field of a matching line
                    // is the partition name, which maps to the number passed to flashutil. If
                    // several lines match, the last recognised one wins.
                    if (str.IndexOf("fc0000") > 0)
                    {
                        var splitted = str.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (splitted[0].Equals("mtd8:"))
                            flashType = 8;
                        if (splitted[0].Equals("mtd10:"))
                            flashType = 12;
                        if (splitted[0].Equals("mtd5:"))
                            flashType = 27;
                        if (splitted[0].Equals("mtd7:"))
                            flashType = 35;
                    }
                }

                // A fc0000 line whose partition name is none of the four known ones aborts the run
                // before anything is changed on the receiver.
                if (flashType == -1)
                {
                    AddStatus(Common.GetLanguageText("FlashForm", "ErrorBadLayout", "Unsupported partition layout. Canceled!"));
                    tn.Disconnect();

                    this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = true;
                    return;
                }
            }

            // The 2nd-bootloader marker takes precedence. Otherwise both markers are tested, and
            // 001c0000, if also present, overrides the label but not isE2.
            if (Common.FindTextInArray(result, "2nd "))
            {
                bootedImage = "Original (2nd Bootloader)";
                isOriginal = true;
            }
            else
            {
                if (Common.FindTextInArray(result, "001e0000"))
                {
                    bootedImage = "Enigma 2";
                    isE2 = true;
                }
                if (Common.FindTextInArray(result, "001c0000"))
                {
                    bootedImage = "Original";
                }
            }
            AddStatus(Common.GetLanguageText("FlashForm", "StatusBootedImage", "Booted image: ") + bootedImage);

            // Outside Enigma 2 the receiver must be in standby, and a running pvrmain refuses the
            // flash. Under Enigma 2 its processes are killed instead.
            if (!isE2)
            {
                AddStatus(Common.GetLanguageText("FlashForm", "StatusCheckStandby", "Checking for Standby mode"));
                if (Common.CheckIfPvrmainIsRunning(tn))
                {
                    MessageBox.Show(Common.GetLanguageText("FlashForm", "ErrorNotInStandby", "Receiver is not in Standby with frontdisplay!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    tn.Disconnect();

                    this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = true;
                    return;
                }
            }
            else
            {
                // Kill processes
                AddStatus(Common.GetLanguageText("FlashForm", "StatusE2KillProcesses", "Killing E2 processes"));
                Common.KillEnigma(tn);
            }

            AddStatus(Common.GetLanguageText("FlashForm", "StatusEmptyTemp", "Cleaning /tmp"));
            // Every shell command waits for the prompt before the next one is sent, which keeps
            // the steps in order.
            tn.SendAndWait("rm /tmp/*", "[ELVELIA] # ");

            // Upload helper files
            AddStatus(Common.GetLanguageText("FlashForm", "StatusUploadHelper", "Uploading Helperfiles"));
            // flashhelper.app from beside the executable goes up as a gzipped tar and is unpacked
            // in /tmp. The later ./ commands run from /tmp after the cd below.
            if (UploadFile(tn, Application.StartupPath + Common.DirSep + "flashhelper.app", "flashhelper.tar.gz") == false)
            {
                tn.Disconnect();
                this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = true;
                return;
            }

            tn.SendAndWait("cd /tmp", "[ELVELIA] # ");
            tn.SendAndWait("tar xzf flashhelper.tar.gz", "[ELVELIA] # ");
            tn.SendAndWait("rm flashhelper.tar.gz", "[ELVELIA] # ");

            // Upload bin image
            if (isSixBlocks == false)
            {
                // Full-image layouts send one image.bin. Otherwise UploadSplitted cuts the binary
                // into per-partition files, and isOriginal decides which files are made.
                if (UploadFile(tn, _binFile, "image.bin") == false)
                {
                    tn.Disconnect();
                    this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = true;
                    return;
                }
            }
            else
            {
                if (UploadSplitted(tn, isOriginal) == false)
                {
                    tn.Disconnect();
                    this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = true;
                    return;
                }
            }

            // Read network config
            var ip = Common.IpAddress;
            var gw = Common.Gateway;
            var serverip = Common.ServerIp;
            var mac = "";

            AddStatus(Common.GetLanguageText("FlashForm", "StatusGetHwAddr", "Retreiving MAC-Address"));
            // Layouts 27 and 35 write mtd4 into the environment config; all others, including the
            // split path's -1, write mtd7. The config is written before fw_printenv runs.
            if (flashType == 27 || flashType == 35)
                tn.SendAndWait("echo \"/dev/mtd4 0x00000000 0x00010000 0x20000\" > /tmp/fw_env.config", "[ELVELIA] # ");
            else
                tn.SendAndWait("echo \"/dev/mtd7 0x00000000 0x00010000 0x20000\" > /tmp/fw_env.config", "[ELVELIA] # ");
            var env = Common.GetTelnetResponseFromCommand(tn, "./fw_printenv");
            foreach (string str in env)
            {
                // The value follows the 8-character ethaddr= prefix, and only the first such line
                // is used.
                if (str.StartsWith("ethaddr="))
                {
                    mac = str.Substring(8).Trim();
                    break;
                }
            }
            // Without a MAC the bootargs template cannot be completed, so the run stops before the
            // bootloader is touched.
            if (mac.Length == 0)
            {
                MessageBox.Show(Common.GetLanguageText("FlashForm", "ErrorBadMac", "MAC-Address can not be retreived!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tn.Disconnect();
                this.txtImageFile.Enabled = btnImageBrowse.Enabled = btnDoFlash.Enabled = true;
                return;
            }
            AddStatus(Common.GetLanguageText("FlashForm", "StatusGotHwAddr", "MAC-Address: ") + mac);

            // The description's bootargs is a template: each placeholder is replaced with a
            // network setting from Common or with the MAC read above. A template without a given
            // placeholder is left as it is.
            var bootargs = _kim.ReadString("Image", "bootargs", "");
            bootargs = bootargs.Replace("{IP}", ip);
            bootargs = bootargs.Replace("{GATEWAY}", gw);
            bootargs = bootargs.Replace("{SERVERIP}", serverip);
            bootargs = bootargs.Replace("{MAC}", mac);
            var bootcmd = _kim.ReadString("Image", "bootcmd", "");

            AddStatus(Common.GetLanguageText("FlashForm", "StatusSetBootConfig", "Setting bootloader config"));
            // Single quotes make spaces and shell characters reach fw_setenv as a single argument.
            tn.SendAndWait("./fw_setenv bootargs " + QuoteShellArgument(bootargs), "[ELVELIA] # ");
            tn.SendAndWait("./fw_setenv bootcmd " + QuoteShellArgument(bootcmd), "[ELVELIA] # ");

            AddStatus(Common.GetLanguageText("FlashForm", "StatusStartFlashing", "Starting flashutil"));
            this.lblFlashInProgress.Visible = true;
            this.pbProgress.Value = 0;
            Application.DoEvents();

            // The flag is cleared so that only flashutil's own success message counts. The timeout
            // is raised for the long flash step. Hooking DataReceived logs flashutil's output and
            // drives the progress bar.
            _flashOk = false;
            tn.SetTimeout(1200);
            tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            if (isSixBlocks == false)
            {
                try
                {
                    // The first argument is the layout number taken from /proc/mtd.
                    tn.SendAndWait("./flashutil " + flashType.ToString() + " image.bin", "[ELVELIA] # ");
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    // Write MTDs
                    tn.SendAndWait("./flashutil 1 mtd1.bin", "[ELVELIA] # ");
                    // Each block is flashed only if the previous flashutil reported success.
                    // Because the flag is cleared before every call, one failure skips the
                    // remaining blocks and leaves _flashOk false.
                    if (_flashOk)
                    {
                        _flashOk = false;
                        tn.SendAndWait("./flashutil 2 mtd2.bin", "[ELVELIA] # ");
                    }
                    if (_flashOk)
                    {
                        _flashOk = false;
                        tn.SendAndWait("./flashutil 3 mtd3.bin", "[ELVELIA] # ");
                    }
                    if (_flashOk)
                    {
                        _flashOk = false;
                        tn.SendAndWait("./flashutil 4 mtd4.bin", "[ELVELIA] # ");
                    }
                    if (_flashOk)
                    {
                        _flashOk = false;
                        tn.SendAndWait("./flashutil 5 mtd5.bin", "[ELVELIA] # ");
                    }
                    // With the 2nd bootloader, three more files follow, passed under partition
                    // numbers 9, 10 and 11 rather than their file numbers. Otherwise only mtd6.bin
                    // follows, as partition 6.
                    if (isOriginal)
                    {
                        if (_flashOk)
                        {
                            _flashOk = false;
                            tn.SendAndWait("./flashutil 9 mtd6.bin", "[ELVELIA] # ");
                        }
                        if (_flashOk)
                        {
                            _flashOk = false;
                            tn.SendAndWait("./flashutil 10 mtd8.bin", "[ELVELIA] # ");
                        }
                        if (_flashOk)
                        {
                            _flashOk = false;
                            tn.SendAndWait("./flashutil 11 mtd9.bin", "[ELVELIA] # ");
                        }
                    }
                    else
                    {
                        if (_flashOk)
                        {
                            _flashOk = false;
                            tn.SendAndWait("./flashutil 6 mtd6.bin", "[ELVELIA] # ");
                        }
                    }
                }
                catch
                {
                }
            }
            // The session is closed on every outcome. An exception from flashutil leaves _flashOk
            // as it was last set.
            tn.Disconnect();
            this.lblFlashInProgress.Visible = false;

            // The result rests only on whether "Flashing finished" passed through AddStatus.
            if (_flashOk)
            {
                MessageBox.Show(Common.GetLanguageText("FlashForm", "FinishedOk", "Flashing finished!\n\nPower off your receiver now and wait 20 seconds before powering on again!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Common.GetLanguageText("FlashForm", "FinishedError", "Error while Flashing!\n\nPlease wait 5 minutes and then power off your receiver!\nMaybe flashing was OK, regardless of this error!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // btnDoFlash stays disabled, so another image must be browsed before flashing again.
            this.txtImageFile.Enabled = btnImageBrowse.Enabled = true;
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\''. For example,
        /// it's becomes 'it'\''s'.
        /// </summary>
        private static string QuoteShellArgument(string value)
        {
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        private bool UploadSplitted(TelnetConnection tn, bool has2ndBL)
        {
            var br = new BinaryReader(new FileStream(_binFile, FileMode.Open, FileAccess.Read));
            try
            {
                // An error creating Temp is ignored here. If the folder is then missing, writing
                // the first block throws.
                Directory.CreateDirectory(Application.StartupPath + Common.DirSep + "Temp");
            }
            catch
            {
            }

            // The blocks are read back to back from the image, so the call order fixes each
            // offset: mtd2 starts at 1835008 and mtd3 at 2490368. Both layouts add up to 16515072
            // bytes. The image is closed also when a block file cannot be written.
            try
            {
                WriteMtdBlock(br, "mtd1", 1835008);
                WriteMtdBlock(br, "mtd2", 655360);
                WriteMtdBlock(br, "mtd3", 2359296);
                WriteMtdBlock(br, "mtd4", 6291456);
                WriteMtdBlock(br, "mtd5", 1179648);
                if (has2ndBL)
                {
                    // mtd6 starts at 12320768 in both layouts. Here it is 3932160 bytes long,
                    // followed by mtd8 at 16252928 and mtd9 at 16318464, ending at 16515072.
                    WriteMtdBlock(br, "mtd6", 3932160);
                    WriteMtdBlock(br, "mtd8", 65536);
                    WriteMtdBlock(br, "mtd9", 196608);
                }
                else
                {
                    // Without the 2nd bootloader, mtd6 is 4194304 bytes and runs from 12320768 to
                    // the end at 16515072; no mtd8 or mtd9 file is made.
                    WriteMtdBlock(br, "mtd6", 4194304);
                }
            }
            finally
            {
                br.Close();
            }

            var dir = Application.StartupPath + Common.DirSep + "Temp" + Common.DirSep;
            // Files go up in partition order, and the first failed upload or size check stops the
            // rest and returns false.
            if (UploadFile(tn, dir + "mtd1.bin", "mtd1.bin") == false)
                return false;
            if (UploadFile(tn, dir + "mtd2.bin", "mtd2.bin") == false)
                return false;
            if (UploadFile(tn, dir + "mtd3.bin", "mtd3.bin") == false)
                return false;
            if (UploadFile(tn, dir + "mtd4.bin", "mtd4.bin") == false)
                return false;
            if (UploadFile(tn, dir + "mtd5.bin", "mtd5.bin") == false)
                return false;
            if (has2ndBL)
            {
                if (UploadFile(tn, dir + "mtd6.bin", "mtd6.bin") == false)
                    return false;
                if (UploadFile(tn, dir + "mtd8.bin", "mtd8.bin") == false)
                    return false;
                if (UploadFile(tn, dir + "mtd9.bin", "mtd9.bin") == false)
                    return false;

            }
            else
            {
                if (UploadFile(tn, dir + "mtd6.bin", "mtd6.bin") == false)
                    return false;
            }
            return true;
        }

        private void WriteMtdBlock(BinaryReader br, string mtd, int size)
        {
            // Reads the next size bytes from the shared reader, advancing it, and writes the whole
            // buffer to Temp/<mtd>.bin, replacing any earlier file.
            var buf = new byte[size];
            br.Read(buf, 0, size);
            var bw = new BinaryWriter(new FileStream(Application.StartupPath + Common.DirSep + "Temp" + Common.DirSep + mtd + ".bin", FileMode.Create));
            bw.Write(buf, 0, size);
            bw.Close();
        }

        /// <summary>
        /// Runs for each chunk of telnet output, possibly off the UI thread, so UI updates are
        /// posted with BeginInvoke when needed.
        /// </summary>
        private void Telnet_DataReceived(string dataReceived)
        {
            // The TextBox needs single \r\n line breaks (telnet sends \r\n already), and the shell
            // prompt is dropped from the log.
            var cleanitup = dataReceived.Replace("\r\n", "\n").Replace("\n", "\r\n").Replace("[ELVELIA] # ", "");
            if (InvokeRequired)
                BeginInvoke(new AddStatusDelegate(this.AddStatus), new object[] { cleanitup });
            else
                AddStatus(cleanitup);

            var pos = -1;
            // Progress lines look like "Writing Block n/m", and the 14 characters of that prefix
            // are skipped. For "Writing Block 12/256 ..." the first word is 12/256, which gives
            // SetProgress(12, 256). A chunk that does not parse leaves the bar unchanged.
            if ((pos = dataReceived.IndexOf("Writing Block ")) >= 0)
            {
                try
                {
                    var data = dataReceived.Substring(pos + 14).Replace("\r\n", " ");
                    var args = data.Split(' ');
                    var token = args[0].Split('/');

                    var progress = int.Parse(token[0]);
                    var max = int.Parse(token[1]);

                    if (InvokeRequired)
                        BeginInvoke(new SetProgressDelegate(this.SetProgress), new object[] { progress, max });
                    else
                        SetProgress(progress, max);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Uploads to /tmp by FTP when the receiver's FTP server runs, and over the telnet session
        /// otherwise. It then compares the ls -ls output with the local length, and returns false
        /// after showing a message on any failure.
        /// </summary>
        private bool UploadFile(TelnetConnection tn, string localFile, string remoteFile)
        {
            AddStatus(Common.GetLanguageText("FlashForm", "StatusUploadImage", "Uploading file ") + Path.GetFileName(localFile));
            this.pbProgress.Value = 0;
            Application.DoEvents();

            if (Common.CheckIfFtpServerIsRunning(tn))
            {
                FtpConnection ftp = Common.GetFtpConnection();
                if (ftp == null)
                    return false;
                long localLen = new FileInfo(localFile).Length;
                // In FTP mode the bar counts bytes, so Maximum is the file length and Ftp_Progress
                // sets the byte count directly.
                pbProgress.Maximum = (int)localLen;
                ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);
                try
                {
                    ftp.SetCurrentDirectory("/tmp");
                    ftp.SendFile(localFile, remoteFile, FtpConnection.FtpFileTransferType.Binary);
                    ftp.Close();
                }
                catch
                {
                    ftp.Close();
                    MessageBox.Show(Common.GetLanguageText("FlashForm", "ErrorUploadImage", "Error uploading file!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                var xfer = new TelnetTransfer(tn);
                // In telnet mode the bar counts percent, which TelnetTransfer_Progress sets.
                pbProgress.Maximum = 100;
                xfer.Progress += new TelnetTransfer.ProgressDelegate(TelnetTransfer_Progress);
                try
                {
                    xfer.SendFile(localFile, "/tmp/" + remoteFile);
                }
                catch
                {
                    MessageBox.Show(Common.GetLanguageText("FlashForm", "ErrorUploadImage", "Error uploading file!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            pbProgress.Value = 0;
            Application.DoEvents();

            // The check passes if the decimal length appears anywhere in the ls output, for
            // example 1835008 for mtd1.bin.
            var filesize = new FileInfo(localFile).Length.ToString();
            AddStatus(Common.GetLanguageText("FlashForm", "StatusCheckSize", "Checking file size"));
            var remoteFileInfo = Common.GetTelnetResponseFromCommand(tn, "ls -ls /tmp/" + remoteFile);
            if (Common.FindTextInArray(remoteFileInfo, filesize) == false)
            {
                // Got different size
                MessageBox.Show(Common.GetLanguageText("FlashForm", "ErrorImageSize", "File has wrong size!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a status to the status textbox
        /// </summary>
        /// <param name="statusText">Text to add</param>
        private delegate void AddStatusDelegate(string statusText);
        /// <summary>
        /// Appends at the end by replacing an empty selection, adding \r\n unless the text already
        /// ends with \n, then scrolls to the caret. Success is also detected here, because
        /// flashutil's output reaches the log through this method.
        /// </summary>
        private void AddStatus(string statusText)
        {
            this.txtStatus.SelectionStart = this.txtStatus.Text.Length;
            this.txtStatus.SelectedText = statusText + (statusText.EndsWith("\n") ? "" : "\r\n");
            this.txtStatus.SelectionStart = this.txtStatus.Text.Length;
            this.txtStatus.SelectionLength = 0;
            this.txtStatus.ScrollToCaret();

            if (statusText.IndexOf("Flashing finished") >= 0)
            {
                _flashOk = true;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Sets progress in ProgressBar
        /// </summary>
        /// <param name="progress">Current position of progress</param>
        /// <param name="max">Max. position of progress</param>
        private delegate void SetProgressDelegate(int progress, int max);
        /// <summary>
        /// Maximum is set before Value, so a value above the old maximum but within the new one is
        /// accepted.
        /// </summary>
        private void SetProgress(int progress, int max)
        {
            pbProgress.Maximum = max;
            pbProgress.Value = progress;
            Application.DoEvents();
        }

        /// <summary>
        /// countBytes is used directly as the bar position, against the byte-length Maximum set in
        /// UploadFile.
        /// </summary>
        private void Ftp_Progress(int countBytes)
        {
            pbProgress.Value = countBytes;
            Application.DoEvents();
        }

        /// <summary>
        /// percentDone is used directly, against the Maximum of 100 set for telnet uploads.
        /// </summary>
        private void TelnetTransfer_Progress(int percentDone)
        {
            pbProgress.Value = percentDone;
            Application.DoEvents();
        }
    }
}
