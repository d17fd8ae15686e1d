/*
 * Main window of a Windows Forms tool that works with a networked receiver over Telnet and FTP. It
 * keeps its connection settings in the static Common class and hosts six more forms inside tab
 * pages. The constructor sets up logging and the language list; Load restores window bounds, fills
 * the setting boxes and embeds the tab forms; Resize keeps those forms sized to their pages. Edits
 * flow back into Common on Leave, and an IP change raises flags that make the Telnet and FTP tabs
 * reconnect when next selected. Tool buttons dump flash partitions with dd over Telnet and fetch
 * them by FTP, or push archives to the box and unpack them there.
 */
#define DEBUG
using System;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ELVELIA
{
    public class MainForm : System.Windows.Forms.Form
    {
        #region Private Variables

        private System.Windows.Forms.TextBox txtIpAddress;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabConfig;
        private System.Windows.Forms.TabPage tabBA;
        private System.Windows.Forms.TabPage tabFTP;
        private System.Windows.Forms.TabPage tabTelnet;
        private System.Windows.Forms.ImageList ilTabIcons;
        private System.Windows.Forms.Label lblFtpPassword;
        private System.Windows.Forms.Label lblTelnetPassword;
        private System.Windows.Forms.Label lblFtpUsername;
        private System.Windows.Forms.Label lblTelnetUsername;
        private System.Windows.Forms.TextBox txtFtpPassword;
        private System.Windows.Forms.TextBox txtTelnetPassword;
        private System.Windows.Forms.TextBox txtFtpUsername;
        private System.Windows.Forms.TextBox txtTelnetUsername;
        private System.Windows.Forms.GroupBox grpSettingsFtp;
        private System.Windows.Forms.GroupBox grpSettingsTelnet;
        private System.Windows.Forms.GroupBox grpCommon;
        /// <summary>
        /// The twelve F-key boxes map one-to-one onto Common.TelnetFKeys indexes 0 to 11: Load
        /// fills them from the array and SettingsChange_Leave copies them back.
        /// </summary>
        private System.Windows.Forms.TextBox txtTelnetF12;
        private System.Windows.Forms.TextBox txtTelnetF6;
        private System.Windows.Forms.TextBox txtTelnetF11;
        private System.Windows.Forms.TextBox txtTelnetF5;
        private System.Windows.Forms.TextBox txtTelnetF10;
        private System.Windows.Forms.TextBox txtTelnetF4;
        private System.Windows.Forms.Label lblTelnetF12;
        private System.Windows.Forms.Label lblTelnetF6;
        private System.Windows.Forms.TextBox txtTelnetF9;
        private System.Windows.Forms.TextBox txtTelnetF3;
        private System.Windows.Forms.Label lblTelnetF11;
        private System.Windows.Forms.Label lblTelnetF5;
        private System.Windows.Forms.TextBox txtTelnetF8;
        private System.Windows.Forms.TextBox txtTelnetF2;
        private System.Windows.Forms.Label lblTelnetF10;
        private System.Windows.Forms.Label lblTelnetF4;
        private System.Windows.Forms.TextBox txtTelnetF7;
        private System.Windows.Forms.Label lblTelnetF9;
        private System.Windows.Forms.TextBox txtTelnetF1;
        private System.Windows.Forms.Label lblTelnetF3;
        private System.Windows.Forms.Label lblTelnetF8;
        private System.Windows.Forms.Label lblTelnetF2;
        private System.Windows.Forms.Label lblTelnetF7;
        private System.Windows.Forms.Label lblTelnetF1;
        private System.Windows.Forms.Button btnCheckConnection;
        private System.Windows.Forms.TabPage tabAbout;
        private System.Windows.Forms.Panel pnlScroller;
        private System.Windows.Forms.PictureBox picAbout;
        /// <summary>
        /// Drives the scrolling image on the About tab; it is enabled only while that tab is the
        /// selected one.
        /// </summary>
        private System.Windows.Forms.Timer tmrScroll;
        private System.Windows.Forms.LinkLabel llWELRERIO;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.TabPage tabSysInfo;
        private System.Windows.Forms.Button btnReboot;
        private System.Windows.Forms.GroupBox grpTools;
        private System.Windows.Forms.Button btnSetIp;
        private System.Windows.Forms.Button btnFlashBackup;
        private System.Windows.Forms.TabPage tabExperts;
        private System.Windows.Forms.Button btnBlSerial;
        private System.Windows.Forms.Button btnBlInstall;
        private System.Windows.Forms.Button btnInstallFtp;
        private System.Windows.Forms.Button btnBl2Install;
        private System.Windows.Forms.TabPage tabFlash;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.Label lblServerIp;
        private System.Windows.Forms.TextBox txtServerIp;

        /// <summary>
        /// The embedded tab forms stay null until MainForm_Load creates them, so any handler that
        /// can run earlier must not touch them.
        /// </summary>
        private BaForm _frmBa = null;
        private FtpForm _frmFtp = null;
        private TelnetForm _frmTelnet = null;
        private SysInfoForm _frmSysInfo = null;
        private AdvForm _frmAdv = null;
        private FlashForm _frmFlash = null;

        /// <summary>
        /// Set by SettingsChange_Leave when the receiver IP changes; tabControl1_Selecting consumes
        /// it by reconnecting the Telnet form, and the FTP flag below does the same for the FTP
        /// form.
        /// </summary>
        private bool _needReconnect = false;
        private bool _needFtpReconnect = false;
        /// <summary>
        /// While true, cboLanguage_SelectedIndexChanged and MainForm_Resize skip their work; it is
        /// raised during setup, when events can fire before the child forms exist.
        /// </summary>
        private bool _init = false;

        /// <summary>
        /// Looping sound player for the About tab; it is non-null only while that tab is shown and
        /// is released together with its resource stream when the user leaves.
        /// </summary>
        private System.Media.SoundPlayer _sp = null;

        private System.ComponentModel.IContainer components = null;
        
        #endregion

        public MainForm()
        {
            // Raised before InitializeComponent so that filling and setting cboLanguage below
            // cannot start a language switch that would call SetLanguage on child forms not yet
            // created.
            _init = true;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            Logger.SetLogfile(Application.StartupPath + Common.DirSep + "ELVELIA.log");
            // The log starts empty on every launch, so it holds only messages from the current
            // run.
            Logger.DeleteLogFile();
            Logger.LogLevel = LogLevel.Debug;

            Logger.Log("MAIN", LogLevel.Debug, "App starting");
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // A non-zero build number becomes a letter suffix: build 1 gives 'a' and build 2 gives
            // 'b', so version 2.3 build 2 shows as ' V2.3b'; build 0 adds nothing.
            this.Text += String.Format(" V{0}.{1}{2}", v.Major, v.Minor, v.Build > 0 ? ((char)(v.Build + 96)).ToString() : "");

            // Fil language dropdow
            string[] files = Directory.GetFiles(Application.StartupPath, "Lng_*.ini");
            foreach (string f in files)
            {
                // Substring(4) drops the 'Lng_' prefix, so a file Lng_English.ini becomes the list
                // item English.
                cboLanguage.Items.Add(Path.GetFileNameWithoutExtension(f).Substring(4));
            }
            // Setting Text selects the matching item when there is one; the change handler this
            // may fire returns at once because _init is still true.
            cboLanguage.Text = Common.Language;

            // Cleared before FillLanguageTexts so that later picks the user makes in cboLanguage
            // are acted on.
            _init = false;
            // Apply Language Settings
            Common.FillLanguageTexts(this);
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            IniFile iniFile = new IniFile();
            iniFile.LoadIni("d:\\box\\kathi\\obi\\E2Flash.kim");
            // Guards the Resize handler while the window bounds are restored below, since the tab
            // forms are still null at this point.
            _init = true;

            #region Get window layout
            Logger.Log("MAIN", LogLevel.Debug, "Load Windowlayout");
            // A maximized window stored only the flag when it closed, so the normal bounds from an
            // earlier session are left as they were (see MainForm_FormClosing).
            if (Common.MainFormMax)
            {
                WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.Left = Common.MainFormLeft;
                this.Top = Common.MainFormTop;
                this.Width = Common.MainFormWidth;
                this.Height = Common.MainFormHeight;
            }
            #endregion

            _init = false;
            #region Fill Setting
            Logger.Log("MAIN", LogLevel.Debug, "Fill Settings");
            // Assigning Text in code does not raise Leave, so these values are not written back to
            // Common until the user leaves a box.
            txtIpAddress.Text = Common.IpAddress;
            txtGateway.Text = Common.Gateway;
            txtServerIp.Text = Common.ServerIp;
            txtTelnetUsername.Text = Common.TelnetUsername;
            txtTelnetPassword.Text = Common.TelnetPassword;
            txtFtpUsername.Text = Common.FtpUsername;
            txtFtpPassword.Text = Common.FtpPassword;

            // Common.TelnetFKeys must hold at least 12 entries: index 0 is F1 and index 11 is F12.
            txtTelnetF1.Text = Common.TelnetFKeys[0];
            txtTelnetF2.Text = Common.TelnetFKeys[1];
            txtTelnetF3.Text = Common.TelnetFKeys[2];
            txtTelnetF4.Text = Common.TelnetFKeys[3];
            txtTelnetF5.Text = Common.TelnetFKeys[4];
            txtTelnetF6.Text = Common.TelnetFKeys[5];
            txtTelnetF7.Text = Common.TelnetFKeys[6];
            txtTelnetF8.Text = Common.TelnetFKeys[7];
            txtTelnetF9.Text = Common.TelnetFKeys[8];
            txtTelnetF10.Text = Common.TelnetFKeys[9];
            txtTelnetF11.Text = Common.TelnetFKeys[10];
            txtTelnetF12.Text = Common.TelnetFKeys[11];
            #endregion

            #region Init TabPages
            Logger.Log("MAIN", LogLevel.Debug, "Load BaForm");
            _frmBa = new BaForm();
            // TopLevel must be false before Parent is set, because Windows Forms refuses to place
            // a top-level form inside another control; the same pattern repeats for each tab form
            // below.
            _frmBa.TopLevel = false;
            _frmBa.Parent = tabBA;
            _frmBa.Show();

            Logger.Log("MAIN", LogLevel.Debug, "Load FlashForm");
            _frmFlash = new FlashForm();
            _frmFlash.TopLevel = false;
            _frmFlash.Parent = tabFlash;
            _frmFlash.Show();

            Logger.Log("MAIN", LogLevel.Debug, "Load SysInfoForm");
            _frmSysInfo = new SysInfoForm();
            _frmSysInfo.TopLevel = false;
            _frmSysInfo.Parent = tabSysInfo;
            _frmSysInfo.Show();

            Logger.Log("MAIN", LogLevel.Debug, "Load FtpForm");
            _frmFtp = new FtpForm();
            _frmFtp.TopLevel = false;
            _frmFtp.Parent = tabFTP;
            _frmFtp.Show();

            Logger.Log("MAIN", LogLevel.Debug, "Load TelnetForm");
            _frmTelnet = new TelnetForm();
            _frmTelnet.TopLevel = false;
            _frmTelnet.Parent = tabTelnet;
            // The F-key texts are pushed into the Telnet form before it is shown;
            // SettingsChange_Leave calls SetFKeys again whenever the boxes change.
            _frmTelnet.SetFKeys();
            _frmTelnet.Show();

            Logger.Log("MAIN", LogLevel.Debug, "Load AdvForm");
            _frmAdv = new AdvForm();
            _frmAdv.TopLevel = false;
            _frmAdv.Parent = tabExperts;
            _frmAdv.Show();
            #endregion

            Logger.Log("MAIN", LogLevel.Debug, "Initial Resize");
            // The form is shown first so the tab pages have their final size before the forced
            // Resize copies those sizes onto the embedded forms.
            base.Show();
            MainForm_Resize(null, System.EventArgs.Empty);
        }

        private void MainForm_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // Skips resizing while setup is still running; the empty catch below also swallows
                // any exception, for instance a resize that arrives while a tab form is still
                // null.
                if (!_init)
                {
                    _frmBa.Width = tabBA.Width;
                    _frmBa.Height = tabBA.Height;

                    _frmFlash.Width = tabFlash.Width;
                    _frmFlash.Height = tabFlash.Height;

                    _frmFtp.Width = tabFTP.Width;
                    _frmFtp.Height = tabFTP.Height;

                    _frmTelnet.Width = tabTelnet.Width;
                    _frmTelnet.Height = tabTelnet.Height;

                    _frmSysInfo.Width = tabSysInfo.Width;
                    _frmSysInfo.Height = tabSysInfo.Height;

                    _frmAdv.Width = tabExperts.Width;
                    _frmAdv.Height = tabExperts.Height;

                    // Centres the scroller panel horizontally in the About tab: with a tab width
                    // of 765 and the panel's 400, Left becomes 382 - 200 = 182. The link label
                    // gets the same centring, shifted 5 pixels right.
                    pnlScroller.Left = tabAbout.Width / 2 - pnlScroller.Width / 2;
                    llWELRERIO.Left = tabAbout.Width / 2 - llWELRERIO.Width / 2 + 5;
                }
            }
            catch { }
        }

        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // A minimized window saves nothing, so a window closed while minimized reopens with
            // the bounds and flag of the last normal or maximized close.
            if (WindowState == FormWindowState.Maximized)
            {
                Common.MainFormMax = true;
            }
            else if (WindowState != FormWindowState.Minimized)
            {
                Common.MainFormMax = false;
                Common.MainFormLeft = this.Left;
                Common.MainFormTop = this.Top;
                Common.MainFormWidth = this.Width;
                Common.MainFormHeight = this.Height;
            }

            // Persists everything held in Common, including values written by SettingsChange_Leave
            // and the server URL entered with Ctrl+F12.
            Common.SaveSettings();
        }

        private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on in InitializeComponent, so these shortcuts reach the form even
            // while a child control has focus. The modifier test is exact, so Ctrl+Shift+F12 does
            // not match.
            if (e.KeyCode == Keys.F12 && e.Modifiers == Keys.Control)
            {
                InputForm frm = new InputForm("Download Server", "Please enter the URL of the download server", Common.ServerUrl);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only an OK result changes the URL, and the text is trimmed before it is
                    // stored.
                    Common.ServerUrl = frm.InputText.Trim();
                }
            }
            if (e.KeyCode == Keys.F11 && e.Modifiers == Keys.Control)
            {
                // Ctrl+F11 builds a btcf.img bootloader configuration image in the application
                // folder.
                CreateBootloaderConfig();
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Fix IE Window Size on hidden tab
            MainForm_Resize(null, System.EventArgs.Empty);

            // Each switch to About restarts the image 10 pixels above the panel's bottom edge and
            // starts the sound and the timer; switching to any other tab stops both.
            if (tabControl1.SelectedTab == tabAbout)
            {
                picAbout.Top = pnlScroller.Height - 10;

                // Play Wav
                System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                // The wav is an embedded resource; the player takes over the stream, which is
                // disposed later through _sp.Stream.
                Stream s = a.GetManifestResourceStream("ELVELIA.intro.wav");
                // A new looping player is made on every visit to About; it is stopped and released
                // with its stream when another tab is selected.
                _sp = new System.Media.SoundPlayer(s);
                _sp.PlayLooping();

                tmrScroll.Enabled = true;
            }
            else
            {
                tmrScroll.Enabled = false;
                // The null check covers leaving any tab other than About, when no player exists.
                if (_sp != null)
                {
                    _sp.Stop();
                    _sp.Stream.Dispose();
                    _sp.Dispose();
                    _sp = null;
                }

            }

            // The terminal gets keyboard focus whenever the Telnet tab becomes current, so typing
            // goes to the session straight away.
            if (tabControl1.SelectedTab == tabTelnet)
            {
                _frmTelnet.SetFocusToTerminalWindow();
            }
        }

        private void tabControl1_Selecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
        {
            // Reconnection is done in Selecting, before the page is shown, and only for the
            // Selecting action, not for Deselecting.
            if (e.Action == TabControlAction.Selecting)
            {
                if (e.TabPage == tabTelnet)
                {
                    // The flag is cleared only after DoConnect has been called; if the form is not
                    // loaded yet, the flag stays set and the reconnect waits for a later
                    // selection.
                    if (_needReconnect && _frmTelnet.IsLoaded)
                    {
                        _frmTelnet.DoConnect();
                        _needReconnect = false;
                    }
                }
                if (e.TabPage == tabFTP)
                {
                    if (_needFtpReconnect && _frmFtp.IsLoaded)
                    {
                        _frmFtp.DoConnect();
                        _needFtpReconnect = false;
                    }
                }
            }
        }

        private void SettingsChange_Leave(object sender, System.EventArgs e)
        {
            // Every settings box shares this Leave handler, so each call compares all fields
            // against Common. Values are stored trimmed, and only an IP change raises the two
            // reconnect flags; the other fields update Common without any flag.
            if (txtIpAddress.Text.Trim() != Common.IpAddress)
            {
                Common.IpAddress = txtIpAddress.Text.Trim();
                _needReconnect = _needFtpReconnect = true;
            }
            if (txtGateway.Text.Trim() != Common.Gateway)
            {
                Common.Gateway = txtGateway.Text.Trim();
            }
            if (txtServerIp.Text.Trim() != Common.ServerIp)
            {
                Common.ServerIp = txtServerIp.Text.Trim();
            }
            if (txtTelnetUsername.Text.Trim() != Common.TelnetUsername)
            {
                Common.TelnetUsername = txtTelnetUsername.Text.Trim();
            }
            if (txtTelnetPassword.Text.Trim() != Common.TelnetPassword)
            {
                Common.TelnetPassword = txtTelnetPassword.Text.Trim();
            }
            if (txtFtpUsername.Text.Trim() != Common.FtpUsername)
            {
                Common.FtpUsername = txtFtpUsername.Text.Trim();
            }
            if (txtFtpPassword.Text.Trim() != Common.FtpPassword)
            {
                Common.FtpPassword = txtFtpPassword.Text.Trim();
            }

            // The F-key texts are copied on every call and are not trimmed, so leading or trailing
            // spaces in a key macro are kept.
            Common.TelnetFKeys[0] = txtTelnetF1.Text;
            Common.TelnetFKeys[1] = txtTelnetF2.Text;
            Common.TelnetFKeys[2] = txtTelnetF3.Text;
            Common.TelnetFKeys[3] = txtTelnetF4.Text;
            Common.TelnetFKeys[4] = txtTelnetF5.Text;
            Common.TelnetFKeys[5] = txtTelnetF6.Text;
            Common.TelnetFKeys[6] = txtTelnetF7.Text;
            Common.TelnetFKeys[7] = txtTelnetF8.Text;
            Common.TelnetFKeys[8] = txtTelnetF9.Text;
            Common.TelnetFKeys[9] = txtTelnetF10.Text;
            Common.TelnetFKeys[10] = txtTelnetF11.Text;
            Common.TelnetFKeys[11] = txtTelnetF12.Text;
            // Refreshes the Telnet form so the new key texts apply without a restart.
            _frmTelnet.SetFKeys();
        }

        private void btnCheckConnection_Click(object sender, System.EventArgs e)
        {
            bool isPingOk = false;
            bool isTelnetConnectOk = false;
            bool isFtpConnectOk = false;
            bool isFtpLoginOk = false;

            // All checks run on the UI thread; DoEvents lets the wait cursor paint before the
            // blocking calls start.
            this.Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            // Ping
            Ping p = new Ping();
            // Waits at most 3000 ms for an echo reply, and only IPStatus.Success counts as
            // reachable.
            PingReply r = p.Send(Common.IpAddress, 3000);
            isPingOk = r.Status == IPStatus.Success;

            // Telnet Connect
            TelnetConnection tncon = new TelnetConnection(Common.IpAddress, 23, 30);
            // Port 23 is the standard Telnet port. After a one-second pause the connection is
            // closed again, but only when it was opened.
            isTelnetConnectOk = tncon.Connect();
            System.Threading.Thread.Sleep(1000);
            if (isTelnetConnectOk)
            {
                tncon.Disconnect();
            }

            // FTP test
            FtpConnection ftp = new FtpConnection();
            isFtpConnectOk = ftp.Open(Common.IpAddress);
            // Login is tried only inside the catch. GetCurrentDirectory is expected to throw on a
            // session that is not logged in, so if it succeeds instead, isFtpLoginOk stays false.
            if (isFtpConnectOk)
            {
                try
                {
                    // Wenn vor Login etwas gemacht wird, kommt Ex
                    ftp.GetCurrentDirectory();
                }
                catch
                {
                    isFtpLoginOk = ftp.Login(Common.FtpUsername, Common.FtpPassword);
                }
                ftp.Close();
            }

            this.Cursor = Cursors.Default;

            // Each text is looked up in the MainForm section of the language data, with a built-in
            // text as the third argument; the template takes the four results in order: {0} ping,
            // {1} Telnet, {2} FTP connect, {3} FTP login.
            string ok = Common.GetLanguageText("MainForm", "NetworkTestOk", "OK");
            string failed = Common.GetLanguageText("MainForm", "NetworkTestFailed", "Fehler");
            string msg = Common.GetLanguageText("MainForm", "NetworkTestMsg",
                    "Ergebnisse der Netzwerkprüfung:\n\nPing zum Receiver:\t{0}\nTelnet Connect:\t{1}\nFTP Connect:\t{2}\nFTP Login:\t{3}");
            MessageBox.Show(String.Format(msg, isPingOk ? ok : failed, isTelnetConnectOk ? ok : failed,
                        isFtpConnectOk ? ok : failed, isFtpLoginOk ? ok : failed),
                    Common.GetLanguageText("MainForm", "NetworkTestTitle", "Netzwerktest"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void tmrScroll_Tick(object sender, System.EventArgs e)
        {
            // At the 25 ms timer interval the image climbs 1 pixel per tick, about 40 pixels per
            // second. Once its Top reaches minus its height (-1360 for the 1360-pixel image), it
            // has left the panel and restarts 10 pixels above the panel bottom (377 for a
            // 387-pixel panel), a cycle of about 1737 ticks.
            if (picAbout.Top > -picAbout.Height)
            {
                picAbout.Top -= 1;
            }
            else
            {
                picAbout.Top = pnlScroller.Height - 10;
            }
        }

        private void llWELRERIO_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The label's own text is handed to Process.Start, so whatever the label shows is what
            // gets opened.
            System.Diagnostics.Process.Start(llWELRERIO.Text);
        }

        private void cboLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignored while _init is set, because the constructor fills the list and fires this
            // event before the tab forms exist.
            if (_init) return;

            Common.Language = cboLanguage.Text;
            // The order matters: the new language is stored and loaded before any form re-reads
            // its texts.
            Common.LoadLanguage();
            Common.FillLanguageTexts(this);
            _frmBa.SetLanguage();
            _frmFlash.SetLanguage();
            _frmFtp.SetLanguage();
            _frmSysInfo.SetLanguage();
            _frmAdv.SetLanguage();
        }

        private void btnReboot_Click(object sender, System.EventArgs e)
        {
            // Does nothing while Common reports that other work on the box is in progress.
            if (Common.WorkInProgress)
                return;

            TelnetConnection tn = Common.GetTelnetConnection();
            // A null connection means nothing is sent; otherwise the session is closed once the
            // reboot command has been issued.
            if (tn != null)
            {
                Common.RebootReceiver(tn);
                tn.Disconnect();
            }
        }

        private void btnBlSerial_Click(object sender, System.EventArgs e)
        {
            BlEditForm frm = new BlEditForm();
            // Shown modally, so the main window is blocked until the serial bootloader editor
            // closes.
            frm.ShowDialog();
        }

        private void btnSetIp_Click(object sender, System.EventArgs e)
        {
            NetConfigForm frm = new NetConfigForm();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtIpAddress.Text = frm.IpAddress;
                // Setting Text in code does not raise Leave, so the handler is called directly to
                // store the new IP in Common and flag the Telnet and FTP tabs for reconnection.
                SettingsChange_Leave(null, System.EventArgs.Empty);
            }
        }

        private void btnFlashBackup_Click(object sender, System.EventArgs e)
        {
            // Yes chooses one .bin file plus a .kim description, No chooses one .img per
            // partition, and Cancel aborts before anything is asked or opened.
            DialogResult dr = MessageBox.Show(Common.GetLanguageText("MainForm", "MsgFlashBackupType",
                    "Backup Image in KIM (ELVELIA Image) format?\n\nYes = Backup in KIM format (flashable with ELVELIA),\nNo = Backup in .img format (flashable with USB)."), 
                    "Flash Backup", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Cancel)
                return;
            bool isKim = dr == DialogResult.Yes;

            FolderBrowserDialog fb = new FolderBrowserDialog();
            fb.Description = Common.GetLanguageText("MainForm", "MsgFolder", "Please select the folder where to store the backup .img files.");
            fb.SelectedPath = Application.StartupPath;
            if (fb.ShowDialog() != DialogResult.OK) return;
            string path = fb.SelectedPath;

            // The default prefix is Backup followed by today's date as eight digits: four for the
            // year and two each for month and day.
            string name = String.Format("Backup{0:D4}{1:D2}{2:D2}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day);
            InputForm ifrm = new InputForm("Flash Backup", Common.GetLanguageText("MainForm", "MsgBackupName",
                     "Enter the name-prefix for the backup files."), name);
            // Cancelling the folder or name dialog ends here, before any connection is opened.
            if (ifrm.ShowDialog() != DialogResult.OK) return;

            name = ifrm.InputText.Trim();

            // From here on, every early exit must hide the progress dialog and close whichever
            // connection is already open.
            Common.ShowProgressDialog(Common.GetLanguageText("MainForm", "ProgressFlashBackup", "Creating backup"));
            TelnetConnection tn = Common.GetTelnetConnection();
            if (tn == null)
            {
                Common.HideProgessDialog();
                return;
            }
            FtpConnection ftp = Common.GetFtpConnection();
            if (ftp == null)
            {
                tn.Disconnect();
                Common.HideProgessDialog();
                return;
            }
            // Partition dumps can take long, so the Telnet timeout is raised to 300 before any dd
            // runs.
            tn.SetTimeout(300);
            // dd writes each dump to /tmp on the box, and the FTP session is placed there so the
            // helpers can fetch each dump by its bare file name.
            ftp.SetCurrentDirectory("/tmp");
            // GetFlashImg gives GetFile no local path but later opens the dump under path, so the
            // process working directory is pointed at the chosen folder first.
            Directory.SetCurrentDirectory(path);

            bool ok = false;
            // Each dump runs only while all earlier ones succeeded, so the first failure leaves ok
            // false and skips the rest. Partition 5 is not part of the .img set.
            if (!isKim)
            {
                ok = GetFlashImg(tn, ftp, path, name, 1, ".ker", "kernel");
                if (ok) ok = GetFlashImg(tn, ftp, path, name, 2, "conf", "config");
                if (ok) ok = GetFlashImg(tn, ftp, path, name, 3, "root", "root");
                if (ok) ok = GetFlashImg(tn, ftp, path, name, 4, ".app", "app");
                if (ok) ok = GetFlashImg(tn, ftp, path, name, 6, ".dat", "data");
                // Not all Vusion boards supports partition 7, so we catch reseponse if failed
                if (System.Environment.MachineName.ToUpper().IndexOf("DEVHOST01") >= 0 && ok)
                    ok = GetFlashImg(tn, ftp, path, name, 7, "btcf", "btcf");
            }
            else
            {
                if (Common.CheckIfEnigma2IsRunning(tn))
                    Common.KillEnigma(tn);
                // /proc/mtd lists one partition per line, each starting with mtdN:, and its lines
                // decide which partitions are read below.
                string[] resp = Common.GetTelnetResponseFromCommand(tn, "cat /proc/mtd");

                // In this branch all partition dumps are appended one after another to a single
                // .bin, so the order of the calls below is the layout of the file.
                FileStream fs = File.Create(path + Common.DirSep + name + ".bin");
                // The btcf partition defaults to 7; the single-image branch lowers it to 4 when
                // the image sits on partition 5 or 7.
                int btcfPartNo = 7;
                // Check for Vusion
                if (!Common.FindTextInArray(resp, "fc0000"))
                {
                    ok = GetFlashImgStream(tn, ftp, fs, 1, "kernel");
                    if (ok) ok = GetFlashImgStream(tn, ftp, fs, 2, "config");
                    if (ok) ok = GetFlashImgStream(tn, ftp, fs, 3, "root");
                    if (ok) ok = GetFlashImgStream(tn, ftp, fs, 4, "app");
                    if (ok) ok = GetFlashImgStream(tn, ftp, fs, 5, "eme");
                    if (ok) ok = GetFlashImgStream(tn, ftp, fs, 6, "data");
                    // Not all 8100s has a second bootloader
                    if (Common.FindTextInArray(resp, "2nd "))
                    {
                        if (ok) ok = GetFlashImgStream(tn, ftp, fs, 8, "bl2cfg");
                        if (ok) ok = GetFlashImgStream(tn, ftp, fs, 9, "bl2bin");
                    }
                }
                else
                {
                    foreach (string mtdLine in resp)
                    {
                        // Takes the first line in which 'fc0000' appears after position 0. For a
                        // line such as 'mtd5: 00fc0000 00020000 "x"', the first field 'mtd5:'
                        // becomes '5:' after Substring(3), and 5 once the colon is dropped. That
                        // partition is dumped whole as the image and the loop stops; if no line
                        // matches, ok stays false.
                        if (mtdLine.IndexOf("fc0000") > 0)
                        {
                            string[] fields = mtdLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            int imagePartNo = Int32.Parse(fields[0].Substring(3).Replace(":", ""));
                            ok = GetFlashImgStream(tn, ftp, fs, imagePartNo, "image");
                            if (imagePartNo == 5 || imagePartNo == 7)
                                btcfPartNo = 4;
                            break;
                        }
                    }
                }
                // The .bin is closed before the bootloader config is read; that config goes to
                // memory only and is not added to the .bin.
                fs.Close();

                MemoryStream ms = new MemoryStream();
                // The btcf dump is read only when all image dumps succeeded; otherwise ms stays
                // empty and GetBlConfig returns a single empty entry.
                if (ok) ok = GetFlashImgStream(tn, ftp, ms, btcfPartNo, "btcf");
                byte[] btcfData = ms.ToArray();
                ms.Close();

                string[] cfg = GetBlConfig(btcfData);

                // The .kim is written whatever ok holds, in the system's default ANSI encoding, as
                // an INI-style [Image] section naming the .bin beside it.
                StreamWriter sw = new StreamWriter(path + Common.DirSep + name + ".kim", false, Encoding.Default);
                sw.WriteLine("[Image]");
                sw.WriteLine("desc=Flash Backup " + DateTime.Now.ToString());
                sw.WriteLine("binfile=" + name + ".bin");
                // bootargs lines are written before bootcmd lines, whatever their order in the
                // config. Substring(9) and Substring(8) strip the key and its '=', and the value
                // is wrapped in double quotes.
                foreach (string s in cfg)
                {
                    if (s.StartsWith("bootargs="))
                    {
                        sw.WriteLine("bootargs=\"" + s.Substring(9) + "\"");
                    }
                }
                foreach (string s in cfg)
                {
                    if (s.StartsWith("bootcmd="))
                    {
                        sw.WriteLine("bootcmd=\"" + s.Substring(8) + "\"");
                    }
                }

                sw.Close();
            }
            // Both sessions are closed on success and failure alike before the result is shown.
            ftp.Close();
            tn.Disconnect();
            Common.HideProgessDialog();

            if (ok)
            {
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBackupOk", "Backup files saved."), "Flash backup",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBackupFailed", "Error in Flash backup."), "Flash backup",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Skips a 4-byte prefix, where CreateBootloaderConfig writes its CRC. The loop does not
        /// stop at a match, so zeroAdr ends at the last zero pair found at index 4 or later. The
        /// bytes from 4 up to zeroAdr are read as ASCII and split on NUL: a block of four prefix
        /// bytes followed by 'a=1\0b=2\0\0' gives zeroAdr 11 and yields 'a=1' and 'b=2'.
        /// </summary>
        private string[] GetBlConfig(byte[] data)
        {
            // from 5th char search for 2 zero in a row
            int zeroAdr = 0;
            for (int i = 4; i < data.Length - 1; i++)
            {
                if (data[i] == 0 && data[i + 1] == 0)
                {
                    zeroAdr = i;
                }
            }
            // zeroAdr can only be 0 when no pair was found, because the search starts at 4; the
            // caller then gets one empty string and writes no bootargs or bootcmd.
            if (zeroAdr == 0)
                return new string[] { "" };     // In case of failure return empty array

            byte[] cfgdata = new byte[zeroAdr - 4];
            System.Array.Copy(data, 4, cfgdata, 0, zeroAdr - 4);
            string cfg = System.Text.Encoding.ASCII.GetString(cfgdata);
            return cfg.Split(new char[] { '\0' });
        }

        /// <summary>
        /// MessageBoxDefaultButton.Button2 makes No the default answer, so pressing Enter cancels.
        /// </summary>
        private void btnBlInstall_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBlWarning", "W A R N I N G !\n\nIf the bootloader installation fails,\nyour receiver might be unusable!\n\nContinue?"), 
                    "Bootloader", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            TelnetConnection tn = Common.GetTelnetConnection();
            if (tn == null)
                return;

            // Installation is refused while Common.CheckIfPvrmainIsRunning reports true, and the
            // session is closed before returning.
            if (Common.CheckIfPvrmainIsRunning(tn))
            {
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBlStandby",
                        "The bootloader can only be installed when your receiver is in standby mode.\nPlease turn your receiver to standby with clock in frontdisplay."),
                        "Bootloader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tn.Disconnect();
                return;
            }

            Common.ShowProgressDialog(Common.GetLanguageText("MainForm", "ProgressInstallBl", "Installing bootloader"));
            // With no FTP server running, a bainit command is issued on the box and the check is
            // repeated; the result of the second check picks the upload path below.
            if (!Common.CheckIfFtpServerIsRunning(tn))
            {
                tn.SendAndWait("/config/bainit 12", "[ELVELIA] # ");
                Application.DoEvents();
            }

            // The archive goes to /tmp/uboot.tar.gz by FTP when a server answers; otherwise it is
            // streamed over the Telnet session itself, with progress shown in the dialog.
            if (Common.CheckIfFtpServerIsRunning(tn))
            {
                FtpConnection ftp = Common.GetFtpConnection();
                if (ftp == null)
                {
                    tn.Disconnect();
                    Common.HideProgessDialog();
                    return;
                }
                ftp.SetCurrentDirectory("/tmp");
                ftp.SendFile(Application.StartupPath + Common.DirSep + "uboot.app", "uboot.tar.gz", FtpConnection.FtpFileTransferType.Binary);
                ftp.Close();
            }
            else
            {
                TelnetTransfer tt = new TelnetTransfer(tn);
                tt.Progress += new TelnetTransfer.ProgressDelegate(TelnetTransfer_Progress);
                tt.SendFile(Application.StartupPath + Common.DirSep + "uboot.app", "/tmp/uboot.tar.gz");
            }

            bool isOk = false;
            // Extraction and sync can be slow, so the timeout is raised to 120 before these
            // commands.
            tn.SetTimeout(120);
            tn.SendAndWait("cd /tmp", "[ELVELIA] # ");
            tn.SendAndWait("tar xzf uboot.tar.gz", "[ELVELIA] # ");
            tn.SendAndWait("sync", "[ELVELIA] # ");       // sync to let the uboot.bin be saved to disk !

            // wc prints a line starting 'wc:' when the file is missing; otherwise its output
            // starts with the byte count, as in '127496 /tmp/u-boot131.bin', and only exactly
            // 127496 counts. isOk is then set only if removing the extracted file and syncing
            // raise no exception.
            string[] resp = Common.GetTelnetResponseFromCommand(tn, "wc -c /tmp/u-boot131.bin");
            if (resp[0].IndexOf("wc:") == -1)
            {
                tn.SendAndWait("rm uboot.tar.gz", "[ELVELIA] # ");
                tn.SendAndWait("sync", "[ELVELIA] # ");
                string[] wcFields = resp[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (wcFields[0] == "127496")
                {
                    try
                    {
                        tn.SendAndWait("rm u-boot131.bin", "[ELVELIA] # ");
                        tn.SendAndWait("sync", "[ELVELIA] # ");
                        System.Threading.Thread.Sleep(2000);
                        isOk = true;
                    }
                    catch { }
                }
            }

            tn.Disconnect();
            Common.HideProgessDialog();
            if (isOk)
            {
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBlInstalled",
                        "The bootloader has been installed.\n\nYour receiver is rebooting now to activate the new bootloader!"),
                        "Bootloader", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBlInstallError",
                        "Error while installing the bootloader.\n\nPlease check ELVELIA.log for details!"), 
                        "Bootloader", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnInstallFtp_Click(object sender, EventArgs e)
        {
            TelnetConnection tn = Common.GetTelnetConnection();
            if (tn == null)
                return;

            // Installation is refused if a server already answers, and the session is closed
            // before the warning is shown.
            if (Common.CheckIfFtpServerIsRunning(tn))
            {
                tn.Disconnect();
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgFtpInstallError",
                    "FTP server is already running on the box!"),
                    "FTP-Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Common.ShowProgressDialog(Common.GetLanguageText("MainForm", "ProgressInstallFtp", "Installing FTP-Server"));
            TelnetTransfer tt = new TelnetTransfer(tn);
            tt.Progress += new TelnetTransfer.ProgressDelegate(TelnetTransfer_Progress);
            // The transfer goes over Telnet because no FTP server is available yet.
            tt.SendFile(Application.StartupPath + Common.DirSep + "ftpserver.app", "/tmp/ftpserver.tar.gz");
            
            tn.SetTimeout(180);
            // Unpacking from / lets the archive's paths land where they are used; the start
            // command below expects its binary and config under /data/bin.
            tn.SendAndWait("cd /", "[ELVELIA] # ");
            tn.SendAndWait("tar xzf /tmp/ftpserver.tar.gz", "[ELVELIA] # ");
            // If /config/start.sh is missing, the copy from /app is put in its place; if it
            // exists, a start_backup.sh copy is kept before the file is edited below.
            if (!Common.TelnetFileExists(tn, "/config/start.sh"))
            {
                tn.SendAndWait("cp /app/start.sh /config/start.sh", "[ELVELIA] # ");
            }
            else
            {
                tn.SendAndWait("cp /config/start.sh /config/start_backup.sh", "[ELVELIA] # ");
            }
            // The same command line is started now and, when missing, added to start.sh below; the
            // trailing & runs it in the background so the shell prompt returns and SendAndWait can
            // finish.
            string cmd = "/data/bin/proftpd -c /data/bin/proftpd.conf &";
            tn.SendAndWait(cmd, "[ELVELIA] # ");
            // The server starts in the background: a moment for it to open its port.
            System.Threading.Thread.Sleep(1000);

            // Testing if FTP-Server is running
            FtpConnection ftp = Common.GetFtpConnection();
            // A failed FTP connection aborts the install: the server may have been started, but
            // start.sh is left unchanged.
            if (ftp == null)
            {
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgFtpStartError",
                        "FTP server was not startet correctly. Installation aborted."),
                        "FTP-Server", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tn.Disconnect();
                Common.HideProgessDialog();
                return;
            }

            ftp.SetCurrentDirectory("/config");
            // start.sh is edited locally: it is downloaded to st.tmp in the application folder,
            // changed in memory and uploaded from stmod.tmp, and both temporary files are deleted
            // afterwards.
            ftp.GetFile("start.sh", Application.StartupPath + Common.DirSep + "st.tmp", FtpConnection.FtpFileTransferType.Binary);
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>(
                    File.ReadAllLines(Application.StartupPath + Common.DirSep + "st.tmp"));
            // Skipped when any line already mentions ftpd, so repeated installs do not add the
            // command twice.
            if (!Common.FindTextInArray(lines.ToArray(), "ftpd"))
            {
                int idx = 0;
                for (int i = lines.Count - 1; i >= 0; i--)
                {
                    if (lines[i].IndexOf("lircd") >= 0)
                    {
                        idx = i;
                        break;
                    }
                }
                if (idx > 0)
                {
                    lines.Insert(idx + 1, "");
                    lines.Insert(idx + 2, "# FTP Server");
                    lines.Insert(idx + 3, cmd);
                    lines.Insert(idx + 4, "");
                }
                // The lines are joined with LF only and no trailing newline; after upload, chmod
                // sets the file back to mode 755.
                File.WriteAllText(Application.StartupPath + Common.DirSep + "stmod.tmp", string.Join("\n", lines.ToArray()));
                ftp.SendFile(Application.StartupPath + Common.DirSep + "stmod.tmp", "start.sh", FtpConnection.FtpFileTransferType.Binary);
                tn.SendAndWait("chmod 755 /config/start.sh", "[ELVELIA] # ");
                File.Delete(Application.StartupPath + Common.DirSep + "stmod.tmp");
            }
            ftp.Close();
            File.Delete(Application.StartupPath + Common.DirSep + "st.tmp");
            tn.Disconnect();

            Common.HideProgessDialog();
            MessageBox.Show(Common.GetLanguageText("MainForm", "MsgFtpInstalledOk",
                    "FTP server was succesfully installed."),
                    "FTP-Server", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnBl2Install_Click(object sender, EventArgs e)
        {
            TelnetConnection tn = Common.GetTelnetConnection();
            if (tn == null)
                return;

            Common.ShowProgressDialog(Common.GetLanguageText("MainForm", "ProgressInstallBl2", "Installing 2nd Bootloader"));

            // Search for "2nd" partition in /proc/mtd
            string[] resp = Common.GetTelnetResponseFromCommand(tn, "cat /proc/mtd");
            // Installation proceeds only when /proc/mtd has a line containing '2nd'; otherwise the
            // user is told the kernel lacks support.
            if (Common.FindTextInArray(resp, "2nd"))
            {
                // Uses the same upload choice as btnBlInstall_Click: FTP when a server runs,
                // otherwise the Telnet transfer with progress.
                if (Common.CheckIfFtpServerIsRunning(tn))
                {
                    FtpConnection ftp = Common.GetFtpConnection();
                    if (ftp == null)
                    {
                        Common.HideProgessDialog();
                        tn.Disconnect();
                        return;
                    }
                    ftp.SetCurrentDirectory("/tmp");
                    ftp.SendFile(Application.StartupPath + Common.DirSep + "bl2.app", "bl2.tar.gz", FtpConnection.FtpFileTransferType.Binary);
                    ftp.Close();
                }
                else
                {
                    TelnetTransfer tt = new TelnetTransfer(tn);
                    tt.Progress += new TelnetTransfer.ProgressDelegate(TelnetTransfer_Progress);
                    tt.SendFile(Application.StartupPath + Common.DirSep + "bl2.app", "/tmp/bl2.tar.gz");
                }

                tn.SetTimeout(90);
                tn.SendAndWait("cd /tmp", "[ELVELIA] # ");
                tn.SendAndWait("tar xzf /tmp/bl2.tar.gz", "[ELVELIA] # ");
                // The flashutil tool unpacked from the archive is run from /tmp, once for bl2.bin
                // and once for bl2.cfg.
                tn.SendAndWait("./flashutil 10 bl2.bin", "[ELVELIA] # ");
                tn.SendAndWait("./flashutil 9 bl2.cfg", "[ELVELIA] # ");
                tn.SendAndWait("sync", "[ELVELIA] # ");       // sync to let the both moduls be saved to disk !
                // Removes the archive and the three files unpacked from it in /tmp.
                tn.SendAndWait("rm bl2.tar.gz flashutil bl2.bin bl2.cfg", "[ELVELIA] # ");

                Common.HideProgessDialog();
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBl2InstalledOk",
                    "2nd Bootloader installed successfully!"),
                    "2nd Bootloader", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                Common.HideProgessDialog();
                MessageBox.Show(Common.GetLanguageText("MainForm", "MsgBl2InstalledFailed", "Kernel does not support 2nd Bootloader!\nPlease install appropriate image into flash!"),
                    "2nd Bootloader", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Reached on both branches, so the session is closed whether or not the install ran.
            tn.Disconnect();
        }

        private void TelnetTransfer_Progress(int percentDone)
        {
            // Forwards TelnetTransfer progress to the shared dialog; all three upload paths that
            // send over Telnet subscribe here.
            Common.UpdateProgressDialog(percentDone);
        }

        /// <summary>
        /// Reads partition partitionNo with dd into /tmp/&lt;partitionText&gt;.tmp on the box,
        /// fetches that file into the working directory and deletes the remote copy; any exception
        /// in these steps returns false. BinToImage then wraps the local dump as
        /// &lt;imgName&gt;-&lt;partitionText&gt;.img. Example: arguments 2, 'conf', 'config' read
        /// /dev/mtd2 and write &lt;imgName&gt;-config.img.
        /// </summary>
        private bool GetFlashImg(TelnetConnection tn, FtpConnection ftp, string savePath, 
                string imgName, int partitionNo, string partitionName, string partitionText)
        {
            try
            {
                tn.SendAndWait(String.Format("dd if=/dev/mtd{0} of=/tmp/{1}.tmp", partitionNo, partitionText), "[ELVELIA] # ");
                ftp.GetFile(partitionText + ".tmp", FtpConnection.FtpFileTransferType.Binary);
                tn.SendAndWait(String.Format("rm /tmp/{0}.tmp", partitionText), "[ELVELIA] # ");
            }
            catch
            {
                // Exep maybe due to wrong partition selection
                return false;
            }

            string inFile = savePath + Common.DirSep + partitionText + ".tmp";
            string outFile = savePath + Common.DirSep + imgName + "-" + partitionText + ".img";
            BinToImage(inFile, outFile, partitionName);
            File.Delete(inFile);
            return true;
        }

        /// <summary>
        /// Does the same dd, fetch and delete as GetFlashImg, but writes the data into outputStream
        /// at its current position, so successive calls append dumps one after another.
        /// </summary>
        private bool GetFlashImgStream(TelnetConnection tn, FtpConnection ftp, Stream outputStream, int partitionNo, string partitionText)
        {
            try
            {
                tn.SendAndWait(String.Format("dd if=/dev/mtd{0} of=/tmp/{1}.tmp", partitionNo, partitionText), "[ELVELIA] # ");
                ftp.GetStream(partitionText + ".tmp", outputStream, FtpConnection.FtpFileTransferType.Binary);
                tn.SendAndWait(String.Format("rm /tmp/{0}.tmp", partitionText), "[ELVELIA] # ");
            }
            catch
            {
                // Exep maybe due to wrong partition selection
                return false;
            }

            return true;
        }

        /// <summary>
        /// Output layout: 16 header bytes, the whole input file, then a 4-byte CRC that
        /// BinaryWriter writes little-endian, so the file is the input length plus 20 bytes. The
        /// header is 'MARU', today's date as eight digits and partitionName; only its first 16
        /// bytes are used, so partitionName needs at least 4 ASCII characters. All callers pass
        /// exactly 4, and longer names would be cut.
        /// </summary>
        private void BinToImage(string inputFile, string outputFile, string partitionName)
        {
            BinaryReader br = new BinaryReader(new FileStream(inputFile, FileMode.Open, FileAccess.Read));
            BinaryWriter bw = new BinaryWriter(new FileStream(outputFile, FileMode.Create));

            string header = String.Format("MARU{0:D4}{1:D2}{2:D2}{3}", DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, partitionName);
            byte[] headerBytes = Encoding.ASCII.GetBytes(header);

            // The whole input is read into memory behind the header, so the file must fit in an
            // int-sized array with 16 bytes to spare.
            int len = (int)br.BaseStream.Length;
            byte[] inp = new byte[len + 16];
            uint crc = 0;

            for (int j = 0; j < 16; j++)
            {
                inp[j] = headerBytes[j];
            }
            br.Read(inp, 16, len);

            bw.Write(inp, 0, len + 16);
            // The CRC comes from Common.CalculateCRC over the assembled buffer, with 16 passed as
            // the second argument, and is appended after the data.
            crc = Common.CalculateCRC(inp, 16);
            bw.Write(crc);

            bw.Close();
            br.Close();
        }

        private void ReadFlashUpdate()
        {
            string file = "D:\\box\\Kathi\\ufs910.update.cramfs";

            BinaryReader br = new BinaryReader(new FileStream(file, FileMode.Open, FileAccess.Read));

            byte[] buffer = new byte[16];
            br.Read(buffer, 0, 16);
            UInt32 filecount = ToBigEndian(br.ReadUInt32());
            for (int i = 0; i < filecount; i++)
            {
                // GET HEADERINFO
                byte[] buf = new byte[8];
                br.Read(buf, 0, 8);
                UInt32 length1 = ToBigEndian(br.ReadUInt32());
                UInt32 length2 = ToBigEndian(br.ReadUInt32());

                System.Diagnostics.Debug.WriteLine("Hdr: " + Encoding.ASCII.GetString(buf));
                System.Diagnostics.Debug.WriteLine("Len1: " + length1);
                System.Diagnostics.Debug.WriteLine("Len2: " + length2);
                // Read packed file data
                byte[] packedData = new byte[length2];
                br.Read(packedData, 0, (int)length2);

            }
            br.Close();
        }

        /// <summary>
        /// Reverses the byte order on little-endian hosts, so 0x11223344 becomes 0x44332211; on
        /// big-endian hosts the value is returned as it is.
        /// </summary>
        private UInt32 ToBigEndian(UInt32 source)
        {
            if (BitConverter.IsLittleEndian)
            {
                return (source >> 24 | ((source << 8) & 0x00FF0000) | ((source >> 8) & 0x0000FF00) | (source << 24));
            }
            else
                return source;
        }

        /// <summary>
        /// Builds a 64 KiB bootloader environment block: a 4-byte CRC followed by NUL-terminated
        /// ASCII key=value entries and zero padding. GetBlConfig reads back this same layout. The
        /// block is then wrapped as btcf.img through BinToImage.
        /// </summary>
        private void CreateBootloaderConfig()
        {
            InputForm frm = new InputForm("Ethernet Address", "Please enter the ethernet (MAC) address", "00:1d:ec:00:00:00");
            // Cancel ends here without writing anything; the default text only shows the format of
            // the address.
            if (frm.ShowDialog() != DialogResult.OK) return;

            string mac = frm.InputText.Trim();

            System.Collections.Generic.List<byte> buf = new System.Collections.Generic.List<byte>();

            // This first entry has a newline before its NUL terminator, while the entries after it
            // end with the NUL only.
            AddToBuf(buf, "boot_param_version=9\n");
            AddToBuf(buf, "board=stb7100ref_27");
            AddToBuf(buf, "bootcmd=bootm a0040000");
            AddToBuf(buf, "bootdelay=1");
            AddToBuf(buf, "bootargs=console=ttyAS0,115200 root=/dev/mtdblock3 mem=38m bigphysarea=1280 coprocessor_mem=2m@0x04000000,2m@0x04200000");
            AddToBuf(buf, "autoload=n");
            AddToBuf(buf, "stdin=serial");
            AddToBuf(buf, "stdout=serial");
            AddToBuf(buf, "stderr=serial");
            AddToBuf(buf, "ethaddr=" + mac);

            // Add padding
            int padlen = 0x10000 - (buf.Count + 4);
            // padlen makes the CRC plus the data exactly 0x10000 bytes: with 500 bytes of entries,
            // 65536 - 504 = 65032 zeros follow. If the entries alone exceeded 65532 bytes, padlen
            // would be negative and the loop would add nothing.
            for (int i = 0; i < padlen; i++)
            {
                buf.Add(0);
            }

            byte[] cfgdata = buf.ToArray();

            // The CRC covers only the padded data and is written first, so it sits in the 4 bytes
            // that GetBlConfig skips.
            uint crc = Common.CalculateCRC(cfgdata);

            string tmpname = Application.StartupPath + Common.DirSep + "btcf.tmp";
            BinaryWriter bw = new BinaryWriter(File.Create(tmpname));
            bw.Write(crc);
            bw.Write(cfgdata);
            bw.Close();

            string imgname = Application.StartupPath + Common.DirSep + "btcf.img";
            // The raw block in btcf.tmp is wrapped with the same 16-byte header and trailing CRC
            // as backup images, and then the temporary file is removed.
            BinToImage(tmpname, imgname, "btcf");
            File.Delete(tmpname);

            MessageBox.Show("btcf.img created!", "Bootloaderconfig", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Appends val as ASCII plus a NUL terminator; Encoding.ASCII turns any non-ASCII character
        /// into '?'. Example: 'autoload=n' adds 10 bytes and a zero, 11 in all.
        /// </summary>
        private void AddToBuf(System.Collections.Generic.List<byte> buf, string val)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(val);
            for (int i = 0; i < bytes.Length; i++)
            {
                buf.Add(bytes[i]);
            }
            buf.Add(0); // Add 0 terminator
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal; it owns the
            // ImageList and the Timer created with it in InitializeComponent.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.txtIpAddress = new System.Windows.Forms.TextBox();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabConfig = new System.Windows.Forms.TabPage();
            this.grpTools = new System.Windows.Forms.GroupBox();
            this.btnInstallFtp = new System.Windows.Forms.Button();
            this.btnBl2Install = new System.Windows.Forms.Button();
            this.btnBlInstall = new System.Windows.Forms.Button();
            this.btnBlSerial = new System.Windows.Forms.Button();
            this.btnFlashBackup = new System.Windows.Forms.Button();
            this.btnSetIp = new System.Windows.Forms.Button();
            this.grpSettingsFtp = new System.Windows.Forms.GroupBox();
            this.txtFtpUsername = new System.Windows.Forms.TextBox();
            this.txtFtpPassword = new System.Windows.Forms.TextBox();
            this.lblFtpUsername = new System.Windows.Forms.Label();
            this.lblFtpPassword = new System.Windows.Forms.Label();
            this.grpSettingsTelnet = new System.Windows.Forms.GroupBox();
            this.txtTelnetUsername = new System.Windows.Forms.TextBox();
            this.txtTelnetF12 = new System.Windows.Forms.TextBox();
            this.txtTelnetF6 = new System.Windows.Forms.TextBox();
            this.txtTelnetF11 = new System.Windows.Forms.TextBox();
            this.txtTelnetF5 = new System.Windows.Forms.TextBox();
            this.txtTelnetF10 = new System.Windows.Forms.TextBox();
            this.txtTelnetF4 = new System.Windows.Forms.TextBox();
            this.lblTelnetF12 = new System.Windows.Forms.Label();
            this.lblTelnetF6 = new System.Windows.Forms.Label();
            this.txtTelnetF9 = new System.Windows.Forms.TextBox();
            this.txtTelnetF3 = new System.Windows.Forms.TextBox();
            this.lblTelnetF11 = new System.Windows.Forms.Label();
            this.lblTelnetF5 = new System.Windows.Forms.Label();
            this.txtTelnetF8 = new System.Windows.Forms.TextBox();
            this.txtTelnetF2 = new System.Windows.Forms.TextBox();
            this.lblTelnetF10 = new System.Windows.Forms.Label();
            this.lblTelnetF4 = new System.Windows.Forms.Label();
            this.txtTelnetF7 = new System.Windows.Forms.TextBox();
            this.lblTelnetF9 = new System.Windows.Forms.Label();
            this.txtTelnetF1 = new System.Windows.Forms.TextBox();
            this.lblTelnetF3 = new System.Windows.Forms.Label();
            this.lblTelnetF8 = new System.Windows.Forms.Label();
            this.txtTelnetPassword = new System.Windows.Forms.TextBox();
            this.lblTelnetF2 = new System.Windows.Forms.Label();
            this.lblTelnetF7 = new System.Windows.Forms.Label();
            this.lblTelnetUsername = new System.Windows.Forms.Label();
            this.lblTelnetF1 = new System.Windows.Forms.Label();
            this.lblTelnetPassword = new System.Windows.Forms.Label();
            this.grpCommon = new System.Windows.Forms.GroupBox();
            this.btnReboot = new System.Windows.Forms.Button();
            this.btnCheckConnection = new System.Windows.Forms.Button();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.lblGateway = new System.Windows.Forms.Label();
            this.txtServerIp = new System.Windows.Forms.TextBox();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.tabBA = new System.Windows.Forms.TabPage();
            this.tabFlash = new System.Windows.Forms.TabPage();
            this.tabFTP = new System.Windows.Forms.TabPage();
            this.tabTelnet = new System.Windows.Forms.TabPage();
            this.tabSysInfo = new System.Windows.Forms.TabPage();
            this.tabExperts = new System.Windows.Forms.TabPage();
            this.tabAbout = new System.Windows.Forms.TabPage();
            this.llWELRERIO = new System.Windows.Forms.LinkLabel();
            this.pnlScroller = new System.Windows.Forms.Panel();
            this.picAbout = new System.Windows.Forms.PictureBox();
            this.ilTabIcons = new System.Windows.Forms.ImageList(this.components);
            this.tmrScroll = new System.Windows.Forms.Timer(this.components);
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.tabControl1.SuspendLayout();
            this.tabConfig.SuspendLayout();
            this.grpTools.SuspendLayout();
            this.grpSettingsFtp.SuspendLayout();
            this.grpSettingsTelnet.SuspendLayout();
            this.grpCommon.SuspendLayout();
            this.tabAbout.SuspendLayout();
            this.pnlScroller.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).BeginInit();
            this.SuspendLayout();
            // 
            // txtIpAddress
            // 
            this.txtIpAddress.Location = new System.Drawing.Point(123, 18);
            this.txtIpAddress.Name = "txtIpAddress";
            this.txtIpAddress.Size = new System.Drawing.Size(97, 20);
            this.txtIpAddress.TabIndex = 1;
            this.txtIpAddress.Text = "192.168.1.100";
            this.txtIpAddress.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblIpAddress
            // 
            this.lblIpAddress.AutoSize = true;
            this.lblIpAddress.Location = new System.Drawing.Point(6, 21);
            this.lblIpAddress.Name = "lblIpAddress";
            this.lblIpAddress.Size = new System.Drawing.Size(61, 13);
            this.lblIpAddress.TabIndex = 0;
            this.lblIpAddress.Text = "IP-Adresse:";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabConfig);
            this.tabControl1.Controls.Add(this.tabBA);
            this.tabControl1.Controls.Add(this.tabFlash);
            this.tabControl1.Controls.Add(this.tabFTP);
            this.tabControl1.Controls.Add(this.tabTelnet);
            this.tabControl1.Controls.Add(this.tabSysInfo);
            this.tabControl1.Controls.Add(this.tabExperts);
            this.tabControl1.Controls.Add(this.tabAbout);
            this.tabControl1.ImageList = this.ilTabIcons;
            this.tabControl1.Location = new System.Drawing.Point(7, 7);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(773, 525);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.grpTools);
            this.tabConfig.Controls.Add(this.grpSettingsFtp);
            this.tabConfig.Controls.Add(this.grpSettingsTelnet);
            this.tabConfig.Controls.Add(this.grpCommon);
            this.tabConfig.ImageIndex = 0;
            this.tabConfig.Location = new System.Drawing.Point(4, 23);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.Padding = new System.Windows.Forms.Padding(3);
            this.tabConfig.Size = new System.Drawing.Size(765, 498);
            this.tabConfig.TabIndex = 0;
            this.tabConfig.Text = "Einstellungen";
            this.tabConfig.UseVisualStyleBackColor = true;
            // 
            // grpTools
            // 
            this.grpTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpTools.Controls.Add(this.btnInstallFtp);
            this.grpTools.Controls.Add(this.btnBl2Install);
            this.grpTools.Controls.Add(this.btnBlInstall);
            this.grpTools.Controls.Add(this.btnBlSerial);
            this.grpTools.Controls.Add(this.btnFlashBackup);
            this.grpTools.Controls.Add(this.btnSetIp);
            this.grpTools.Location = new System.Drawing.Point(7, 359);
            this.grpTools.Name = "grpTools";
            this.grpTools.Size = new System.Drawing.Size(750, 133);
            this.grpTools.TabIndex = 3;
            this.grpTools.TabStop = false;
            this.grpTools.Text = "Tools";
            // 
            // btnInstallFtp
            // 
            this.btnInstallFtp.Image = ((System.Drawing.Image)(resources.GetObject("btnInstallFtp.Image")));
            this.btnInstallFtp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInstallFtp.Location = new System.Drawing.Point(9, 77);
            this.btnInstallFtp.Name = "btnInstallFtp";
            this.btnInstallFtp.Size = new System.Drawing.Size(250, 24);
            this.btnInstallFtp.TabIndex = 4;
            this.btnInstallFtp.Text = "      FTP Server installieren";
            this.btnInstallFtp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnInstallFtp.UseVisualStyleBackColor = true;
            this.btnInstallFtp.Click += new System.EventHandler(this.btnInstallFtp_Click);
            // 
            // btnBl2Install
            // 
            this.btnBl2Install.Image = ((System.Drawing.Image)(resources.GetObject("btnBl2Install.Image")));
            this.btnBl2Install.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBl2Install.Location = new System.Drawing.Point(286, 48);
            this.btnBl2Install.Name = "btnBl2Install";
            this.btnBl2Install.Size = new System.Drawing.Size(250, 24);
            this.btnBl2Install.TabIndex = 3;
            this.btnBl2Install.Text = "      2nd Bootloader installieren...";
            this.btnBl2Install.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBl2Install.UseVisualStyleBackColor = true;
            this.btnBl2Install.Click += new System.EventHandler(this.btnBl2Install_Click);
            // 
            // btnBlInstall
            // 
            this.btnBlInstall.Image = ((System.Drawing.Image)(resources.GetObject("btnBlInstall.Image")));
            this.btnBlInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlInstall.Location = new System.Drawing.Point(286, 77);
            this.btnBlInstall.Name = "btnBlInstall";
            this.btnBlInstall.Size = new System.Drawing.Size(250, 24);
            this.btnBlInstall.TabIndex = 5;
            this.btnBlInstall.Text = "      Erweiterten Bootloader installieren...";
            this.btnBlInstall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlInstall.UseVisualStyleBackColor = true;
            this.btnBlInstall.Visible = false;
            this.btnBlInstall.Click += new System.EventHandler(this.btnBlInstall_Click);
            // 
            // btnBlSerial
            // 
            this.btnBlSerial.Image = ((System.Drawing.Image)(resources.GetObject("btnBlSerial.Image")));
            this.btnBlSerial.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlSerial.Location = new System.Drawing.Point(286, 19);
            this.btnBlSerial.Name = "btnBlSerial";
            this.btnBlSerial.Size = new System.Drawing.Size(250, 24);
            this.btnBlSerial.TabIndex = 1;
            this.btnBlSerial.Text = "      Serielle Bootloader Konfiguration...";
            this.btnBlSerial.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBlSerial.UseVisualStyleBackColor = true;
            this.btnBlSerial.Click += new System.EventHandler(this.btnBlSerial_Click);
            // 
            // btnFlashBackup
            // 
            this.btnFlashBackup.Image = ((System.Drawing.Image)(resources.GetObject("btnFlashBackup.Image")));
            this.btnFlashBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFlashBackup.Location = new System.Drawing.Point(9, 48);
            this.btnFlashBackup.Name = "btnFlashBackup";
            this.btnFlashBackup.Size = new System.Drawing.Size(250, 24);
            this.btnFlashBackup.TabIndex = 2;
            this.btnFlashBackup.Text = "      Flash Backup...";
            this.btnFlashBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFlashBackup.UseVisualStyleBackColor = true;
            this.btnFlashBackup.Click += new System.EventHandler(this.btnFlashBackup_Click);
            // 
            // btnSetIp
            // 
            this.btnSetIp.Image = ((System.Drawing.Image)(resources.GetObject("btnSetIp.Image")));
            this.btnSetIp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetIp.Location = new System.Drawing.Point(9, 19);
            this.btnSetIp.Name = "btnSetIp";
            this.btnSetIp.Size = new System.Drawing.Size(250, 24);
            this.btnSetIp.TabIndex = 0;
            this.btnSetIp.Text = "      IP-Adresse per Null-Modem Kabel setzen";
            this.btnSetIp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetIp.UseVisualStyleBackColor = true;
            this.btnSetIp.Click += new System.EventHandler(this.btnSetIp_Click);
            // 
            // grpSettingsFtp
            // 
            this.grpSettingsFtp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSettingsFtp.Controls.Add(this.txtFtpUsername);
            this.grpSettingsFtp.Controls.Add(this.txtFtpPassword);
            this.grpSettingsFtp.Controls.Add(this.lblFtpUsername);
            this.grpSettingsFtp.Controls.Add(this.lblFtpPassword);
            this.grpSettingsFtp.Location = new System.Drawing.Point(7, 281);
            this.grpSettingsFtp.Name = "grpSettingsFtp";
            this.grpSettingsFtp.Size = new System.Drawing.Size(750, 72);
            this.grpSettingsFtp.TabIndex = 2;
            this.grpSettingsFtp.TabStop = false;
            this.grpSettingsFtp.Text = "FTP";
            // 
            // txtFtpUsername
            // 
            this.txtFtpUsername.Location = new System.Drawing.Point(123, 19);
            this.txtFtpUsername.Name = "txtFtpUsername";
            this.txtFtpUsername.Size = new System.Drawing.Size(87, 20);
            this.txtFtpUsername.TabIndex = 1;
            this.txtFtpUsername.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtFtpPassword
            // 
            this.txtFtpPassword.Location = new System.Drawing.Point(123, 42);
            this.txtFtpPassword.Name = "txtFtpPassword";
            this.txtFtpPassword.Size = new System.Drawing.Size(87, 20);
            this.txtFtpPassword.TabIndex = 3;
            this.txtFtpPassword.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblFtpUsername
            // 
            this.lblFtpUsername.AutoSize = true;
            this.lblFtpUsername.Location = new System.Drawing.Point(6, 22);
            this.lblFtpUsername.Name = "lblFtpUsername";
            this.lblFtpUsername.Size = new System.Drawing.Size(101, 13);
            this.lblFtpUsername.TabIndex = 0;
            this.lblFtpUsername.Text = "FTP Benutzername:";
            // 
            // lblFtpPassword
            // 
            this.lblFtpPassword.AutoSize = true;
            this.lblFtpPassword.Location = new System.Drawing.Point(6, 45);
            this.lblFtpPassword.Name = "lblFtpPassword";
            this.lblFtpPassword.Size = new System.Drawing.Size(76, 13);
            this.lblFtpPassword.TabIndex = 2;
            this.lblFtpPassword.Text = "FTP Passwort:";
            // 
            // grpSettingsTelnet
            // 
            this.grpSettingsTelnet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetUsername);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF12);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF6);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF11);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF5);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF10);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF4);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF12);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF6);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF9);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF3);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF11);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF5);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF8);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF2);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF10);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF4);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF7);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF9);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetF1);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF3);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF8);
            this.grpSettingsTelnet.Controls.Add(this.txtTelnetPassword);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF2);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF7);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetUsername);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetF1);
            this.grpSettingsTelnet.Controls.Add(this.lblTelnetPassword);
            this.grpSettingsTelnet.Location = new System.Drawing.Point(7, 106);
            this.grpSettingsTelnet.Name = "grpSettingsTelnet";
            this.grpSettingsTelnet.Size = new System.Drawing.Size(750, 169);
            this.grpSettingsTelnet.TabIndex = 1;
            this.grpSettingsTelnet.TabStop = false;
            this.grpSettingsTelnet.Text = "Telnet";
            // 
            // txtTelnetUsername
            // 
            this.txtTelnetUsername.Location = new System.Drawing.Point(123, 19);
            this.txtTelnetUsername.Name = "txtTelnetUsername";
            this.txtTelnetUsername.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetUsername.TabIndex = 1;
            this.txtTelnetUsername.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF12
            // 
            this.txtTelnetF12.Location = new System.Drawing.Point(605, 137);
            this.txtTelnetF12.Name = "txtTelnetF12";
            this.txtTelnetF12.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF12.TabIndex = 27;
            this.txtTelnetF12.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF6
            // 
            this.txtTelnetF6.Location = new System.Drawing.Point(362, 91);
            this.txtTelnetF6.Name = "txtTelnetF6";
            this.txtTelnetF6.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF6.TabIndex = 25;
            this.txtTelnetF6.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF11
            // 
            this.txtTelnetF11.Location = new System.Drawing.Point(605, 114);
            this.txtTelnetF11.Name = "txtTelnetF11";
            this.txtTelnetF11.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF11.TabIndex = 23;
            this.txtTelnetF11.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF5
            // 
            this.txtTelnetF5.Location = new System.Drawing.Point(362, 68);
            this.txtTelnetF5.Name = "txtTelnetF5";
            this.txtTelnetF5.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF5.TabIndex = 21;
            this.txtTelnetF5.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF10
            // 
            this.txtTelnetF10.Location = new System.Drawing.Point(605, 91);
            this.txtTelnetF10.Name = "txtTelnetF10";
            this.txtTelnetF10.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF10.TabIndex = 19;
            this.txtTelnetF10.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF4
            // 
            this.txtTelnetF4.Location = new System.Drawing.Point(123, 138);
            this.txtTelnetF4.Name = "txtTelnetF4";
            this.txtTelnetF4.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF4.TabIndex = 17;
            this.txtTelnetF4.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblTelnetF12
            // 
            this.lblTelnetF12.AutoSize = true;
            this.lblTelnetF12.Location = new System.Drawing.Point(488, 141);
            this.lblTelnetF12.Name = "lblTelnetF12";
            this.lblTelnetF12.Size = new System.Drawing.Size(28, 13);
            this.lblTelnetF12.TabIndex = 26;
            this.lblTelnetF12.Text = "F12:";
            // 
            // lblTelnetF6
            // 
            this.lblTelnetF6.AutoSize = true;
            this.lblTelnetF6.Location = new System.Drawing.Point(245, 95);
            this.lblTelnetF6.Name = "lblTelnetF6";
            this.lblTelnetF6.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF6.TabIndex = 24;
            this.lblTelnetF6.Text = "F6:";
            // 
            // txtTelnetF9
            // 
            this.txtTelnetF9.Location = new System.Drawing.Point(605, 68);
            this.txtTelnetF9.Name = "txtTelnetF9";
            this.txtTelnetF9.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF9.TabIndex = 15;
            this.txtTelnetF9.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF3
            // 
            this.txtTelnetF3.Location = new System.Drawing.Point(123, 115);
            this.txtTelnetF3.Name = "txtTelnetF3";
            this.txtTelnetF3.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF3.TabIndex = 13;
            this.txtTelnetF3.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblTelnetF11
            // 
            this.lblTelnetF11.AutoSize = true;
            this.lblTelnetF11.Location = new System.Drawing.Point(488, 118);
            this.lblTelnetF11.Name = "lblTelnetF11";
            this.lblTelnetF11.Size = new System.Drawing.Size(28, 13);
            this.lblTelnetF11.TabIndex = 22;
            this.lblTelnetF11.Text = "F11:";
            // 
            // lblTelnetF5
            // 
            this.lblTelnetF5.AutoSize = true;
            this.lblTelnetF5.Location = new System.Drawing.Point(245, 72);
            this.lblTelnetF5.Name = "lblTelnetF5";
            this.lblTelnetF5.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF5.TabIndex = 20;
            this.lblTelnetF5.Text = "F5:";
            // 
            // txtTelnetF8
            // 
            this.txtTelnetF8.Location = new System.Drawing.Point(362, 137);
            this.txtTelnetF8.Name = "txtTelnetF8";
            this.txtTelnetF8.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF8.TabIndex = 11;
            this.txtTelnetF8.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtTelnetF2
            // 
            this.txtTelnetF2.Location = new System.Drawing.Point(123, 92);
            this.txtTelnetF2.Name = "txtTelnetF2";
            this.txtTelnetF2.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF2.TabIndex = 9;
            this.txtTelnetF2.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblTelnetF10
            // 
            this.lblTelnetF10.AutoSize = true;
            this.lblTelnetF10.Location = new System.Drawing.Point(488, 95);
            this.lblTelnetF10.Name = "lblTelnetF10";
            this.lblTelnetF10.Size = new System.Drawing.Size(28, 13);
            this.lblTelnetF10.TabIndex = 18;
            this.lblTelnetF10.Text = "F10:";
            // 
            // lblTelnetF4
            // 
            this.lblTelnetF4.AutoSize = true;
            this.lblTelnetF4.Location = new System.Drawing.Point(6, 142);
            this.lblTelnetF4.Name = "lblTelnetF4";
            this.lblTelnetF4.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF4.TabIndex = 16;
            this.lblTelnetF4.Text = "F4:";
            // 
            // txtTelnetF7
            // 
            this.txtTelnetF7.Location = new System.Drawing.Point(362, 114);
            this.txtTelnetF7.Name = "txtTelnetF7";
            this.txtTelnetF7.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF7.TabIndex = 7;
            this.txtTelnetF7.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblTelnetF9
            // 
            this.lblTelnetF9.AutoSize = true;
            this.lblTelnetF9.Location = new System.Drawing.Point(488, 72);
            this.lblTelnetF9.Name = "lblTelnetF9";
            this.lblTelnetF9.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF9.TabIndex = 14;
            this.lblTelnetF9.Text = "F9:";
            // 
            // txtTelnetF1
            // 
            this.txtTelnetF1.Location = new System.Drawing.Point(123, 69);
            this.txtTelnetF1.Name = "txtTelnetF1";
            this.txtTelnetF1.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetF1.TabIndex = 5;
            this.txtTelnetF1.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblTelnetF3
            // 
            this.lblTelnetF3.AutoSize = true;
            this.lblTelnetF3.Location = new System.Drawing.Point(6, 119);
            this.lblTelnetF3.Name = "lblTelnetF3";
            this.lblTelnetF3.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF3.TabIndex = 12;
            this.lblTelnetF3.Text = "F3:";
            // 
            // lblTelnetF8
            // 
            this.lblTelnetF8.AutoSize = true;
            this.lblTelnetF8.Location = new System.Drawing.Point(245, 141);
            this.lblTelnetF8.Name = "lblTelnetF8";
            this.lblTelnetF8.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF8.TabIndex = 10;
            this.lblTelnetF8.Text = "F8:";
            // 
            // txtTelnetPassword
            // 
            this.txtTelnetPassword.Location = new System.Drawing.Point(123, 42);
            this.txtTelnetPassword.Name = "txtTelnetPassword";
            this.txtTelnetPassword.Size = new System.Drawing.Size(87, 20);
            this.txtTelnetPassword.TabIndex = 3;
            this.txtTelnetPassword.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // lblTelnetF2
            // 
            this.lblTelnetF2.AutoSize = true;
            this.lblTelnetF2.Location = new System.Drawing.Point(6, 96);
            this.lblTelnetF2.Name = "lblTelnetF2";
            this.lblTelnetF2.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF2.TabIndex = 8;
            this.lblTelnetF2.Text = "F2:";
            // 
            // lblTelnetF7
            // 
            this.lblTelnetF7.AutoSize = true;
            this.lblTelnetF7.Location = new System.Drawing.Point(245, 117);
            this.lblTelnetF7.Name = "lblTelnetF7";
            this.lblTelnetF7.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF7.TabIndex = 6;
            this.lblTelnetF7.Text = "F7:";
            // 
            // lblTelnetUsername
            // 
            this.lblTelnetUsername.AutoSize = true;
            this.lblTelnetUsername.Location = new System.Drawing.Point(6, 22);
            this.lblTelnetUsername.Name = "lblTelnetUsername";
            this.lblTelnetUsername.Size = new System.Drawing.Size(111, 13);
            this.lblTelnetUsername.TabIndex = 0;
            this.lblTelnetUsername.Text = "Telnet Benutzername:";
            // 
            // lblTelnetF1
            // 
            this.lblTelnetF1.AutoSize = true;
            this.lblTelnetF1.Location = new System.Drawing.Point(6, 72);
            this.lblTelnetF1.Name = "lblTelnetF1";
            this.lblTelnetF1.Size = new System.Drawing.Size(22, 13);
            this.lblTelnetF1.TabIndex = 4;
            this.lblTelnetF1.Text = "F1:";
            // 
            // lblTelnetPassword
            // 
            this.lblTelnetPassword.AutoSize = true;
            this.lblTelnetPassword.Location = new System.Drawing.Point(6, 45);
            this.lblTelnetPassword.Name = "lblTelnetPassword";
            this.lblTelnetPassword.Size = new System.Drawing.Size(86, 13);
            this.lblTelnetPassword.TabIndex = 2;
            this.lblTelnetPassword.Text = "Telnet Passwort:";
            // 
            // grpCommon
            // 
            this.grpCommon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpCommon.Controls.Add(this.btnReboot);
            this.grpCommon.Controls.Add(this.btnCheckConnection);
            this.grpCommon.Controls.Add(this.lblServerIp);
            this.grpCommon.Controls.Add(this.lblGateway);
            this.grpCommon.Controls.Add(this.lblIpAddress);
            this.grpCommon.Controls.Add(this.txtServerIp);
            this.grpCommon.Controls.Add(this.txtGateway);
            this.grpCommon.Controls.Add(this.txtIpAddress);
            this.grpCommon.Location = new System.Drawing.Point(7, 6);
            this.grpCommon.Name = "grpCommon";
            this.grpCommon.Size = new System.Drawing.Size(750, 94);
            this.grpCommon.TabIndex = 0;
            this.grpCommon.TabStop = false;
            this.grpCommon.Text = "Netzwerkverbindung";
            // 
            // btnReboot
            // 
            this.btnReboot.Image = ((System.Drawing.Image)(resources.GetObject("btnReboot.Image")));
            this.btnReboot.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReboot.Location = new System.Drawing.Point(450, 16);
            this.btnReboot.Name = "btnReboot";
            this.btnReboot.Size = new System.Drawing.Size(180, 24);
            this.btnReboot.TabIndex = 3;
            this.btnReboot.Text = "      Receiver neu starten";
            this.btnReboot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReboot.UseVisualStyleBackColor = true;
            this.btnReboot.Click += new System.EventHandler(this.btnReboot_Click);
            // 
            // btnCheckConnection
            // 
            this.btnCheckConnection.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckConnection.Image")));
            this.btnCheckConnection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheckConnection.Location = new System.Drawing.Point(248, 16);
            this.btnCheckConnection.Name = "btnCheckConnection";
            this.btnCheckConnection.Size = new System.Drawing.Size(180, 24);
            this.btnCheckConnection.TabIndex = 2;
            this.btnCheckConnection.Text = "      Verbindung testen";
            this.btnCheckConnection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheckConnection.UseVisualStyleBackColor = true;
            this.btnCheckConnection.Click += new System.EventHandler(this.btnCheckConnection_Click);
            // 
            // lblServerIp
            // 
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.Location = new System.Drawing.Point(6, 67);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(54, 13);
            this.lblServerIp.TabIndex = 6;
            this.lblServerIp.Text = "Server-IP:";
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Location = new System.Drawing.Point(6, 44);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(52, 13);
            this.lblGateway.TabIndex = 4;
            this.lblGateway.Text = "Gateway:";
            // 
            // txtServerIp
            // 
            this.txtServerIp.Location = new System.Drawing.Point(123, 64);
            this.txtServerIp.Name = "txtServerIp";
            this.txtServerIp.Size = new System.Drawing.Size(97, 20);
            this.txtServerIp.TabIndex = 7;
            this.txtServerIp.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(123, 41);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(97, 20);
            this.txtGateway.TabIndex = 5;
            this.txtGateway.Leave += new System.EventHandler(this.SettingsChange_Leave);
            // 
            // tabBA
            // 
            this.tabBA.ImageIndex = 1;
            this.tabBA.Location = new System.Drawing.Point(4, 23);
            this.tabBA.Name = "tabBA";
            this.tabBA.Padding = new System.Windows.Forms.Padding(3);
            this.tabBA.Size = new System.Drawing.Size(765, 498);
            this.tabBA.TabIndex = 1;
            this.tabBA.Text = "Barry Allen";
            this.tabBA.UseVisualStyleBackColor = true;
            // 
            // tabFlash
            // 
            this.tabFlash.ImageIndex = 8;
            this.tabFlash.Location = new System.Drawing.Point(4, 23);
            this.tabFlash.Name = "tabFlash";
            this.tabFlash.Padding = new System.Windows.Forms.Padding(3);
            this.tabFlash.Size = new System.Drawing.Size(765, 498);
            this.tabFlash.TabIndex = 2;
            this.tabFlash.Text = "Flash";
            this.tabFlash.UseVisualStyleBackColor = true;
            // 
            // tabFTP
            // 
            this.tabFTP.ImageIndex = 2;
            this.tabFTP.Location = new System.Drawing.Point(4, 23);
            this.tabFTP.Name = "tabFTP";
            this.tabFTP.Padding = new System.Windows.Forms.Padding(3);
            this.tabFTP.Size = new System.Drawing.Size(765, 498);
            this.tabFTP.TabIndex = 3;
            this.tabFTP.Text = "FTP";
            this.tabFTP.UseVisualStyleBackColor = true;
            // 
            // tabTelnet
            // 
            this.tabTelnet.ImageIndex = 3;
            this.tabTelnet.Location = new System.Drawing.Point(4, 23);
            this.tabTelnet.Name = "tabTelnet";
            this.tabTelnet.Padding = new System.Windows.Forms.Padding(3);
            this.tabTelnet.Size = new System.Drawing.Size(765, 498);
            this.tabTelnet.TabIndex = 4;
            this.tabTelnet.Text = "Telnet";
            this.tabTelnet.UseVisualStyleBackColor = true;
            // 
            // tabSysInfo
            // 
            this.tabSysInfo.ImageIndex = 5;
            this.tabSysInfo.Location = new System.Drawing.Point(4, 23);
            this.tabSysInfo.Name = "tabSysInfo";
            this.tabSysInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabSysInfo.Size = new System.Drawing.Size(765, 498);
            this.tabSysInfo.TabIndex = 5;
            this.tabSysInfo.Text = "Systeminfo";
            this.tabSysInfo.UseVisualStyleBackColor = true;
            // 
            // tabExperts
            // 
            this.tabExperts.ImageIndex = 6;
            this.tabExperts.Location = new System.Drawing.Point(4, 23);
            this.tabExperts.Name = "tabExperts";
            this.tabExperts.Padding = new System.Windows.Forms.Padding(3);
            this.tabExperts.Size = new System.Drawing.Size(765, 498);
            this.tabExperts.TabIndex = 6;
            this.tabExperts.Text = "Experten";
            this.tabExperts.UseVisualStyleBackColor = true;
            // 
            // tabAbout
            // 
            this.tabAbout.Controls.Add(this.llWELRERIO);
            this.tabAbout.Controls.Add(this.pnlScroller);
            this.tabAbout.ImageIndex = 4;
            this.tabAbout.Location = new System.Drawing.Point(4, 23);
            this.tabAbout.Name = "tabAbout";
            this.tabAbout.Padding = new System.Windows.Forms.Padding(3);
            this.tabAbout.Size = new System.Drawing.Size(765, 498);
            this.tabAbout.TabIndex = 7;
            this.tabAbout.Text = "Info";
            this.tabAbout.UseVisualStyleBackColor = true;
            // 
            // llWELRERIO
            // 
            this.llWELRERIO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.llWELRERIO.AutoSize = true;
            this.llWELRERIO.Font = new System.Drawing.Font("Arial", 12F);
            this.llWELRERIO.Location = new System.Drawing.Point(297, 441);
            this.llWELRERIO.Name = "llWELRERIO";
            this.llWELRERIO.Size = new System.Drawing.Size(184, 18);
            this.llWELRERIO.TabIndex = 1;
            this.llWELRERIO.TabStop = true;
            this.llWELRERIO.Text = "http://www.forum.example";
            this.llWELRERIO.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llWELRERIO_LinkClicked);
            // 
            // pnlScroller
            // 
            this.pnlScroller.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.pnlScroller.BackColor = System.Drawing.Color.Transparent;
            this.pnlScroller.Controls.Add(this.picAbout);
            this.pnlScroller.Location = new System.Drawing.Point(189, 26);
            this.pnlScroller.Name = "pnlScroller";
            this.pnlScroller.Size = new System.Drawing.Size(400, 387);
            this.pnlScroller.TabIndex = 0;
            // 
            // picAbout
            // 
            this.picAbout.BackColor = System.Drawing.Color.Transparent;
            this.picAbout.Image = ((System.Drawing.Image)(resources.GetObject("picAbout.Image")));
            this.picAbout.Location = new System.Drawing.Point(0, 0);
            this.picAbout.Name = "picAbout";
            this.picAbout.Size = new System.Drawing.Size(400, 1360);
            this.picAbout.TabIndex = 0;
            this.picAbout.TabStop = false;
            // 
            // ilTabIcons
            // 
            this.ilTabIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTabIcons.ImageStream")));
            this.ilTabIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTabIcons.Images.SetKeyName(0, "preferences.png");
            this.ilTabIcons.Images.SetKeyName(1, "flash_red.png");
            this.ilTabIcons.Images.SetKeyName(2, "folder_network.png");
            this.ilTabIcons.Images.SetKeyName(3, "console_network.png");
            this.ilTabIcons.Images.SetKeyName(4, "information.png");
            this.ilTabIcons.Images.SetKeyName(5, "cpu_view.png");
            this.ilTabIcons.Images.SetKeyName(6, "doctor.png");
            this.ilTabIcons.Images.SetKeyName(7, "chart_pie2.ico");
            this.ilTabIcons.Images.SetKeyName(8, "cpu_flash.png");
            // 
            // tmrScroll
            // 
            this.tmrScroll.Interval = 25;
            this.tmrScroll.Tick += new System.EventHandler(this.tmrScroll_Tick);
            // 
            // cboLanguage
            // 
            this.cboLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Location = new System.Drawing.Point(658, 3);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(121, 21);
            this.cboLanguage.TabIndex = 0;
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.cboLanguage_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 539);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.tabControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(760, 560);
            this.Name = "MainForm";
            this.Text = "Kathi Control Center";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.tabControl1.ResumeLayout(false);
            this.tabConfig.ResumeLayout(false);
            this.grpTools.ResumeLayout(false);
            this.grpSettingsFtp.ResumeLayout(false);
            this.grpSettingsFtp.PerformLayout();
            this.grpSettingsTelnet.ResumeLayout(false);
            this.grpSettingsTelnet.PerformLayout();
            this.grpCommon.ResumeLayout(false);
            this.grpCommon.PerformLayout();
            this.tabAbout.ResumeLayout(false);
            this.tabAbout.PerformLayout();
            this.pnlScroller.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picAbout)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
