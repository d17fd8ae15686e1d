using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ELVELIA;
using Xunit;

namespace ELVELIA.Tests
{
    public class CommonTests
    {
        private static string SettingsFile
        {
            get { return Path.Combine(Application.StartupPath, "ELVELIA.ini"); }
        }

        /// <summary>Reads ELVELIA.ini again, as the next program start does.</summary>
        private static void ReloadSettings()
        {
            typeof(Common).GetMethod("LoadSettings", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        [Fact]
        public void SettingsStartWithDefaultsAndSurviveARestart()
        {
            try
            {
                File.Delete(SettingsFile);
                ReloadSettings();
                Assert.Equal("192.168.1.100", Common.IpAddress);
                Assert.Equal("root", Common.TelnetUsername);
                Assert.Equal("", Common.TelnetPassword);
                Assert.Equal("Deutsch", Common.Language);
                Assert.False(Common.MainFormMax);

                Common.IpAddress = "10.0.0.5";
                Common.FtpPassword = "geheim";
                // Macros keep their spaces.
                Common.TelnetFKeys[11] = "  ls -l ";
                Common.MainFormMax = true;
                Common.MainFormWidth = 1000;
                Common.ServerUrl = "http://127.0.0.1:8000";
                Common.SaveSettings();

                Common.IpAddress = Common.FtpPassword = Common.TelnetFKeys[11] = Common.ServerUrl = "";
                Common.MainFormMax = false;
                Common.MainFormWidth = 0;
                ReloadSettings();

                Assert.Equal("10.0.0.5", Common.IpAddress);
                Assert.Equal("geheim", Common.FtpPassword);
                Assert.Equal("  ls -l ", Common.TelnetFKeys[11]);
                Assert.True(Common.MainFormMax);
                Assert.Equal(1000, Common.MainFormWidth);
                Assert.Equal("http://127.0.0.1:8000", Common.ServerUrl);
            }
            finally
            {
                File.Delete(SettingsFile);
                ReloadSettings();
            }
        }

        [Fact]
        public void CommandOutputComesWithoutEchoAndPrompt()
        {
            Receiver.Start();
            TelnetConnection tn = Common.GetTelnetConnection();
            Assert.NotNull(tn);
            try
            {
                Assert.Equal(new[] { "one", "two" }, Common.GetTelnetResponseFromCommand(tn, "echo one; echo two"));
                // No output: one empty line, as callers read resp[0].
                Assert.Equal(new[] { "" }, Common.GetTelnetResponseFromCommand(tn, "true"));
                // A command line longer than the terminal is wide.
                string longText = new string('x', 150);
                Assert.Equal(new[] { longText }, Common.GetTelnetResponseFromCommand(tn, "echo " + longText));

                Assert.True(Common.TelnetFileExists(tn, "/proc/mtd"));
                Assert.False(Common.TelnetFileExists(tn, "/no such file"));
            }
            finally
            {
                tn.Disconnect();
            }
        }

        [Fact]
        public void BaInfoFindsTheUsbMountHoldingBa()
        {
            Receiver.Start();
            TelnetConnection tn = Common.GetTelnetConnection();
            string device, root, bootMenu;
            try
            {
                Common.GetBaInfo(tn, out device, out root, out bootMenu);
                Assert.Equal("", device + root + bootMenu);

                string mount = null;
                foreach (string line in Common.GetTelnetResponseFromCommand(tn, "cat /proc/mounts"))
                {
                    if (line.StartsWith("/dev/sd"))
                        mount = line.Split(' ')[1];
                }
                tn.SendAndWait("mkdir -p " + mount + "/ba && touch " + mount + "/ba/ba.sh", "[ELVELIA] # ");
                Common.GetBaInfo(tn, out device, out root, out bootMenu);
                Assert.StartsWith("/dev/sd", device);
                Assert.Equal(mount, root);
                Assert.Equal("Nicht installiert", bootMenu);

                tn.SendAndWait("mkdir " + mount + "/ba/baboot", "[ELVELIA] # ");
                Common.GetBaInfo(tn, out device, out root, out bootMenu);
                Assert.Equal("Installiert", bootMenu);
                tn.SendAndWait("rm -r " + mount + "/ba", "[ELVELIA] # ");
            }
            finally
            {
                tn.Disconnect();
            }
        }

        [Fact]
        public void FailedLoginSaysSoAndGivesNull()
        {
            Receiver.Start();
            int boxes = 0;
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Text == "Telnet")
                    {
                        boxes++;
                        f.Close();
                        break;
                    }
                }
            };
            try
            {
                // Nothing listens there.
                Common.IpAddress = "127.0.0.2";
                t.Start();
                Assert.Null(Common.GetTelnetConnection());
            }
            finally
            {
                t.Stop();
                Receiver.Start();
            }
            Assert.Equal(1, boxes);
        }

        [Fact]
        public void CrcIsCrc32OfAKnownVector()
        {
            Assert.Equal(0xCBF43926u, Common.CalculateCRC(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void SizeTextUsesTheLargestFittingUnit()
        {
            // df counts 1K blocks.
            Assert.Equal(string.Format("{0:0.#} GB", 6.8), Common.GetSizeText("7122948", true));
            Assert.Equal("1023 KB", Common.GetSizeText("1023", true));
            Assert.Equal("2 MB", Common.GetSizeText("2097152", false));
        }
    }
}
