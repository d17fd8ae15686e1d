using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class SysInfoTests
    {
        private static ListViewItem Sda1(SysInfoForm frm)
        {
            return Find<ListView>(frm, "lvBoxDevices").Items.Cast<ListViewItem>().Single(i => i.Text == "/dev/sda1");
        }

        /// <summary>The mount count in the superblock of the receiver's /dev/sda1: each mount adds one.</summary>
        private static string MountCount()
        {
            return Receiver.Shell("dd if=/dev/sda1 bs=2 skip=538 count=1 2>/dev/null | od -An -tu2")[0].Trim();
        }

        [Fact]
        public void TabListsMountedDevicesWithSizesAndSystemInfos()
        {
            Receiver.Start();
            using (SysInfoForm frm = new SysInfoForm())
            {
                frm.Show();
                ListViewItem sda1 = Sda1(frm);
                Assert.Equal(new[] { "/dev/sda1", "ext2", "/media/sda1" }, sda1.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(3).Select(s => s.Text));
                // df's 1K blocks of the 512 MB disk.
                Assert.Equal("495.8 MB", sda1.SubItems[3].Text);
                string free = Receiver.Shell("df /media/sda1")[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[3];
                Assert.Equal(Common.GetSizeText(free, true), sda1.SubItems[4].Text);

                string infos = Find<TextBox>(frm, "txtInfos").Text;
                Assert.Contains("Free Memory", infos);
                Assert.Contains("MemTotal:        59392 kB", infos);
                Assert.Contains("pvrmain", infos);
            }
        }

        /// <summary>
        /// The check unmounts the device, checks it and mounts it again. When the device stays
        /// busy the checker asks, and on No the device is left as it was.
        /// </summary>
        [Fact]
        public void FileSystemCheckRemountsAndAsksWhenTheDeviceIsBusy()
        {
            Receiver.Start();
            using (SysInfoForm frm = new SysInfoForm())
            {
                frm.Show();
                Sda1(frm).Selected = true;
                Button fsck = Find<Button>(frm, "btnFsck");
                Assert.True(fsck.Enabled);

                // Unmounted, checked and mounted again.
                string count = MountCount();
                fsck.PerformClick();
                Assert.Equal((int.Parse(count) + 1).ToString(), MountCount());
                Assert.Contains("/dev/sda1 /media/sda1 ext2 rw", string.Join("\n", Receiver.Shell("cat /proc/mounts")));

                // A second session inside the mount point keeps it busy.
                TelnetConnection busy = Common.GetTelnetConnection();
                busy.SendAndWait("cd /media/sda1", "[ELVELIA] # ");
                count = MountCount();
                List<string> boxes;
                try
                {
                    boxes = Answer(() => fsck.PerformClick(), "No");
                }
                finally
                {
                    busy.Disconnect();
                }
                Assert.StartsWith("Filesystemcheck: ", boxes.Single());
                // Left as it was: not mounted again.
                Assert.Equal(count, MountCount());
                Assert.Contains("/dev/sda1 /media/sda1 ext2 rw", string.Join("\n", Receiver.Shell("cat /proc/mounts")));
            }
        }
    }
}
