using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ELVELIA
{
	/// <summary>
	/// The Experten tab: the receiver's disks with their partitions, partitioning a disk and
	/// mounting/unmounting a partition.
	/// </summary>
	public partial class AdvForm : Form
	{
		public AdvForm()
		{
			InitializeComponent();

			SetLanguage();
		}

		private void AdvForm_Load(object sender, System.EventArgs e)
		{
			LoadRemoteDevices();
		}

		public void SetLanguage()
		{
			Common.FillLanguageTexts(this);
		}

		private void CheckDevButtons()
		{
			// Each list row carries its DeviceInfo (disk) or PartitionInfo in Tag; a partition can
			// be mounted when it has no mount point and unmounted when it has one.
			object sel = lvDevices.SelectedItems.Count == 1 ? lvDevices.SelectedItems[0].Tag : null;
			btnPartition.Enabled = sel is DeviceInfo;
			btnMount.Enabled = sel is PartitionInfo && ((PartitionInfo)sel).MountPoint.Length == 0;
			btnUnmount.Enabled = sel is PartitionInfo && ((PartitionInfo)sel).MountPoint.Length > 0;
		}

		private void LoadRemoteDevices()
		{
			lvDevices.Items.Clear();

			this.Cursor = Cursors.WaitCursor; Application.DoEvents();

			Common.ShowProgressDialog(Common.GetLanguageText("AdvForm", "ProgressReadDevices", "Lese Laufwerke"));

			TelnetConnection conn = Common.GetTelnetConnection();
			if (conn != null)
			{
				List<DeviceInfo> devices = new List<DeviceInfo>();
				DeviceInfo dev = null;

				// Rows of /proc/partitions are "major minor #blocks name" with 1K blocks. A name
				// ending in a letter is a disk (sda, hda); the rows after it whose name starts with
				// it are its partitions (sda1, sda2). Flash blocks, loop and ram devices belong to
				// no disk and are left out.
				string[] resp = Common.GetTelnetResponseFromCommand(conn, "cat /proc/partitions");
				foreach (string respLine in resp)
				{
					string[] sections = respLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					long size;
					if (sections.Length != 4 || !long.TryParse(sections[2], out size))
						continue;

					string name = sections[3];
					if (char.IsLetter(name[name.Length - 1]))
					{
						dev = new DeviceInfo("/dev/" + name, size);
						devices.Add(dev);
					}
					else if (dev != null && name.StartsWith(dev.DeviceName.Substring(5)))
					{
						dev.Partitions.Add(new PartitionInfo("/dev/" + name, size));
					}
				}

				resp = Common.GetTelnetResponseFromCommand(conn, "cat /proc/mounts");
				foreach (string respLine in resp)
				{
					if (!respLine.StartsWith("/dev"))
						continue;

					// "device mountpoint fstype options ..."; a space in the mount point is
					// written as \040.
					string[] sections = respLine.Split(' ');
					foreach (DeviceInfo d in devices)
						foreach (PartitionInfo p in d.Partitions)
							if (p.PartitionName == sections[0])
							{
								p.MountPoint = sections[1].Replace("\\040", " ");
								p.FileSystem = sections[2];
							}
				}

				conn.Disconnect();

				foreach (DeviceInfo d in devices)
				{
					ListViewItem item = lvDevices.Items.Add(new ListViewItem(new string[4]
						{ d.DeviceName, "", "", Common.GetSizeText(d.Size.ToString(), true) }));
					item.Tag = d;
					foreach (PartitionInfo p in d.Partitions)
					{
						item = lvDevices.Items.Add(new ListViewItem(new string[4]
							{ p.PartitionName, p.FileSystem, p.MountPoint, Common.GetSizeText(p.Size.ToString(), true) }));
						item.Tag = p;
					}
				}
			}

			this.Cursor = Cursors.Default;

			CheckDevButtons();

			Common.HideProgessDialog();
		}

		private void lvDevices_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckDevButtons();
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			LoadRemoteDevices();
		}

		private void btnPartition_Click(object sender, System.EventArgs e)
		{
			DeviceInfo dev = (DeviceInfo)lvDevices.SelectedItems[0].Tag;

			// PartitionForm unmounts these before it rewrites the partition table; empty ones
			// are skipped there.
			List<string> mountPoints = new List<string>();
			foreach (PartitionInfo p in dev.Partitions)
				mountPoints.Add(p.MountPoint);

			PartitionForm frm = new PartitionForm(dev.DeviceName, (int)(dev.Size / 1024), mountPoints);
			if (frm.ShowDialog() == DialogResult.OK)
				LoadRemoteDevices();
		}

		private void btnMount_Click(object sender, System.EventArgs e)
		{
			PartitionInfo part = (PartitionInfo)lvDevices.SelectedItems[0].Tag;
			// The mount point is /media/ plus the partition's name, e.g. /media/sda1.
			string mntPnt = "/media/" + part.PartitionName.Substring(5);

			TelnetConnection conn = Common.GetTelnetConnection();
			if (conn != null)
			{
				TelnetHelper th = new TelnetHelper(conn);
				// An existing directory makes mkdir fail, which is ignored; mount reports any
				// real problem.
				th.MakeDirectory(mntPnt, true);
				bool ok = th.MountFilesystem(part.PartitionName, mntPnt);
				conn.Disconnect();

				if (!ok)
					MessageBox.Show(Common.GetLanguageText("AdvForm", "MsgMountFailed", "Mounten fehlgeschlagen:\n") + th.LastMessage,
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				LoadRemoteDevices();
			}
		}

		private void btnUnmount_Click(object sender, System.EventArgs e)
		{
			PartitionInfo part = (PartitionInfo)lvDevices.SelectedItems[0].Tag;

			TelnetConnection conn = Common.GetTelnetConnection();
			if (conn != null)
			{
				TelnetHelper th = new TelnetHelper(conn);
				bool ok = th.UnmountFilesystem(part.MountPoint);
				conn.Disconnect();

				if (!ok)
					MessageBox.Show(Common.GetLanguageText("AdvForm", "MsgUnmountFailed", "Unmounten fehlgeschlagen:\n") + th.LastMessage,
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				LoadRemoteDevices();
			}
		}
	}
}
