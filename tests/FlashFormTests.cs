using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ELVELIA;
using Xunit;

namespace ELVELIA.Tests
{
    /// <summary>Answers the modal dialogs a job opens (tests of T3's jobs).</summary>
    internal static class Dialogs
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs act while a timer hands each modal dialog to answer: a message box with its text,
        /// closed with the button answer names (or closed when none has that text); any other
        /// dialog with null, for answer to handle. Returns the message box texts.
        /// </summary>
        public static List<string> Run(Action act, Func<Form, string, string> answer)
        {
            List<string> texts = new List<string>();
            Timer t = new Timer();
            t.Interval = 200;
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                if (f == null)
                    return;
                string text = null;
                if (f.GetType().Name == "MessageBoxForm")
                    texts.Add(text = (string)f.GetType().GetField("msgbox_text", Hidden).GetValue(f));
                string button = answer(f, text);
                if (text != null)
                {
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(c => c.Text == button);
                    if (b != null)
                        b.PerformClick();
                    else
                        f.Close();
                }
            };
            t.Start();
            try
            {
                act();
            }
            finally
            {
                t.Stop();
                t.Dispose();
            }
            return texts;
        }

        /// <summary>Chooses the file in an open file dialog (Mono's own dialog form).</summary>
        public static void ChooseFile(Form dialog, string path)
        {
            object dlg = dialog.GetType().GetField("owner", Hidden).GetValue(dialog);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Hidden).GetValue(dlg)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Hidden).GetValue(dlg)).PerformClick();
        }
    }

    public class FlashFormTests
    {
        private static string Root
        {
            get { return Path.Combine(Environment.GetEnvironmentVariable("RECEIVER_STATE") ?? "/tmp/elvelia-receiver", "root"); }
        }

        private static void Shell(string cmd)
        {
            TelnetConnection tn = Common.GetTelnetConnection();
            Common.GetTelnetResponseFromCommand(tn, cmd);
            tn.Disconnect();
        }

        /// <summary>The boot environment in /dev/mtd7: CRC, then key=value pairs.</summary>
        private static string[] BootEnv()
        {
            byte[] env = File.ReadAllBytes(Path.Combine(Root, "dev", "mtd7"));
            return Encoding.ASCII.GetString(env, 4, 65532).Split('\0');
        }

        /// <summary>Writes image.bin of the given size and a .kim naming it; returns the .kim.</summary>
        private static string MakeImage(string dir, int size, out byte[] data)
        {
            Directory.CreateDirectory(dir);
            data = new byte[size];
            for (int i = 0; i < size; i++)
                data[i] = (byte)(i / 4099);
            File.WriteAllBytes(Path.Combine(dir, "image.bin"), data);
            string kim = Path.Combine(dir, "test.kim");
            File.WriteAllText(kim, "[Image]\r\ndesc=Testimage\r\nbinfile=image.bin\r\n" +
                "bootargs=\"console=ttyAS0,115200 ip={IP}:{SERVERIP}:{GATEWAY}:255.255.255.0 ethaddr={MAC} 'x'\"\r\n" +
                "bootcmd=\"bootm a0040000; run x\"\r\n");
            return kim;
        }

        /// <summary>Chooses the .kim with the browse button, then flashes; returns the boxes shown.</summary>
        private static List<string> Flash(FlashForm frm, string kim, bool flash)
        {
            return Dialogs.Run(delegate
            {
                Dialogs.Find<Button>(frm, "btnImageBrowse").PerformClick();
                if (flash)
                    Dialogs.Find<Button>(frm, "btnDoFlash").PerformClick();
            }, delegate (Form f, string text)
            {
                if (text == null)
                    Dialogs.ChooseFile(f, kim);
                return "OK";
            });
        }

        /// <summary>
        /// Split: the stand-in's layout (no fc0000 partition, 2nd bootloader) after the size and
        /// standby checks. Whole: a layout with a partition over the whole flash.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FlashWritesTheImageAndTheBootEnvironment(bool whole)
        {
            Receiver.Start();
            string gateway = Common.Gateway, serverIp = Common.ServerIp;
            Common.Gateway = "192.168.1.1";
            Common.ServerIp = "192.168.1.2";
            string dir = Path.Combine(Path.GetTempPath(), "t3-flash");
            byte[] data;
            MakeImage(Path.Combine(dir, "short"), 16515071, out data);
            string kim = MakeImage(dir, 16515072, out data);
            string procMtd = Path.Combine(Root, "proc", "mtd");
            string mtd8 = Path.Combine(Root, "dev", "mtd8");
            Dictionary<string, byte[]> saved = new Dictionary<string, byte[]>();
            foreach (string f in Directory.GetFiles(Path.Combine(Root, "dev"), "mtd*"))
                saved[f] = File.ReadAllBytes(f);
            saved[procMtd] = File.ReadAllBytes(procMtd);
            try
            {
                using (FlashForm frm = new FlashForm())
                {
                    frm.Show();
                    List<string> boxes;
                    if (whole)
                    {
                        // mtd8 over the whole flash, and an Enigma 2 kernel: no standby needed.
                        File.WriteAllText(procMtd, "dev:    size   erasesize  name\nmtd1: 001e0000 00020000 \"Kernel\"\n" +
                            "mtd7: 00020000 00020000 \"Boot configuration\"\nmtd8: 00fc0000 00020000 \"Flash\"\n");
                        File.WriteAllBytes(mtd8, new byte[data.Length]);
                    }
                    else
                    {
                        boxes = Flash(frm, Path.Combine(dir, "short", "test.kim"), false);
                        Assert.Equal(new[] { "Image has wrong size!" }, boxes);
                        Assert.False(Dialogs.Find<Button>(frm, "btnDoFlash").Enabled);
                        boxes = Flash(frm, kim, true);
                        Assert.Equal(new[] { "Receiver is not in Standby with frontdisplay!" }, boxes);
                        Shell("killall pvrmain");
                    }
                    boxes = Flash(frm, kim, true);
                    Assert.Equal(new[] { "Flashing finished!\n\nPower off your receiver now and wait 20 seconds before powering on again!" }, boxes);
                }
                if (whole)
                {
                    Assert.Equal(data, File.ReadAllBytes(mtd8));
                }
                else
                {
                    // Back to back in the image: mtd1 to mtd6, then the 2nd bootloader's mtd8 and mtd9.
                    int pos = 0;
                    foreach (int n in new[] { 1, 2, 3, 4, 5, 6, 8, 9 })
                    {
                        byte[] mtd = File.ReadAllBytes(Path.Combine(Root, "dev", "mtd" + n));
                        Assert.Equal(new ArraySegment<byte>(data, pos, mtd.Length), mtd);
                        pos += mtd.Length;
                    }
                    Assert.Equal(data.Length, pos);
                }
                // The .kim's values without their quotes, placeholders filled, reach the boot
                // environment whole.
                Assert.Contains("bootargs=console=ttyAS0,115200 ip=127.0.0.1:192.168.1.2:192.168.1.1:255.255.255.0 " +
                    "ethaddr=00:1d:ec:00:00:01 'x'", BootEnv());
                Assert.Contains("bootcmd=bootm a0040000; run x", BootEnv());
            }
            finally
            {
                Common.Gateway = gateway;
                Common.ServerIp = serverIp;
                foreach (KeyValuePair<string, byte[]> f in saved)
                    File.WriteAllBytes(f.Key, f.Value);
                Shell("pidof pvrmain || setsid /app/bin/pvrmain </dev/null >/dev/null 2>&1 & " +
                    "pidof enigma2 || setsid /usr/bin/enigma2 </dev/null >/dev/null 2>&1 &");
                Directory.Delete(dir, true);
                if (Directory.Exists(Path.Combine(Application.StartupPath, "Temp")))
                    Directory.Delete(Path.Combine(Application.StartupPath, "Temp"), true);
            }
        }
    }
}
