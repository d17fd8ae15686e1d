using System;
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
    }
}
