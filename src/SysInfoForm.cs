/*
 * Shows a remote system's mounted devices and a text dump of its memory and process information,
 * all read over telnet, and lets the user check and repair one selected filesystem. On load,
 * LoadRemoteDevices builds the device list from /proc/mounts and then fills in sizes from df,
 * matched by device name. LoadInfos then appends the output of free, /proc/meminfo and ps. Each of
 * these operations, and the check itself, opens its own connection, disconnects it when done, and
 * runs between a show and a hide of the progress dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELVELIA
{
	/// <summary>
	/// Summary description for SysInfoForm.
	/// </summary>
	public class SysInfoForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox grpMountedDevs;
		private System.Windows.Forms.ListView lvBoxDevices;
		private System.Windows.Forms.ColumnHeader colDevice;
		private System.Windows.Forms.ColumnHeader colDeviceFs;
		private System.Windows.Forms.ColumnHeader colDeviceMountpoint;
		private System.Windows.Forms.ColumnHeader colSpaceTotal;
		private System.Windows.Forms.ColumnHeader colSpaceFree;
		private System.Windows.Forms.Button btnFsck;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.GroupBox grpInfo;
		private System.Windows.Forms.TextBox txtInfos;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public SysInfoForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			SetLanguage();
		}

		private void SysInfoForm_Load(object sender, System.EventArgs e)
		{
			LoadRemoteDevices();
			LoadInfos();
		}

		public void SetLanguage()
		{
			Common.FillLanguageTexts(this);
		}

		/// <summary>
		/// Wraps the value in single quotes for the remote shell; each embedded quote becomes '\''
		/// (close, escaped quote, reopen), so it's turns into 'it'\''s'.
		/// </summary>
		private static string ShellQuote(string value)
		{
			return "'" + value.Replace("'", "'\\''") + "'";
		}

		private void CheckDevButtons()
		{
			// Enabled only for exactly one selected /dev/sd row whose filesystem starts with "ext"
			// or contains "fat", the two cases btnFsck_Click has a checker for.
			btnFsck.Enabled = (lvBoxDevices.SelectedItems.Count == 1 &&
				lvBoxDevices.SelectedItems[0].Text.StartsWith("/dev/sd")  &&
				((lvBoxDevices.SelectedItems[0].SubItems[1].Text.StartsWith("ext")) ||
				(lvBoxDevices.SelectedItems[0].SubItems[1].Text.IndexOf("fat") >= 0)));
		}

		private void LoadRemoteDevices()
		{
			lvBoxDevices.Items.Clear();

			// DoEvents lets the wait cursor paint before the blocking telnet calls.
			this.Cursor = Cursors.WaitCursor; Application.DoEvents();
		
			Common.ShowProgressDialog("Reading Device Infos");

			TelnetConnection conn = Common.GetTelnetConnection();
			if (conn != null)
			{
				string[] resp = Common.GetTelnetResponseFromCommand(conn, "cat /proc/mounts");
				foreach (string respLine in resp)
				{
					// Non-device mounts are skipped, so every row's text is a /dev path that df
					// lines can match.
					if (!respLine.StartsWith("/dev"))
						continue;
					
					string[] sections = respLine.Split(' ');
					string dev     = sections[0];
					// /proc/mounts writes spaces in paths as \040.
					string mntPath = sections[1].Replace("\\040", " ");
					string fs      = sections[2];
					// The Size and Free columns stay empty until a matching df line fills them.
					lvBoxDevices.Items.Add(new ListViewItem(new string[5] 
						{ dev, fs, mntPath, "", "" }, 0));
				}

				resp = Common.GetTelnetResponseFromCommand(conn, "df");
				foreach (string respLine in resp)
				{
					if (respLine.Trim().Length <= 0)
						continue;
					
					// Fields are device, total, used, available, so index 1 is the size and index
					// 3 the free space; the header line matches no device and changes nothing.
					string[] sections = respLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					foreach (ListViewItem item in lvBoxDevices.Items)
					{
						if (item.Text == sections[0])
						{
							item.SubItems[3].Text = Common.GetSizeText(sections[1], true);
							item.SubItems[4].Text = Common.GetSizeText(sections[3], true);
						}
					}
				}

				conn.Disconnect();
			}
			
			this.Cursor = Cursors.Default;

			// The list was cleared, so the button state is recomputed from the now-empty
			// selection.
			CheckDevButtons();

			Common.HideProgessDialog();
		}

		private void lvBoxDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckDevButtons();
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			LoadRemoteDevices();
		}

		private void btnFsck_Click(object sender, System.EventArgs e)
		{
			string dev    = lvBoxDevices.SelectedItems[0].Text;
			string fsType = lvBoxDevices.SelectedItems[0].SubItems[1].Text;
			string mntPnt = lvBoxDevices.SelectedItems[0].SubItems[2].Text;
			
			Common.ShowProgressDialog("Filesystemcheck");

			TelnetConnection conn = Common.GetTelnetConnection();
			if (conn != null)
			{
				// The swap file under the mount point is turned off first so that it does not keep
				// the mount busy for umount.
				conn.SendAndWait(string.Format("swapoff {0}", ShellQuote(mntPnt + "/swap/swapfile")), "[ELVELIA] # ");
				conn.SendAndWait(string.Format("umount {0}", ShellQuote(mntPnt)), "[ELVELIA] # ");

				conn.SetTimeout(300);
				int pattOcc;
				if (fsType.StartsWith("ext"))
					pattOcc = conn.SendAndWait(string.Format("fsck -y {0}", ShellQuote(dev)), "continue (y/n)? |" + "[ELVELIA] # ", "|");
				else
					pattOcc = conn.SendAndWait(string.Format("/tmp/dosfsck -y {0}", ShellQuote(dev)), "continue (y/n)? |" + "[ELVELIA] # ", "|");

				if (pattOcc == 0)
				{
					if (MessageBox.Show(Common.GetLanguageText("SysInfoForm", "MsgFsck",
						"Das Device konnte nicht ungemounted werden!\n\nEin Check könnte evtl. das Filesystem beschädigen!\n" +
						"\nSoll der Vorgang fortgesetzt werden?"), 
						"Filesystemcheck", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{	conn.SendAndWait("y", "[ELVELIA] # "); }
					else
					{
						// Declining returns before the remount step, because the check never ran.
						conn.SendAndWait("n", "[ELVELIA] # ");
						conn.Disconnect();
						Common.HideProgessDialog();
						return;
					}
				}

				// Remounts with the type and mount point read from the list, whether or not the
				// unmount had worked.
				conn.SendAndWait(string.Format("mount -t {0} {1} {2}", ShellQuote(fsType), ShellQuote(dev), ShellQuote(mntPnt)), "[ELVELIA] # ");
				conn.Disconnect();
			}

			Common.HideProgessDialog();
		}
		
		private void AddToInfo(string title, string[] texts)
		{
			// Each block gets a ruled header; the Text property is reassigned for every appended
			// line.
			txtInfos.Text += "-------------------------------------------------------------------------\r\n" +
							title +
							"\r\n-------------------------------------------------------------------------\r\n";
			foreach (string line in texts)
				txtInfos.Text += line + "\r\n";
		}

		private void LoadInfos()
		{
			// Cleared first so that a reload does not append to old output.
			txtInfos.Text = "";

			Common.ShowProgressDialog("Read System Infos");

			TelnetConnection conn = Common.GetTelnetConnection();
			if (conn != null)
			{
				AddToInfo("Free Memory", Common.GetTelnetResponseFromCommand(conn, "free"));
				AddToInfo("Memory Info", Common.GetTelnetResponseFromCommand(conn, "cat /proc/meminfo"));
				AddToInfo("Processes", Common.GetTelnetResponseFromCommand(conn, "ps"));

				conn.Disconnect();
			}

			Common.HideProgessDialog();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpMountedDevs = new System.Windows.Forms.GroupBox();
			this.btnFsck = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.lvBoxDevices = new System.Windows.Forms.ListView();
			this.colDevice = new System.Windows.Forms.ColumnHeader();
			this.colDeviceFs = new System.Windows.Forms.ColumnHeader();
			this.colDeviceMountpoint = new System.Windows.Forms.ColumnHeader();
			this.colSpaceTotal = new System.Windows.Forms.ColumnHeader();
			this.colSpaceFree = new System.Windows.Forms.ColumnHeader();
			this.grpInfo = new System.Windows.Forms.GroupBox();
			this.txtInfos = new System.Windows.Forms.TextBox();
			this.grpMountedDevs.SuspendLayout();
			this.grpInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpMountedDevs
			// 
			this.grpMountedDevs.Controls.Add(this.btnFsck);
			this.grpMountedDevs.Controls.Add(this.btnRefresh);
			this.grpMountedDevs.Controls.Add(this.lvBoxDevices);
			this.grpMountedDevs.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpMountedDevs.Location = new System.Drawing.Point(0, 0);
			this.grpMountedDevs.Name = "grpMountedDevs";
			this.grpMountedDevs.Size = new System.Drawing.Size(737, 216);
			this.grpMountedDevs.TabIndex = 0;
			this.grpMountedDevs.TabStop = false;
			this.grpMountedDevs.Text = "Gemountete Devices";
			// 
			// btnFsck
			// 
			this.btnFsck.Image = global::ELVELIA.Properties.Resources.folder_view;
			this.btnFsck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFsck.Location = new System.Drawing.Point(499, 73);
			this.btnFsck.Name = "btnFsck";
			this.btnFsck.Size = new System.Drawing.Size(200, 26);
			this.btnFsck.TabIndex = 4;
			this.btnFsck.Text = "      Filesystem prüfen/reparieren";
			this.btnFsck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnFsck.UseVisualStyleBackColor = true;
			this.btnFsck.Click += new System.EventHandler(this.btnFsck_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Image = global::ELVELIA.Properties.Resources.refresh;
			this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.Location = new System.Drawing.Point(499, 41);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(200, 26);
			this.btnRefresh.TabIndex = 4;
			this.btnRefresh.Text = "      Aktualisieren";
			this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// lvBoxDevices
			// 
			this.lvBoxDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDevice,
            this.colDeviceFs,
            this.colDeviceMountpoint,
            this.colSpaceTotal,
            this.colSpaceFree});
			this.lvBoxDevices.FullRowSelect = true;
			this.lvBoxDevices.HideSelection = false;
			this.lvBoxDevices.Location = new System.Drawing.Point(7, 19);
			this.lvBoxDevices.Name = "lvBoxDevices";
			this.lvBoxDevices.Size = new System.Drawing.Size(470, 191);
			this.lvBoxDevices.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvBoxDevices.TabIndex = 2;
			this.lvBoxDevices.UseCompatibleStateImageBehavior = false;
			this.lvBoxDevices.View = System.Windows.Forms.View.Details;
			this.lvBoxDevices.SelectedIndexChanged += new System.EventHandler(this.lvBoxDevices_SelectedIndexChanged);
			// 
			// colDevice
			// 
			this.colDevice.Text = "Device";
			this.colDevice.Width = 90;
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
			// colSpaceTotal
			// 
			this.colSpaceTotal.Text = "Size";
			this.colSpaceTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colSpaceTotal.Width = 75;
			// 
			// colSpaceFree
			// 
			this.colSpaceFree.Text = "Free";
			this.colSpaceFree.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colSpaceFree.Width = 75;
			// 
			// grpInfo
			// 
			this.grpInfo.Controls.Add(this.txtInfos);
			this.grpInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpInfo.Location = new System.Drawing.Point(0, 216);
			this.grpInfo.Name = "grpInfo";
			this.grpInfo.Size = new System.Drawing.Size(737, 277);
			this.grpInfo.TabIndex = 1;
			this.grpInfo.TabStop = false;
			this.grpInfo.Text = "Infos";
			// 
			// txtInfos
			// 
			this.txtInfos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtInfos.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtInfos.Location = new System.Drawing.Point(3, 16);
			this.txtInfos.Multiline = true;
			this.txtInfos.Name = "txtInfos";
			this.txtInfos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInfos.Size = new System.Drawing.Size(731, 258);
			this.txtInfos.TabIndex = 0;
			// 
			// SysInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(737, 493);
			this.Controls.Add(this.grpInfo);
			this.Controls.Add(this.grpMountedDevs);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SysInfoForm";
			this.Text = "SysInfoForm";
			this.Load += new System.EventHandler(this.SysInfoForm_Load);
			this.grpMountedDevs.ResumeLayout(false);
			this.grpInfo.ResumeLayout(false);
			this.grpInfo.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
