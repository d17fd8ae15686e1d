using System;
using System.IO;
using ELVELIA;
using Xunit;

namespace ELVELIA.Tests
{
    public class FtpTests
    {
        private static FtpConnection Connect()
        {
            Receiver.Start();
            FtpConnection ftp = new FtpConnection();
            Assert.True(ftp.Open(Common.IpAddress));
            Assert.True(ftp.Login(Common.FtpUsername, Common.FtpPassword));
            return ftp;
        }

        [Fact]
        public void BinaryFileRoundTrip()
        {
            FtpConnection ftp = Connect();
            int size = -1, done = -1;
            ftp.GotFileSize += s => size = s;
            ftp.Progress += n => done = n;

            // Every byte value, CR and LF included, over several blocks.
            byte[] data = new byte[70000];
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(i * 7);
            string dir = Path.Combine(Path.GetTempPath(), "ftptests");
            Directory.CreateDirectory(dir);
            string local = Path.Combine(dir, "ftptest.bin");
            File.WriteAllBytes(local, data);
            string download = Path.Combine(dir, "dl");
            Directory.CreateDirectory(download);
            File.Delete(Path.Combine(download, "ftptest.bin"));

            ftp.SetCurrentDirectory("/tmp");
            Assert.Equal("/tmp", ftp.GetCurrentDirectory());
            // Without a remote name the local file name is used.
            ftp.SendFile(local, FtpConnection.FtpFileTransferType.Binary);
            Assert.Equal(data.Length, size);
            Assert.Equal(data.Length, done);

            // The listing goes through FtpDirEntry.GetFromString.
            FtpDirEntry entry = ftp.Dir().Find(e => e.Name == "ftptest.bin");
            Assert.False(entry.IsDirectory);
            Assert.Equal(data.Length, entry.Length);

            MemoryStream ms = new MemoryStream();
            size = done = -1;
            ftp.GetStream("ftptest.bin", ms, FtpConnection.FtpFileTransferType.Binary);
            Assert.Equal(data, ms.ToArray());
            Assert.Equal(data.Length, size);
            Assert.Equal(data.Length, done);

            // Without a local path the file lands in the current local directory (FtpForm and
            // the flash backup rely on this).
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(download);
            try
            {
                ftp.GetFile("ftptest.bin", FtpConnection.FtpFileTransferType.Binary);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(download, "ftptest.bin")));

            ftp.DeleteFile("ftptest.bin");
            Assert.DoesNotContain(ftp.Dir(), e => e.Name == "ftptest.bin");
            ftp.Close();
        }

        [Fact]
        public void ErrorsThrowAndSetLastError()
        {
            // MainForm's network test: Open connects without logging in, so a command before
            // Login throws.
            Receiver.Start();
            FtpConnection ftp = new FtpConnection();
            Assert.True(ftp.Open(Common.IpAddress));
            Assert.ThrowsAny<Exception>(() => ftp.GetCurrentDirectory());
            Assert.True(ftp.Login(Common.FtpUsername, Common.FtpPassword));

            string local = Path.Combine(Path.GetTempPath(), "ftptest-missing.bin");
            Assert.ThrowsAny<Exception>(() =>
                ftp.GetFile("/tmp/ftptest-missing.bin", local, FtpConnection.FtpFileTransferType.Binary));
            Assert.StartsWith("550", ftp.LastError);

            // The connection stays usable after an error reply (FtpForm probes it with NOOP).
            ftp.SendCommand("NOOP");
            ftp.Close();
        }
    }
}
