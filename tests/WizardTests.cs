using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ELVELIA;
using ELVELIA.Wizard;
using Xunit;

namespace ELVELIA.Tests
{
    public class WizardTests
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>An install archive whose ba/ba.sh prints the given line.</summary>
        private static string MakeArchive(string scriptOutput)
        {
            string dir = Path.Combine(Path.GetTempPath(), "wiztest");
            Directory.CreateDirectory(Path.Combine(dir, "ba"));
            File.WriteAllText(Path.Combine(dir, "ba", "ba.sh"), "#!/bin/sh\necho \"" + scriptOutput + "\"\n");
            Process p = Process.Start("/bin/sh", "-c \"cd '" + dir + "' && chmod +x ba/ba.sh && tar czf ba.tar.gz ba\"");
            p.WaitForExit();
            return Path.Combine(dir, "ba.tar.gz");
        }

        [Fact]
        public void StickWaySkipsTheNetworkPagesAndBackReturnsToIntro()
        {
            Common.IpAddress = "127.0.0.1";
            using (BaWizzard frm = new BaWizzard("ba.tar.gz"))
            {
                frm.Show();
                Button back = Find<Button>(frm, "btnBack");
                Button next = Find<Button>(frm, "btnNext");
                WizardPage intro = Find<WizardPage>(frm, "wpIntro");
                Assert.True(intro.Visible);
                Assert.False(back.Enabled);
                Assert.True(next.Enabled);

                Find<RadioButton>(frm, "rbCopyToStick").Checked = true;
                next.PerformClick();
                // wpIntro_CloseFromNext sends the stick way past the network pages.
                Assert.True(Find<WizardPage>(frm, "wpLocalDevices").Visible);
                Assert.False(Find<WizardPage>(frm, "wpFtpDevices").Visible);
                Assert.False(intro.Visible);
                Assert.True(back.Enabled);
                // No stick chosen yet.
                Assert.False(next.Enabled);

                back.PerformClick();
                Assert.True(intro.Visible);
                Assert.False(back.Enabled);
                Assert.True(next.Enabled);

                Find<Button>(frm, "btnCancel").PerformClick();
                Assert.Equal(DialogResult.Cancel, frm.DialogResult);
                Assert.False(frm.Visible);
            }
        }

        [Theory]
        [InlineData("Installation finished", "wpInstallOk")]
        [InlineData("mount failed", "wpError")]
        public void NetworkInstallEndsOnTheResultPageAndFinishCloses(string scriptOutput, string resultPage)
        {
            Receiver.Start();
            using (BaWizzard frm = new BaWizzard(MakeArchive(scriptOutput)))
            {
                frm.Show();
                Button back = Find<Button>(frm, "btnBack");
                Button next = Find<Button>(frm, "btnNext");
                next.PerformClick();
                Assert.True(Find<WizardPage>(frm, "wpFtpDevices").Visible);

                // Next waits for the receiver's USB stick to be chosen.
                Assert.False(next.Enabled);
                Find<ListView>(frm, "lvBoxDevices").Items[0].Selected = true;
                next.PerformClick();

                // Uploaded, unpacked and run; wpFtpCopyInstall then moves on with NextTo.
                Assert.True(Find<WizardPage>(frm, resultPage).Visible);
                Assert.False(Find<WizardPage>(frm, "wpFtpCopyInstall").Visible);
                Assert.False(back.Enabled);
                Assert.True(next.Enabled);
                if (resultPage == "wpError")
                    Assert.Contains(scriptOutput, Find<TextBox>(frm, "txtErrMsg").Text);

                next.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.False(frm.Visible);
            }
        }
    }
}
