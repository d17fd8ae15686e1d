using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ELVELIA;
using Xunit;

namespace ELVELIA.Tests
{
    public class SysInfoTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static ListViewItem Sda1(SysInfoForm frm)
        {
            return Find<ListView>(frm, "lvBoxDevices").Items.Cast<ListViewItem>().Single(i => i.Text == "/dev/sda1");
        }

        private static string Mounts()
        {
            TelnetConnection tn = Common.GetTelnetConnection();
            string mounts = string.Join("\n", Common.GetTelnetResponseFromCommand(tn, "cat /proc/mounts"));
            tn.Disconnect();
            return mounts;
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
                Assert.EndsWith(" MB", sda1.SubItems[3].Text);
                Assert.EndsWith(" MB", sda1.SubItems[4].Text);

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

                fsck.PerformClick();
                Assert.Contains("/dev/sda1 /media/sda1 ext2", Mounts());

                // A second session inside the mount point keeps it busy.
                TelnetConnection busy = Common.GetTelnetConnection();
                busy.SendAndWait("cd /media/sda1", "[ELVELIA] # ");
                string asked = null;
                Timer t = new Timer();
                t.Interval = 200;
                t.Tick += delegate
                {
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                    if (box != null)
                    {
                        asked = box.Text;
                        box.Controls.Cast<Control>().OfType<Button>().Single(b => b.Text.Contains("No") || b.Text.Contains("Nein")).PerformClick();
                    }
                };
                t.Start();
                try
                {
                    fsck.PerformClick();
                }
                finally
                {
                    t.Stop();
                    busy.Disconnect();
                }
                Assert.Equal("Filesystemcheck", asked);
                Assert.Contains("/dev/sda1 /media/sda1 ext2", Mounts());
            }
        }

        /// <summary>
        /// PartitionForm spreads the disk over all partitions but the last, which takes the rest;
        /// when the others exceed the disk it says so and the last keeps its size.
        /// </summary>
        [Fact]
        public void PartitionSizesLeaveTheRestToTheLastPartition()
        {
            using (PartitionForm frm = new PartitionForm("/dev/sda", 1000, new List<string>()))
            {
                frm.Show();
                NumericUpDown[] size = { Find<NumericUpDown>(frm, "numPSize1"), Find<NumericUpDown>(frm, "numPSize2"), Find<NumericUpDown>(frm, "numPSize3") };
                Find<NumericUpDown>(frm, "numPartitionCount").Value = 3;
                Assert.Equal(new decimal[] { 333, 333, 334 }, size.Select(n => n.Value));
                Assert.False(size[2].Enabled);

                Assert.Equal(new[] { "Partition zu groß!" }, Dialogs.Run(() => size[0].Value = 900, (f, text) => "OK"));
                Assert.Equal(334, size[2].Value);
                size[0].Value = 500;
                Assert.Equal(167, size[2].Value);
            }
        }

        /// <summary>
        /// FTP listing lines: the name is what follows the date, spaces and all; links keep their
        /// type "l" (the FTP tab neither downloads nor edits them); short lines give null.
        /// </summary>
        [Fact]
        public void FtpListingLinesGiveTheirEntries()
        {
            FtpDirEntry dir = FtpDirEntry.GetFromString("drwxr-xr-x   2 root     root         4096 Jan  5 12:30 media");
            Assert.True(dir.IsDirectory);
            Assert.Equal("rwxr-xr-x", dir.AccessRights);
            Assert.Equal("Jan  5 12:30", dir.Date);
            Assert.Equal("media", dir.Name);

            FtpDirEntry file = FtpDirEntry.GetFromString("-rw-r--r--   1 root     root     16515072 Dec 13  2025 my  image.bin");
            Assert.False(file.IsDirectory);
            Assert.Equal(16515072L, file.Length);
            Assert.Equal("my  image.bin", file.Name);

            FtpDirEntry link = FtpDirEntry.GetFromString("lrwxrwxrwx   1 root     root            7 Dec 13 11:27 lib -> usr/lib");
            Assert.Equal("l", link.EntryType);
            Assert.False(link.IsDirectory);
            Assert.Equal("lib -> usr/lib", link.Name);

            Assert.Null(FtpDirEntry.GetFromString("total 12"));
        }
    }
}
