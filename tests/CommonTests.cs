/*
 * Tests the static Common helpers: settings loading, telnet command output and file checks against
 * the receiver, the message shown on a failed login, the CRC and the size text. The private
 * LoadSettings is called by reflection through Dialogs.Call, and the failed login's message box is
 * answered and captured by Dialogs.Answer. Tests that touch the settings file or the login restore
 * state in finally blocks, by deleting the file and reloading or by starting the receiver again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class CommonTests
    {
        private static string SettingsFile
        {
            // The settings file sits beside the running executable, so it is shared with any other
            // code run from there.
            get { return Path.Combine(Application.StartupPath, "ELVELIA.ini"); }
        }

        [Fact]
        public void SettingsStartWithDefaultsWithoutASettingsFile()
        {
            try
            {
                // Deleting first makes LoadSettings find no file and fall back to its defaults.
                File.Delete(SettingsFile);
                Call(typeof(Common), "LoadSettings");
                Assert.Equal("192.168.1.100", Common.IpAddress);
                Assert.Equal("root", Common.TelnetUsername);
                Assert.Equal("", Common.TelnetPassword);
                Assert.Equal("Deutsch", Common.Language);
                Assert.False(Common.MainFormMax);
            }
            finally
            {
                // Runs even when an assert fails, so later tests start from defaults.
                File.Delete(SettingsFile);
                Call(typeof(Common), "LoadSettings");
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
                // Disconnecting in finally keeps a failed assert from leaving the telnet session
                // open.
                tn.Disconnect();
            }
        }

        /// <summary>A login the receiver refuses: a message, no connection (after the 30 s wait).</summary>
        [Fact]
        public void FailedLoginSaysSoAndGivesNull()
        {
            Receiver.Start();
            try
            {
                Common.TelnetUsername = "nobody";
                Common.TelnetPassword = "wrong";
                // With no answers given, Answer clicks the box's first button and returns it as
                // "caption: text".
                List<string> boxes = Answer(() => Assert.Null(Common.GetTelnetConnection()));
                Assert.Equal(new[] { "Telnet: Keine Telnet-Verbindung zum Receiver (127.0.0.1)!\n\nBitte IP-Adresse, Benutzername und Passwort prüfen." }, boxes);
            }
            finally
            {
                // Starting the receiver again runs even if the asserts failed.
                Receiver.Start();
            }
        }

        [Fact]
        public void CrcIsCrc32OfAKnownVector()
        {
            // 0xCBF43926 is the standard CRC-32 check value for the ASCII bytes "123456789".
            Assert.Equal(0xCBF43926u, Common.CalculateCRC(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void SizeTextUsesTheLargestFittingUnit()
        {
            // df counts 1K blocks.
            Assert.Equal(string.Format("{0:0.#} GB", 6.8), Common.GetSizeText("7122948", true));
            // 7122948 KB / 1024 / 1024 ≈ 6.79, shown as 6.8 GB with the 0.# format, while 1023 KB
            // stays below 1024 and keeps KB.
            Assert.Equal("1023 KB", Common.GetSizeText("1023", true));
            // With false the number is read as bytes: 2097152 / 1024 / 1024 = 2 MB.
            Assert.Equal("2 MB", Common.GetSizeText("2097152", false));
        }
    }
}
