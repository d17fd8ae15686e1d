/*
 * Tests the main window and the actions behind its buttons and keys against the receiver that
 * Receiver.Start or Receiver.Restart brings up. OpenMain starts the receiver and builds and shows
 * MainForm. From there, Click and the Dialogs helpers press buttons, call private handlers by
 * name, read private fields, and answer the message boxes and dialogs that appear, returning the
 * texts shown. Several tests change shared state — values in Common, the receiver's partitions or
 * processes, or files beside the program — and restore it in finally blocks, restarting the
 * receiver where its flash or processes were touched. Because the tests share this state, each one
 * must leave it as it found it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Application.StartupPath, where these tests expect the program's ini, log, language and
        /// backup files.
        /// </summary>
        private static string Dir { get { return Application.StartupPath; } }

        /// <summary>The main window as the program opens it, against the stand-in.</summary>
        private static MainForm OpenMain()
        {
            Receiver.Start();
            MainForm frm = new MainForm();
            frm.Show();
            return frm;
        }

        private static void Click(MainForm frm, string button)
        {
            Find<Button>(frm, button).PerformClick();
        }

        [Fact]
        public void StartOpensEightTabsWithTheSavedLayoutAndWritesTheLog()
        {
            // Saved bounds for a normal, not maximized, window; the form must open with exactly
            // these bounds.
            Common.MainFormMax = false;
            Common.MainFormLeft = 40;
            Common.MainFormTop = 30;
            Common.MainFormWidth = 900;
            Common.MainFormHeight = 650;
            using (MainForm frm = OpenMain())
            {
                TabControl tabs = Find<TabControl>(frm, "tabControl1");
                Assert.Equal(8, tabs.TabPages.Count);
                Assert.Equal(new Rectangle(40, 30, 900, 650), frm.Bounds);
                // Each tab form is hosted in its page and fills it.
                foreach (string tab in new[] { "tabBA", "tabFlash", "tabFTP", "tabTelnet", "tabSysInfo", "tabExperts" })
                {
                    TabPage page = Find<TabPage>(frm, tab);
                    // Single fails if a page hosts no form or more than one, and the width check
                    // shows that the hosted form fills the page.
                    Form hosted = page.Controls.OfType<Form>().Single();
                    Assert.Equal(page.Width, hosted.Width);
                }
            }
            // The log beside the program must hold the start and initial-resize entries written
            // while the window was opening.
            string log = File.ReadAllText(Path.Combine(Dir, "ELVELIA.log"));
            Assert.Contains("MAIN: App starting", log);
            Assert.Contains("MAIN: Initial Resize", log);
        }

        [Fact]
        public void SettingsEditedInTheTabAreBackAfterARestart()
        {
            // The finally block deletes the ini and reloads the settings, so later tests do not
            // see the values saved here.
            string ini = Path.Combine(Dir, "ELVELIA.ini");
            try
            {
                using (MainForm frm = OpenMain())
                {
                    // The gateway is given with spaces around it and must come back trimmed, while
                    // the F3 command must keep its leading space.
                    Find<TextBox>(frm, "txtGateway").Text = " 127.0.0.254 ";
                    Find<TextBox>(frm, "txtTelnetF3").Text = " ls -l";
                    // Leaving the field, as the focus moving on does.
                    Call(Find<TextBox>(frm, "txtTelnetF3"), "OnLeave", EventArgs.Empty);
                    // The bounds set before closing are what the close saves; the width check
                    // below shows that they reached the ini.
                    frm.SetBounds(50, 60, 820, 640);
                    frm.Close();
                }
                Assert.Contains("MainFormWidth=\"820\"", File.ReadAllText(ini));

                // Clearing the values in memory before LoadSettings proves that they are read back
                // from the file and not left over.
                Common.Gateway = Common.TelnetFKeys[2] = "";
                Call(typeof(Common), "LoadSettings");
                using (MainForm frm = OpenMain())
                {
                    Assert.Equal("127.0.0.254", Find<TextBox>(frm, "txtGateway").Text);
                    Assert.Equal(" ls -l", Find<TextBox>(frm, "txtTelnetF3").Text);
                    Assert.Equal(new Rectangle(50, 60, 820, 640), frm.Bounds);
                }
            }
            finally
            {
                File.Delete(ini);
                Call(typeof(Common), "LoadSettings");
                Receiver.Start();
            }
        }

        [Fact]
        public void ConnectionTestReportsAllFourChecks()
        {
            using (MainForm frm = OpenMain())
            {
                // Answer with no replies only collects the result box; all four checks must report
                // OK against the local receiver.
                List<string> boxes = Answer(() => Click(frm, "btnCheckConnection"));
                Assert.Equal(new[] { "Netzwerktest: Ergebnisse der Netzwerkprüfung:\n\nPing zum Receiver:\tOK\n" +
                    "Telnet Connect:\tOK\nFTP Connect:\tOK\nFTP Login:\tOK" }, boxes);
            }
        }

        /// <summary>After an IP change the telnet and FTP tabs connect anew once, not at each visit.</summary>
        [Fact]
        public void IpChangeReconnectsEachTabOnce()
        {
            using (MainForm frm = OpenMain())
            {
                TabControl tabs = Find<TabControl>(frm, "tabControl1");
                TextBox ip = Find<TextBox>(frm, "txtIpAddress");
                object ftpForm = Field(frm, "_frmFtp");
                object term = Field(Field(frm, "_frmTelnet"), "teTerm");
                // Visiting both tabs once makes them connect, which gives first connections to
                // compare against later.
                tabs.SelectedTab = Find<TabPage>(frm, "tabTelnet");
                tabs.SelectedTab = Find<TabPage>(frm, "tabFTP");
                tabs.SelectedTab = Find<TabPage>(frm, "tabConfig");
                // These are the connections in use before the IP change.
                object ftp = Field(ftpForm, "_ftp"), tn = Field(term, "_tn");
                // Changed, and back to the receiver's address.
                ip.Text = "receiver";
                Call(ip, "OnLeave", EventArgs.Empty);
                ip.Text = "127.0.0.1";
                Call(ip, "OnLeave", EventArgs.Empty);
                // seen holds the telnet and FTP connections from two rounds of tab visits. The
                // first round must differ from the old connections, and the second round must
                // return the very same objects as the first.
                object[] seen = new object[4];
                for (int i = 0; i < 2; i++)
                {
                    tabs.SelectedTab = Find<TabPage>(frm, "tabTelnet");
                    tabs.SelectedTab = Find<TabPage>(frm, "tabFTP");
                    tabs.SelectedTab = Find<TabPage>(frm, "tabConfig");
                    seen[2 * i] = Field(term, "_tn");
                    seen[2 * i + 1] = Field(ftpForm, "_ftp");
                }
                Assert.NotSame(tn, seen[0]);
                Assert.NotSame(ftp, seen[1]);
                Assert.Same(seen[0], seen[2]);
                Assert.Same(seen[1], seen[3]);
            }
        }

        [Fact]
        public void RebootRestartsTheReceiver()
        {
            using (MainForm frm = OpenMain())
            {
                // A marker file in /tmp tells a rebooted receiver apart from one that never went
                // down.
                TelnetConnection tn = Common.GetTelnetConnection();
                tn.SendAndWait("touch /tmp/before-reboot", "[ELVELIA] # ");
                tn.Disconnect();
                Click(frm, "btnReboot");
            }
            // Back on its port with a fresh /tmp.
            bool rebooted = false;
            // Up to 60 tries 300 ms apart, about 18 seconds in all; a refused port means the
            // receiver is not back yet, and the loop moves on to the next try.
            for (int i = 0; i < 60 && !rebooted; i++)
            {
                System.Threading.Thread.Sleep(300);
                try
                {
                    using (new TcpClient("127.0.0.1", 23)) { }
                }
                catch (SocketException)
                {
                    continue;
                }
                TelnetConnection tn = Common.GetTelnetConnection();
                // The marker being gone proves the reboot; while it still exists, the loop keeps
                // waiting.
                rebooted = !Common.TelnetFileExists(tn, "/tmp/before-reboot");
                tn.Disconnect();
            }
            Assert.True(rebooted);
        }

        [Fact]
        public void LanguageBoxRelabelsTheTabsFormsAndBack()
        {
            // The language files belong beside the program, here the test host.
            List<string> copied = new List<string>();
            // Only files that are not already present are copied, and only those copies are
            // deleted afterwards.
            foreach (string name in new[] { "Lng_Deutsch.ini", "Lng_English.ini" })
            {
                if (!File.Exists(Path.Combine(Dir, name)))
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Dir, name));
                    copied.Add(Path.Combine(Dir, name));
                }
            }
            try
            {
                using (MainForm frm = OpenMain())
                {
                    ComboBox cbo = Find<ComboBox>(frm, "cboLanguage");
                    // Setting SelectedItem alone must switch the labels; nothing else is done
                    // before the checks.
                    cbo.SelectedItem = "English";
                    Assert.Equal("Settings", Find<TabPage>(frm, "tabConfig").Text);
                    Assert.Equal("      Refresh", Find<Button>(frm, "btnBaRefresh").Text);
                    Assert.Equal("Flash!", Find<Button>(frm, "btnDoFlash").Text);
                    Assert.Equal("Mounted devices", Find<GroupBox>(frm, "grpMountedDevs").Text);
                    Assert.Equal("Mount", Find<Button>(frm, "btnMount").Text);
                    // A control without a key keeps its text.
                    Assert.Equal("127.0.0.1", Find<TextBox>(frm, "txtIpAddress").Text);
                    // Messages and dialogs too, line breaks written as \n in the file.
                    Assert.Equal(new[] { "Network test: Network test results:\n\nPing to receiver:\tOK\n" +
                        "Telnet connect:\tOK\nFTP connect:\tOK\nFTP login:\tOK" }, Answer(() => Click(frm, "btnCheckConnection")));
                    // A dialog built after the switch must show the English text as well.
                    using (PartitionForm dlg = new PartitionForm("/dev/sda", 1000, new List<string>()))
                        Assert.Equal("Number of partitions:", Find<Label>(dlg, "lblPartitionCount").Text);

                    cbo.SelectedItem = "Deutsch";
                    Assert.Equal("Einstellungen", Find<TabPage>(frm, "tabConfig").Text);
                    Assert.Equal("Mounten", Find<Button>(frm, "btnMount").Text);
                }
                // Every key that the code reads by name is in both files.
                foreach (string name in new[] { "Lng_Deutsch.ini", "Lng_English.ini" })
                {
                    // Scans every .cs file under src for GetLanguageText calls whose first two
                    // arguments are string literals, the section and the key. Each pair must read
                    // as non-null from both language files; calls without literal arguments do not
                    // match the pattern.
                    IniFile lng = new IniFile();
                    lng.LoadIni(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name));
                    foreach (string file in Directory.GetFiles(Path.Combine(Receiver.RepoDir, "src"), "*.cs", SearchOption.AllDirectories))
                        foreach (Match m in Regex.Matches(File.ReadAllText(file), @"GetLanguageText\(\s*""(\w+)"",\s*""(\w+)"""))
                            Assert.True(lng.ReadString(m.Groups[1].Value, m.Groups[2].Value, null) != null, name + " lacks " + m.Value);
                }
            }
            finally
            {
                foreach (string lng in copied)
                    File.Delete(lng);
                // Puts the program back on German, the language that the other tests' expected
                // texts use.
                Common.Language = "Deutsch";
                Common.LoadLanguage();
            }
        }

        /// <summary>
        /// Ctrl+F12 in the main window, answered in the InputForm by typing answer and pressing
        /// button; returns the text the dialog first showed.
        /// </summary>
        private static string CtrlF12(MainForm main, string answer, string button)
        {
            string shown = null;
            // The key handler is called directly with Ctrl+F12. The callback records the input
            // box's first text, then types the answer and presses the given button.
            Answer(() => Call(main, "MainForm_KeyDown", main, new KeyEventArgs(Keys.Control | Keys.F12)), (Action<Form>)(f =>
            {
                shown = Find<TextBox>(f, "txtInput").Text;
                Find<TextBox>(f, "txtInput").Text = answer;
                Find<Button>(f, button).PerformClick();
            }));
            return shown;
        }

        [Fact]
        public void DownloadServerUrlIsTakenOnOkOnly()
        {
            string saved = Common.ServerUrl;
            try
            {
                using (MainForm main = new MainForm())
                {
                    Common.ServerUrl = "http://old.example/";
                    // The surrounding spaces of the answer are trimmed when it is taken on OK.
                    Assert.Equal("http://old.example/", CtrlF12(main, " http://127.0.0.1:8000/ ", "btnOk"));
                    Assert.Equal("http://127.0.0.1:8000/", Common.ServerUrl);

                    // Cancel leaves ServerUrl unchanged; the dialog still opened showing the
                    // current value.
                    Assert.Equal("http://127.0.0.1:8000/", CtrlF12(main, "http://other.example/", "btnCancel"));
                    Assert.Equal("http://127.0.0.1:8000/", Common.ServerUrl);
                }
            }
            finally
            {
                Common.ServerUrl = saved;
            }
        }

        [Fact]
        public void CtrlF11WritesABootConfigImageForTheMac()
        {
            // The image is written beside the program and deleted as soon as it has been read.
            string img = Path.Combine(Dir, "btcf.img");
            byte[] data;
            using (MainForm frm = new MainForm())
            {
                // The reply to the prompt is the MAC that goes into the configuration.
                List<string> boxes = Answer(() => Call(frm, "MainForm_KeyDown", frm, new KeyEventArgs(Keys.Control | Keys.F11)),
                    "00:1d:ec:12:34:56");
                Assert.Equal(new[] { "Bootloaderconfig: btcf.img created!" }, boxes);
                data = File.ReadAllBytes(img);
                File.Delete(img);

                // BinToImage: "MARU", the date, the 4-char name; the data; the CRC of the data.
                Assert.Equal(16 + 0x10000 + 4, data.Length);
                Assert.Equal("MARU" + DateTime.Today.ToString("yyyyMMdd") + "btcf", Encoding.ASCII.GetString(data, 0, 16));
                // The expected length is 16 + 65536 + 4 = 65556 bytes. The partition is copied out
                // to check the trailing CRC and to hand to GetBlConfig.
                byte[] part = new byte[0x10000];
                Array.Copy(data, 16, part, 0, part.Length);
                Assert.Equal(Common.CalculateCRC(part), BitConverter.ToUInt32(data, 16 + 0x10000));
                // The partition: the CRC of the environment, then the environment.
                Assert.Equal(Common.CalculateCRC(data.Skip(20).Take(0x10000 - 4).ToArray()), BitConverter.ToUInt32(data, 16));
                // The first entry is compared with its trailing newline, which is part of the
                // returned text.
                string[] cfg = (string[])Call(frm, "GetBlConfig", part);
                Assert.Equal("boot_param_version=9\n", cfg[0]);
                Assert.Contains("ethaddr=00:1d:ec:12:34:56", cfg);
            }
        }

        [Fact]
        public void BlConfigIsEmptyWithoutTwoZerosAfterTheCrc()
        {
            using (MainForm frm = new MainForm())
            {
                // The first four bytes, CRC!, take the CRC's place, and a=1 is followed by only
                // one zero. The result must therefore be a single empty string, not the a=1 entry.
                Assert.Equal(new[] { "" }, Call(frm, "GetBlConfig", Encoding.ASCII.GetBytes("CRC!a=1\0")));
            }
        }

        [Fact]
        public void InstallFtpServerStartsItAndAddsItToStartSh()
        {
            // The receiver is started without its FTP server, so the install has work to do.
            Receiver.Restart("--no-ftp");
            List<string> boxes;
            MainForm main = null;
            // The FTP tab cannot connect yet.
            Answer(() => main = OpenMain());
            // main is assigned inside Answer so that the boxes raised while the window opens are
            // answered.
            using (MainForm frm = main)
            {
                boxes = Answer(() => Click(frm, "btnInstallFtp"));
            }
            Assert.Equal(new[] { "FTP-Server: FTP server was succesfully installed." }, boxes);
            // The server lines must follow lircd's line in start.sh, after a blank line and a
            // heading comment.
            Assert.Contains("lircd &\n\n# FTP Server\n/data/bin/proftpd -c /data/bin/proftpd.conf &\n",
                File.ReadAllText(Receiver.HostPath("config/start.sh")));
            // A connection that now succeeds shows that the server is running.
            FtpConnection ftp = Common.GetFtpConnection();
            Assert.NotNull(ftp);
            ftp.Close();
        }

        [Fact]
        public void Install2ndBootloaderFlashesBothPartitions()
        {
            string mtd8 = Receiver.HostPath("dev/mtd8"), mtd9 = Receiver.HostPath("dev/mtd9");
            using (MainForm frm = OpenMain())
            {
                // Both partitions are saved first and written back in finally, so later tests see
                // the receiver's original contents.
                byte[] cfg = File.ReadAllBytes(mtd8), bin = File.ReadAllBytes(mtd9);
                try
                {
                    Assert.Equal(new[] { "2nd Bootloader: 2nd Bootloader installed successfully!" },
                        Answer(() => Click(frm, "btnBl2Install")));
                    Assert.True(File.ReadAllBytes(mtd9).All(b => b == 0));
                    // Offset 4 skips the CRC at the start of the environment, and 22 is the length
                    // of bootcmd=bootm a0040000.
                    Assert.Equal("bootcmd=bootm a0040000", Encoding.ASCII.GetString(File.ReadAllBytes(mtd8), 4, 22));
                }
                finally
                {
                    File.WriteAllBytes(mtd8, cfg);
                    File.WriteAllBytes(mtd9, bin);
                }
            }
        }

        [Fact]
        public void InstallExtendedBootloaderInStandby()
        {
            // The install is exercised with the receiver started in standby.
            Receiver.Restart("--standby");
            try
            {
                using (MainForm frm = OpenMain())
                {
                    // The button is hidden in the designer.
                    List<string> boxes = Answer(() => Call(frm, "btnBlInstall_Click", frm, EventArgs.Empty), "Yes");
                    // Two boxes are shown, and the second one must be the success message.
                    Assert.Equal(2, boxes.Count);
                    Assert.StartsWith("Bootloader: The bootloader has been installed.", boxes[1]);
                }
            }
            finally
            {
                // Restarts the receiver with no options for the other tests.
                Receiver.Restart("");
            }
        }

        [Fact]
        public void FlashBackupWritesImagesOrBinAndKim()
        {
            string cwd = Directory.GetCurrentDirectory();
            string name = Path.Combine(Dir, "flash-backup");
            try
            {
                using (MainForm frm = OpenMain())
                {
                    // .img per partition, in the folder the dialog shows first (the program's).
                    Assert.Equal("Flash backup: Backup files saved.", Answer(() => Click(frm, "btnFlashBackup"), "No", "OK", "flash-backup").Last());
                    // Each code is the mtd number, the file name part, then the four-character
                    // header name. For example, 1kernel.ker means mtd1, flash-backup-kernel.img
                    // and the header name .ker.
                    foreach (string p in new[] { "1kernel.ker", "2configconf", "3rootroot", "4app.app", "6data.dat" })
                    {
                        byte[] img = File.ReadAllBytes(name + "-" + p.Substring(1, p.Length - 5) + ".img");
                        byte[] mtd = File.ReadAllBytes(Receiver.HostPath("dev/mtd" + p[0]));
                        Assert.Equal("MARU" + DateTime.Today.ToString("yyyyMMdd") + p.Substring(p.Length - 4), Encoding.ASCII.GetString(img, 0, 16));
                        // The body between the 16-byte header and the 4-byte CRC must equal the
                        // partition.
                        Assert.Equal(mtd, img.Skip(16).Take(img.Length - 20).ToArray());
                    }
                    // Yes chooses a single .bin with a .kim beside it.
                    Assert.Equal("Flash backup: Backup files saved.", Answer(() => Click(frm, "btnFlashBackup"), "Yes", "OK", "flash-backup").Last());
                }
                // All but btcf, whose boot lines go into the .kim.
                byte[] flash = { };
                foreach (int n in new[] { 1, 2, 3, 4, 5, 6, 8, 9 })
                    flash = flash.Concat(File.ReadAllBytes(Receiver.HostPath("dev/mtd" + n))).ToArray();
                // The .bin must be the listed partitions back to back, in that order.
                Assert.Equal(flash, File.ReadAllBytes(name + ".bin"));
                string kim = File.ReadAllText(name + ".kim");
                Assert.Contains("binfile=flash-backup.bin", kim);
                Assert.Contains("bootargs=\"console=ttyAS0,115200 root=/dev/mtdblock3 mem=38m", kim);
                Assert.Contains("bootcmd=\"bootm a0040000\"", kim);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
                // Removes every file with the backup prefix, whichever of the two kinds were
                // written.
                foreach (string f in Directory.GetFiles(Dir, "flash-backup*"))
                    File.Delete(f);
                // The .kim backup stopped enigma2.
                Receiver.Restart("");
            }
        }

        [Fact]
        public void InfoTabPlaysTheIntroAndScrollsWhileSelected()
        {
            using (MainForm frm = OpenMain())
            {
                TabControl tabs = Find<TabControl>(frm, "tabControl1");
                Control pic = Find<PictureBox>(frm, "picAbout");
                Timer scroll = (Timer)Field(frm, "tmrScroll");
                // Selecting the info tab must start the sound and the scroll timer.
                tabs.SelectedTab = Find<TabPage>(frm, "tabAbout");
                System.Media.SoundPlayer sp = (System.Media.SoundPlayer)Field(frm, "_sp");
                // The player's stream has the same length as the embedded intro.wav, tying the
                // sound that plays to that resource.
                Assert.Equal(Assembly.GetAssembly(typeof(MainForm)).GetManifestResourceStream("ELVELIA.intro.wav").Length, sp.Stream.Length);
                Assert.True(scroll.Enabled);
                int top = pic.Top;
                // About half a second of pumped messages lets the timer tick and move the picture
                // up.
                for (int i = 0; i < 20; i++)
                {
                    System.Threading.Thread.Sleep(25);
                    Application.DoEvents();
                }
                Assert.True(pic.Top < top);

                tabs.SelectedTab = Find<TabPage>(frm, "tabConfig");
                Assert.False(scroll.Enabled);
                // Leaving the tab must disable the timer and set the player's stopped field.
                Assert.True((bool)Field(sp, "stopped"));
            }
        }

        [Fact]
        public void UnhandledErrorOpensAppErrorWithReportAndClipboard()
        {
            Exception ex;
            try
            {
                // The exception is thrown and caught so that it carries a stack trace naming this
                // test, which the report is checked for below.
                throw new InvalidOperationException("test failure");
            }
            catch (Exception e)
            {
                ex = e;
            }
            string report = null;
            List<string> boxes = null;
            using (MainForm main = new MainForm())
            {
                Type program = typeof(MainForm).Assembly.GetType("ELVELIA.Program");
                // The program's static main-form field is set to this window, so the handler acts
                // on it.
                program.GetField("_frmMain", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, main);
                // A callback answers the error dialog: it reads the report, presses the clipboard
                // button and closes the dialog. The box from the clipboard step is collected on
                // its own.
                Answer(() => Call(program, "Application_ThreadException", null, new System.Threading.ThreadExceptionEventArgs(ex)), (Action<Form>)(f =>
                {
                    report = Find<TextBox>(f, "txtError").Text;
                    boxes = Answer(() => Find<Button>(f, "btnClipboard").PerformClick());
                    Find<Button>(f, "btnClose").PerformClick();
                }));
                // Program ends the application: this takes the quit message its Application.Exit left.
                Application.DoEvents();
                Assert.True(main.IsDisposed);
            }
            // The report starts with the message, followed by the application version, and must
            // also contain the stack trace and the log.
            Assert.StartsWith("test failure\r\n\r\nApplication version: ", report);
            Assert.Contains("UnhandledErrorOpensAppErrorWithReportAndClipboard", report);
            Assert.Contains("MAIN: App starting", report);
            Assert.Equal(report, Clipboard.GetText());
            Assert.Equal(new[] { "Anwendungsfehler: Die Fehlermeldung wurde in die Zwischenablage kopiert!" }, boxes);
        }
    }
}
