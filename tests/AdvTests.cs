/*
 * Drives the device tab (AdvForm) and its partition dialog (PartitionForm) against the running
 * Receiver. The dialogs each action opens are answered through Dialogs.Answer, and the tests check
 * both the form's controls and the receiver's /proc files. The test that changes the disk restarts
 * the Receiver in a finally block, so later tests find the disk as it started. TelnetHelper is
 * also checked on its own connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class AdvTests
    {
        /// <summary>
        /// Single throws when no row or more than one row has that text, so a missing or duplicated
        /// device fails the test here.
        /// </summary>
        private static ListViewItem Row(ListView lv, string name)
        {
            return lv.Items.Cast<ListViewItem>().Single(i => i.Text == name);
        }

        /// <summary>
        /// The stand-in's 512 MB disk partitioned through the tab's dialog, then its partitions
        /// mounted and unmounted; the disk is given back as the stand-in starts.
        /// </summary>
        [Fact]
        public void PartitioningThenMountAndUnmountFromTheTab()
        {
            Receiver.Start();
            try
            {
                using (AdvForm frm = new AdvForm())
                {
                    frm.Show();
                    ListView lv = Find<ListView>(frm, "lvDevices");
                    // Before partitioning the disk has one partition, and the third column shows
                    // its mount point.
                    Assert.Equal(new[] { "/dev/sda", "/dev/sda1" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                    Assert.Equal("/media/sda1", lv.Items[1].SubItems[2].Text);
                    // Partition acts on the selected row, so the whole disk is selected first.
                    lv.Items[0].Selected = true;

                    // -1 shows the dialog handler never ran, because the assert after Answer would
                    // then fail.
                    decimal shownMb = -1;
                    Answer(() => Find<Button>(frm, "btnPartition").PerformClick(), (Action<Form>)(f =>
                    {
                        // One partition takes the whole disk.
                        shownMb = Find<NumericUpDown>(f, "numPSize1").Value;
                        // With two partitions the first is set to 300 MB and the second, being
                        // last, takes the rest.
                        Find<NumericUpDown>(f, "numPartitionCount").Value = 2;
                        Find<TextBox>(f, "txtPLbl1").Text = "XBA";
                        Find<NumericUpDown>(f, "numPSize1").Value = 300;
                        Find<TextBox>(f, "txtPLbl2").Text = "DATEN";
                        Find<Button>(f, "btnOk").PerformClick();
                    }));
                    Assert.Equal(512, shownMb);
                    // No progress window of the dialog is left open.
                    Assert.Equal(new Form[] { frm }, Application.OpenForms.Cast<Form>());

                    string table = string.Join("\n", Receiver.Shell("cat /proc/partitions"));
                    // /proc/partitions counts 1 KB blocks: 300 MB is 300 × 1024 = 307200. sda2
                    // holds the remaining space, 217086 blocks, just under 212 × 1024 = 217088.
                    Assert.Contains(" 307200 sda1", table);
                    Assert.Contains(" 217086 sda2", table);
                    Assert.Equal(new[] { "/dev/sda", "/dev/sda1", "/dev/sda2" }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
                    // After the rebuild Unmount is not enabled, so each partition below is
                    // selected before its button is clicked.
                    Assert.False(Find<Button>(frm, "btnUnmount").Enabled);

                    foreach (string part in new[] { "sda1", "sda2" })
                    {
                        // The row is looked up again rather than kept from before, since mounting
                        // updates the rows.
                        Row(lv, "/dev/" + part).Selected = true;
                        Find<Button>(frm, "btnMount").PerformClick();
                        Assert.Equal("/media/" + part, Row(lv, "/dev/" + part).SubItems[2].Text);
                        Assert.Contains("/dev/" + part + " /media/" + part + " ext2", string.Join("\n", Receiver.Shell("cat /proc/mounts")));
                        Row(lv, "/dev/" + part).Selected = true;
                        Find<Button>(frm, "btnUnmount").PerformClick();
                        Assert.Equal("", Row(lv, "/dev/" + part).SubItems[2].Text);
                        // The trailing space makes the check match the device field exactly and
                        // not a longer name that starts with it.
                        Assert.DoesNotContain("/dev/" + part + " ", string.Join("\n", Receiver.Shell("cat /proc/mounts")));
                    }
                }
            }
            finally
            {
                // Runs even when an assert fails, so the partitioned disk does not carry over into
                // later tests.
                Receiver.Restart("");
            }
        }

        /// <summary>
        /// PartitionForm spreads the disk over all partitions but the last, which takes the rest;
        /// when the others exceed the disk it says so and the last keeps its size.
        /// </summary>
        [Fact]
        public void PartitionSizesLeaveTheRestToTheLastPartition()
        {
            // A 1000 MB disk with no mount points to release.
            using (PartitionForm frm = new PartitionForm("/dev/sda", 1000, new List<string>()))
            {
                frm.Show();
                NumericUpDown[] size = { Find<NumericUpDown>(frm, "numPSize1"), Find<NumericUpDown>(frm, "numPSize2"), Find<NumericUpDown>(frm, "numPSize3") };
                Find<NumericUpDown>(frm, "numPartitionCount").Value = 3;
                // 1000 over 3 gives 333 for each of the first two, and the last gets the rest:
                // 1000 − 666 = 334. The last box is disabled because its value is computed.
                Assert.Equal(new decimal[] { 333, 333, 334 }, size.Select(n => n.Value));
                Assert.False(size[2].Enabled);

                // 900 + 333 = 1233 exceeds 1000, so a box reports it and the last size stays at
                // 334.
                Assert.Equal(new[] { "Partitionieren: Partition zu groß!" }, Answer(() => size[0].Value = 900));
                Assert.Equal(334, size[2].Value);
                size[0].Value = 500;
                // 500 + 333 = 833 leaves 167 for the last.
                Assert.Equal(167, size[2].Value);
            }
        }

        /// <summary>
        /// OK checks the sizes again, and the dialog stays open when nothing was partitioned: an
        /// unmount that fails stops before the partition table is touched.
        /// </summary>
        [Fact]
        public void OkKeepsTheDialogOpenWhenSizesOrUnmountFail()
        {
            Receiver.Start();
            // The mount point given cannot be unmounted, which makes OK stop before partitioning.
            using (PartitionForm frm = new PartitionForm("/dev/sda", 1000, new List<string> { "/media/nodisk" }))
            {
                frm.Show();
                Button ok = Find<Button>(frm, "btnOk");
                Find<NumericUpDown>(frm, "numPartitionCount").Value = 2;
                Find<TextBox>(frm, "txtPLbl1").Text = "XBA";
                Find<TextBox>(frm, "txtPLbl2").Text = "DATEN";
                // Setting 1000 already raises the size box while the value changes. It is answered
                // here so that only the box from OK is counted below.
                Answer(() => Find<NumericUpDown>(frm, "numPSize1").Value = 1000);
                // 1000 for the first partition leaves nothing for the second, so OK reports the
                // size again and keeps the dialog open.
                Assert.Equal(new[] { "Partitionieren: Partition zu groß!" }, Answer(() => ok.PerformClick()));
                Assert.True(frm.Visible);

                Find<NumericUpDown>(frm, "numPSize1").Value = 500;
                // With valid sizes OK reaches the unmount, whose failure is the one box shown.
                List<string> boxes = Answer(() => ok.PerformClick());
                Assert.StartsWith("Partitionieren: Unmount fehlgeschlagen: /media/nodisk", Assert.Single(boxes));
                Assert.True(frm.Visible);
                Assert.True(ok.Enabled);
            }
        }

        [Fact]
        public void TelnetHelperReportsFailureWithTheReceiversMessage()
        {
            Receiver.Start();
            // Connected before the try, so Disconnect runs only for a connection that was made.
            TelnetConnection conn = Common.GetTelnetConnection();
            try
            {
                TelnetHelper th = new TelnetHelper(conn);
                // A command that prints nothing succeeds; any output is the failure text.
                Assert.True(th.ChangeDirectory("/tmp"));
                // A device that does not exist makes mount print an error, and that text becomes
                // LastMessage.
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
