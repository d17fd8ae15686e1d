using System;
using System.IO;
using ELVELIA;
using Xunit;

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
