using System;
using System.IO;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class TelnetTests
    {
        [Fact]
        public void OptionNegotiationIsAnsweredNotHandedOn()
        {
            Receiver.Start();
            TelnetConnection tn = Common.GetTelnetConnection();
            Assert.NotNull(tn);
            // No IAC byte in the data.
            Assert.DoesNotContain("\u00ff", tn.SessionLog);
            tn.Disconnect();
        }

        /// <summary>The serial console's reverse-video marks become brackets, colours go.</summary>
        [Fact]
        public void SerialConsoleMarksBecomeBrackets()
        {
            SerialConnection con = new SerialConnection("/dev/ttyS0", 115200, 1);
            Assert.Equal("[IP] ok", Call(con, "CleanDisplay", "\u001B7\u001B[7mIP\u001B[0m*\u001B8\u001B[7m \u001B[1;32mok\u001B[0m"));
        }

        [Fact]
        public void TelnetTransferWritesBinaryFile()
        {
            Receiver.Start();
            // Every byte value, more than one command's worth.
            byte[] data = new byte[10000];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(i * 7);
            string local = Path.Combine(Path.GetTempPath(), "telnettest.bin");
            File.WriteAllBytes(local, data);

            TelnetConnection tn = Common.GetTelnetConnection();
            TelnetTransfer tt = new TelnetTransfer(tn);
            int percent = -1;
            tt.Progress += p => percent = p;
            // Twice to the same name: the second must replace the file, not append (md5sum
            // inside SendFile would throw).
            tt.SendFile(local, "/tmp/telnettest.bin");
            tt.SendFile(local, "/tmp/telnettest.bin");
            Assert.Equal(100, percent);
            // A file that cannot be written throws (FlashForm catches it and reports).
            Assert.Throws<Exception>(() => tt.SendFile(local, "/nonexistent/telnettest.bin"));
            tn.Disconnect();

            // Read back on its own path, over FTP.
            FtpConnection ftp = Common.GetFtpConnection();
            ftp.SetCurrentDirectory("/tmp");
            MemoryStream ms = new MemoryStream();
            ftp.GetStream("telnettest.bin", ms, FtpConnection.FtpFileTransferType.Binary);
            ftp.Close();
            Assert.Equal(data, ms.ToArray());
        }
    }
}
