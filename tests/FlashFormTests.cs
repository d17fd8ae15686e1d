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
    public class FlashFormTests
    {
        /// <summary>The boot environment in /dev/mtd7: CRC, then key=value pairs.</summary>
        private static string[] BootEnv()
        {
            byte[] env = File.ReadAllBytes(Receiver.HostPath("dev/mtd7"));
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
            return Answer(delegate
            {
                Find<Button>(frm, "btnImageBrowse").PerformClick();
                if (flash)
                    Find<Button>(frm, "btnDoFlash").PerformClick();
            }, kim);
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
            string dir = Path.Combine(Path.GetTempPath(), "flash-image");
            byte[] data;
            MakeImage(Path.Combine(dir, "short"), 16515071, out data);
            string kim = MakeImage(dir, 16515072, out data);
            string procMtd = Receiver.HostPath("proc/mtd");
            string mtd8 = Receiver.HostPath("dev/mtd8");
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
                        Assert.Equal(new[] { "FlashForm: Image has wrong size!" }, boxes);
                        Assert.False(Find<Button>(frm, "btnDoFlash").Enabled);
                        // A .kim whose binary is missing.
                        File.WriteAllText(Path.Combine(dir, "missing.kim"), "[Image]\r\nbinfile=missing.bin\r\n");
                        Assert.Equal(new[] { "FlashForm: Image has wrong size!" }, Flash(frm, Path.Combine(dir, "missing.kim"), false));
                        boxes = Flash(frm, kim, true);
                        Assert.Equal(new[] { "FlashForm: Receiver is not in Standby with frontdisplay!" }, boxes);
                        Receiver.Shell("killall pvrmain");
                    }
                    boxes = Flash(frm, kim, true);
                    Assert.Equal(new[] { "FlashForm: Flashing finished!\n\nPower off your receiver now and wait 20 seconds before powering on again!" }, boxes);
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
                        byte[] mtd = File.ReadAllBytes(Receiver.HostPath("dev/mtd" + n));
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
                // Flashed (and its /tmp emptied), the receiver is switched off and on: the stand-in
                // starts anew with its flash and processes as before.
                Receiver.Restart("");
                Directory.Delete(dir, true);
                if (Directory.Exists(Path.Combine(Application.StartupPath, "Temp")))
                    Directory.Delete(Path.Combine(Application.StartupPath, "Temp"), true);
            }
        }
    }
}
