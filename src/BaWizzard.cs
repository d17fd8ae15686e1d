/*
 * A Windows Forms wizard installs an archive on a receiver in one of two ways: it uploads the
 * archive over the network, or it formats a local USB stick, copies the archive onto it and has
 * the receiver unpack it from the mounted stick. Page handlers route the flow: the intro page
 * picks a branch by setting e.Page, and each list page keeps Next disabled until exactly one row
 * is selected. Both install handlers drive a telnet session to unpack the archive and run ba.sh.
 * They mark progress through status-label icons, then decide success by searching the output for
 * "Installation finished" and jumping to the error or success page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using ELVELIA.Wizard;
using ELVELIA;


namespace ELVELIA
{
	/// <summary>
	/// Pages share state through fields: _installArchive, the lvMedia selection, chkUsePartitions,
	/// and the static Common.IpAddress written when the intro page closes.
	/// </summary>
	public class BaWizzard : Form
	{
		private System.Windows.Forms.ListView lvMedia;
		private System.Windows.Forms.ColumnHeader colDrive;
		private System.Windows.Forms.ColumnHeader colVol;
		private System.Windows.Forms.ColumnHeader colSize;
		private Label lblCopyToStickDesc;
		private Label lblUseFtpDesc;
		private RadioButton rbCopyToStick;
		private RadioButton rbUseFtp;
		private ColumnHeader colFs;
		private Button btnRefresh;
		private ToolTip ttTip;
		private ImageList ilIcons;
		/// <summary>
		/// Local path of the archive, set by the constructor. Every upload and the stick copy read
		/// from it.
		/// </summary>
		public string _installArchive = "";

		#region Wizard definition

		private ELVELIA.Wizard.Wizard wizBa;
		private WizardPage wpIntro;
		private InfoContainer wiIntro;
		private Label lblIpAddress;
		private TextBox txtIpAddress;
		private WizardPage wpFtpDevices;
		private Header hdrRemote;
		private ListView lvBoxDevices;
		private ColumnHeader colDevice;
		private ColumnHeader colDeviceDesc;
		private Button btnRefreshRemote;
		private Label lblRefreshRemote;
		private WizardPage wpFtpCopyInstall;
		private Label lblFtpStatusCopy;
		private Header hdrRemoteInstall;
		private Label lblFtpStatusInstall;
		private Label lblFtpStatusUnpack;
		private WizardPage wpLocalDevices;
		private Header hdrLocalStick;
		private WizardPage wpFormatStick;
		private Header hdrLocalFormat;
		private Label lblStickFormatWarning;
		private Label lblStickFormat;
		private WizardPage wpCopyToStick;
		private Label lblCopyInfo2;
		private Label lblCopyInfo1;
		private Label lblFileCopyToStick;
		private Header hdrStickCopy;
		private WizardPage wpStickInstall;
		private Label lblFileStatusInstall;
		private Label lblFileStatusUnpack;
		private Header hdrStickInstall;
		private WizardPage wpError;
		private WizardPage wpInstallOk;
		private TextBox txtErrMsg;
		private Header hdrInstallError;
		private Label lblFinishInfo2;
		private Label lblFinishInfo1;
		private Header hdrInstallOk;
		private LinkLabel llWELRERIO;
		private ColumnHeader colDeviceMountpoint;
		private ColumnHeader colDeviceFs;
		private Label lblTelnetPercent;
		private CheckBox chkUsePartitions;
		#endregion

		/// <summary>
		/// Owns ilIcons and ttTip; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first so the controls exist when FillLanguageTexts sets
		/// their texts.
		/// </summary>
		public BaWizzard(string installArchive)
		{
			InitializeComponent();

			Common.FillLanguageTexts(this);
			_installArchive = installArchive;
		}

		/// <summary>
		/// Next is disabled before the text is set. Assigning Text raises txtIpAddress_TextChanged,
		/// so a non-empty stored address enables Next at once and an empty one keeps it off.
		/// </summary>
		private void BaWizzard_Load(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = false;
			txtIpAddress.Text = Common.IpAddress;
		}

		/// <summary>
		/// Lists only removable drives. Each property is read in its own try, so a drive that
		/// throws (for example a reader with no media) still gets a row, with blank fields.
		/// </summary>
		private void LoadStickList()
		{
			lvMedia.Items.Clear();
			foreach (DriveInfo di in DriveInfo.GetDrives())
			{
				if (di.DriveType == DriveType.Removable)
				{
					string drivename = "";
					string fs = "";
					string label = "";
					string size = "";

					try
					{
						drivename = di.Name;
					}
					catch
					{
					}
					try
					{
						fs = di.DriveFormat;
					}
					catch
					{
					}
					try
					{
						label = di.VolumeLabel;
					}
					catch
					{
					}
					try
					{
						// Whole mebibytes by integer division: 4,000,000,000 bytes / 1,048,576
						// gives 3814, shown as "3,814 MB" with the current culture's separator.
						size = (di.TotalSize / 1048576L).ToString("N0") + " MB";
					}
					catch
					{
					}

					// The first column holds the drive root such as "E:\"; the format and copy
					// handlers rely on that text.
					lvMedia.Items.Add(new ListViewItem(new string[] { drivename, fs, label, size }, 0));
				}
			}
		}

		/// <summary>
		/// Reads /proc/mounts over telnet and keeps /dev/sd entries. When no connection is
		/// returned, the list simply stays empty.
		/// </summary>
		private void LoadRemoteDevices()
		{
			lvBoxDevices.Items.Clear();

			Cursor = Cursors.WaitCursor;
			// Lets the wait cursor paint before the blocking telnet call.
			Application.DoEvents();

			TelnetConnection telnet = Common.GetTelnetConnection();
			if (telnet != null)
			{
				string[] response = Common.GetTelnetResponseFromCommand(telnet, "cat /proc/mounts");

				telnet.Disconnect();

				foreach (string row in response)
				{
				    if (!row.StartsWith("/dev/sd")) continue;
				    string[] parts = row.Split(' ');
				    string device = parts[0];
				    // /proc/mounts writes spaces as \040, which keeps the mount point a single
				    // space-separated field. "/media/USB\040Stick (1)" becomes "/media/USB Stick
				    // (1)".
				    string mountpoint = parts[1].Replace("\\040", " ");
				    string filesystem = parts[2];
                    // The description is the last path segment with " (1)" to " (3)" removed: the
                    // example above yields "USB Stick".
                    string description = mountpoint.Substring(mountpoint.LastIndexOf('/') + 1);
                    description = description.Replace(" (1)", "");
				    description = description.Replace(" (2)", "");
				    description = description.Replace(" (3)", "");
					lvBoxDevices.Items.Add(new ListViewItem(new string[] { device, description, filesystem, mountpoint }, 0));
				}
			}

			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Reloading clears the selection, so Next stays off until lvMedia_SelectedIndexChanged
		/// sees exactly one selected row.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = false;
			LoadStickList();
		}

		private void wpIntro_ShowFromNext(object sender, System.EventArgs e)
		{
			MessageBox.Show("First Page!");
		}

		private void txtIpAddress_TextChanged(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = txtIpAddress.Text.Trim().Length > 0;
		}

		private void wpFtpDevices_ShowFromNext(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = false;
			LoadRemoteDevices();
		}

		/// <summary>
		/// Setting e.Page overrides the Pages order, jumping straight to the chosen branch's first
		/// page.
		/// </summary>
		private void wpIntro_CloseFromNext(object sender, ELVELIA.Wizard.PageEventArgs e)
		{
			Common.IpAddress = txtIpAddress.Text.Trim();
			if (rbUseFtp.Checked)
			{
				e.Page = wpFtpDevices;
			}
			else
			{
				e.Page = wpLocalDevices;
			}
		}

		private void wpLocalDevices_ShowFromNext(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = false;
			LoadStickList();
		}

		private void btnRefreshRemote_Click(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = false;
			LoadRemoteDevices();
		}

		private void lvBoxDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = lvBoxDevices.SelectedItems.Count == 1;
		}

		/// <summary>
		/// In Pages order the page before this one is wpFtpCopyInstall, so Back is redirected to
		/// the intro.
		/// </summary>
		private void wpLocalDevices_CloseFromBack(object sender, ELVELIA.Wizard.PageEventArgs e)
		{
			e.Page = wpIntro;
		}

		/// <summary>
		/// Every button is disabled while the blocking steps run. DoEvents repaints before the UI
		/// thread stalls.
		/// </summary>
		private void wpFtpCopyInstall_ShowFromNext(object sender, System.EventArgs e)
		{
			wizBa.CancelEnabled = wizBa.BackEnabled = wizBa.NextEnabled = false;
			Application.DoEvents();

			TelnetConnection telnet = Common.GetTelnetConnection();
			if (telnet == null)
			{
				// Nothing was done yet: Back and Cancel come back, so the user can try again.
				wizBa.CancelEnabled = wizBa.BackEnabled = true;
				return;
			}
			// Either branch leaves the archive at /tmp/barry-allen-current.tar.gz: FTP when a
			// server is running, otherwise a transfer through the telnet session itself.
			bool ftpServerRunning = Common.CheckIfFtpServerIsRunning(telnet);

			if (ftpServerRunning)
			{
				FtpConnection ftp = Common.GetFtpConnection();

				try
				{
					// On an upload failure the status is set to error and the run stops before
					// unpacking; Back and Cancel come back.
					ftp.SetCurrentDirectory("/tmp");
					ftp.SendFile(_installArchive, "barry-allen-current.tar.gz", FtpConnection.FtpFileTransferType.Binary);
					ftp.Close();

					SetStatusLabel(lblFtpStatusCopy, 2);
				}
				catch
				{
					SetStatusLabel(lblFtpStatusCopy, 3);
					if (ftp != null)
						ftp.Close();
					telnet.Disconnect();
					wizBa.CancelEnabled = wizBa.BackEnabled = true;
					return;
				}
			}
			else
			{
				TelnetTransfer tf = new TelnetTransfer(telnet);
				tf.Progress += new TelnetTransfer.ProgressDelegate(TelnetTransfer_Progress);
				// This transfer has no catch of its own; percentages arrive through
				// TelnetTransfer_Progress.
				tf.SendFile(_installArchive, "/tmp/barry-allen-current.tar.gz");
				SetStatusLabel(lblFtpStatusCopy, 2);
			}

			SetStatusLabel(lblFtpStatusUnpack, 1);
			// Each SendAndWait passes the shell prompt text as the string to wait for before the
			// next command is sent.
			telnet.SendAndWait("cd /tmp", "[ELVELIA] # ");
			telnet.SendAndWait("tar xzf barry-allen-current.tar.gz", "[ELVELIA] # ");
			SetStatusLabel(lblFtpStatusUnpack, 2);

			SetStatusLabel(lblFtpStatusInstall, 1);
			telnet.SendAndWait("cd ba", "[ELVELIA] # ");
			// The timeout is raised before ba.sh runs.
			telnet.SetTimeout(300);
			string[] response;
			if (chkUsePartitions.Checked)
			{
				// Two "y" lines written to /tmp/yes are redirected into ba.sh as its standard
				// input in partition mode.
				telnet.SendAndWait("echo \"y\" > /tmp/yes", "[ELVELIA] # ");
				telnet.SendAndWait("echo \"y\" >> /tmp/yes", "[ELVELIA] # ");
				response = Common.GetTelnetResponseFromCommand(telnet, "./ba.sh install ext2 part < /tmp/yes");
			}
			else
			{
				response = Common.GetTelnetResponseFromCommand(telnet, "./ba.sh install");
			}

			bool telnetOk = false;
			for (int i = 0; i < response.Length; i++)
			{
				if (response[i].IndexOf("Installation finished") >= 0)
				{
					telnetOk = true;
					break;
				}
			}

			telnet.Disconnect();

			SetStatusLabel(lblFtpStatusInstall, (telnetOk ? 2 : 3));

			// Back stays disabled from here on; NextTo then moves to the result page.
			wizBa.CancelEnabled = wizBa.NextEnabled = true;

			if (!telnetOk)
			{
				txtErrMsg.Text = string.Join("\r\n", response);
				// Clears the selection so the caret starts at the beginning of the output.
				txtErrMsg.SelectionStart = txtErrMsg.SelectionLength = 0;
				wizBa.NextTo(wpError);
			}
			else
			{
				wizBa.NextTo(wpInstallOk);
			}
		}

		/// <summary>
		/// DoEvents lets the percentage repaint while the transfer blocks the UI thread.
		/// </summary>
		private void TelnetTransfer_Progress(int percentDone)
		{
			lblTelnetPercent.Text = string.Format("{0}%", percentDone);
			Application.DoEvents();
		}

		/// <summary>
		/// Icon indexes follow ilIcons: 1 arrow (in progress), 2 check (done), 3 error.
		/// </summary>
		private void SetStatusLabel(Label lbl, int imageIndex)
		{
			lbl.ImageIndex = imageIndex;
			Application.DoEvents();
		}

		private void wpError_ShowFromNext(object sender, System.EventArgs e)
		{
			wizBa.BackEnabled = false;
		}

		/// <summary>
		/// Next is only enabled with exactly one row selected, so SelectedItems[0] exists. "E:\"
		/// gives "E:", and format.com runs with label XBA and FAT32. The wizard goes to the copy
		/// page if the process started, otherwise back to the device list.
		/// </summary>
		private void wpFormatStick_CloseFromNext(object sender, ELVELIA.Wizard.PageEventArgs e)
		{
			string drv = lvMedia.SelectedItems[0].Text.Substring(0, 2);

			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = Environment.SystemDirectory + @"\format.com";
			psi.Arguments = string.Format(@"{0} /V:XBA /FS:FAT32", drv);

			Process p = new Process();
			p.StartInfo = psi;
			if (p.Start())
			{
				p.WaitForExit();

				MessageBox.Show(Common.GetLanguageText("BaWizzard", "MsgStickFormatOk", "Formatieren beendet!"),
								Common.GetLanguageText("BaWizzard", "MsgStickFormatHeader", "Stick formatieren"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Asterisk);

				e.Page = wpCopyToStick;
			}
			else
			{
				MessageBox.Show(Common.GetLanguageText("BaWizzard", "MsgStickFormatFailed", "Formatieren nicht möglich!"),
							  Common.GetLanguageText("BaWizzard", "MsgStickFormatHeader", "Stick formatieren"),
							  MessageBoxButtons.OK,
							  MessageBoxIcon.Exclamation);
				e.Page = wpLocalDevices;
			}
		}

		private void lvMedia_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			wizBa.NextEnabled = lvMedia.SelectedItems.Count == 1;
		}

		/// <summary>
		/// The destination is the drive root plus the file name, e.g.
		/// "E:\barry-allen-current.tar.gz". File.Copy without the overwrite flag throws IOException
		/// if that file already exists.
		/// </summary>
		private void wpCopyToStick_ShowFromNext(object sender, System.EventArgs e)
		{
			wizBa.BackEnabled = wizBa.NextEnabled = false;

			File.Copy(_installArchive, lvMedia.SelectedItems[0].Text + "barry-allen-current.tar.gz");

			SetStatusLabel(lblFileCopyToStick, 2);
			lblCopyInfo1.Visible = lblCopyInfo2.Visible = true;
			wizBa.NextEnabled = true;
		}

		/// <summary>
		/// Finds the stick by looking for "XBA" in a /dev/sd mount point, the label given by the
		/// format step. With several matches, the last line wins because the loop doesn't break.
		/// </summary>
		private void wpStickInstall_ShowFromNext(object sender, System.EventArgs e)
		{
			wizBa.CancelEnabled = wizBa.BackEnabled = wizBa.NextEnabled = false;
			Application.DoEvents();

			TelnetConnection telnet = Common.GetTelnetConnection();
			if (telnet == null)
			{
				wizBa.CancelEnabled = wizBa.BackEnabled = true;
				return;
			}

			SetStatusLabel(lblFileStatusUnpack, 1);
			string[] response = Common.GetTelnetResponseFromCommand(telnet, "cat /proc/mounts");

			string dev = "";
			string mdir = "";

			for (int i = 0; i < response.Length; i++)
			{
				if (!response[i].StartsWith("/dev/sd")) continue;
				string[] lPart = response[i].Split(' ');
				if (lPart.Length <= 1)
					continue;

				if (lPart[1].IndexOf("XBA") < 0)
					continue;

				dev = lPart[0];
				mdir = lPart[1].Replace("\\040", " ");
			}

			bool telnetOk = false;
			string[] installResponse;
			if (mdir.Length > 0)
			{
				telnet.SetTimeout(300);
				telnet.SendAndWait("cd /tmp", "[ELVELIA] # ");
				// The path is single-quoted, and each ' becomes '\'' so spaces and quotes stay one
				// argument: "/m/it's" becomes '/m/it'\''s/barry-allen-current.tar.gz'.
				telnet.SendAndWait("tar xzf '" + mdir.Replace("'", "'\\''") + "/barry-allen-current.tar.gz'", "[ELVELIA] # ");
				SetStatusLabel(lblFileStatusUnpack, 2);

				SetStatusLabel(lblFileStatusInstall, 1);
				telnet.SendAndWait("cd ba", "[ELVELIA] # ");
				if (chkUsePartitions.Checked)
				{
					telnet.SendAndWait("echo \"y\" > /tmp/yes", "[ELVELIA] # ");
					telnet.SendAndWait("echo \"y\" >> /tmp/yes", "[ELVELIA] # ");
					installResponse = Common.GetTelnetResponseFromCommand(telnet, "./ba.sh install ext2 part < /tmp/yes");
				}
				else
				{
					installResponse = Common.GetTelnetResponseFromCommand(telnet, "./ba.sh install");
				}

				for (int i = 0; i < installResponse.Length; i++)
				{
					if (installResponse[i].IndexOf("Installation finished") >= 0)
					{
						telnetOk = true;
						break;
					}
				}
			}
			else
			{
				// With no XBA mount, nothing is run. This one message becomes the error page text,
				// since telnetOk stays false.
				installResponse = new string[] { Common.GetLanguageText("BaWizzard", "MsgNoStickFound", "USB Stick am Receiver nicht gefunden!") };
			}

			telnet.Disconnect();

			SetStatusLabel(lblFileStatusInstall, (telnetOk ? 2 : 3));

			wizBa.CancelEnabled = wizBa.NextEnabled = true;

			if (!telnetOk)
			{
				txtErrMsg.Text = string.Join("\r\n", installResponse);
				txtErrMsg.SelectionStart = txtErrMsg.SelectionLength = 0;
				wizBa.NextTo(wpError);
			}
			else
			{
				wizBa.NextTo(wpInstallOk);
			}
		}

		/// <summary>
		/// Releases the designer container when disposing, then defers to the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaWizzard));
			this.ilIcons = new System.Windows.Forms.ImageList(this.components);
			this.ttTip = new System.Windows.Forms.ToolTip(this.components);
			this.btnRefresh = new System.Windows.Forms.Button();
			this.wizBa = new ELVELIA.Wizard.Wizard();
			this.wpIntro = new ELVELIA.Wizard.WizardPage();
			this.wiIntro = new ELVELIA.Wizard.InfoContainer();
			this.lblIpAddress = new System.Windows.Forms.Label();
			this.txtIpAddress = new System.Windows.Forms.TextBox();
			this.lblCopyToStickDesc = new System.Windows.Forms.Label();
			this.lblUseFtpDesc = new System.Windows.Forms.Label();
			this.rbUseFtp = new System.Windows.Forms.RadioButton();
			this.rbCopyToStick = new System.Windows.Forms.RadioButton();
			this.wpInstallOk = new ELVELIA.Wizard.WizardPage();
			this.lblFinishInfo2 = new System.Windows.Forms.Label();
			this.lblFinishInfo1 = new System.Windows.Forms.Label();
			this.hdrInstallOk = new ELVELIA.Wizard.Header();
			this.llWELRERIO = new System.Windows.Forms.LinkLabel();
			this.wpError = new ELVELIA.Wizard.WizardPage();
			this.txtErrMsg = new System.Windows.Forms.TextBox();
			this.hdrInstallError = new ELVELIA.Wizard.Header();
			this.wpStickInstall = new ELVELIA.Wizard.WizardPage();
			this.lblFileStatusInstall = new System.Windows.Forms.Label();
			this.lblFileStatusUnpack = new System.Windows.Forms.Label();
			this.hdrStickInstall = new ELVELIA.Wizard.Header();
			this.wpCopyToStick = new ELVELIA.Wizard.WizardPage();
			this.lblCopyInfo2 = new System.Windows.Forms.Label();
			this.lblCopyInfo1 = new System.Windows.Forms.Label();
			this.lblFileCopyToStick = new System.Windows.Forms.Label();
			this.hdrStickCopy = new ELVELIA.Wizard.Header();
			this.wpFormatStick = new ELVELIA.Wizard.WizardPage();
			this.lblStickFormatWarning = new System.Windows.Forms.Label();
			this.lblStickFormat = new System.Windows.Forms.Label();
			this.hdrLocalFormat = new ELVELIA.Wizard.Header();
			this.wpLocalDevices = new ELVELIA.Wizard.WizardPage();
			this.hdrLocalStick = new ELVELIA.Wizard.Header();
			this.lvMedia = new System.Windows.Forms.ListView();
			this.colDrive = new System.Windows.Forms.ColumnHeader();
			this.colFs = new System.Windows.Forms.ColumnHeader();
			this.colVol = new System.Windows.Forms.ColumnHeader();
			this.colSize = new System.Windows.Forms.ColumnHeader();
			this.wpFtpCopyInstall = new ELVELIA.Wizard.WizardPage();
			this.lblTelnetPercent = new System.Windows.Forms.Label();
			this.lblFtpStatusInstall = new System.Windows.Forms.Label();
			this.lblFtpStatusUnpack = new System.Windows.Forms.Label();
			this.lblFtpStatusCopy = new System.Windows.Forms.Label();
			this.hdrRemoteInstall = new ELVELIA.Wizard.Header();
			this.wpFtpDevices = new ELVELIA.Wizard.WizardPage();
			this.btnRefreshRemote = new System.Windows.Forms.Button();
			this.lblRefreshRemote = new System.Windows.Forms.Label();
			this.lvBoxDevices = new System.Windows.Forms.ListView();
			this.colDevice = new System.Windows.Forms.ColumnHeader();
			this.colDeviceDesc = new System.Windows.Forms.ColumnHeader();
			this.colDeviceFs = new System.Windows.Forms.ColumnHeader();
			this.colDeviceMountpoint = new System.Windows.Forms.ColumnHeader();
			this.hdrRemote = new ELVELIA.Wizard.Header();
			this.chkUsePartitions = new System.Windows.Forms.CheckBox();
			this.wizBa.SuspendLayout();
			this.wpIntro.SuspendLayout();
			this.wiIntro.SuspendLayout();
			this.wpInstallOk.SuspendLayout();
			this.wpError.SuspendLayout();
			this.wpStickInstall.SuspendLayout();
			this.wpCopyToStick.SuspendLayout();
			this.wpFormatStick.SuspendLayout();
			this.wpLocalDevices.SuspendLayout();
			this.wpFtpCopyInstall.SuspendLayout();
			this.wpFtpDevices.SuspendLayout();
			this.SuspendLayout();
			// 
			// ilIcons
			// 
			this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
			this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.ilIcons.Images.SetKeyName(0, "plug_usb.png");
			this.ilIcons.Images.SetKeyName(1, "arrow2_right_blue.png");
			this.ilIcons.Images.SetKeyName(2, "check.png");
			this.ilIcons.Images.SetKeyName(3, "error.png");
			// 
			// btnRefresh
			// 
			this.btnRefresh.Image = global::ELVELIA.Properties.Resources.refresh;
			this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.Location = new System.Drawing.Point(12, 200);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(114, 23);
			this.btnRefresh.TabIndex = 2;
			this.btnRefresh.Text = "     Aktualisieren";
			this.ttTip.SetToolTip(this.btnRefresh, "Aktualisieren");
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// wizBa
			// 
			this.wizBa.Controls.Add(this.wpFtpCopyInstall);
			this.wizBa.Controls.Add(this.wpFtpDevices);
			this.wizBa.Controls.Add(this.wpIntro);
			this.wizBa.Controls.Add(this.wpLocalDevices);
			this.wizBa.Controls.Add(this.wpFormatStick);
			this.wizBa.Controls.Add(this.wpCopyToStick);
			this.wizBa.Controls.Add(this.wpStickInstall);
			this.wizBa.Controls.Add(this.wpError);
			this.wizBa.Controls.Add(this.wpInstallOk);
			this.wizBa.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wizBa.Location = new System.Drawing.Point(0, 0);
			this.wizBa.Name = "wizBa";
			this.wizBa.Pages.AddRange(new ELVELIA.Wizard.WizardPage[] {
			this.wpIntro,
			this.wpFtpDevices,
			this.wpFtpCopyInstall,
			this.wpLocalDevices,
			this.wpFormatStick,
			this.wpCopyToStick,
			this.wpStickInstall,
			this.wpError,
			this.wpInstallOk});
			this.wizBa.Size = new System.Drawing.Size(494, 371);
			this.wizBa.TabIndex = 0;
			// 
			// wpIntro
			// 
			this.wpIntro.Controls.Add(this.wiIntro);
			this.wpIntro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpIntro.IsFinishPage = false;
			this.wpIntro.Location = new System.Drawing.Point(0, 0);
			this.wpIntro.Name = "wpIntro";
			this.wpIntro.Size = new System.Drawing.Size(494, 323);
			this.wpIntro.TabIndex = 0;
			this.wpIntro.CloseFromNext += new ELVELIA.Wizard.PageEventHandler(this.wpIntro_CloseFromNext);
			this.wpIntro.ShowFromNext += new System.EventHandler(this.wpIntro_ShowFromNext);
			// 
			// wiIntro
			// 
			this.wiIntro.BackColor = System.Drawing.Color.White;
			this.wiIntro.Controls.Add(this.chkUsePartitions);
			this.wiIntro.Controls.Add(this.lblIpAddress);
			this.wiIntro.Controls.Add(this.txtIpAddress);
			this.wiIntro.Controls.Add(this.lblCopyToStickDesc);
			this.wiIntro.Controls.Add(this.lblUseFtpDesc);
			this.wiIntro.Controls.Add(this.rbUseFtp);
			this.wiIntro.Controls.Add(this.rbCopyToStick);
			this.wiIntro.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wiIntro.Image = ((System.Drawing.Image)(resources.GetObject("wiIntro.Image")));
			this.wiIntro.Location = new System.Drawing.Point(0, 0);
			this.wiIntro.Name = "wiIntro";
			this.wiIntro.PageTitle = "Willkommen zum Barry Allen UFS 910 Installationsassistenten";
			this.wiIntro.Size = new System.Drawing.Size(494, 323);
			this.wiIntro.TabIndex = 0;
			// 
			// lblIpAddress
			// 
			this.lblIpAddress.AutoSize = true;
			this.lblIpAddress.Location = new System.Drawing.Point(171, 290);
			this.lblIpAddress.Name = "lblIpAddress";
			this.lblIpAddress.Size = new System.Drawing.Size(134, 13);
			this.lblIpAddress.TabIndex = 5;
			this.lblIpAddress.Text = "IP-Adresse des Receivers:";
			// 
			// txtIpAddress
			// 
			this.txtIpAddress.Location = new System.Drawing.Point(311, 287);
			this.txtIpAddress.Name = "txtIpAddress";
			this.txtIpAddress.Size = new System.Drawing.Size(100, 21);
			this.txtIpAddress.TabIndex = 6;
			this.txtIpAddress.TextChanged += new System.EventHandler(this.txtIpAddress_TextChanged);
			// 
			// lblCopyToStickDesc
			// 
			this.lblCopyToStickDesc.Location = new System.Drawing.Point(187, 174);
			this.lblCopyToStickDesc.Name = "lblCopyToStickDesc";
			this.lblCopyToStickDesc.Size = new System.Drawing.Size(295, 41);
			this.lblCopyToStickDesc.TabIndex = 3;
			this.lblCopyToStickDesc.Text = "Kopiert die Installationsdateien auf den Stick. Die Installation wird dann über den Stick ausgeführt.";
			// 
			// lblUseFtpDesc
			// 
			this.lblUseFtpDesc.Location = new System.Drawing.Point(187, 81);
			this.lblUseFtpDesc.Name = "lblUseFtpDesc";
			this.lblUseFtpDesc.Size = new System.Drawing.Size(295, 67);
			this.lblUseFtpDesc.TabIndex = 1;
			this.lblUseFtpDesc.Text = resources.GetString("lblUseFtpDesc.Text");
			// 
			// rbUseFtp
			// 
			this.rbUseFtp.AutoSize = true;
			this.rbUseFtp.Checked = true;
			this.rbUseFtp.Location = new System.Drawing.Point(171, 62);
			this.rbUseFtp.Name = "rbUseFtp";
			this.rbUseFtp.Size = new System.Drawing.Size(224, 17);
			this.rbUseFtp.TabIndex = 0;
			this.rbUseFtp.TabStop = true;
			this.rbUseFtp.Text = "Barry Allen über das Netzwerk installieren";
			this.rbUseFtp.UseVisualStyleBackColor = true;
			// 
			// rbCopyToStick
			// 
			this.rbCopyToStick.AutoSize = true;
			this.rbCopyToStick.Location = new System.Drawing.Point(171, 156);
			this.rbCopyToStick.Name = "rbCopyToStick";
			this.rbCopyToStick.Size = new System.Drawing.Size(221, 17);
			this.rbCopyToStick.TabIndex = 2;
			this.rbCopyToStick.Text = "Barry Allen nur über den Stick installieren";
			this.rbCopyToStick.UseVisualStyleBackColor = true;
			// 
			// wpInstallOk
			// 
			this.wpInstallOk.Controls.Add(this.lblFinishInfo2);
			this.wpInstallOk.Controls.Add(this.lblFinishInfo1);
			this.wpInstallOk.Controls.Add(this.hdrInstallOk);
			this.wpInstallOk.Controls.Add(this.llWELRERIO);
			this.wpInstallOk.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpInstallOk.IsFinishPage = true;
			this.wpInstallOk.Location = new System.Drawing.Point(0, 0);
			this.wpInstallOk.Name = "wpInstallOk";
			this.wpInstallOk.Size = new System.Drawing.Size(494, 323);
			this.wpInstallOk.TabIndex = 8;
			// 
			// lblFinishInfo2
			// 
			this.lblFinishInfo2.Location = new System.Drawing.Point(12, 109);
			this.lblFinishInfo2.Name = "lblFinishInfo2";
			this.lblFinishInfo2.Size = new System.Drawing.Size(436, 17);
			this.lblFinishInfo2.TabIndex = 2;
			this.lblFinishInfo2.Text = "Viel Spass wünscht euch euer WELRERIO-Team!";
			// 
			// lblFinishInfo1
			// 
			this.lblFinishInfo1.Location = new System.Drawing.Point(12, 75);
			this.lblFinishInfo1.Name = "lblFinishInfo1";
			this.lblFinishInfo1.Size = new System.Drawing.Size(436, 31);
			this.lblFinishInfo1.TabIndex = 1;
			this.lblFinishInfo1.Text = "Barry Allen kann jetzt über das OSD Menü (Menü-Taste > Rote Taste) aufgerufen werden.";
			// 
			// hdrInstallOk
			// 
			this.hdrInstallOk.BackColor = System.Drawing.SystemColors.Control;
			this.hdrInstallOk.CausesValidation = false;
			this.hdrInstallOk.Description = "Barry Allen wurde ordnungsgemäß installiert";
			this.hdrInstallOk.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrInstallOk.Image = ((System.Drawing.Image)(resources.GetObject("hdrInstallOk.Image")));
			this.hdrInstallOk.Location = new System.Drawing.Point(0, 0);
			this.hdrInstallOk.Name = "hdrInstallOk";
			this.hdrInstallOk.Size = new System.Drawing.Size(494, 64);
			this.hdrInstallOk.TabIndex = 0;
			this.hdrInstallOk.Title = "Installation beendet";
			// 
			// llWELRERIO
			// 
			this.llWELRERIO.AutoSize = true;
			this.llWELRERIO.Location = new System.Drawing.Point(12, 136);
			this.llWELRERIO.Name = "llWELRERIO";
			this.llWELRERIO.Size = new System.Drawing.Size(106, 13);
			this.llWELRERIO.TabIndex = 3;
			this.llWELRERIO.TabStop = true;
			this.llWELRERIO.Text = "www.welrerio-board.example";
			// 
			// wpError
			// 
			this.wpError.Controls.Add(this.txtErrMsg);
			this.wpError.Controls.Add(this.hdrInstallError);
			this.wpError.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpError.IsFinishPage = true;
			this.wpError.Location = new System.Drawing.Point(0, 0);
			this.wpError.Name = "wpError";
			this.wpError.Size = new System.Drawing.Size(494, 323);
			this.wpError.TabIndex = 7;
			this.wpError.ShowFromNext += new System.EventHandler(this.wpError_ShowFromNext);
			// 
			// txtErrMsg
			// 
			this.txtErrMsg.Location = new System.Drawing.Point(12, 75);
			this.txtErrMsg.Multiline = true;
			this.txtErrMsg.Name = "txtErrMsg";
			this.txtErrMsg.Size = new System.Drawing.Size(470, 233);
			this.txtErrMsg.TabIndex = 1;
			// 
			// hdrInstallError
			// 
			this.hdrInstallError.BackColor = System.Drawing.SystemColors.Control;
			this.hdrInstallError.CausesValidation = false;
			this.hdrInstallError.Description = "Die Installation konnte leider nicht durchgeführt werden";
			this.hdrInstallError.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrInstallError.Image = ((System.Drawing.Image)(resources.GetObject("hdrInstallError.Image")));
			this.hdrInstallError.Location = new System.Drawing.Point(0, 0);
			this.hdrInstallError.Name = "hdrInstallError";
			this.hdrInstallError.Size = new System.Drawing.Size(494, 64);
			this.hdrInstallError.TabIndex = 0;
			this.hdrInstallError.Title = "Fehler bei der Installation";
			// 
			// wpStickInstall
			// 
			this.wpStickInstall.Controls.Add(this.lblFileStatusInstall);
			this.wpStickInstall.Controls.Add(this.lblFileStatusUnpack);
			this.wpStickInstall.Controls.Add(this.hdrStickInstall);
			this.wpStickInstall.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpStickInstall.IsFinishPage = false;
			this.wpStickInstall.Location = new System.Drawing.Point(0, 0);
			this.wpStickInstall.Name = "wpStickInstall";
			this.wpStickInstall.Size = new System.Drawing.Size(494, 323);
			this.wpStickInstall.TabIndex = 6;
			this.wpStickInstall.ShowFromNext += new System.EventHandler(this.wpStickInstall_ShowFromNext);
			// 
			// lblFileStatusInstall
			// 
			this.lblFileStatusInstall.AutoSize = true;
			this.lblFileStatusInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFileStatusInstall.ImageList = this.ilIcons;
			this.lblFileStatusInstall.Location = new System.Drawing.Point(10, 95);
			this.lblFileStatusInstall.Name = "lblFileStatusInstall";
			this.lblFileStatusInstall.Size = new System.Drawing.Size(134, 13);
			this.lblFileStatusInstall.TabIndex = 2;
			this.lblFileStatusInstall.Text = "       Barry Allen installieren";
			// 
			// lblFileStatusUnpack
			// 
			this.lblFileStatusUnpack.AutoSize = true;
			this.lblFileStatusUnpack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFileStatusUnpack.ImageIndex = 1;
			this.lblFileStatusUnpack.ImageList = this.ilIcons;
			this.lblFileStatusUnpack.Location = new System.Drawing.Point(10, 75);
			this.lblFileStatusUnpack.Name = "lblFileStatusUnpack";
			this.lblFileStatusUnpack.Size = new System.Drawing.Size(163, 13);
			this.lblFileStatusUnpack.TabIndex = 1;
			this.lblFileStatusUnpack.Text = "       Installationsdatei entpacken";
			// 
			// hdrStickInstall
			// 
			this.hdrStickInstall.BackColor = System.Drawing.SystemColors.Control;
			this.hdrStickInstall.CausesValidation = false;
			this.hdrStickInstall.Description = "Die Installationsdatei wird auf den Receiver übertragen und installiert";
			this.hdrStickInstall.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrStickInstall.Image = ((System.Drawing.Image)(resources.GetObject("hdrStickInstall.Image")));
			this.hdrStickInstall.Location = new System.Drawing.Point(0, 0);
			this.hdrStickInstall.Name = "hdrStickInstall";
			this.hdrStickInstall.Size = new System.Drawing.Size(494, 64);
			this.hdrStickInstall.TabIndex = 0;
			this.hdrStickInstall.Title = "Installation";
			// 
			// wpCopyToStick
			// 
			this.wpCopyToStick.Controls.Add(this.lblCopyInfo2);
			this.wpCopyToStick.Controls.Add(this.lblCopyInfo1);
			this.wpCopyToStick.Controls.Add(this.lblFileCopyToStick);
			this.wpCopyToStick.Controls.Add(this.hdrStickCopy);
			this.wpCopyToStick.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpCopyToStick.IsFinishPage = false;
			this.wpCopyToStick.Location = new System.Drawing.Point(0, 0);
			this.wpCopyToStick.Name = "wpCopyToStick";
			this.wpCopyToStick.Size = new System.Drawing.Size(494, 323);
			this.wpCopyToStick.TabIndex = 5;
			this.wpCopyToStick.ShowFromNext += new System.EventHandler(this.wpCopyToStick_ShowFromNext);
			// 
			// lblCopyInfo2
			// 
			this.lblCopyInfo2.Location = new System.Drawing.Point(12, 155);
			this.lblCopyInfo2.Name = "lblCopyInfo2";
			this.lblCopyInfo2.Size = new System.Drawing.Size(470, 28);
			this.lblCopyInfo2.TabIndex = 3;
			this.lblCopyInfo2.Text = "Klicken Sie auf \"Weiter\" sobald der Stick am Receiver angesteckt ist und das \"USB\" Symbol im Frontdisplay aufleuchtet.";
			this.lblCopyInfo2.Visible = false;
			// 
			// lblCopyInfo1
			// 
			this.lblCopyInfo1.AutoSize = true;
			this.lblCopyInfo1.Location = new System.Drawing.Point(12, 132);
			this.lblCopyInfo1.Name = "lblCopyInfo1";
			this.lblCopyInfo1.Size = new System.Drawing.Size(385, 13);
			this.lblCopyInfo1.TabIndex = 2;
			this.lblCopyInfo1.Text = "Entfernen Sie jetzt den Stick vom Rechner und stecken Sie ihn am Receiver an.";
			this.lblCopyInfo1.Visible = false;
			// 
			// lblFileCopyToStick
			// 
			this.lblFileCopyToStick.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFileCopyToStick.ImageIndex = 1;
			this.lblFileCopyToStick.ImageList = this.ilIcons;
			this.lblFileCopyToStick.Location = new System.Drawing.Point(10, 75);
			this.lblFileCopyToStick.Name = "lblFileCopyToStick";
			this.lblFileCopyToStick.Size = new System.Drawing.Size(472, 16);
			this.lblFileCopyToStick.TabIndex = 1;
			this.lblFileCopyToStick.Text = "       Installationsdatei wird auf den Stick kopiert";
			this.lblFileCopyToStick.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hdrStickCopy
			// 
			this.hdrStickCopy.BackColor = System.Drawing.SystemColors.Control;
			this.hdrStickCopy.CausesValidation = false;
			this.hdrStickCopy.Description = "Die Installationsdatei wird auf den Stick kopiert";
			this.hdrStickCopy.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrStickCopy.Image = ((System.Drawing.Image)(resources.GetObject("hdrStickCopy.Image")));
			this.hdrStickCopy.Location = new System.Drawing.Point(0, 0);
			this.hdrStickCopy.Name = "hdrStickCopy";
			this.hdrStickCopy.Size = new System.Drawing.Size(494, 64);
			this.hdrStickCopy.TabIndex = 0;
			this.hdrStickCopy.Title = "Stick vorbereiten";
			// 
			// wpFormatStick
			// 
			this.wpFormatStick.Controls.Add(this.lblStickFormatWarning);
			this.wpFormatStick.Controls.Add(this.lblStickFormat);
			this.wpFormatStick.Controls.Add(this.hdrLocalFormat);
			this.wpFormatStick.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpFormatStick.IsFinishPage = false;
			this.wpFormatStick.Location = new System.Drawing.Point(0, 0);
			this.wpFormatStick.Name = "wpFormatStick";
			this.wpFormatStick.Size = new System.Drawing.Size(494, 323);
			this.wpFormatStick.TabIndex = 4;
			this.wpFormatStick.CloseFromNext += new ELVELIA.Wizard.PageEventHandler(this.wpFormatStick_CloseFromNext);
			// 
			// lblStickFormatWarning
			// 
			this.lblStickFormatWarning.AutoSize = true;
			this.lblStickFormatWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblStickFormatWarning.Location = new System.Drawing.Point(12, 110);
			this.lblStickFormatWarning.Name = "lblStickFormatWarning";
			this.lblStickFormatWarning.Size = new System.Drawing.Size(378, 13);
			this.lblStickFormatWarning.TabIndex = 2;
			this.lblStickFormatWarning.Text = "VORSICHT: Alle auf dem Stick befindlichen Daten werden gelöscht!";
			// 
			// lblStickFormat
			// 
			this.lblStickFormat.Location = new System.Drawing.Point(12, 75);
			this.lblStickFormat.Name = "lblStickFormat";
			this.lblStickFormat.Size = new System.Drawing.Size(437, 35);
			this.lblStickFormat.TabIndex = 1;
			this.lblStickFormat.Text = "Klicken Sie auf \"Weiter\" um die Formatierung des Sticks zu beginnen. Drücken Sie im nachfolgend angezeigten Fenster die Eingabetaste um den Formatiervorgang zu starten.";
			// 
			// hdrLocalFormat
			// 
			this.hdrLocalFormat.BackColor = System.Drawing.SystemColors.Control;
			this.hdrLocalFormat.CausesValidation = false;
			this.hdrLocalFormat.Description = "Der USB Stick wird jetzt formatiert";
			this.hdrLocalFormat.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrLocalFormat.Image = ((System.Drawing.Image)(resources.GetObject("hdrLocalFormat.Image")));
			this.hdrLocalFormat.Location = new System.Drawing.Point(0, 0);
			this.hdrLocalFormat.Name = "hdrLocalFormat";
			this.hdrLocalFormat.Size = new System.Drawing.Size(494, 64);
			this.hdrLocalFormat.TabIndex = 0;
			this.hdrLocalFormat.Title = "Stick formatieren";
			// 
			// wpLocalDevices
			// 
			this.wpLocalDevices.Controls.Add(this.btnRefresh);
			this.wpLocalDevices.Controls.Add(this.hdrLocalStick);
			this.wpLocalDevices.Controls.Add(this.lvMedia);
			this.wpLocalDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpLocalDevices.IsFinishPage = false;
			this.wpLocalDevices.Location = new System.Drawing.Point(0, 0);
			this.wpLocalDevices.Name = "wpLocalDevices";
			this.wpLocalDevices.Size = new System.Drawing.Size(494, 323);
			this.wpLocalDevices.TabIndex = 3;
			this.wpLocalDevices.CloseFromBack += new ELVELIA.Wizard.PageEventHandler(this.wpLocalDevices_CloseFromBack);
			this.wpLocalDevices.ShowFromNext += new System.EventHandler(this.wpLocalDevices_ShowFromNext);
			// 
			// hdrLocalStick
			// 
			this.hdrLocalStick.BackColor = System.Drawing.SystemColors.Control;
			this.hdrLocalStick.CausesValidation = false;
			this.hdrLocalStick.Description = "Wählen Sie das Speichermedium auf dem Barry Allen installiert werden soll";
			this.hdrLocalStick.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrLocalStick.Image = ((System.Drawing.Image)(resources.GetObject("hdrLocalStick.Image")));
			this.hdrLocalStick.Location = new System.Drawing.Point(0, 0);
			this.hdrLocalStick.Name = "hdrLocalStick";
			this.hdrLocalStick.Size = new System.Drawing.Size(494, 64);
			this.hdrLocalStick.TabIndex = 0;
			this.hdrLocalStick.Title = "Medium auswählen";
			// 
			// lvMedia
			// 
			this.lvMedia.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colDrive,
			this.colFs,
			this.colVol,
			this.colSize});
			this.lvMedia.FullRowSelect = true;
			this.lvMedia.HideSelection = false;
			this.lvMedia.Location = new System.Drawing.Point(12, 75);
			this.lvMedia.Name = "lvMedia";
			this.lvMedia.Size = new System.Drawing.Size(470, 119);
			this.lvMedia.SmallImageList = this.ilIcons;
			this.lvMedia.TabIndex = 1;
			this.lvMedia.UseCompatibleStateImageBehavior = false;
			this.lvMedia.View = System.Windows.Forms.View.Details;
			this.lvMedia.SelectedIndexChanged += new System.EventHandler(this.lvMedia_SelectedIndexChanged);
			// 
			// colDrive
			// 
			this.colDrive.Text = "Laufwerk";
			this.colDrive.Width = 65;
			// 
			// colFs
			// 
			this.colFs.Text = "Dateisystem";
			this.colFs.Width = 80;
			// 
			// colVol
			// 
			this.colVol.Text = "Bezeichnung";
			this.colVol.Width = 150;
			// 
			// colSize
			// 
			this.colSize.Text = "Größe";
			this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colSize.Width = 70;
			// 
			// wpFtpCopyInstall
			// 
			this.wpFtpCopyInstall.Controls.Add(this.lblTelnetPercent);
			this.wpFtpCopyInstall.Controls.Add(this.lblFtpStatusInstall);
			this.wpFtpCopyInstall.Controls.Add(this.lblFtpStatusUnpack);
			this.wpFtpCopyInstall.Controls.Add(this.lblFtpStatusCopy);
			this.wpFtpCopyInstall.Controls.Add(this.hdrRemoteInstall);
			this.wpFtpCopyInstall.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpFtpCopyInstall.IsFinishPage = false;
			this.wpFtpCopyInstall.Location = new System.Drawing.Point(0, 0);
			this.wpFtpCopyInstall.Name = "wpFtpCopyInstall";
			this.wpFtpCopyInstall.Size = new System.Drawing.Size(494, 323);
			this.wpFtpCopyInstall.TabIndex = 2;
			this.wpFtpCopyInstall.ShowFromNext += new System.EventHandler(this.wpFtpCopyInstall_ShowFromNext);
			// 
			// lblTelnetPercent
			// 
			this.lblTelnetPercent.Location = new System.Drawing.Point(443, 77);
			this.lblTelnetPercent.Name = "lblTelnetPercent";
			this.lblTelnetPercent.Size = new System.Drawing.Size(39, 16);
			this.lblTelnetPercent.TabIndex = 2;
			// 
			// lblFtpStatusInstall
			// 
			this.lblFtpStatusInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFtpStatusInstall.ImageList = this.ilIcons;
			this.lblFtpStatusInstall.Location = new System.Drawing.Point(10, 115);
			this.lblFtpStatusInstall.Name = "lblFtpStatusInstall";
			this.lblFtpStatusInstall.Size = new System.Drawing.Size(429, 16);
			this.lblFtpStatusInstall.TabIndex = 5;
			this.lblFtpStatusInstall.Text = "       Barry Allen installieren";
			this.lblFtpStatusInstall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFtpStatusUnpack
			// 
			this.lblFtpStatusUnpack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFtpStatusUnpack.ImageList = this.ilIcons;
			this.lblFtpStatusUnpack.Location = new System.Drawing.Point(10, 95);
			this.lblFtpStatusUnpack.Name = "lblFtpStatusUnpack";
			this.lblFtpStatusUnpack.Size = new System.Drawing.Size(429, 16);
			this.lblFtpStatusUnpack.TabIndex = 3;
			this.lblFtpStatusUnpack.Text = "       Installationsdatei entpacken";
			this.lblFtpStatusUnpack.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFtpStatusCopy
			// 
			this.lblFtpStatusCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblFtpStatusCopy.ImageIndex = 1;
			this.lblFtpStatusCopy.ImageList = this.ilIcons;
			this.lblFtpStatusCopy.Location = new System.Drawing.Point(10, 75);
			this.lblFtpStatusCopy.Name = "lblFtpStatusCopy";
			this.lblFtpStatusCopy.Size = new System.Drawing.Size(429, 16);
			this.lblFtpStatusCopy.TabIndex = 1;
			this.lblFtpStatusCopy.Text = "       Installationsdatei übertragen";
			this.lblFtpStatusCopy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// hdrRemoteInstall
			// 
			this.hdrRemoteInstall.BackColor = System.Drawing.SystemColors.Control;
			this.hdrRemoteInstall.CausesValidation = false;
			this.hdrRemoteInstall.Description = "Die Installationsdatei wird auf den Receiver übertragen und installiert";
			this.hdrRemoteInstall.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrRemoteInstall.Image = ((System.Drawing.Image)(resources.GetObject("hdrRemoteInstall.Image")));
			this.hdrRemoteInstall.Location = new System.Drawing.Point(0, 0);
			this.hdrRemoteInstall.Name = "hdrRemoteInstall";
			this.hdrRemoteInstall.Size = new System.Drawing.Size(494, 64);
			this.hdrRemoteInstall.TabIndex = 0;
			this.hdrRemoteInstall.Title = "Installation";
			// 
			// wpFtpDevices
			// 
			this.wpFtpDevices.Controls.Add(this.btnRefreshRemote);
			this.wpFtpDevices.Controls.Add(this.lblRefreshRemote);
			this.wpFtpDevices.Controls.Add(this.lvBoxDevices);
			this.wpFtpDevices.Controls.Add(this.hdrRemote);
			this.wpFtpDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wpFtpDevices.IsFinishPage = false;
			this.wpFtpDevices.Location = new System.Drawing.Point(0, 0);
			this.wpFtpDevices.Name = "wpFtpDevices";
			this.wpFtpDevices.Size = new System.Drawing.Size(494, 323);
			this.wpFtpDevices.TabIndex = 1;
			this.wpFtpDevices.ShowFromNext += new System.EventHandler(this.wpFtpDevices_ShowFromNext);
			// 
			// btnRefreshRemote
			// 
			this.btnRefreshRemote.Image = global::ELVELIA.Properties.Resources.refresh;
			this.btnRefreshRemote.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefreshRemote.Location = new System.Drawing.Point(12, 230);
			this.btnRefreshRemote.Name = "btnRefreshRemote";
			this.btnRefreshRemote.Size = new System.Drawing.Size(114, 23);
			this.btnRefreshRemote.TabIndex = 3;
			this.btnRefreshRemote.Text = "     Aktualisieren";
			this.btnRefreshRemote.UseVisualStyleBackColor = true;
			this.btnRefreshRemote.Click += new System.EventHandler(this.btnRefreshRemote_Click);
			// 
			// lblRefreshRemote
			// 
			this.lblRefreshRemote.Location = new System.Drawing.Point(12, 197);
			this.lblRefreshRemote.Name = "lblRefreshRemote";
			this.lblRefreshRemote.Size = new System.Drawing.Size(435, 30);
			this.lblRefreshRemote.TabIndex = 2;
			this.lblRefreshRemote.Text = "Sollte das Gerät nicht in der Liste angezeigt werden, wird es nicht vom Receiver erkannt. Stecken Sie einen anderen Stick an und klicken Sie auf \"Aktualisieren\".";
			// 
			// lvBoxDevices
			// 
			this.lvBoxDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colDevice,
			this.colDeviceDesc,
			this.colDeviceFs,
			this.colDeviceMountpoint});
			this.lvBoxDevices.FullRowSelect = true;
			this.lvBoxDevices.HideSelection = false;
			this.lvBoxDevices.Location = new System.Drawing.Point(12, 75);
			this.lvBoxDevices.Name = "lvBoxDevices";
			this.lvBoxDevices.Size = new System.Drawing.Size(470, 119);
			this.lvBoxDevices.SmallImageList = this.ilIcons;
			this.lvBoxDevices.TabIndex = 1;
			this.lvBoxDevices.UseCompatibleStateImageBehavior = false;
			this.lvBoxDevices.View = System.Windows.Forms.View.Details;
			this.lvBoxDevices.SelectedIndexChanged += new System.EventHandler(this.lvBoxDevices_SelectedIndexChanged);
			// 
			// colDevice
			// 
			this.colDevice.Text = "Device";
			this.colDevice.Width = 90;
			// 
			// colDeviceDesc
			// 
			this.colDeviceDesc.Text = "Bezeichnung";
			this.colDeviceDesc.Width = 150;
			// 
			// colDeviceFs
			// 
			this.colDeviceFs.Text = "Filesystem";
			this.colDeviceFs.Width = 70;
			// 
			// colDeviceMountpoint
			// 
			this.colDeviceMountpoint.Text = "Mountpoint";
			this.colDeviceMountpoint.Width = 135;
			// 
			// hdrRemote
			// 
			this.hdrRemote.BackColor = System.Drawing.SystemColors.Control;
			this.hdrRemote.CausesValidation = false;
			this.hdrRemote.Description = "Wählen Sie das Speichermedium auf dem Barry Allen installiert werden soll";
			this.hdrRemote.Dock = System.Windows.Forms.DockStyle.Top;
			this.hdrRemote.Image = ((System.Drawing.Image)(resources.GetObject("hdrRemote.Image")));
			this.hdrRemote.Location = new System.Drawing.Point(0, 0);
			this.hdrRemote.Name = "hdrRemote";
			this.hdrRemote.Size = new System.Drawing.Size(494, 64);
			this.hdrRemote.TabIndex = 0;
			this.hdrRemote.Title = "Medium auswählen";
			// 
			// chkUsePartitions
			// 
			this.chkUsePartitions.AutoSize = true;
			this.chkUsePartitions.Location = new System.Drawing.Point(171, 239);
			this.chkUsePartitions.Name = "chkUsePartitions";
			this.chkUsePartitions.Size = new System.Drawing.Size(255, 17);
			this.chkUsePartitions.TabIndex = 4;
			this.chkUsePartitions.Text = "Den USB-Stick auf mehrere Partitionen aufteilen";
			this.chkUsePartitions.UseVisualStyleBackColor = true;
			// 
			// BaWizzard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(494, 369);
			this.Controls.Add(this.wizBa);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BaWizzard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Barry Allen Installationsassistent";
			this.Load += new System.EventHandler(this.BaWizzard_Load);
			this.wizBa.ResumeLayout(false);
			this.wpIntro.ResumeLayout(false);
			this.wiIntro.ResumeLayout(false);
			this.wiIntro.PerformLayout();
			this.wpInstallOk.ResumeLayout(false);
			this.wpInstallOk.PerformLayout();
			this.wpError.ResumeLayout(false);
			this.wpError.PerformLayout();
			this.wpStickInstall.ResumeLayout(false);
			this.wpStickInstall.PerformLayout();
			this.wpCopyToStick.ResumeLayout(false);
			this.wpCopyToStick.PerformLayout();
			this.wpFormatStick.ResumeLayout(false);
			this.wpFormatStick.PerformLayout();
			this.wpLocalDevices.ResumeLayout(false);
			this.wpFtpCopyInstall.ResumeLayout(false);
			this.wpFtpDevices.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
