using System.Windows.Forms;
using ELVELIA;
using Xunit;

namespace ELVELIA.Tests
{
    public class AdvTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void DiskListShowsDisksWithTheirPartitionsAndMounts()
        {
            Receiver.Start();
            using (AdvForm frm = new AdvForm())
            {
                frm.Show();
                ListView lv = Find<ListView>(frm, "lvDevices");

                // Only disks and their partitions are listed, each disk followed by its own.
                DeviceInfo disk = null;
                foreach (ListViewItem item in lv.Items)
                {
                    if (item.Tag is DeviceInfo)
                        disk = (DeviceInfo)item.Tag;
                    else
                        Assert.Contains((PartitionInfo)item.Tag, disk.Partitions);
                }
                ListViewItem sda = lv.Items[0];
                Assert.Equal("/dev/sda", sda.Text);
                Assert.True(((DeviceInfo)sda.Tag).Size > 0);

                // The stand-in's first partition is mounted: file system and mount point come
                // from /proc/mounts.
                PartitionInfo sda1 = (PartitionInfo)lv.Items[1].Tag;
                Assert.Equal("/dev/sda1", sda1.PartitionName);
                Assert.Equal("/dev/sda1", lv.Items[1].Text);
                Assert.NotEqual("", sda1.FileSystem);
                Assert.StartsWith("/", sda1.MountPoint);
                Assert.Equal(sda1.MountPoint, lv.Items[1].SubItems[2].Text);
            }
        }

        [Fact]
        public void PartitionFormOpensWithTheDiskSizeInMb()
        {
            Receiver.Start();
            using (AdvForm frm = new AdvForm())
            {
                frm.Show();
                ListView lv = Find<ListView>(frm, "lvDevices");
                DeviceInfo disk = (DeviceInfo)lv.Items[0].Tag;
                lv.Items[0].Selected = true;

                decimal shownMb = -1;
                Timer t = new Timer();
                t.Interval = 200;
                t.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f is PartitionForm)
                        {
                            t.Stop();
                            // One partition takes the whole disk.
                            shownMb = Find<NumericUpDown>(f, "numPSize1").Value;
                            Find<Button>(f, "btnCancel").PerformClick();
                            break;
                        }
                    }
                };
                t.Start();
                Find<Button>(frm, "btnPartition").PerformClick();
                t.Stop();

                Assert.Equal(disk.Size / 1024, (long)shownMb);
            }
        }

        [Fact]
        public void TelnetHelperReportsFailureWithTheReceiversMessage()
        {
            Receiver.Start();
            TelnetConnection conn = Common.GetTelnetConnection();
            try
            {
                TelnetHelper th = new TelnetHelper(conn);
                // A command that prints nothing succeeds; any output is the failure text.
                Assert.True(th.ChangeDirectory("/tmp"));
                Assert.False(th.MountFilesystem("/dev/nodisk1", "/tmp"));
                Assert.Contains("nodisk1", th.LastMessage);
            }
            finally
            {
                conn.Disconnect();
            }
        }
    }
}
