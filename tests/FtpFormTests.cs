/*
 * Drives the FTP form end to end against the receiver that Receiver.Start brings up. The steps
 * browse into /tmp, create folders on both sides, upload and download, change permissions, edit a
 * remote text file, delete, reconnect, and finally try a save after the connection has dropped.
 * The two helpers select or look up list view rows by their text, and that is how every step picks
 * its target. All steps share one form, one /tmp on the receiver and one local folder, so their
 * order matters: later steps rely on files that earlier ones put there. A second test parses
 * single FTP listing lines with FtpDirEntry.GetFromString.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class FtpFormTests
    {
        /// <summary>
        /// Selects exactly the rows whose text equals name and clears the selection on all the
        /// others, so a button that acts on the selection sees only that row. If nothing matches,
        /// nothing is left selected.
        /// </summary>
        private static void Select(ListView lv, string name)
        {
            foreach (ListViewItem item in lv.Items)
                item.Selected = item.Text == name;
        }

        /// <summary>
        /// Returns the first row whose text is name, or null when no row has it; the tests use null
        /// to check that a deletion removed the entry.
        /// </summary>
        private static ListViewItem Item(ListView lv, string name)
        {
            return lv.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Text == name);
        }

        [Fact]
        public void FtpTabBrowsesTransfersAndEditsOnTheReceiver()
        {
            Receiver.Start();
            string local = Path.Combine(Path.GetTempPath(), "ftpform-local");
            // Starts from an empty local folder, so files left by an earlier run cannot change
            // what the local list shows.
            if (Directory.Exists(local))
                Directory.Delete(local, true);
            Directory.CreateDirectory(local);
            // The data is 10240 bytes whose values run 0 to 255 and repeat. The same array is
            // later compared with the downloaded copy, and its length is what the size column must
            // show.
            byte[] data = Enumerable.Range(0, 10240).Select(i => (byte)i).ToArray();
            File.WriteAllBytes(Path.Combine(local, "up.bin"), data);
            File.WriteAllText(Path.Combine(local, "edit.txt"), "line one\nline two\n");
            // The working directory is changed below for the local pane, and the finally block
            // puts it back.
            string cwd = Directory.GetCurrentDirectory();
            // Starts the FTP pane at the root, where tmp is one of the listed entries.
            Common.LastFtpDir = "/";
            try
            {
                using (FtpForm frm = new FtpForm())
                {
                    frm.Show();
                    ListView ftp = Find<ListView>(frm, "lvFtp");
                    ListView lv = Find<ListView>(frm, "lvLocal");
                    ComboBox path = Find<ComboBox>(frm, "cboFtpPath");

                    // Into /tmp on the receiver: the path box follows and ".." leads back.
                    Select(ftp, "tmp");
                    // The ItemActivate handler is called by name through Call, as a double click
                    // would trigger it, to enter the selected folder.
                    Call(frm, "lvFtp_ItemActivate", ftp, EventArgs.Empty);
                    Assert.Equal("/tmp", path.Text);
                    Assert.Equal("..", ftp.Items[0].Text);

                    // The reply newdir answers the name prompt that the button opens; the new row
                    // must then show <DIR> in its size column.
                    Answer(() => Find<Button>(frm, "btnFtpNewFolder").PerformClick(), "newdir");
                    Assert.Equal("<DIR>", Item(ftp, "newdir").SubItems[1].Text);

                    // The local pane on the test's folder.
                    Directory.SetCurrentDirectory(local);
                    // The path is typed into the box and then refreshed, the way a user would
                    // switch the local pane to this folder.
                    Find<ComboBox>(frm, "cboLocalPath").Text = local;
                    Find<Button>(frm, "btnLocalRefresh").PerformClick();
                    Answer(() => Find<Button>(frm, "btnLocalNewFolder").PerformClick(), "localdir");
                    Assert.True(Directory.Exists(Path.Combine(local, "localdir")));
                    // A name that a file has: said, not thrown.
                    Assert.Single(Answer(() => Find<Button>(frm, "btnLocalNewFolder").PerformClick(), "edit.txt"));

                    // Upload, then download over the deleted original.
                    Select(lv, "up.bin");
                    Find<Button>(frm, "btnToFtp").PerformClick();
                    // edit.txt is uploaded as well, because the edit steps further down work on
                    // it.
                    Select(lv, "edit.txt");
                    Find<Button>(frm, "btnToFtp").PerformClick();
                    // The size column shows 10240 with a thousands separator, as 10,240.
                    Assert.Equal("10,240", Item(ftp, "up.bin").SubItems[1].Text);
                    // The local copy is deleted first, so the byte comparison can only pass if the
                    // download really wrote the file.
                    File.Delete(Path.Combine(local, "up.bin"));
                    Select(ftp, "up.bin");
                    Find<Button>(frm, "btnFromFtp").PerformClick();
                    Assert.Equal(data, File.ReadAllBytes(Path.Combine(local, "up.bin")));

                    // The permission column follows each command: the executable command must give
                    // rwxr-xr-x, and the read-write command must give rw-r--r--.
                    Select(ftp, "up.bin");
                    ((ToolStripMenuItem)Field(frm, "mnuFtpExec")).PerformClick();
                    Assert.Equal("rwxr-xr-x", Item(ftp, "up.bin").SubItems[3].Text);
                    Select(ftp, "up.bin");
                    ((ToolStripMenuItem)Field(frm, "mnuFtpReadWrite")).PerformClick();
                    Assert.Equal("rw-r--r--", Item(ftp, "up.bin").SubItems[3].Text);

                    // Edit: the saved text goes back with Unix line ends, in UTF-8 as it was read.
                    Select(ftp, "edit.txt");
                    // The editor dialog is answered by a callback that replaces its lines and
                    // presses save, which sends the text back to the receiver.
                    Answer(() => ((ToolStripMenuItem)Field(frm, "mnuFtpEditFile")).PerformClick(), (Action<Form>)(f =>
                    {
                        ((TextEditForm)f).EditorLines = new[] { "edited ü" };
                        ((ToolStripButton)Field(f, "tsbSave")).PerformClick();
                    }));
                    // The download is compared byte for byte: the one edited line must end with a
                    // bare LF, and ü must be the two-byte UTF-8 sequence.
                    File.Delete(Path.Combine(local, "edit.txt"));
                    Select(ftp, "edit.txt");
                    Find<Button>(frm, "btnFromFtp").PerformClick();
                    Assert.Equal(Encoding.UTF8.GetBytes("edited ü\n"), File.ReadAllBytes(Path.Combine(local, "edit.txt")));

                    // Shift+Delete deletes without asking.
                    Select(ftp, "up.bin");
                    // The key handler is called directly with Shift+Delete and no reply is queued;
                    // the row must be gone afterwards.
                    Call(frm, "lvFtp_KeyDown", ftp, new KeyEventArgs(Keys.Delete | Keys.Shift));
                    Assert.Null(Item(ftp, "up.bin"));

                    // A reconnect (after an IP change) comes back to the same folder.
                    frm.DoConnect();
                    // DoConnect is called on the open form, and afterwards the path box and the
                    // listing must still show /tmp with edit.txt in it.
                    Assert.Equal("/tmp", path.Text);
                    Assert.NotNull(Item(ftp, "edit.txt"));

                    // The connection drops while editing and cannot be made again: the save says so.
                    Select(ftp, "edit.txt");
                    // Inside the editor callback the form's connection is closed and the address
                    // is set to Receiver.Unreachable, so the save cannot connect again. Two boxes
                    // result: the FTP error first, then the save error.
                    List<string> boxes = Answer(() => ((ToolStripMenuItem)Field(frm, "mnuFtpEditFile")).PerformClick(), (Action<Form>)(f =>
                    {
                        ((FtpConnection)Field(frm, "_ftp")).Close();
                        Common.IpAddress = Receiver.Unreachable;
                        ((ToolStripButton)Field(f, "tsbSave")).PerformClick();
                    }));
                    Assert.StartsWith("FTP: Keine FTP-Verbindung", boxes[0]);
                    Assert.Contains("Error in saving file!", boxes[1]);
                }
            }
            finally
            {
                // Restores the address that the other tests connect to, since the drop step
                // changed it.
                Common.IpAddress = "127.0.0.1";
                Directory.SetCurrentDirectory(cwd);
                Directory.Delete(local, true);
            }
        }

        /// <summary>
        /// FTP listing lines: the name is what follows the date, spaces and all; links keep their
        /// type "l" (the FTP tab neither downloads nor edits them); short lines give null.
        /// </summary>
        [Fact]
        public void FtpListingLinesGiveTheirEntries()
        {
            FtpDirEntry file = FtpDirEntry.GetFromString("-rw-r--r--   1 root     root     16515072 Dec 13  2025 my  image.bin");
            Assert.Equal("my  image.bin", file.Name);

            FtpDirEntry link = FtpDirEntry.GetFromString("lrwxrwxrwx   1 root     root            7 Dec 13 11:27 lib -> usr/lib");
            Assert.Equal("l", link.EntryType);
            Assert.False(link.IsDirectory);
            Assert.Equal("lib -> usr/lib", link.Name);

            Assert.Null(FtpDirEntry.GetFromString("total 12"));
        }
    }
}
