/*
 * Tests the BaForm tab end to end against the Receiver. xUnit makes a new instance for each test,
 * so the constructor and Dispose run around every test. The constructor saves both flash
 * partitions, writes a known boot environment into mtd7 and blanks mtd8, places settings files
 * under /data, and installs Barry Allen from the archive beside the program with one image, Img1.
 * Dispose removes all of that and writes the saved flash back. Each test opens the form, drives
 * its buttons and menus, answers the dialogs through Dialogs.Answer, and checks the labels and
 * list as well as the receiver's files through Receiver.Shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    /// <summary>
    /// The Barry Allen tab (BaForm) against the stand-in receiver, with Barry Allen installed on
    /// its USB disk (/media/sda1/ba) from the stand-in's install archive and one flash image (Img1),
    /// made anew for each test and removed after it.
    /// </summary>
    public class BaFormTests : IDisposable
    {
        /// <summary>
        /// Work folder on this machine for built archives and the HTTP server's files. It is
        /// emptied at construction and deleted in Dispose.
        /// </summary>
        private readonly string _tmp = Path.Combine(Path.GetTempPath(), "ba-tab");
        /// <summary>
        /// mtd7 and mtd8 as found, written back in Dispose so that each test starts from the same
        /// flash.
        /// </summary>
        private readonly byte[] _mtd7;
        private readonly byte[] _mtd8;

        public BaFormTests()
        {
            Receiver.Start();
            _mtd7 = File.ReadAllBytes(Receiver.HostPath("dev/mtd7"));
            _mtd8 = File.ReadAllBytes(Receiver.HostPath("dev/mtd8"));
            // Primary boot environment as the stand-in starts, no 2nd bootloader environment.
            byte[] env = File.ReadAllBytes(Path.Combine(Receiver.State, "payload/btcf"));
            // FileMode.Open does not truncate, so the environment overwrites only the start of
            // mtd7 and the rest of the partition keeps its bytes.
            using (FileStream f = new FileStream(Receiver.HostPath("dev/mtd7"), FileMode.Open))
                f.Write(env, 0, env.Length);
            // 0xff over the full size of mtd8, which is how erased flash reads, so no second
            // environment is found there.
            File.WriteAllBytes(Receiver.HostPath("dev/mtd8"), Enumerable.Repeat((byte)0xff, _mtd8.Length).ToArray());
            // Settings of the running image.
            Directory.CreateDirectory(Receiver.HostPath("data/keys"));
            Directory.CreateDirectory(Receiver.HostPath("data/emu"));
            File.WriteAllText(Receiver.HostPath("data/keys/SoftCam.Key"), "key\n");
            File.WriteAllText(Receiver.HostPath("data/emu/emu.sh"), "#!/bin/sh\n");

            // A folder left behind by an aborted run is removed first.
            if (Directory.Exists(_tmp))
                Directory.Delete(_tmp, true);
            Directory.CreateDirectory(_tmp);
            File.Copy(Written("barry-allen-current.tar.gz"), Receiver.HostPath("root/ba.tar.gz"), true);
            // ba.sh install puts Barry Allen under /media/sda1/ba. The Img1 folder with its config
            // and data subfolders gives the list its one image besides Flash.
            Receiver.Shell("cd /root && tar xzf ba.tar.gz && cd ba && ./ba.sh install && mkdir -p /media/sda1/ba/ba/Img1/config /media/sda1/ba/ba/Img1/data");
        }

        public void Dispose()
        {
            // Joined with ';' rather than '&&', so every removal runs even when an earlier one
            // fails. The last command sets /tmp/ba.booted back to Flash for the next test.
            Receiver.Shell("cd /; rm -rf /media/sda1/ba /media/sda1/UFS_Images /media/sda1/partfile /root/ba /root/ba.tar.gz /tmp/ba.log /tmp/Settings_* /data/keys /data/emu; echo Flash >/tmp/ba.booted");
            File.WriteAllBytes(Receiver.HostPath("dev/mtd7"), _mtd7);
            File.WriteAllBytes(Receiver.HostPath("dev/mtd8"), _mtd8);
            Directory.Delete(_tmp, true);
        }

        private static bool Exists(string path)
        {
            // The exit status of test -e is echoed on its own line, so the first output line is 0
            // only when the path exists. The double quotes keep names with spaces whole.
            return Receiver.Shell("test -e \"" + path + "\"; echo $?")[0] == "0";
        }

        /// <summary>The stand-in's archive of that name, written beside the program.</summary>
        private static string Written(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        /// <summary>An archive (.tar or .tar.gz by its name) of the files given as "path=content".</summary>
        private string Archive(string name, params string[] files)
        {
            string dir = Path.Combine(_tmp, name + ".d");
            foreach (string file in files)
            {
                // Split at the first '=': the part before it is the relative path and everything
                // after it is the content, so "config/x=1" writes "1" to config/x.
                string path = Path.Combine(dir, file.Split('=')[0]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, file.Substring(file.IndexOf('=') + 1));
            }
            // chmod makes every file readable and runnable. tar runs inside the folder on '.' so
            // its entries are relative. z is added for a .gz name: "part.tar" gives tar cf and
            // "SrvImg.tar.gz" gives tar czf.
            Host(string.Format("cd '{0}' && chmod -R 755 . && tar c{1}f '../{2}' .", dir, name.EndsWith(".gz") ? "z" : "", name));
            return Path.Combine(_tmp, name);
        }

        /// <summary>Runs the command on this machine and returns its output.</summary>
        private static string Host(string cmd)
        {
            // The whole command goes to sh -c inside double quotes, which is why callers quote
            // paths with single quotes.
            ProcessStartInfo psi = new ProcessStartInfo("/bin/sh", "-c \"" + cmd + "\"");
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            Process p = Process.Start(psi);
            // Output is read to the end before WaitForExit, so a full pipe cannot stall the child.
            // Trim drops the trailing newline, which matters where a path is taken from the
            // output.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        private static BaForm Open()
        {
            BaForm frm = new BaForm();
            // Shown rather than only created, since WinForms raises Load on the first Show and the
            // tests read the filled controls right after.
            frm.Show();
            return frm;
        }

        private static string Text(BaForm frm, string label)
        {
            return Find<Control>(frm, label).Text;
        }

        private static ListView Images(BaForm frm)
        {
            return Find<ListView>(frm, "lvBoxImages");
        }

        private static string[] Names(BaForm frm)
        {
            return Images(frm).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        private static void Select(BaForm frm, string name)
        {
            // Every item's Selected is set, so only the named rows end up selected and any earlier
            // selection is cleared. Two rows with the same name would both be selected.
            foreach (ListViewItem item in Images(frm).Items)
                item.Selected = item.Text == name;
        }

        private static ToolStripMenuItem Menu(BaForm frm, string name)
        {
            // A ToolStripMenuItem is not a Control, so it cannot be found in the control tree and
            // is read through the form's field of that name.
            return (ToolStripMenuItem)Field(frm, name);
        }

        /// <summary>The text a TextForm shows, then closes it.</summary>
        private static Action<Form> ReadText(List<string> shown)
        {
            return f =>
            {
                // One string for each TextForm, with its lines joined by \n, added in the order
                // the forms open.
                shown.Add(string.Join("\n", ((TextEditForm)f).EditorLines));
                f.Close();
            };
        }

        private static void Click(BaForm frm, string button)
        {
            Find<Button>(frm, button).PerformClick();
        }

        [Fact]
        public void LoadShowsBaStateAndImageList()
        {
            // df's 1K blocks of the 512 MB disk.
            long[] df = Receiver.Shell("df -Pk /media/sda1")[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).Take(3).Select(long.Parse).ToArray();
            // Divided by 1024 for MB. A 512 MB disk less filesystem overhead lands between 400 and
            // 511.
            Assert.InRange(df[0] / 1024, 400, 511);
            using (BaForm frm = Open())
            {
                Assert.Equal("UFS-910 Barry Allen Version 3.0.17 - /dev/sda1 - /media/sda1", Text(frm, "lblBaVersion"));
                Assert.Equal("Flash", Text(frm, "lblBootedImage"));
                // The labels show whole MB from the same integer division.
                Assert.Equal(df[0] / 1024 + " MB", Text(frm, "lblBaBytesTotal"));
                Assert.Equal(df[2] / 1024 + " MB", Text(frm, "lblBaBytesFree"));
                Assert.Equal("Nicht installiert", Text(frm, "lblBootmenuInstalled"));
                Assert.Equal(new[] { "Flash", "Img1" }, Names(frm));
                // An empty .baboot: the booted image is the one booted next.
                Assert.True(Images(frm).Items[0].Font.Bold);
                Assert.False(Images(frm).Items[1].Font.Bold);
                Assert.True(Find<Button>(frm, "btnBaUpdate").Enabled);
                Assert.False(Find<Label>(frm, "lblFlashNotice").Visible);
            }
        }

        [Fact]
        public void InfoParsingTakesColumnsAndLineOffsets()
        {
            // Booted from a partition image (as the boot notes it), a flash image booted next.
            Receiver.Shell("cd /media/sda1/ba && mkdir ba/Flashcopy 'ba/Part One' && printf 'BADEVICE=/dev/sda2\\nBADEVID=0:2\\n' >'ba/Part One/bootp.conf'"
                + " && echo Flashcopy >.baboot && echo 'Part One' >/tmp/ba.booted");
            using (BaForm frm = Open())
            {
                Assert.Equal("Part One", Text(frm, "lblBootedImage"));
                // The list is sorted. IDs from 50 are flash images, lower ones partition images
                // (with their device); the booted one is added.
                Assert.Equal(new[] { "Flash", "Flashcopy", "Img1", "Part One", "Part One" }, Names(frm));
                ListViewItem[] items = Images(frm).Items.Cast<ListViewItem>().ToArray();
                // Compared after sorting, since the two Part One rows may come in either order:
                // three 0s, then one 1 and one 10.
                Assert.Equal(new[] { 0, 0, 0, 1, 10 }, items.Select(i => i.ImageIndex).OrderBy(i => i));
                Assert.Equal(0, items[1].ImageIndex);
                // Device and id from bootp.conf, shown as "device (id)".
                Assert.Equal("/dev/sda2 (0:2)", items.First(i => i.ImageIndex == 10).SubItems[1].Text);
                // Item 1 is Flashcopy, bold because .baboot names it, even though Part One is the
                // one booted.
                Assert.True(items[1].Font.Bold);
                Assert.False(items[0].Font.Bold);
                // Not booted from flash: BA jobs off, flash notice shown, a Flashcopy exists.
                Assert.True(Find<Label>(frm, "lblFlashNotice").Visible);
                Assert.False(Find<Button>(frm, "btnBaUpdate").Enabled);
                Assert.False(Menu(frm, "mnuImageFlashcopy").Enabled);
            }
        }

        [Fact]
        public void Bl2StatusFollowsTheEnvironments()
        {
            using (BaForm frm = Open())
            {
                // No 2nd bootloader environment.
                Assert.Equal("Not installed", Text(frm, "lblBl2Active"));
                Assert.False(Find<Button>(frm, "btnBaBl2Active").Enabled);
                Assert.False(Find<Button>(frm, "btnBaBl2Inactive").Enabled);

                // mtd8 gets a 2nd bootloader environment. fw_env.config tells fw_setenv which
                // device holds the environment. The bootcmd it writes matches neither form from
                // Bl2SwitchesOnAndOff, and the status shows as unknown.
                File.Copy(Path.Combine(Receiver.State, "payload/bl2/bl2.cfg"), Receiver.HostPath("dev/mtd8"), true);
                Receiver.Shell("echo '/dev/mtd7 0 0x10000 0x20000' >/tmp/fw_env.config; /media/sda1/ba/tools/fw_setenv bootcmd nand boot");
                // Refresh reads the environments again, so the changed flash shows without
                // reopening the tab.
                Click(frm, "btnBaRefresh");
                Assert.Equal("Unknown status", Text(frm, "lblBl2Active"));
                Assert.True(Find<Button>(frm, "btnBaBl2Active").Enabled);
                Assert.True(Find<Button>(frm, "btnBaBl2Inactive").Enabled);

                // BA gone from the disk.
                Receiver.Shell("rm -rf /media/sda1/ba");
                Click(frm, "btnBaRefresh");
                // With BA gone from the disk, both switch buttons turn off whatever the
                // environments hold. The status field is read through Field.
                Assert.Equal(1, Field(frm, "_bl2Status"));
                Assert.False(Find<Button>(frm, "btnBaBl2Active").Enabled);
                Assert.False(Find<Button>(frm, "btnBaBl2Inactive").Enabled);
            }
        }

        [Fact]
        public void Bl2SwitchesOnAndOff()
        {
            File.Copy(Path.Combine(Receiver.State, "payload/bl2/bl2.cfg"), Receiver.HostPath("dev/mtd8"), true);
            // ba2cmd is set while bootcmd stays as written, which the tab shows as not active.
            Receiver.Shell("echo '/dev/mtd7 0 0x10000 0x20000' >/tmp/fw_env.config; /media/sda1/ba/tools/fw_setenv ba2cmd run x");
            using (BaForm frm = Open())
            {
                Assert.Equal("Not active", Text(frm, "lblBl2Active"));
                // The notice box is answered OK, and its text is the first box shown.
                List<string> boxes = Answer(() => Click(frm, "btnBaBl2Active"), "OK");
                Assert.StartsWith("2nd Bootloader: IMPORTANT NOTICE!", boxes[0]);
                Assert.Equal("Active", Text(frm, "lblBl2Active"));
                string env = File.ReadAllText(Receiver.HostPath("dev/mtd7"));
                // Environment entries are NUL-terminated name=value strings, so the check includes
                // the closing \0. Switching on puts run ba2cmd before bootm.
                Assert.Contains("bootcmd=run ba2cmd; bootm a0040000\0", env);

                // Switching off shows no box at all.
                Assert.Empty(Answer(() => Click(frm, "btnBaBl2Inactive")));
                Assert.Equal("Not active", Text(frm, "lblBl2Active"));
                env = File.ReadAllText(Receiver.HostPath("dev/mtd7"));
                // The leading \0 makes the match a whole entry: bootcmd is back to bootm alone,
                // and the ba2cmd entry is removed.
                Assert.Contains("\0bootcmd=bootm a0040000\0", env);
                Assert.DoesNotContain("ba2cmd=", env);
            }
        }

        [Fact]
        public void ServerListDownloadsAndInstallsImage()
        {
            // Restored in finally, because Common.ServerUrl is static and shared with the other
            // tests.
            string saved = Common.ServerUrl;
            string dir = Path.Combine(_tmp, "srv");
            Directory.CreateDirectory(dir);
            // The index lists one archive name per line, ending in CRLF.
            File.WriteAllText(Path.Combine(dir, "indexba.txt"), "SrvImg.tar.gz\r\n");
            File.Move(Archive("SrvImg.tar.gz", "config/x=1", "data/srvfile=1"), Path.Combine(dir, "SrvImg.tar.gz"));
            // Port 0 lets the OS pick a free port. The listener stops at once so the HTTP server
            // can bind the same port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // python3's http.server serves the folder with the index and the archive.
            ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3", "-m http.server " + port + " --bind 127.0.0.1 --directory " + dir);
            psi.UseShellExecute = false;
            psi.RedirectStandardError = psi.RedirectStandardOutput = true;
            Process server = Process.Start(psi);
            string local = Path.Combine(Application.StartupPath, "Downloaded Images", "SrvImg.tar.gz");
            try
            {
                // Up to 50 tries, 100 ms apart, or about 5 s in all, until the server accepts a
                // connection.
                for (int i = 0; i < 50; i++)
                {
                    try
                    {
                        new TcpClient("127.0.0.1", port).Close();
                        break;
                    }
                    catch (SocketException)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                }
                // As at a first start: no server set when the tab opens, so its first read fails.
                Common.ServerUrl = "";
                using (BaForm frm = Open())
                {
                    ListView srv = Find<ListView>(frm, "lvServerImages");
                    // Set only after the form is open, so the first read at load failed and the
                    // refreshes must read the list again.
                    Common.ServerUrl = "http://127.0.0.1:" + port;
                    // Each refresh reads the list from the server again.
                    Click(frm, "btnBaRefresh");
                    Click(frm, "btnBaRefresh");
                    Assert.True(srv.Enabled);
                    Assert.Equal(new[] { "SrvImg.tar.gz" }, srv.Items.Cast<ListViewItem>().Select(i => i.Text));
                    srv.Items[0].Selected = true;
                    // The install is answered with the name SrvImg and then No.
                    Answer(() => Click(frm, "btnBaSrvInstall"), "SrvImg", "No");
                    // The download is kept in "Downloaded Images" beside the program. That folder
                    // is deleted in finally.
                    Assert.True(File.Exists(local));
                    Assert.Contains("SrvImg", Names(frm));
                    Assert.True(Exists("/media/sda1/ba/ba/SrvImg/data/srvfile"));
                    // The archive sent to the receiver is removed after unpacking.
                    Assert.False(Exists("/media/sda1/UFS_Images/SrvImg.tar.gz"));
                }
            }
            finally
            {
                Common.ServerUrl = saved;
                server.Kill();
                if (Directory.Exists(Path.GetDirectoryName(local)))
                    Directory.Delete(Path.GetDirectoryName(local), true);
            }
        }

        [Fact]
        public void NewBaImageTakesTheCurrentSettings()
        {
            // The space in the name tests how the proposed image name is formed.
            string file = Archive("New Img.tar.gz", "config/x=1", "data/imgfile=1");
            using (BaForm frm = Open())
            {
                string proposed = null;
                // Answered in order: the file chosen, the name dialog accepted as proposed, then
                // Yes.
                Answer(() => Menu(frm, "mnuImageNewBAImage").PerformClick(), file,
                    (Action<Form>)(f => { proposed = Find<TextBox>(f, "txtInput").Text; Find<Button>(f, "btnOk").PerformClick(); }), "Yes");
                // The extension is dropped and the space becomes an underscore: "New Img.tar.gz"
                // gives "New_Img".
                Assert.Equal("New_Img", proposed);
                Assert.Contains("New_Img", Names(frm));
                Assert.True(Exists("/media/sda1/ba/ba/New_Img/data/imgfile"));
                // After Yes the keys file and the emu folder come from the running image, though
                // emu.sh itself does not.
                Assert.True(Exists("/media/sda1/ba/ba/New_Img/data/keys/SoftCam.Key"));
                Assert.True(Exists("/media/sda1/ba/ba/New_Img/data/emu"));
                Assert.False(Exists("/media/sda1/ba/ba/New_Img/data/emu/emu.sh"));
                Assert.False(Exists("/media/sda1/ba/ba/New_Img/config/start.sh"));
            }
        }

        [Fact]
        public void NewFlashImageIsUploadedAndExtracted()
        {
            string file = Path.Combine(_tmp, "kernel.img");
            File.WriteAllText(file, "kernel");
            using (BaForm frm = Open())
            {
                Answer(() => Menu(frm, "mnuImageNewFlashImage").PerformClick(), file, "FlashImg", "No");
                Assert.Contains("FlashImg", Names(frm));
                Assert.True(Exists("/media/sda1/ba/ba/FlashImg/kernel.img"));
                // The temporary upload folder is gone after extraction.
                Assert.False(Exists("/media/sda1/UFS_Images/imgtemp"));
            }
        }

        [Fact]
        public void NewPartitionImageIsUnpackedAndConfigured()
        {
            string file = Archive("part.tar", "partfile=1");
            using (BaForm frm = Open())
            {
                Answer(() => Menu(frm, "mnuImageNewPartitionImage").PerformClick(), file, (Action<Form>)(f =>
                {
                    // The proposed name is the file name without its extension.
                    Assert.Equal("part", Find<TextBox>(f, "txtName").Text);
                    Find<TextBox>(f, "txtName").Text = "Part Img";
                    Find<ComboBox>(f, "cboBlUsbDevice").Text = "/dev/sda1";
                    Find<Button>(f, "btnOk").PerformClick();
                }));
                // A partition image unpacks into the chosen partition's root, not into the ba
                // folder.
                Assert.True(Exists("/media/sda1/partfile"));
                Assert.False(Exists("/media/sda1/UFS_Images/part.tar"));
                // The space in "Part Img" became an underscore.
                ListViewItem item = Images(frm).Items.Cast<ListViewItem>().First(i => i.Text == "Part_Img");
                Assert.Equal("/dev/sda1 (0:1)", item.SubItems[1].Text);
            }
        }

        [Fact]
        public void EditingPartitionConfigRoundTrips()
        {
            // bootp.conf holds only BADEVICE, so every other field in the dialog starts empty or
            // at its default.
            Receiver.Shell("mkdir /media/sda1/ba/ba/Part1 && echo BADEVICE=/dev/sda1 >/media/sda1/ba/ba/Part1/bootp.conf");
            using (BaForm frm = Open())
            {
                Select(frm, "Part1");
                string[] shown = null;
                // Calls the ListView's protected OnItemActivate, as a double click would, and this
                // opens the config dialog for the selected row.
                Answer(() => Call(Images(frm), "OnItemActivate", EventArgs.Empty), (Action<Form>)(f =>
                {
                    Assert.Equal("/dev/sda1", Find<ComboBox>(f, "cboBlUsbDevice").Text);
                    // The name cannot be changed while editing an existing image.
                    Assert.False(Find<TextBox>(f, "txtName").Enabled);
                    Find<ComboBox>(f, "cboBlUsbDevice").Text = "/dev/sdb3";
                    Find<CheckBox>(f, "chkAssignDevice").Checked = true;
                    Find<ComboBox>(f, "cboMountDifferent").SelectedIndex = 2;
                    Find<TextBox>(f, "txtReceiverIp").Text = "10.0.0.5";
                    Find<TextBox>(f, "txtGateway").Text = "10.0.0.1";
                    Find<TextBox>(f, "txtServerIp").Text = "10.0.0.2";
                    Find<Button>(f, "btnOk").PerformClick();
                }));
                string[] cfg = Receiver.Shell("cat /media/sda1/ba/ba/Part1/bootp.conf");
                // The seven keys come in this order, and BADEVID is written from the chosen device
                // next to BADEVICE. Element 7 is not checked, and element 8 is the boot command.
                Assert.Equal(new[] { "ASSIGNUSBDEVICES=y", "MOUNTDIFFERENT=2", "BADEVICE=/dev/sdb3", "BADEVID=1:3", "IPADDR=10.0.0.5", "SERVERIP=10.0.0.2", "GATEWAY=10.0.0.1" }, cfg.Take(7));
                Assert.Equal("BOOTCMD=usb reset;usb reset;ext2load usb $badevid a5000000 boot/uImage;bootm a5000000", cfg[8]);

                // Read back as written.
                Answer(() => Call(Images(frm), "OnItemActivate", EventArgs.Empty), (Action<Form>)(f =>
                {
                    shown = new[] { Find<ComboBox>(f, "cboBlUsbDevice").Text, Find<CheckBox>(f, "chkAssignDevice").Checked.ToString(),
                        Find<ComboBox>(f, "cboMountDifferent").SelectedIndex.ToString(), Find<TextBox>(f, "txtReceiverIp").Text,
                        Find<TextBox>(f, "txtGateway").Text, Find<TextBox>(f, "txtServerIp").Text };
                    Find<Button>(f, "btnCancel").PerformClick();
                }));
                // Each value reads back as written, so the dialog's load and save agree.
                Assert.Equal(new[] { "/dev/sdb3", "True", "2", "10.0.0.5", "10.0.0.1", "10.0.0.2" }, shown);
            }
        }

        [Fact]
        public void UpdateInstallsTheNewBaVersion()
        {
            string file = Written("barry-allen-update.tar.gz");
            using (BaForm frm = Open())
            {
                Answer(() => Click(frm, "btnBaUpdate"), file);
                // Only the version start is checked, since the rest of the label names the device
                // and mount point.
                Assert.StartsWith("UFS-910 Barry Allen Version 3.1.0 ", Text(frm, "lblBaVersion"));
            }
        }

        /// <summary>Patch and uninstall take the same path with another ba.sh command.</summary>
        [Fact]
        public void PatchAndUninstallReportTheResult()
        {
            using (BaForm frm = Open())
            {
                Assert.Equal(new[] { "Patch: Der Receiver wurde für Barry Allen gepatched!" }, Answer(() => Click(frm, "btnBaPatch"), "OK"));
                Assert.Contains("\0baflag=1\0", File.ReadAllText(Receiver.HostPath("dev/mtd7")));
                Assert.Equal(new[] { "Deinstallation: Barry Allen wurde vom Receiver entfernt!" }, Answer(() => Click(frm, "btnBaUnInstall"), "OK"));
                Assert.False(Exists("/media/sda1/ba"));
                // After the uninstall BA is gone, so a second patch fails.
                Assert.Equal(new[] { "Patch: Patchen fehlgeschlagen!" }, Answer(() => Click(frm, "btnBaPatch"), "OK"));
            }
        }

        [Fact]
        public void BootmenuIsInstalled()
        {
            string file = Written("barry-allen-bootmenu.tar.gz");
            using (BaForm frm = Open())
            {
                // Answered with the archive chosen and then OK on the result box.
                Assert.Equal(new[] { "Bootmenu installieren: Das Bootmenü wurde installiert!" }, Answer(() => Click(frm, "btnBaBootmenu"), file, "OK"));
                Assert.Equal("Installiert", Text(frm, "lblBootmenuInstalled"));
                Assert.True(Exists("/media/sda1/ba/baboot/bootinstall.sh"));
            }
        }

        [Fact]
        public void LogsShowTheSessionAndTheBaLog()
        {
            using (BaForm frm = Open())
            {
                List<string> shown = new List<string>();
                Answer(() => Click(frm, "btnShowLog"), ReadText(shown));
                Answer(() => Click(frm, "btnShowBaLog"), ReadText(shown));
                Assert.Contains("UFS-910 Barry Allen Version 3.0.17", shown[0]);
                // The BA log holds the ba.sh commands run, install and then info, one per line.
                Assert.Equal("install\ninfo", shown[1]);
            }
        }

        [Fact]
        public void ActivatedImageIsBootedNext()
        {
            using (BaForm frm = Open())
            {
                Select(frm, "Img1");
                List<string> boxes = Answer(() => Menu(frm, "mnuImageActivate").PerformClick(), "OK");
                Assert.Equal(new[] { "Image wechseln: Das gewählte Image wird beim nächsten Start des Receivers verwendet!" }, boxes);
                Assert.True(Images(frm).Items.Cast<ListViewItem>().First(i => i.Text == "Img1").Font.Bold);
                // Only the activated image is bold, so Flash is not.
                Assert.False(Images(frm).Items[0].Font.Bold);
            }
        }

        [Fact]
        public void RenameTakesACleanedName()
        {
            using (BaForm frm = Open())
            {
                Select(frm, "Img1");
                // Trimmed, the quote, semicolon and $ dropped, and the inner space replaced: " My
                // 'Img;$ " gives "My_Img".
                Answer(() => Menu(frm, "mnuImageRename").PerformClick(), " My 'Img;$ ");
                Assert.Equal(new[] { "Flash", "My_Img" }, Names(frm));
            }
        }

        [Fact]
        public void DeleteRemovesOnlyWhenConfirmed()
        {
            using (BaForm frm = Open())
            {
                Select(frm, "Img1");
                // No leaves the image in place, and only Yes removes it from both the list and the
                // disk.
                Answer(() => Menu(frm, "mnuImageDelete").PerformClick(), "No");
                Assert.True(Exists("/media/sda1/ba/ba/Img1"));
                Answer(() => Menu(frm, "mnuImageDelete").PerformClick(), "Yes");
                Assert.Equal(new[] { "Flash" }, Names(frm));
                Assert.False(Exists("/media/sda1/ba/ba/Img1"));
            }
        }

        [Fact]
        public void CopyOfFlashImageIsListed()
        {
            using (BaForm frm = Open())
            {
                Select(frm, "Img1");
                string proposed = null;
                Answer(() => Menu(frm, "mnuImageCopy").PerformClick(), (Action<Form>)(f =>
                {
                    proposed = Find<TextBox>(f, "txtInput").Text;
                    Find<Button>(f, "btnOk").PerformClick();
                }));
                // The proposed name is the source name plus "_Backup".
                Assert.Equal("Img1_Backup", proposed);
                Assert.Equal(new[] { "Flash", "Img1", "Img1_Backup" }, Names(frm));
            }
        }

        [Fact]
        public void CopyOfPartitionImageFillsTheTargetsRoot()
        {
            // A second USB partition, /dev/sdb1: a loop device over an ext2 file of this machine.
            string img = Path.Combine(_tmp, "sdb1.img");
            // A 16 MB ext2 file on a free loop device. losetup --show prints the device path, and
            // Trim leaves it bare for the Substring below.
            string loop = Host("truncate -s 16M '" + img + "' && mke2fs -q '" + img + "' && losetup -f --show '" + img + "'");
            // The block node takes the loop device's number as its minor: /dev/loop3 gives minor
            // 3.
            Host("mknod '" + Receiver.HostPath("dev/sdb1") + "' b 7 " + loop.Substring("/dev/loop".Length));
            // Part1 points at /dev/sda1, so its copy comes from the USB disk's first partition.
            Receiver.Shell("mkdir /media/sda1/ba/ba/Part1 && printf 'BADEVICE=/dev/sda1\\nBADEVID=0:1\\n' >/media/sda1/ba/ba/Part1/bootp.conf");
            try
            {
                using (BaForm frm = Open())
                {
                    Select(frm, "Part1");
                    // The copy is answered with the new name and then the target device.
                    Answer(() => Menu(frm, "mnuImageCopy").PerformClick(), "Part1_Copy", "/dev/sdb1");
                    Assert.StartsWith("/dev/sdb1 (", Images(frm).Items.Cast<ListViewItem>().First(i => i.Text == "Part1_Copy").SubItems[1].Text);
                }
                // The source partition's files stand in the target's root.
                string[] root = Receiver.Shell("mkdir /tmp/chk && mount /dev/sdb1 /tmp/chk && ls -1 /tmp/chk; umount /tmp/chk; rmdir /tmp/chk");
                Assert.Contains("ba", root);
                Assert.DoesNotContain("srctmp", root);
            }
            finally
            {
                // The node and the loop device are removed even when an assert fails, so the loop
                // device is freed on this machine.
                File.Delete(Receiver.HostPath("dev/sdb1"));
                Host("losetup -d " + loop);
            }
        }

        [Fact]
        public void UnreachableReceiverIsReported()
        {
            using (BaForm frm = Open())
            {
                // Changed only after the form is open, so the click's new telnet connection is the
                // one that fails.
                Common.IpAddress = Receiver.Unreachable;
                try
                {
                    List<string> boxes = Answer(() => Click(frm, "btnBaPatch"));
                    Assert.StartsWith("Telnet: Keine Telnet-Verbindung", Assert.Single(boxes));
                    // The cursor is back to default after the failure.
                    Assert.Equal(Cursors.Default, frm.Cursor);
                }
                finally
                {
                    Common.IpAddress = "127.0.0.1";
                }
            }
        }

        [Fact]
        public void BackupOfImageIsDownloaded()
        {
            string file = Path.Combine(_tmp, "img1.tar.gz");
            using (BaForm frm = Open())
            {
                Select(frm, "Img1");
                // No box is shown for a successful backup.
                Assert.Empty(Answer(() => Menu(frm, "mnuImageBackup").PerformClick(), file));
                byte[] data = File.ReadAllBytes(file);
                // The first two bytes are the gzip magic number, so a gzip archive arrived.
                Assert.Equal(new byte[] { 0x1f, 0x8b }, data.Take(2));
                // The archive made on the receiver is removed after the download.
                Assert.False(Exists("/media/sda1/UFS_Images/backup.tar.gz"));
            }
        }

        [Fact]
        public void SettingsCopyGoesToTheChosenImage()
        {
            using (BaForm frm = Open())
            {
                Select(frm, "Flash");
                Answer(() => Menu(frm, "mnuImageSettingsCopy").PerformClick(), (Action<Form>)(f =>
                {
                    // Only the other images are offered as targets: Flash, the source, is not.
                    Assert.Equal(new[] { "Img1" }, Find<ComboBox>(f, "cboTargetImage").Items.Cast<string>());
                    Find<Button>(f, "btnOk").PerformClick();
                }));
                Assert.True(Exists("/media/sda1/ba/ba/Img1/data/keys/SoftCam.Key"));
                Assert.True(Exists("/media/sda1/ba/ba/Img1/config"));
                // The config folder is copied, but not the bainit file.
                Assert.False(Exists("/media/sda1/ba/ba/Img1/config/bainit"));
            }
        }

        /// <summary>Settings backup and restore, as a round trip from flash into an image.</summary>
        [Fact]
        public void SettingsBackupRestoresIntoAnotherImage()
        {
            string file = Path.Combine(_tmp, "flash.sbk");
            Receiver.Shell("mkdir -p '/media/sda1/ba/ba/My Img/config' '/media/sda1/ba/ba/My Img/data/keys'");
            using (BaForm frm = Open())
            {
                Select(frm, "Flash");
                Assert.Empty(Answer(() => Menu(frm, "mnuImageSettingsBackup").PerformClick(), file));
                Assert.True(File.Exists(file));
                Select(frm, "Img1");
                Assert.Empty(Answer(() => Menu(frm, "mnuImageSettingsRestore").PerformClick(), file));
                Assert.True(Exists("/media/sda1/ba/ba/Img1/data/keys/SoftCam.Key"));
                // The restore brings the keys file but not emu.sh.
                Assert.False(Exists("/media/sda1/ba/ba/Img1/data/emu/emu.sh"));

                // An image whose name has a space, as the list shows it.
                Select(frm, "My Img");
                file = Path.Combine(_tmp, "my.sbk");
                // The backup works with the name as the list shows it, space included.
                Assert.Empty(Answer(() => Menu(frm, "mnuImageSettingsBackup").PerformClick(), file));
                Assert.True(File.Exists(file));
            }
        }

        [Fact]
        public void FlashcopyIsMadeOnce()
        {
            using (BaForm frm = Open())
            {
                Assert.True(Menu(frm, "mnuImageFlashcopy").Enabled);
                Assert.Empty(Answer(() => Menu(frm, "mnuImageFlashcopy").PerformClick()));
                Assert.Contains("Flashcopy", Names(frm));
                // Flashcopy turns off once a Flashcopy image exists, so it can be made only once.
                Assert.False(Menu(frm, "mnuImageFlashcopy").Enabled);
            }
        }
    }
}
