using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ELVELIA;
using ELVELIA.Wizard;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class WizardTests
    {
        [Fact]
        public void StickWaySkipsTheNetworkPagesAndBackReturnsToIntro()
        {
            // Set explicitly because an earlier test may have left the unreachable address in the
            // shared setting.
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

        /// <summary>
        /// The address entered on the intro page is the one connected to. When the receiver is
        /// unreachable as an install page opens, Back and Cancel come back.
        /// </summary>
        [Fact]
        public void EnteredAddressIsTakenAndAnUnreachableReceiverLetsTheUserGoBack()
        {
            Receiver.Start();
            // The setting is made unreachable before the wizard exists. Answer then returning no
            // boxes at the first Next shows that the address typed on the intro page, not the
            // setting, was used to load the device list.
            Common.IpAddress = Receiver.Unreachable;
            try
            {
                using (BaWizzard frm = new BaWizzard(Path.Combine(Application.StartupPath, "barry-allen-current.tar.gz")))
                {
                    frm.Show();
                    Button back = Find<Button>(frm, "btnBack");
                    Button next = Find<Button>(frm, "btnNext");
                    Button cancel = Find<Button>(frm, "btnCancel");
                    Find<TextBox>(frm, "txtIpAddress").Text = "127.0.0.1";
                    Assert.Empty(Answer(() => next.PerformClick()));
                    ListView devices = Find<ListView>(frm, "lvBoxDevices");
                    Assert.NotEmpty(devices.Items);
                    devices.Items[0].Selected = true;

                    // Made unreachable only after the device list has loaded, so that just the
                    // install page's connection fails. The single box is that failure's Telnet
                    // message.
                    Common.IpAddress = Receiver.Unreachable;
                    List<string> boxes = Answer(() => next.PerformClick());
                    Assert.StartsWith("Telnet: Keine Telnet-Verbindung", Assert.Single(boxes));
                    Assert.True(Find<WizardPage>(frm, "wpFtpCopyInstall").Visible);
                    // After a failed connection the user must not be stuck, so Back and Cancel
                    // stay enabled on the install page.
                    Assert.True(back.Enabled);
                    Assert.True(cancel.Enabled);
                    back.PerformClick();
                    Assert.True(Find<WizardPage>(frm, "wpFtpDevices").Visible);
                    Assert.True(next.Enabled);

                    // The stick's install page.
                    Assert.Single(Answer(() => Call(frm, "wpStickInstall_ShowFromNext", frm, EventArgs.Empty)));
                    Assert.True(back.Enabled);
                    Assert.True(cancel.Enabled);
                }
            }
            finally
            {
                Common.IpAddress = "127.0.0.1";
            }
        }

        /// <summary>
        /// The stand-in's install archive, written beside the program: its ba.sh installs BA on
        /// the receiver's USB disk, and fails when that disk is read-only.
        /// </summary>
        [Theory]
        [InlineData("rw", "wpInstallOk")]
        [InlineData("ro", "wpError")]
        public void NetworkInstallEndsOnTheResultPageAndFinishCloses(string disk, string resultPage)
        {
            Receiver.Start();
            // "ro" makes the disk read-only, so ba.sh fails and the wizard shows wpError. "rw"
            // lets it install and reach wpInstallOk.
            Receiver.Shell("mount -o remount," + disk + " /media/sda1");
            try
            {
                using (BaWizzard frm = new BaWizzard(Path.Combine(Application.StartupPath, "barry-allen-current.tar.gz")))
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
                    // On the result page the install has already run, so Back is disabled and Next
                    // acts as Finish.
                    Assert.False(back.Enabled);
                    Assert.True(next.Enabled);
                    if (resultPage == "wpError")
                        Assert.Contains("Read-only file system", Find<TextBox>(frm, "txtErrMsg").Text);
                    else
                        Assert.Equal("0", Receiver.Shell("test -x /media/sda1/ba/ba.sh; echo $?")[0]);

                    next.PerformClick();
                    Assert.Equal(DialogResult.OK, frm.DialogResult);
                    Assert.False(frm.Visible);
                }
            }
            finally
            {
                // Runs even after a failed test, so the next case starts with a writable disk and
                // no installed BA, upload or log left behind.
                Receiver.Shell("mount -o remount,rw /media/sda1; rm -rf /media/sda1/ba /tmp/ba /tmp/ba.log");
            }
        }
    }
}
