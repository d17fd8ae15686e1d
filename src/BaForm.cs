/*
 * Manages a receiver's boot-manager installation from a WinForms page. Each action opens a telnet
 * session through Common, sends shell commands that wait for the "[ELVELIA] # " prompt, and judges
 * success by searching the reply lines for a marker text. RefreshDisplay is the hub. It reads the
 * bootloader state (CheckBa), parses the output of ba.sh info into the installed-image list and
 * the info labels, and loads the image index from the download server. CheckButtons then enables
 * controls from the fields those steps filled. Uploads and downloads go over FTP, which is started
 * on the box with "/config/bainit 12" when no server answers. The state fields (_baRoot,
 * _baVersion, _activeImage, the bootloader environments, _flashcopy, _bl2Status) are shared by all
 * handlers and only mean something after a refresh, so many actions end by calling RefreshDisplay
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;

namespace ELVELIA
{
    public partial class BaForm : Form
    {
        /// <summary>
        /// Session for the current action. Every handler replaces it with a fresh connection from
        /// Common.GetTelnetConnection and disconnects it at the end, so between actions it still
        /// holds the last, closed object. CheckBa only tests it for null.
        /// </summary>
        TelnetConnection _tn = null;

        /// <summary>
        /// Filled by Common.GetBaInfo in CheckBa together with _baRoot and _bootMenu, and shown in
        /// the version label after a " - ".
        /// </summary>
        string _baDevice = "";
        /// <summary>
        /// Directory on the box that holds the ba folder. Every ba.sh, fw_printenv, image folder
        /// and UFS_Images path is built by appending to it, for example _baRoot + "/ba/ba/" + name.
        /// An empty value means no installation was found, and RefreshDisplay then skips the image
        /// listing.
        /// </summary>
        string _baRoot = "";
        /// <summary>
        /// The full "UFS-910 Barry Allen Version" line from ba.sh info. CheckButtons treats any
        /// non-empty value as "installed" and enables the image menu on that basis alone.
        /// </summary>
        string _baVersion = "";
        /// <summary>
        /// Text after "You are booted from:" in ba.sh info. The exact value "Flash" unlocks the
        /// install, update, patch, uninstall and bootmenu buttons; any other non-empty value shows
        /// lblFlashNotice instead.
        /// </summary>
        string _activeImage = "";
        /// <summary>
        /// Shown unchanged in lblBootmenuInstalled.
        /// </summary>
        string _bootMenu = "";
        /// <summary>
        /// Set when the installed list contains an entry named exactly "Flashcopy". It disables the
        /// Flashcopy menu item, because mnuImageFlashcopy_Click always writes to that fixed name.
        /// </summary>
        bool _flashcopy = false;

        /// <summary>
        /// Lines of fw_printenv output in key=value form for the primary and the second bootloader,
        /// loaded by LoadBlConfig during CheckBa. GetBlConfigValue searches these cached arrays.
        /// btnBaBl2Inactive_Click uses the primary set from the last refresh to decide which keys
        /// to clear.
        /// </summary>
        string[] _bl1Config = null;
        string[] _bl2Config = null;
        /// <summary>
        /// 0 is left when /proc/mtd shows no "2nd" entry. The value is used directly as an index
        /// into the six-part Bl2Status text list in LoadInstalledBaImages, so it must stay within 0
        /// to 5.
        /// </summary>
        int _bl2Status = 0;         // 1=BA not installed, 2=PrimBl pw not set, 3=2ndBl inactive, 4=2ndBl active, 5=unknown
        /// <summary>
        /// Collects text from the DataReceived event of every telnet session for the whole life of
        /// the form. btnShowLog shows it, and nothing in this class clears it.
        /// </summary>
        StringBuilder _log = new StringBuilder();

        /****************************************************************/
        public BaForm()
        {
            // The controls must exist before SetLanguage rewrites their texts.
            InitializeComponent();

            SetLanguage();
        }
        /****************************************************************/
        public void SetLanguage()
        {
            // The two column headers fall back to their current designer text, while the menu
            // items below fall back to English defaults given here.
            colBoxImages.Text = Common.GetLanguageText("BaForm", "ListInstalledImages", colBoxImages.Text);
            colSrvImageName.Text = Common.GetLanguageText("BaForm", "ListServerImages", colSrvImageName.Text);
            mnuImageNewBAImage.Text = Common.GetLanguageText("BaForm", "mnuImageNewBAImage", "Install new BA Image (.tar.gz)...");
            mnuImageNewFlashImage.Text = Common.GetLanguageText("BaForm", "mnuImageNewFlashImage", "Install new Image (.img)...");
            mnuImageNewPartitionImage.Text = Common.GetLanguageText("BaForm", "mnuImageNewPartitionImage", "Install Image in Partition...");
            mnuImageFlashcopy.Text = Common.GetLanguageText("BaForm", "mnuImageFlashcopy", "Create Flashcopy");
            mnuImageActivate.Text = Common.GetLanguageText("BaForm", "mnuImageActivate", "Change Image");
            mnuImageRename.Text = Common.GetLanguageText("BaForm", "mnuImageRename", "Rename Image...");
            mnuImageDelete.Text = Common.GetLanguageText("BaForm", "mnuImageDelete", "Delete Image");
            mnuImageCopy.Text = Common.GetLanguageText("BaForm", "mnuImageCopy", "Copy Image...");
            mnuImageBackup.Text = Common.GetLanguageText("BaForm", "mnuImageBackup", "Backup Image...");
            mnuImageSettingsCopy.Text = Common.GetLanguageText("BaForm", "mnuImageSettingsCopy", "Copy Settings...");
            mnuImageSettingsBackup.Text = Common.GetLanguageText("BaForm", "mnuImageSettingsBackup", "Backup Settings...");
            mnuImageSettingsRestore.Text = Common.GetLanguageText("BaForm", "mnuImageSettingsRestore", "Restore Settings...");
            // Runs after the explicit assignments above; how it fills the remaining controls is
            // decided in Common.
            Common.FillLanguageTexts(this);
        }
        /****************************************************************/
        private void BaForm_Load(object sender, EventArgs e)
        {
            // Sets the initial enabled state from the still-empty fields. Of the controls
            // CheckButtons handles, only the install button is usable (because _baVersion is
            // empty) while the first refresh runs. RefreshDisplay calls CheckButtons again once
            // the fields are filled.
            CheckButtons();
            RefreshDisplay();
        }
        /****************************************************************/
        private void CheckBa()
        {
            // Reads the box state into the fields and derives _bl2Status. Without a "2nd"
            // partition in /proc/mtd the status stays 0. With one, an empty _baRoot gives 1, and a
            // second-bootloader environment without bootcmd gives 2. Otherwise the primary bootcmd
            // decides between 3, 4 and 5.
            if (_tn != null)
            {
                // The out parameters overwrite all three fields on every refresh.
                Common.GetBaInfo(_tn, out _baDevice, out _baRoot, out _bootMenu);
                System.Diagnostics.Debug.WriteLine("badevice = " + _baDevice);
                System.Diagnostics.Debug.WriteLine("baroot = " + _baRoot);
                // Reset first, so a status from an earlier refresh never survives when the mtd
                // check below fails.
                _bl2Status = 0;

                string[] mtd = Common.GetTelnetResponseFromCommand(_tn, "cat /proc/mtd");
                if (Common.FindTextInArray(mtd, "2nd"))		// 2nd bootloader sieht man im mtd
                {
                    // Both environments can only be read through tools under _baRoot, so without
                    // an installation the status stops at 1.
                    if (_baRoot.Length == 0)
                    {
                        _bl2Status = 1;
                    }
                    else
                    {
                        // Both environments are loaded before any lookup. GetBlConfigValue only
                        // reads the cached arrays and sends no telnet traffic of its own.
                        LoadBlConfig(_tn, 0);
                        LoadBlConfig(_tn, 1);
                        if (GetBlConfigValue(1, "bootcmd") == null)
                        {
                            _bl2Status = 2;
                        }
                        else
                        {
                            // Trace: a primary bootcmd of exactly "bootm a0040000" gives 3
                            // (inactive). "run ba2cmd; bootm a0040000", as written by
                            // btnBaBl2Active_Click, starts with "run ba2cmd" and gives 4. Any
                            // other command gives 5, which enables both the activate and the
                            // deactivate button.
                            if (GetBlConfigValue(0, "bootcmd") == "bootm a0040000")
                                _bl2Status = 3;
                            else if (GetBlConfigValue(0, "bootcmd").StartsWith("run ba2cmd"))
                                _bl2Status = 4;
                            else
                                _bl2Status = 5;
                        }
                    }
                }
            }
        }
        /****************************************************************/
        private void LoadBlConfig(TelnetConnection tn, int bootloader)
        {
            // /tmp/fw_env.config is rewritten before each read and describes mtd7 for the primary
            // and mtd8 for the second bootloader, for the fw_printenv call that follows. The same
            // two lines appear again in PutBlConfigValue, so all four must be changed together.
            if (bootloader == 0)		// primary bootloader
            {
                tn.SendAndWait("echo \"/dev/mtd7 0x00000000 0x00010000 0x20000\" > /tmp/fw_env.config", "[ELVELIA] # ");
                // The tool path is quoted so that a _baRoot containing spaces stays one argument.
                // The result replaces the cached primary environment as a whole.
                _bl1Config = Common.GetTelnetResponseFromCommand(tn, "\"" + _baRoot + "/ba/tools/fw_printenv\"");
            }
            else                        // 2nd bootloader
            {
                tn.SendAndWait("echo \"/dev/mtd8 0x00000000 0x00010000 0x10000\" > /tmp/fw_env.config", "[ELVELIA] # ");
                _bl2Config = Common.GetTelnetResponseFromCommand(tn, "\"" + _baRoot + "/ba/tools/fw_printenv\"");
            }
        }
        /****************************************************************/
        private void PutBlConfigValue(TelnetConnection tn, int bootloader, string key, string val)
        {
            // Writes one variable. It rewrites /tmp/fw_env.config for the chosen bootloader
            // exactly as LoadBlConfig does, then calls fw_setenv. It does not update _bl1Config or
            // _bl2Config, so the cached values only change at the next CheckBa.
            if (bootloader == 0)		// primary bootloader
            {
                tn.SendAndWait("echo \"/dev/mtd7 0x00000000 0x00010000 0x20000\" > /tmp/fw_env.config", "[ELVELIA] # ");
            }
            else                        // 2nd bootloader
            {
                tn.SendAndWait("echo \"/dev/mtd8 0x00000000 0x00010000 0x10000\" > /tmp/fw_env.config", "[ELVELIA] # ");
            }
            // A value that is empty or only whitespace sends fw_setenv with the key alone, which
            // removes the variable; btnBaBl2Inactive_Click uses this to clear the ba keys.
            // Non-empty values are wrapped in double quotes, so a value with spaces or semicolons,
            // such as "run ba2cmd; bootm a0040000", is stored as one string.
            if (val.Trim().Length > 0)
            {
                tn.SendAndWait(string.Format("\"" + _baRoot + "/ba/tools/fw_setenv\" {0} \"{1}\"", key, val), "[ELVELIA] # ");
            }
            else
            {
                tn.SendAndWait(string.Format("\"" + _baRoot + "/ba/tools/fw_setenv\" {0}", key), "[ELVELIA] # ");
            }
        }
        /****************************************************************/
        private string GetBlConfigValue(int bootloader, string key)
        {
            // Looks up a key in the cached environment. The first line that starts with the key
            // plus "=" wins, and everything after the "=" is returned, so "bootcmd=bootm a0040000"
            // gives "bootm a0040000". Because the "=" is part of the test, a key "ba" does not
            // match "baboot=...". Null means the key is absent.
            string[] env = bootloader == 0 ? _bl1Config : _bl2Config;
            for (int i = 0; i < env.Length; i++)
            {
                if (env[i].StartsWith(key + "="))
                    return env[i].Substring(key.Length + 1);
            }
            return null;
        }
        /****************************************************************/
        private static string StripShellChars(string text)
        {
            // Null passes through unchanged.
            if (text == null)
                return text;
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                // Drops every backquote, dollar, semicolon, ampersand, pipe, angle bracket and
                // backslash. All other characters, including spaces and quotes, are kept, so
                // callers remove quotes themselves. Example: "My Img;$x" becomes "My Imgx".
                if ("`$;&|<>\\".IndexOf(c) < 0)
                    sb.Append(c);
            }
            return sb.ToString();
        }
        /****************************************************************/
        private void RefreshDisplay()
        {
            // Shows the progress window and pumps messages once, so it paints before the blocking
            // telnet calls start.
            Common.ShowProgressDialog(Common.GetLanguageText("BaForm", "ProgressRefresh", "BA Informationen auslesen"));
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            // Without a connection, the lists and labels keep their previous contents.
            if (_tn == null)
            {
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }
            // Each new connection needs its own subscription, because the handler is attached only
            // to that object.
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);

            // The order matters. CheckBa fills _baRoot, which LoadInstalledBaImages needs for
            // every path. Both lists must be loaded before CheckButtons reads the selection and
            // the state fields.
            CheckBa();
            // Without a root, the installed list is neither cleared nor reloaded, so it keeps
            // whatever an earlier refresh put there.
            if (_baRoot.Length > 0)
                LoadInstalledBaImages();
            // The server list is fetched over HTTP and does not use the telnet session.
            LoadImageListFromServer();
            CheckButtons();
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();
        }
        /****************************************************************/
        /// <summary>
        /// True when no telnet connection could be had; the cursor and the progress window are
        /// then put back, as RefreshDisplay does, so the caller only has to return.
        /// </summary>
        private bool NoTelnetConnection()
        {
            if (_tn != null)
                return false;
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();
            return true;
        }
        /****************************************************************/
        private void Telnet_DataReceived(string dataReceived)
        {
            // NUL characters are turned into spaces before the text is stored for the log window.
            _log.Append(dataReceived.Replace('\0', ' '));
        }
        /****************************************************************/
        private void btnShowLog_Click(object sender, EventArgs e)
        {
            // Shows a snapshot of everything logged so far; output arriving later is not added to
            // the open window.
            TextForm f = new TextForm(_log.ToString());
            f.ShowDialog();
        }
        /****************************************************************/
        private void CheckButtons()
        {
            // BA buttons 
            btnBaWizzard.Enabled = _baVersion.Length == 0 || _activeImage == "Flash";
            // The maintenance buttons need an installation and a system booted from Flash. Only
            // the install button stays usable when no installation is found.
            btnBaUpdate.Enabled = _baVersion.Length > 0 && _activeImage == "Flash";
            btnBaUnInstall.Enabled = _baVersion.Length > 0 && _activeImage == "Flash";
            btnBaPatch.Enabled = _baVersion.Length > 0 && _activeImage == "Flash";
            btnBaBootmenu.Enabled = _baVersion.Length > 0 && _activeImage == "Flash";
            // Status 3 (inactive) allows activation, 4 (active) allows deactivation, and 5
            // (unrecognised command) allows both. Statuses 0, 1 and 2 disable both buttons.
            btnBaBl2Active.Enabled = _bl2Status == 3 || _bl2Status == 5;
            btnBaBl2Inactive.Enabled = _bl2Status == 4 || _bl2Status == 5;

            // The notice appears only when the booted image is known and is not Flash, which
            // explains why the BA buttons above are off.
            lblFlashNotice.Visible = _activeImage.Length > 0 && _activeImage != "Flash";

            // Images buttons
            mnuImageActivate.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1;
            // Renaming and deleting are refused for the Flash entry and for the entry equal to
            // _activeImage, in addition to needing exactly one selected entry.
            mnuImageRename.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1 && lvBoxImages.SelectedItems[0].Text != "Flash" && lvBoxImages.SelectedItems[0].Text != _activeImage;
            mnuImageDelete.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1 && lvBoxImages.SelectedItems[0].Text != "Flash" && _activeImage != lvBoxImages.SelectedItems[0].Text;
            mnuImageCopy.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1;
            mnuImageBackup.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1;
            mnuImageSettingsCopy.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1;
            mnuImageSettingsBackup.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1;
            mnuImageSettingsRestore.Enabled = _baVersion.Length > 0 && lvBoxImages.SelectedItems.Count == 1;
            // Only one Flashcopy can exist, because the copy always goes to that fixed name.
            mnuImageFlashcopy.Enabled = _baVersion.Length > 0 && !_flashcopy;
            mnuImageNewBAImage.Enabled = _baVersion.Length > 0;
            mnuImageNewFlashImage.Enabled = _baVersion.Length > 0;
            mnuImageNewPartitionImage.Enabled = _baVersion.Length > 0;

            // Server buttons
            btnBaSrvInstall.Enabled = _baVersion.Length > 0 && lvServerImages.SelectedItems.Count == 1;
        }
        /****************************************************************/
        private void LoadInstalledBaImages()
        {
            // Parses the .baboot file and the output of ba.sh info into the installed-image list,
            // the size labels and the version and status labels. It needs a live _tn and a
            // non-empty _baRoot, which RefreshDisplay ensures before calling it.
            lvBoxImages.Items.Clear();
            string total = "";
            string free = "";
            // -1 means the parser is not inside the image table; otherwise it holds the index of
            // the "List of Installed Images" header line.
            int imgLine = -1;
            _flashcopy = false;

            // Raised because ba.sh info and the per-image bootp.conf reads below can take long.
            // Later actions set their own timeouts.
            _tn.SetTimeout(300);
            // .baboot names the image chosen for the next start. Its first line is compared with
            // the list below to mark that entry in bold.
            string[] ba = Common.GetTelnetResponseFromCommand(_tn, "cat \"" + _baRoot + "/ba/.baboot\"");
            string[] imgList = Common.GetTelnetResponseFromCommand(_tn, "\"" + _baRoot + "/ba/ba.sh\" info");
            for (int i = 0; i < imgList.Length; i++)
            {
                string line = imgList[i];
                // Checked first, so a dash line is never parsed as an image row. A dash line more
                // than three lines after the header ends the table. Example: header at 10, dashes
                // at 12 keep the table open, rows at 14 and 15 are read, and dashes at 16 (16 >
                // 13) close it.
                if (line.StartsWith("---"))
                {
                    if (i > imgLine + 3)        // Zeilenanzahl muss mit Code geändert werden wenn mehr Infos ausgegeben werden
                    {
                        imgLine = -1;
                    }
                }
                else if (line.StartsWith("UFS-910 Barry Allen Version"))
                {
                    _baVersion = line;
                }
                else if (line.StartsWith("You are booted from:"))
                {
                    // "You are booted from: " is 21 characters long, so "You are booted from:
                    // Flash" yields "Flash".
                    _activeImage = line.Substring(21);
                }
                else if (line.IndexOf("Total: ") >= 0)
                {
                    // 59% used, Total: 7122948 Used: 4196696 Free: 2627712
                    string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // Takes the word after each label. For "59% used, Total: 7122948 Used: 4196696
                    // Free: 2627712", total becomes "7122948" and free becomes "2627712".
                    for (int j = 0; j < words.Length; j++)
                    {
                        if (words[j] == "Total:")
                            total = words[j + 1];
                        if (words[j] == "Free:")
                            free = words[j + 1];
                    }
                }
                else if (line.StartsWith("List of Installed Images"))
                {
                    imgLine = i;
                }
                else if (imgLine > -1 && i - imgLine > 3)
                {
                    //  ID    Image Name
                    // ---------------------------------------
                    //    50 Flashcopy		<- imgLine
                    //     1 BA 3.0.17 with Tuxtxt	<- i

                    int id = 0;
                    string img = "";
                    try
                    {
                        // The first eight characters hold the right-aligned id, and the rest is
                        // the name. "      50 Flashcopy" gives id 50 and "Flashcopy". A line
                        // shorter than eight characters throws and is skipped by the empty catch.
                        // A non-numeric id leaves 0.
                        int.TryParse(line.Substring(0, 8).Trim(), out id);
                        img = line.Substring(8);
                        ListViewItem item = new ListViewItem(new string[] { img, "" });
                        item.Tag = id;
                        // Ids below 50 get icon 10, and the device lookup, copy, backup and edit
                        // code treat them as partition images (ImageIndex > 0). Ids of 50 and
                        // above get icon 0, which those handlers route through ba.sh instead.
                        item.ImageIndex = id < 50 ? 10 : 0;
                        lvBoxImages.Items.Add(item);
                        System.Diagnostics.Debug.WriteLine(" img = " + img);
                        if (img == "Flashcopy")
                            _flashcopy = true;
                    }
                    catch
                    {
                    }
                }
            }
            // Partition images get a second column "device (id)" read from their bootp.conf, with
            // one telnet read per image. For example, BADEVICE=/dev/sda3 and BADEVID=1 show as
            // "/dev/sda3 (1)".
            foreach (ListViewItem item in lvBoxImages.Items)
            {
                if (item.ImageIndex > 0)
                {
                    string dev = "", deviceId = "";
                    bool assignUsb = false;
                    int mountDiff = 0;
                    string ripaddr = "";
                    string sipaddr = "";
                    string gw = "";
                    ReadBootpConfig(item.Text, ref assignUsb, ref mountDiff, ref dev, ref deviceId, ref ripaddr, ref sipaddr, ref gw);
                    item.SubItems[1].Text = string.Format("{0} ({1})", dev, deviceId);
                }
            }
            // The Flash entry and the booted image are added by hand, and icon 1 marks the booted
            // one. When booted elsewhere, that name goes on top with icon 1 and Flash is placed
            // above it with icon 0. When booted from Flash, only Flash is added, with icon 1.
            if (_activeImage != "Flash")
            {
                lvBoxImages.Items.Insert(0, _activeImage, 1);				// nur wenn SD-Karte Box gemountet
                lvBoxImages.Items.Insert(0, "Flash", 0);
            }
            else
            {
                lvBoxImages.Items.Insert(0, "Flash", 1);				// sonst in die Liste
            }

            // An empty .baboot means no explicit choice, so the booted image is marked instead.
            // Every entry whose text equals that name is shown in bold.
            if (ba[0].Length == 0)
                ba[0] = _activeImage;
            foreach (ListViewItem item in lvBoxImages.Items)
            {
                if (item.Text == ba[0])
                {
                    item.Font = new Font(item.Font, FontStyle.Bold);
                }
            }

            // Version, device and root are joined with " - " only when a version line was found.
            lblBaVersion.Text = _baVersion.Length > 0 ? _baVersion + " - " + _baDevice + " - " + _baRoot : "";
            lblBootedImage.Text = _activeImage;
            lblBootmenuInstalled.Text = _bootMenu;

            try
            {
                // The sizes from ba.sh are divided by 1024 with integer division, so 7122948 gives
                // 6956 MB and 2627712 gives 2566 MB. An empty or non-numeric value makes the parse
                // throw, and the label then shows "-".
                long val = long.Parse(total) / 1024;
                lblBaBytesTotal.Text = string.Format("{0} MB", val);
            }
            catch
            {
                lblBaBytesTotal.Text = "-";
            }
            try
            {
                long val = long.Parse(free) / 1024;
                lblBaBytesFree.Text = string.Format("{0} MB", val);
            }
            catch
            {
                lblBaBytesFree.Text = "-";
            }

            // A translation must keep six parts, separated by '|', in this order, because
            // _bl2Status (0 to 5) is used directly as the index.
            string[] bl2StatusTexts = Common.GetLanguageText("BaForm", "Bl2Status", "Not supported|BA not installed|Not installed|Not active|Active|Unknown status").Split('|');
            lblBl2Active.Text = bl2StatusTexts[_bl2Status];
        }
        /****************************************************************/
        private void LoadImageListFromServer()
        {
            // Cleared first, so a failed download leaves an empty, disabled list rather than the
            // previous entries.
            lvServerImages.Items.Clear();
            try
            {
                // indexba.txt is read as ASCII text with one file name per line.
                // btnBaSrvInstall_Click later appends each name to the same server URL.
                WebRequest request = WebRequest.Create(Common.ServerUrl + "/indexba.txt");
                string flist;
                using (WebResponse resp = request.GetResponse())
                using (StreamReader s = new StreamReader(resp.GetResponseStream(), Encoding.ASCII))
                    flist = s.ReadToEnd();
                string[] names = flist.Split('\n');
                foreach (string name in names)
                {
                    // Carriage returns are removed so Windows line endings do not end up in the
                    // file name, and blank lines are skipped. Each entry gets icon 11.
                    string imageName = name.Replace("\r", "");
                    if (imageName.Length > 0)
                        lvServerImages.Items.Add(new ListViewItem(imageName, 11));
                }
                lvServerImages.Enabled = true;
            }
            catch
            {
                // Any failure, from the request to the read, only disables the list; no message is
                // shown.
                lvServerImages.Enabled = false;
            }
        }
        /****************************************************************/
        private void btnShowBaLog_Click(object sender, EventArgs e)
        {
            // Reads /tmp/ba.log from the box and shows its lines, joined with CRLF, in a modal
            // text window. The connection is closed before the window opens.
            string title = Common.GetLanguageText("BaForm", "ProgressBaLog", "BA Logfile auslesen");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            string[] txt = Common.GetTelnetResponseFromCommand(_tn, "cat /tmp/ba.log");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            TextForm f = new TextForm(string.Join("\r\n", txt));
            f.ShowDialog();
        }
        /****************************************************************/
        private void btnBaWizzard_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = Common.GetLanguageText("BaForm", "InstallFilesType", "Archive|*.tar.gz|Alle Dateien|*.*");
            if (open.ShowDialog() == DialogResult.OK)
            {
                // Shared by the install and the update buttons: the sender decides between the
                // wizard and UpdateBa for the chosen archive. Both paths refresh afterwards,
                // whatever the outcome.
                if (sender == btnBaWizzard)
                    new BaWizzard(open.FileName).ShowDialog();
                else
                    UpdateBa(open.FileName);
                RefreshDisplay();
            }
        }
        /****************************************************************/
        private void btnBaUnInstall_Click(object sender, EventArgs e)
        {
            // Runs ba.sh deinstall and counts the uninstall as done only if some reply line
            // contains "deinstall ended". The form is not refreshed afterwards, so the labels show
            // the old state until the next refresh.
            string title = Common.GetLanguageText("BaForm", "ProgressUninstall", "Deinstallation");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            string[] response = Common.GetTelnetResponseFromCommand(_tn, "\"" + _baRoot + "/ba/ba.sh\" deinstall");
            bool success = false;
            for (int i = 0; i < response.Length; i++)
            {
                if (response[i].IndexOf("deinstall ended") >= 0)
                {
                    success = true;
                    break;
                }
            }

            // sync runs whether or not the marker was found, so the writes made so far are flushed
            // before the session is closed.
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            if (success)
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgUninstallOk", "Barry Allen wurde vom Receiver entfernt!"), title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgUninstallFailed", "Barry Allen konnte nicht entfernt werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /****************************************************************/
        private void btnBaPatch_Click(object sender, EventArgs e)
        {
            // Same pattern as the uninstall: it runs ba.sh patch and reports success only when a
            // line contains "patch ended".
            string title = Common.GetLanguageText("BaForm", "ProgressPatch", "Patch");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            string[] response = Common.GetTelnetResponseFromCommand(_tn, "\"" + _baRoot + "/ba/ba.sh\" patch");
            bool success = false;
            for (int i = 0; i < response.Length; i++)
            {
                if (response[i].IndexOf("patch ended") >= 0)
                {
                    success = true;
                    break;
                }
            }

            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            if (success)
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgPatchOk", "Der Receiver wurde für Barry Allen gepatched!"), title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgPatchFailed", "Patchen fehlgeschlagen!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /****************************************************************/
        private void btnBaBootmenu_Click(object sender, EventArgs e)
        {
            // Uses the same archive filter text key as the install button. InstallBootmenu does
            // the upload and reports the result itself.
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = Common.GetLanguageText("BaForm", "InstallFilesType", "Archive|*.tar.gz|Alle Dateien|*.*");
            if (open.ShowDialog() == DialogResult.OK)
            {
                InstallBootmenu(open.FileName);
                RefreshDisplay();
            }
        }
        /****************************************************************/
        private void btnBaBl2Active_Click(object sender, EventArgs e)
        {
            string title = Common.GetLanguageText("BaForm", "ProgressBl2Activate", "Activating 2nd Bootloader");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            // Writes a primary bootcmd that starts with "run ba2cmd", which CheckBa reads back as
            // status 4 after the refresh below.
            PutBlConfigValue(_tn, 0, "bootcmd", "run ba2cmd; bootm a0040000");
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();

            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();
            // The notice is shown after the session is closed and before the refresh, so the
            // status label only changes once the user confirms it.
            MessageBox.Show(Common.GetLanguageText("BaForm", "MsgBl2ActiveNotice", "IMPORTANT NOTICE!\n\nDon't forget to deactivate the\n2nd Bootloader before flashing a new Image!\n\nThis does not apply when flashing with ELVELIA!"), "2nd Bootloader", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            RefreshDisplay();
        }
        /****************************************************************/
        private void btnBaBl2Inactive_Click(object sender, EventArgs e)
        {
            string title = Common.GetLanguageText("BaForm", "ProgressBl2Deactivate", "Deactivating 2nd Bootloader");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            // Restores the exact bootcmd that CheckBa recognises as status 3. It then deletes each
            // ba key found in the primary environment cached by the last refresh; keys missing
            // from that cache are not touched. Each PutBlConfigValue call rewrites
            // /tmp/fw_env.config before its fw_setenv.
            PutBlConfigValue(_tn, 0, "bootcmd", "bootm a0040000");
            if (GetBlConfigValue(0, "baboot") != null)
                PutBlConfigValue(_tn, 0, "baboot", "");
            if (GetBlConfigValue(0, "baargs") != null)
                PutBlConfigValue(_tn, 0, "baargs", "");
            if (GetBlConfigValue(0, "bacmd") != null)
                PutBlConfigValue(_tn, 0, "bacmd", "");
            if (GetBlConfigValue(0, "badevice") != null)
                PutBlConfigValue(_tn, 0, "badevice", "");
            if (GetBlConfigValue(0, "badevid") != null)
                PutBlConfigValue(_tn, 0, "badevid", "");
            if (GetBlConfigValue(0, "baflag") != null)
                PutBlConfigValue(_tn, 0, "baflag", "");
            if (GetBlConfigValue(0, "ba2cmd") != null)
                PutBlConfigValue(_tn, 0, "ba2cmd", "");
            if (GetBlConfigValue(0, "ba2flag") != null)
                PutBlConfigValue(_tn, 0, "ba2flag", "");

            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();

            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();
            RefreshDisplay();
        }
        /****************************************************************/
        private void btnBaRefresh_Click(object sender, EventArgs e)
        {
            RefreshDisplay();
        }
        /****************************************************************/
        private void lvBoxImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selection change only affects which menu items and the server install button are
            // enabled, so no telnet traffic happens here.
            CheckButtons();
        }
        /****************************************************************/
        private void lvServerImages_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckButtons();
        }
        /****************************************************************/
        private void mnuImageActivate_Click(object sender, EventArgs e)
        {
            string title = Common.GetLanguageText("BaForm", "ProgressChangeImage", "Image wechseln");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            // The selected entry's text is passed to ba.sh boot in quotes, and success needs a
            // reply line containing "Barry Allen boots". The display is refreshed only on success,
            // so the new choice then shows in bold from .baboot.
            string[] response = Common.GetTelnetResponseFromCommand(_tn, "\"" + _baRoot + "/ba/ba.sh\" boot \"" + lvBoxImages.SelectedItems[0].Text + "\"");
            bool success = false;
            for (int i = 0; i < response.Length; i++)
            {
                if (response[i].IndexOf("Barry Allen boots") >= 0)
                {
                    success = true;
                    break;
                }
            }

            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            if (success)
            {
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgChangeImageOk", "Das gewählte Image wird beim nächsten Start des Receivers verwendet!"), title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RefreshDisplay();
            }
            else
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgChangeImageFailed", "Das Image konnte nicht gewechselt werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /****************************************************************/
        private void mnuImageRename_Click(object sender, EventArgs e)
        {
            string title = Common.GetLanguageText("BaForm", "ProgressRenameImage", "Image umbenennen");
            // The current name is offered as the default. The menu item is only enabled for one
            // selected entry that is neither Flash nor the booted image.
            string oldName = lvBoxImages.SelectedItems[0].Text;
            InputForm form = new InputForm(title, Common.GetLanguageText("BaForm", "MsgRenameImageName", "Geben Sie den neuen Namen des Images ein"), oldName);
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Cleans the input before it goes into the mv command: it trims, turns spaces into
                // underscores, removes double quotes, single quotes and acute accents, then strips
                // the shell characters. Example: " My Image;2 " becomes "My_Image2".
                string newName = StripShellChars(form.InputText.Trim().Replace(" ", "_").Replace("\"", "").Replace("'", "").Replace("´", ""));
                Common.ShowProgressDialog(title);
                this.Cursor = Cursors.WaitCursor;
                Application.DoEvents();
                _tn = Common.GetTelnetConnection();
                if (NoTelnetConnection())
                    return;
                _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
                // Images live as folders under _baRoot/ba/ba, so a rename is a plain mv of the
                // folder.
                string cmd = string.Format("mv \"{0}/ba/ba/{1}\" \"{0}/ba/ba/{2}\"", _baRoot, oldName, newName);
                string[] response = Common.GetTelnetResponseFromCommand(_tn, cmd);
                // Success is assumed and only revoked when mv prints a line containing "mv: ".
                bool success = true;
                for (int i = 0; i < response.Length; i++)
                {
                    if (response[i].IndexOf("mv: ") >= 0)
                    {
                        success = false;
                        break;
                    }
                }

                _tn.SendAndWait("sync", "[ELVELIA] # ");
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();

                if (success)
                    RefreshDisplay();
                else
                    MessageBox.Show(Common.GetLanguageText("BaForm", "MsgRenameImageFailed", "Das Image konnte nicht umbenannt werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /****************************************************************/
        private void mnuImageDelete_Click(object sender, EventArgs e)
        {
            string title = Common.GetLanguageText("BaForm", "ProgressRemoveImage", "Image löschen");
            // Answering No aborts before any connection is made.
            if (MessageBox.Show(Common.GetLanguageText("BaForm", "MsgConfirmDelete", "Gewähltes Image wirklich löschen?"), title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            Common.ShowProgressDialog(title);
            string oldName = lvBoxImages.SelectedItems[0].Text;
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            // Deletes the image folder recursively; success is only revoked by a line containing
            // "rm: ".
            string cmd = string.Format("rm -r \"{0}/ba/ba/{1}\"", _baRoot, oldName);
            string[] response = Common.GetTelnetResponseFromCommand(_tn, cmd);
            bool success = true;
            for (int i = 0; i < response.Length; i++)
            {
                if (response[i].IndexOf("rm: ") >= 0)
                {
                    success = false;
                    break;
                }
            }
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            if (success)
                RefreshDisplay();
            else
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgRemoveImageFailed", "Image konnte nicht gelöscht werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /****************************************************************/
        private void mnuImageSettingsCopy_Click(object sender, EventArgs e)
        {
            // The candidate targets are all entries except the selected ones, including Flash and
            // the booted image. With a single entry there is nothing to copy to, and the method
            // returns.
            List<string> entries = new List<string>();
            foreach (ListViewItem item in lvBoxImages.Items)
            {
                if (item.Selected)
                    continue;
                entries.Add(item.Text);
            }
            if (entries.Count == 0)
                return;

            string srcImgName = lvBoxImages.SelectedItems[0].Text;
            CopySettingsForm form = new CopySettingsForm(srcImgName, entries);
            if (form.ShowDialog() == DialogResult.Cancel)
                return;

            string tgtImgName = form.SelectedImage;
            string title = Common.GetLanguageText("BaForm", "ProgressCopySettings", "Settings kopieren");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(180);
            // /tmp/config and /tmp/data are the staging area shared by copy, backup, restore and
            // install. It is emptied before and after, so leftovers from an earlier run are not
            // copied along.
            SettingsTmpClear();

            // Flash maps to the root file system "/", and any other image maps to its folder. Both
            // end in "/" because SettingsToTemp and SettingsToTarget append "config" and "data"
            // directly.
            string srcDir = srcImgName == "Flash" ? "/" : _baRoot + "/ba/ba/" + srcImgName + "/";
            string tgtDir = tgtImgName == "Flash" ? "/" : _baRoot + "/ba/ba/" + tgtImgName + "/";
            SettingsToTemp(srcDir);
            SettingsToTarget(tgtDir);

            SettingsTmpClear();
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();
        }
        /****************************************************************/
        private void mnuImageSettingsBackup_Click(object sender, EventArgs e)
        {
            string imgName = lvBoxImages.SelectedItems[0].Text;
            // The default name is Settings_<image>_yyyyMMdd with today's date. The same base name
            // is used for the archive built in /tmp on the box.
            string filename = string.Format("Settings_{0}_{1}", imgName, DateTime.Today.ToString("yyyyMMdd"));

            SaveFileDialog save = new SaveFileDialog();
            save.FileName = filename + ".sbk";
            save.Filter = "Settings Backup (*.sbk)|*.sbk";
            if (save.ShowDialog() == DialogResult.Cancel)
                return;

            string localFile = save.FileName;

            string title = Common.GetLanguageText("BaForm", "ProgressSaveSettings", "Settings sichern");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(180);
            SettingsTmpClear();

            string srcDir = imgName == "Flash" ? "/" : _baRoot + "/ba/ba/" + imgName + "/";

            bool ok = true;
            try
            {
                // Stages config and data in /tmp, then packs both relative to /tmp, so the archive
                // holds ./config and ./data. That is the layout the restore extracts in /tmp.
                SettingsToTemp(srcDir);
                _tn.SendAndWait("cd /tmp", "[ELVELIA] # ");
                _tn.SendAndWait("tar czf \"/tmp/" + filename + ".tar.gz\" ./config ./data", "[ELVELIA] # ");
            }
            catch
            {
                MessageBox.Show("Error creating settings archive", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }

            // When no FTP server answers, "/config/bainit 12" is sent and messages are pumped once
            // before Common.GetFtpConnection tries to connect. Every FTP transfer in this form
            // uses the same sequence.
            if (!Common.CheckIfFtpServerIsRunning(_tn))
            {
                _tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }

            // A null connection ends the action without a message, after closing telnet and
            // restoring the cursor.
            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }
            ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);

            try
            {
                // Downloads the archive from /tmp to the chosen local file. Any error shows a
                // message and returns early, closing FTP and telnet first.
                ftp.SetCurrentDirectory("/tmp");
                ftp.GetFile(filename + ".tar.gz", localFile, FtpConnection.FtpFileTransferType.Binary);
            }
            catch
            {
                MessageBox.Show("Error in receiving settings file", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ftp.Close();
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }
            ftp.Close();

            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();
        }
        /****************************************************************/
        private void mnuImageSettingsRestore_Click(object sender, EventArgs e)
        {
            string imgName = lvBoxImages.SelectedItems[0].Text;
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = "Settings Backup (*.sbk)|*.sbk";
            if (open.ShowDialog() == DialogResult.Cancel)
                return;

            string localFile = open.FileName;

            string title = Common.GetLanguageText("BaForm", "ProgressRestoreSettings", "Settings rücksichern");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(180);
            if (!Common.CheckIfFtpServerIsRunning(_tn))
            {
                _tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }

            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }
            ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);

            try
            {
                ftp.SetCurrentDirectory("/tmp");
                // The backup is always uploaded under the fixed name tmpsettings.tar.gz, so the
                // tar command below does not depend on the local file name.
                ftp.SendFile(localFile, "tmpsettings.tar.gz", FtpConnection.FtpFileTransferType.Binary);
            }
            catch
            {
                MessageBox.Show("Error in sending settings file", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ftp.Close();
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }
            ftp.Close();

            try
            {
                // The staging folders are emptied before extraction, so only the uploaded ./config
                // and ./data end up in /tmp. They are then copied into the selected image, or into
                // "/" for Flash.
                SettingsTmpClear();
                _tn.SendAndWait("cd /tmp", "[ELVELIA] # ");
                _tn.SendAndWait("tar xzf /tmp/tmpsettings.tar.gz", "[ELVELIA] # ");
                string tgtDir = imgName == "Flash" ? "/" : _baRoot + "/ba/ba/" + imgName + "/";
                SettingsToTarget(tgtDir);
            }
            catch
            {
                MessageBox.Show("Error in restoring settings", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }

            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();
        }
        /****************************************************************/
        private void mnuImageFlashcopy_Click(object sender, EventArgs e)
        {
            string title = Common.GetLanguageText("BaForm", "ProgressFlashcopy", "Flashcopy erstellen");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(180);
            // The swap file is switched on for the copy, and switched off afterwards only if
            // SwapOn reported that it turned it on.
            bool swap = Common.SwapOn(_tn, _baRoot);             // swapfile aktivieren
            // The booted system is always copied to an image named Flashcopy, and success needs a
            // reply line containing "Finished".
            string cmd = string.Format("\"{0}/ba/ba.sh\" copy booted Flashcopy", _baRoot);
            string[] response = Common.GetTelnetResponseFromCommand(_tn, cmd);
            bool success = false;
            for (int i = 0; i < response.Length; i++)
            {
                if (response[i].IndexOf("Finished") >= 0)
                {
                    success = true;
                    break;
                }
            }
            if (swap)
                Common.SwapOff(_tn, _baRoot);
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            if (success)
                RefreshDisplay();
            else
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgFlashcopyFailed", "Flashcopy konnte nicht erstellt werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /****************************************************************/
        private void mnuImageCopy_Click(object sender, EventArgs e)
        {
            string srcImgName = lvBoxImages.SelectedItems[0].Text;
            InputForm form = new InputForm(Common.GetLanguageText("BaForm", "MsgNewImageTitle", "Neues Image"), Common.GetLanguageText("BaForm", "MsgNewImageText", "Geben Sie einen Namen für das Images ein."), srcImgName + "_Backup");
            if (form.ShowDialog() == DialogResult.Cancel)
                return;
            // Cleaned like the rename input, except that there is no trim and the acute accent is
            // kept. A name that is empty after cleaning cancels the copy.
            string imgName = StripShellChars(form.InputText.Replace(" ", "_").Replace("\"", "").Replace("'", ""));
            if (imgName.Trim().Length == 0)
                return;

            string mountPart = "";
            // Partition images (icon above 0) need a target device, with /dev/sda3 offered as the
            // default. Images with icon 0 are copied by ba.sh and need no device.
            if (lvBoxImages.SelectedItems[0].ImageIndex > 0)		// wenn nicht im Flash
            {
                InputForm iform = new InputForm(Common.GetLanguageText("BaForm", "MsgNewPartitionDev", "Device"), Common.GetLanguageText("BaForm", "MsgNewPartitionDevText", "Geben Sie das Device für die Kopie ein."), "/dev/sda3");
                if (iform.ShowDialog() == DialogResult.Cancel)
                    return;
                mountPart = StripShellChars(iform.InputText);
                if (mountPart.Trim().Length == 0)
                    return;
            }

            string title = Common.GetLanguageText("BaForm", "ProgressImageCopy", "Imagekopie erstellen");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(300);
            bool swap = Common.SwapOn(_tn, _baRoot);             // swapfile aktivieren
            bool success = false;
            if (lvBoxImages.SelectedItems[0].ImageIndex == 0)	// wenn Flash
            {
                // ba.sh copies the image itself, and success needs a line containing "Finished".
                string cmd = string.Format("\"{0}/ba/ba.sh\" copy \"{1}\" \"{2}\"", _baRoot, srcImgName, imgName);
                string[] response = Common.GetTelnetResponseFromCommand(_tn, cmd);
                for (int i = 0; i < response.Length; i++)
                {
                    if (response[i].IndexOf("Finished") >= 0)
                    {
                        success = true;
                        break;
                    }
                }
            }
            else
            {
                string srcdev = "", srcDeviceId = "";
                bool assignUsb = false;
                int mountDiff = 0;
                string ripaddr = "";
                string sipaddr = "";
                string gw = "";
                // The source partition is read from the image's bootp.conf. Both partitions are
                // mounted under /tmp, the contents are copied with cp -RP, and both mounts and
                // mount points are removed again.
                ReadBootpConfig(srcImgName, ref assignUsb, ref mountDiff, ref srcdev, ref srcDeviceId, ref ripaddr, ref sipaddr, ref gw);

                _tn.SendAndWait("mkdir /tmp/srctmp", "[ELVELIA] # ");
                _tn.SendAndWait("mount " + srcdev + " /tmp/srctmp", "[ELVELIA] # ");
                _tn.SendAndWait("mkdir /tmp/tgttmp", "[ELVELIA] # ");
                _tn.SendAndWait("mount " + mountPart + " /tmp/tgttmp", "[ELVELIA] # ");
                // The longer timeout is for the full partition copy, and it stays at 600 for the
                // rest of the session.
                _tn.SetTimeout(600);
                _tn.SendAndWait("cp -RP /tmp/srctmp/. /tmp/tgttmp", "[ELVELIA] # ");
                _tn.SendAndWait("cd /", "[ELVELIA] # ");
                _tn.SendAndWait("umount /tmp/srctmp", "[ELVELIA] # ");
                _tn.SendAndWait("umount /tmp/tgttmp", "[ELVELIA] # ");
                _tn.SendAndWait("rmdir /tmp/srctmp", "[ELVELIA] # ");
                _tn.SendAndWait("rmdir /tmp/tgttmp", "[ELVELIA] # ");

                // Creates the new image folder and changes into it, because SaveBootpConfig writes
                // bootp.conf to the current directory. The copy keeps the source's device id,
                // network values and mount flag, but points BADEVICE at the new partition and uses
                // boot/uImage as the kernel.
                _tn.SendAndWait("mkdir \"" + _baRoot + "/ba/ba/" + imgName + "\"", "[ELVELIA] # ");
                _tn.SendAndWait("cd \"" + _baRoot + "/ba/ba/" + imgName + "\"", "[ELVELIA] # ");

                SaveBootpConfig(assignUsb, mountDiff, mountPart, srcDeviceId, ripaddr, sipaddr, gw, "boot/uImage");
                // This branch inspects no command output, so it always reports success.
                success = true;
            }
            if (swap)
                Common.SwapOff(_tn, _baRoot);
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            if (success)
                RefreshDisplay();
            else
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgImageCopyFailed", "Kopie konnte nicht erstellt werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /****************************************************************/
        private void mnuImageBackup_Click(object sender, EventArgs e)
        {
            string imgName = lvBoxImages.SelectedItems[0].Text;
            bool isPartImg = lvBoxImages.SelectedItems[0].ImageIndex > 0;
            // The default local name is <image>_Backup_yyyyMMdd.tar.gz. On the box, the archive is
            // always fetched as backup.tar.gz from _baRoot/UFS_Images.
            string filename = string.Format("{0}_Backup_{1}", imgName, DateTime.Today.ToString("yyyyMMdd"));

            SaveFileDialog save = new SaveFileDialog();
            save.FileName = filename + ".tar.gz";
            save.Filter = "Archive (*.tar.gz)|*.tar.gz";
            if (save.ShowDialog() == DialogResult.Cancel)
                return;

            string localFile = save.FileName;

            string title = Common.GetLanguageText("BaForm", "ProgressImageBackup", "Imagebackup erstellen");
            Common.ShowProgressDialog(title);
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            // A high timeout for the backup; the partition branch raises it further to 1800 for
            // the tar step.
            _tn.SetTimeout(900);
            bool swap = Common.SwapOn(_tn, _baRoot);             // swapfile aktivieren

            bool success = false;
            if (lvBoxImages.SelectedItems[0].ImageIndex == 0)	// wenn Flash
            {
                // ba.sh builds the backup for images with icon 0, and success needs a reply line
                // containing "Backup finished".
                string cmd = string.Format("\"{0}/ba/ba.sh\" backup \"{1}\" backup", _baRoot, imgName);
                string[] response = Common.GetTelnetResponseFromCommand(_tn, cmd);
                for (int i = 0; i < response.Length; i++)
                {
                    if (response[i].IndexOf("Backup finished") >= 0)
                    {
                        success = true;
                        break;
                    }
                }
            }
            else
            {
                string srcdev = "", srcDeviceId = "";
                bool assignUsb = false;
                int mountDiff = 0;
                string ripaddr = "";
                string sipaddr = "";
                string gw = "";
                ReadBootpConfig(imgName, ref assignUsb, ref mountDiff, ref srcdev, ref srcDeviceId, ref ripaddr, ref sipaddr, ref gw);

                _tn.SendAndWait("mkdir /tmp/mnttmp", "[ELVELIA] # ");
                _tn.SendAndWait("mount " + srcdev + " /tmp/mnttmp", "[ELVELIA] # ");
                _tn.SendAndWait("cd /tmp/mnttmp", "[ELVELIA] # ");
                // The swap file is removed from the mounted partition before packing, so it is not
                // part of the archive.
                _tn.SendAndWait("rm /tmp/mnttmp/swap/swapfile", "[ELVELIA] # ");
                _tn.SetTimeout(1800);
                _tn.SendAndWait("mkdir -p \"" + _baRoot + "/UFS_Images\"", "[ELVELIA] # ");
                // Packs everything in the partition root relative to the mount point. The v flag
                // makes tar list each file, and that listing reaches the log through DataReceived.
                _tn.SendAndWait("tar czvf \"" + _baRoot + "/UFS_Images/backup.tar.gz\" ./*", "[ELVELIA] # ");
                _tn.SendAndWait("cd /", "[ELVELIA] # ");
                _tn.SendAndWait("umount /tmp/mnttmp", "[ELVELIA] # ");
                _tn.SendAndWait("rmdir /tmp/mnttmp", "[ELVELIA] # ");
                success = true;
            }
            if (swap)
                Common.SwapOff(_tn, _baRoot);
            _tn.SendAndWait("sync", "[ELVELIA] # ");

            if (!Common.CheckIfFtpServerIsRunning(_tn))
            {
                _tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }
            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                _tn.Disconnect();
                this.Cursor = Cursors.Default;
                Common.HideProgessDialog();
                return;
            }
            ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);
            // The folder is created again so the FTP directory change below finds it in either
            // branch.
            _tn.SendAndWait("mkdir -p \"" + _baRoot + "/UFS_Images\"", "[ELVELIA] # ");

            try
            {
                ftp.SetCurrentDirectory(_baRoot + "/UFS_Images");
                ftp.GetFile("backup.tar.gz", localFile, FtpConnection.FtpFileTransferType.Binary);
            }
            catch
            {
                // A failed download turns the result into a failure. The remote archive is removed
                // below in either case.
                success = false;
            }
            ftp.Close();

            _tn.SendAndWait("rm \"" + _baRoot + "/UFS_Images/backup.tar.gz\"", "[ELVELIA] # ");
            _tn.Disconnect();
            this.Cursor = Cursors.Default;
            Common.HideProgessDialog();

            if (!success)
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgImageBackupFailed", "Backup konnte nicht erstellt werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /****************************************************************/
        private void mnuImageNewBAImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = Common.GetLanguageText("BaForm", "ImageFilesType", "BA Images|*.tar.gz|Alle Dateien|*.*");
            if (open.ShowDialog() == DialogResult.Cancel)
                return;
            // The suggested name has the .tar.gz suffix removed and spaces turned into underscores
            // before the folder is cut off, so "C:\imgs\My Image.tar.gz" gives "My_Image". The
            // user can change it in InstallImage.
            string imgName = Path.GetFileName(open.FileName.Replace(".tar.gz", "").Replace(" ", "_"));
            InstallImage(new string[] { open.FileName }, imgName, true);
        }
        /****************************************************************/
        private void mnuImageNewFlashImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = Common.GetLanguageText("BaForm", "FlashImageFilesType", "Flashbare Images|*.img|Alle Dateien|*.*");
            open.Multiselect = true;
            if (open.ShowDialog() == DialogResult.Cancel)
                return;
            // Several .img files can be chosen at once, and no name is suggested.
            InstallImage(open.FileNames, "", false);
        }
        /****************************************************************/
        private void mnuImageNewPartitionImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();
            open.Filter = Common.GetLanguageText("BaForm", "ArchiveFilesType", "Image Archive|*.tar;*.tar.gz;*.tgz|Alle Dateien|*.*");
            if (open.ShowDialog() == DialogResult.Cancel)
                return;
            string localFile = open.FileName;
            string filename = Path.GetFileName(open.FileName);
            // ".tar.gz" is removed before ".tar", otherwise "x.tar.gz" would become "x.gz".
            // Example: "My Backup.tgz" gives "My_Backup".
            string imgName = Path.GetFileName(open.FileName.Replace(".tar.gz", "").Replace(".tar", "").Replace(".tgz", "").Replace(" ", "_"));

            // Opens the partition dialog in new-install mode (last argument false), filled with
            // the network defaults from Common. The device, image name, kernel and other values
            // written later all come from this dialog.
            BaPartInstall bpi = new BaPartInstall(imgName, "", true, Common.IpAddress, Common.Gateway, Common.ServerIp, 0, false);
            if (bpi.ShowDialog() != DialogResult.OK)
                return;

            Common.ShowProgressDialog(Common.GetLanguageText("BaForm", "ProgressImageInstall", "Image installieren"));
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(600);
            if (!Common.CheckIfFtpServerIsRunning(_tn))
            {
                _tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }
            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                _tn.Disconnect();
                Common.HideProgessDialog();
                return;
            }
            ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);
            _tn.SendAndWait("mkdir -p \"" + _baRoot + "/UFS_Images\"", "[ELVELIA] # ");
            ftp.SetCurrentDirectory(_baRoot + "/UFS_Images");
            // The archive keeps its local file name in _baRoot/UFS_Images, and that name decides
            // between tar xzf and tar xf below.
            ftp.SendFile(localFile, filename, FtpConnection.FtpFileTransferType.Binary);
            ftp.Close();

            _tn.SendAndWait("mkdir /tmp/mnttmp", "[ELVELIA] # ");
            string[] mountres = Common.GetTelnetResponseFromCommand(_tn, "mount " + bpi.Device + " /tmp/mnttmp");
            // mount prints nothing on success, so any text in the first reply line is taken as an
            // error and shown to the user.
            if (mountres[0].Length > 0)
            {
                _tn.Disconnect();
                Common.HideProgessDialog();
                MessageBox.Show("Error mounting partition:\n" + mountres[0], this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            _tn.SendAndWait("cd /tmp/mnttmp", "[ELVELIA] # ");
            // The partition can be emptied first if chosen in the dialog. The cd before it makes
            // the relative extraction below land in the partition.
            if (bpi.ClearPartition)
                _tn.SendAndWait("rm -r /tmp/mnttmp/*", "[ELVELIA] # ");
            bool swapon = Common.SwapOn(_tn, _baRoot);
            _tn.SetTimeout(600);
            string dst = _baRoot + "/UFS_Images/" + filename;
            // .tar.gz and .tgz archives are gunzipped while extracting; any other file is read as
            // a plain tar.
            if (filename.EndsWith(".tar.gz") || filename.EndsWith(".tgz"))
                _tn.SendAndWait("tar xzf \"" + dst + "\"", "[ELVELIA] # ");
            else
                _tn.SendAndWait("tar xf \"" + dst + "\"", "[ELVELIA] # ");
            _tn.SendAndWait("rm \"" + dst + "\"", "[ELVELIA] # ");
            _tn.SendAndWait("cd /; umount /tmp/mnttmp", "[ELVELIA] # ");
            _tn.SendAndWait("rmdir /tmp/mnttmp", "[ELVELIA] # ");
            // The image folder is named from the dialog, not from the file, and bootp.conf is
            // written into it through the cd before SaveBootpConfig.
            _tn.SendAndWait("mkdir \"" + _baRoot + "/ba/ba/" + bpi.ImageName + "\"", "[ELVELIA] # ");
            _tn.SendAndWait("cd \"" + _baRoot + "/ba/ba/" + bpi.ImageName + "\"", "[ELVELIA] # ");
            SaveBootpConfig(bpi.AssignDevice, bpi.MountDifferent, bpi.Device, bpi.DeviceId, bpi.ReceiverIp, bpi.ServerIp, bpi.Gateway, bpi.Kernel);
            if (swapon)
                Common.SwapOff(_tn, _baRoot);
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            Common.HideProgessDialog();
            RefreshDisplay();
        }
        /****************************************************************/
        private void btnBaSrvInstall_Click(object sender, EventArgs e)
        {
            string title = Common.GetLanguageText("BaForm", "ProgressDownloadImage", "Image downloaden");
            Common.ShowProgressDialog(title);
            // The text of the server entry is used as the file name both locally and in the
            // download URL.
            string filename = lvServerImages.SelectedItems[0].Text;

            string folder = Application.StartupPath + Common.DirSep + "Downloaded Images";
            string localFile = folder + Common.DirSep + filename;
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);

            try
            {
                // The full path must stay inside the download folder. A separator is appended so
                // that "Downloaded ImagesX" does not pass, and a name such as "..\x.tar.gz"
                // resolves outside the folder and is rejected before any request is made.
                string baseFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!Path.GetFullPath(localFile).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("Invalid image file name: " + filename);

                WebRequest request = WebRequest.Create(Common.ServerUrl + "/" + filename);
                using (WebResponse respimg = request.GetResponse())
                using (Stream s = respimg.GetResponseStream())
                using (FileStream f = new FileStream(localFile, FileMode.Create))
                {
                    byte[] buffer = new byte[4096];
                    int readBytes = 0;
                    // Copies the response in 4096-byte blocks and pumps messages after each write
                    // so the window stays responsive. FileMode.Create overwrites an earlier
                    // download of the same name.
                    while ((readBytes = s.Read(buffer, 0, 4096)) > 0)
                    {
                        f.Write(buffer, 0, readBytes);
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ux)
            {
                // Any error, including a failed path check, shows its message and stops before the
                // install step.
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgDownloadFailed", "Error while downloading Image!") + "\n\n" + ux.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Common.HideProgessDialog();
                return;
            }
            Common.HideProgessDialog();
            // The suggested image name has .tar.gz removed and spaces turned into underscores;
            // InstallImage asks the user to confirm it.
            string imgName = filename.Replace(".tar.gz", "").Replace(" ", "_");
            InstallImage(new string[] { localFile }, imgName, true);
        }
        /****************************************************************/
        private void SaveBootpConfig(bool assignDevice, int mountDifferent, string device, string deviceId, string receiverIp, string serverIp, string gateway, string kernel)
        {
            // Writes bootp.conf into the shell's current directory, so callers change into the
            // image folder first. The first line uses ">" and replaces any older file; all later
            // lines append with ">>".
            _tn.SendAndWait("echo \"ASSIGNUSBDEVICES=" + (assignDevice ? "y" : "n") + "\" >bootp.conf", "[ELVELIA] # ");
            _tn.SendAndWait("echo \"MOUNTDIFFERENT=" + mountDifferent.ToString() + "\" >>bootp.conf", "[ELVELIA] # ");
            // The device, id and network values are placed inside double quotes without escaping,
            // exactly as entered in the dialog or read from the old file.
            _tn.SendAndWait("echo \"BADEVICE=" + device + "\" >>bootp.conf", "[ELVELIA] # ");
            _tn.SendAndWait("echo \"BADEVID=" + deviceId + "\" >>bootp.conf", "[ELVELIA] # ");
            _tn.SendAndWait("echo \"IPADDR=" + receiverIp + "\" >>bootp.conf", "[ELVELIA] # ");
            _tn.SendAndWait("echo \"SERVERIP=" + serverIp + "\" >>bootp.conf", "[ELVELIA] # ");
            _tn.SendAndWait("echo \"GATEWAY=" + gateway + "\" >>bootp.conf", "[ELVELIA] # ");
            // The dollar signs are sent as \$, so the shell writes $badevice, $ipaddr and the
            // other names literally into the file instead of expanding them during echo. BOOTCMD
            // gets the kernel path from the caller.
            _tn.SendAndWait("echo \"BOOTARGS=console=ttyAS0,115200 root=\\$badevice rw ip=\\$ipaddr:\\$serverip:\\$gateway:255.255.255.0:kathrein:eth0:off mem=64m coprocessor_mem=4m@0x10000000,4m@0x10400000 rootdelay=6 nwhwconf=device:eth0,hwaddr:\\$ethaddr init=/bin/devinit\" >>bootp.conf", "[ELVELIA] # ");
            _tn.SendAndWait("echo \"BOOTCMD=usb reset;usb reset;ext2load usb \\$badevid a5000000 " + kernel + ";bootm a5000000\" >>bootp.conf", "[ELVELIA] # ");
        }
        /****************************************************************/
        private void ReadBootpConfig(string imgName, ref bool assignDevice, ref int mountDifferent, ref string device, ref string deviceId, ref string receiverIp, ref string serverIp, ref string gateway)
        {
            // Reads the image's bootp.conf and fills only the values whose key is found; the rest
            // keep what the caller passed in. Each substring offset equals the key length plus one
            // for the "=", so "BADEVICE=/dev/sda3" gives "/dev/sda3".
            string[] cfg = Common.GetTelnetResponseFromCommand(_tn, "cat \"" + _baRoot + "/ba/ba/" + imgName + "/bootp.conf\"");
            foreach (string cmd in cfg)
            {
                // "ASSIGNUSBDEVICES=" is 17 characters long. Only the next character is read, and
                // "y" means true.
                if (cmd.StartsWith("ASSIGNUSBDEVICES"))
                    assignDevice = cmd.Substring(17, 1) == "y";
                // BADEVICE and BADEVID differ before the "=", so neither test matches the other's
                // line.
                if (cmd.StartsWith("BADEVICE"))
                    device = cmd.Substring(9);
                if (cmd.StartsWith("BADEVID"))
                    deviceId = cmd.Substring(8);
                if (cmd.StartsWith("IPADDR"))
                    receiverIp = cmd.Substring(7);
                if (cmd.StartsWith("SERVERIP"))
                    serverIp = cmd.Substring(9);
                if (cmd.StartsWith("GATEWAY"))
                    gateway = cmd.Substring(8);
                // Only one digit after "MOUNTDIFFERENT=" is parsed, so "MOUNTDIFFERENT=1" gives 1.
                // A non-digit in that position makes int.Parse throw.
                if (cmd.StartsWith("MOUNTDIFFERENT"))
                    mountDifferent = int.Parse(cmd.Substring(15, 1));
            }
        }
        /****************************************************************/
        private void SettingsTmpClear()
        {
            // Removes the staging folders; if they do not exist, the rm output only goes to the
            // log.
            _tn.SendAndWait("rm -r /tmp/config", "[ELVELIA] # ");
            _tn.SendAndWait("rm -r /tmp/data", "[ELVELIA] # ");
        }
        /****************************************************************/
        private void SettingsToTemp(string srcDir)
        {
            // Copies the source's config folder and the emu and keys folders under data into /tmp.
            // It then deletes the scripts (*.sh, bainit, emu.sh, emustop.sh), so only setting
            // files are carried to another image. srcDir must end with "/".
            _tn.SendAndWait("cp -RP \"" + srcDir + "config\" \"/tmp\"", "[ELVELIA] # ");
            _tn.SendAndWait("rm /tmp/config/*.sh", "[ELVELIA] # ");
            _tn.SendAndWait("rm /tmp/config/bainit", "[ELVELIA] # ");
            _tn.SendAndWait("mkdir /tmp/data", "[ELVELIA] # ");
            _tn.SendAndWait("cp -RP \"" + srcDir + "data/emu\" \"/tmp/data\"", "[ELVELIA] # ");
            _tn.SendAndWait("cp -RP \"" + srcDir + "data/keys\" \"/tmp/data\"", "[ELVELIA] # ");
            _tn.SendAndWait("rm /tmp/data/emu/emu.sh", "[ELVELIA] # ");
            _tn.SendAndWait("rm /tmp/data/emu/emustop.sh", "[ELVELIA] # ");
        }
        /****************************************************************/
        private void SettingsToTarget(string tgtDir)
        {
            // Copies the staged folders over the target's config, data/emu and data/keys. tgtDir
            // must end with "/" because "data" is appended directly. Files the target has that the
            // staging area lacks are left in place.
            _tn.SendAndWait("cp -RP /tmp/config \"" + tgtDir + "\"", "[ELVELIA] # ");
            _tn.SendAndWait("cp -RP /tmp/data/emu \"" + tgtDir + "data\"", "[ELVELIA] # ");
            _tn.SendAndWait("cp -RP /tmp/data/keys \"" + tgtDir + "data\"", "[ELVELIA] # ");
        }
        /***************************************************************/
        private void InstallImage(string[] imgFilename, string imgName, bool baImage)
        {
            // Shared by the BA, flash-image and server installs. It asks for the final name and
            // optionally carries over the running system's settings. It then uploads over FTP,
            // calls ba.sh to unpack the image, and refreshes.
            InputForm form = new InputForm(Common.GetLanguageText("BaForm", "MsgNewImageTitle", "Neues Image"), Common.GetLanguageText("BaForm", "MsgNewImageText", "Geben Sie einen Namen für das Images ein."), imgName);
            if (form.ShowDialog() == DialogResult.Cancel)
                return;
            // The name is cleaned as in the copy dialog, and an empty result cancels before
            // anything is sent.
            imgName = StripShellChars(form.InputText.Replace(" ", "_").Replace("\"", "").Replace("'", ""));
            if (imgName.Trim().Length == 0)
                return;

            bool takeSettings = false;
            if (MessageBox.Show(Common.GetLanguageText("BaForm", "MsgSettingsText", "Sollen die aktuellen Settings in das neue Image übernommen werden?"),
                Common.GetLanguageText("BaForm", "MsgSettingsTitle", "Settings übernehmen"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                takeSettings = true;
            }

            Common.ShowProgressDialog(Common.GetLanguageText("BaForm", "ProgressImageInstall", "Image installieren"));
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(300);
            if (!Common.CheckIfFtpServerIsRunning(_tn))
            {
                _tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }
            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                _tn.Disconnect();
                Common.HideProgessDialog();
                return;
            }
            ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);
            _tn.SendAndWait("mkdir -p \"" + _baRoot + "/UFS_Images\"", "[ELVELIA] # ");
            if (baImage)
            {
                ftp.SetCurrentDirectory(_baRoot + "/UFS_Images");
                // A BA archive is stored as <name>.tar.gz in UFS_Images, because ba.sh extract is
                // given only the name.
                ftp.SendFile(imgFilename[0], imgName + ".tar.gz", FtpConnection.FtpFileTransferType.Binary);
            }
            else
            {
                ftp.SetCurrentDirectory(_baRoot + "/UFS_Images");
                try
                {
                    // An error from MakeDir, for example when imgtemp already exists, is ignored.
                    // All chosen .img files are then uploaded into that folder under their own
                    // names.
                    ftp.MakeDir("imgtemp");
                }
                catch {}
                ftp.SetCurrentDirectory("imgtemp");
                foreach (string filename in imgFilename)
                    ftp.SendFile(filename, FtpConnection.FtpFileTransferType.Binary);
            }
            ftp.Close();
            bool swapon = Common.SwapOn(_tn, _baRoot);
            // Settings are staged from "/", the running system, before the new image is unpacked,
            // and copied into its folder afterwards.
            if (takeSettings)
            {
                SettingsTmpClear();
                SettingsToTemp("/");
            }
            if (baImage)
            {
                _tn.SendAndWait("cd \"" + _baRoot + "/ba\"", "[ELVELIA] # ");
                // Runs from _baRoot/ba with the bare name. The uploaded archive is deleted
                // afterwards without checking the reply.
                string[] response = Common.GetTelnetResponseFromCommand(_tn, "./ba.sh extract " + imgName);
                _tn.SendAndWait("rm \"" + _baRoot + "/UFS_Images/" + imgName + ".tar.gz\"", "[ELVELIA] # ");
            }
            else
            {
                _tn.SendAndWait("cd \"" + _baRoot + "/ba\"", "[ELVELIA] # ");
                // imgextract is given the temporary folder and the image name. The folder with the
                // .img files is removed afterwards.
                _tn.SendAndWait("./ba.sh imgextract imgtemp \"" + imgName + "\"", "[ELVELIA] # ");
                _tn.SendAndWait("rm -r \"" + _baRoot + "/UFS_Images/imgtemp\"", "[ELVELIA] # ");
            }
            if (takeSettings)
            {
                string dst = _baRoot + "/ba/ba/" + imgName + "/";
                SettingsToTarget(dst);
                SettingsTmpClear();
            }
            if (swapon)
                Common.SwapOff(_tn, _baRoot);
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            Common.HideProgessDialog();
            RefreshDisplay();
        }
        /***************************************************************/
        private void UpdateBa(string filename)
        {
            Common.ShowProgressDialog(Common.GetLanguageText("BaForm", "ProgressBaUpdate", "Barry Allen updaten"));
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(300);
            if (!Common.CheckIfFtpServerIsRunning(_tn))
            {
                _tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }
            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                _tn.Disconnect();
                Common.HideProgessDialog();
                return;
            }
            ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);
            ftp.SetCurrentDirectory("/tmp");
            ftp.SendFile(filename, "ba-update.tar.gz", FtpConnection.FtpFileTransferType.Binary);
            ftp.Close();

            _tn.SendAndWait("cd /tmp", "[ELVELIA] # ");
            _tn.SendAndWait("tar -xzf ba-update.tar.gz", "[ELVELIA] # ");
            _tn.SendAndWait("cd ba", "[ELVELIA] # ");
            _tn.SendAndWait("./ba.sh update", "[ELVELIA] # ");
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            Common.HideProgessDialog();
        }
        /***************************************************************/
        private void InstallBootmenu(string filename)
        {
            // Same upload pattern, using /tmp/ba-boot.tar.gz and the baboot folder. Success is the
            // marker "install endet" in the output of bootinstall.sh.
            string title = Common.GetLanguageText("BaForm", "ProgressBaBootmenu", "Bootmenu installieren");
            Common.ShowProgressDialog(title);
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(300);
            if (!Common.CheckIfFtpServerIsRunning(_tn))
            {
                _tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }
            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                _tn.Disconnect();
                Common.HideProgessDialog();
                return;
            }
            ftp.Progress += new FtpConnection.ProgressDelegate(Ftp_Progress);
            ftp.SetCurrentDirectory("/tmp");
            ftp.SendFile(filename, "ba-boot.tar.gz", FtpConnection.FtpFileTransferType.Binary);
            ftp.Close();

            _tn.SendAndWait("cd /tmp", "[ELVELIA] # ");
            _tn.SendAndWait("tar -xzf ba-boot.tar.gz", "[ELVELIA] # ");
            _tn.SendAndWait("cd baboot", "[ELVELIA] # ");
            string[] response = Common.GetTelnetResponseFromCommand(_tn, "./bootinstall.sh");
            bool success = Common.FindTextInArray(response, "install endet");
            _tn.SendAndWait("sync", "[ELVELIA] # ");
            _tn.Disconnect();
            Common.HideProgessDialog();

            if (success)
            {
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgBaBootmenuOk", "Das Bootmenü wurde installiert!"), title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(Common.GetLanguageText("BaForm", "MsgBaBootmenuFailed", "Das Bootmenü konnte nicht installiert werden!"), title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /***************************************************************/
        void Ftp_Progress(int countBytes)
        {
            // Called for each FTP progress step, only to pump window messages during long
            // transfers.
            Application.DoEvents();
        }
        /***************************************************************/
        private void lvBoxImages_ItemActivate(object sender, EventArgs e)
        {
            // Opening an entry edits the bootp.conf of a partition image. Multiple selections and
            // entries with icon 0 are ignored.
            if (lvBoxImages.SelectedItems.Count != 1)
                return;
            if (lvBoxImages.SelectedItems[0].ImageIndex == 0)
                return;
            string imgName = lvBoxImages.SelectedItems[0].Text;

            string title = Common.GetLanguageText("BaForm", "ProgressReadBootpConfig", "Konfiguration auslesen");
            Common.ShowProgressDialog(title);
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(300);
            string device = "";
            string deviceId = "";
            bool assignDevice = false;
            int mountDifferent = 0;
            string receiverIp = "";
            string serverIp = "";
            string gateway = "";
            ReadBootpConfig(imgName, ref assignDevice, ref mountDifferent, ref device, ref deviceId, ref receiverIp, ref serverIp, ref gateway);
            // The first session is closed before the dialog opens, so no connection is held while
            // the user edits. A second session is opened only after OK.
            _tn.Disconnect();
            Common.HideProgessDialog();

            // The last argument true opens the dialog for an existing image, prefilled with the
            // values just read.
            BaPartInstall bpi = new BaPartInstall(imgName, device, assignDevice, receiverIp, gateway, serverIp, mountDifferent, true);
            if (bpi.ShowDialog() != DialogResult.OK)
                return;

            title = Common.GetLanguageText("BaForm", "ProgressSaveBootpConfig", "Konfiguration speichern");
            Common.ShowProgressDialog(title);
            _tn = Common.GetTelnetConnection();
            if (NoTelnetConnection())
                return;
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            _tn.SetTimeout(300);
            // The folder name comes from the dialog's ImageName, and SaveBootpConfig overwrites
            // bootp.conf there, including the kernel path from the dialog.
            _tn.SendAndWait("cd \"" + _baRoot + "/ba/ba/" + bpi.ImageName + "\"", "[ELVELIA] # ");
            SaveBootpConfig(bpi.AssignDevice, bpi.MountDifferent, bpi.Device, bpi.DeviceId, bpi.ReceiverIp, bpi.ServerIp, bpi.Gateway, bpi.Kernel);
            _tn.Disconnect();
            Common.HideProgessDialog();
        }
    }
}
