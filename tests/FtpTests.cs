/*
 * Exercises FtpConnection directly against the receiver. Connect starts the receiver, opens a
 * connection to Common.IpAddress and logs in with the stored credentials, asserting each step. One
 * test checks that an upload and a download report the file size and the final byte count through
 * the GotFileSize and Progress events. The other checks that fetching a missing file throws and
 * leaves the 550 reply in LastError.
 */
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

        /// <summary>The size and progress events that the FTP tab's and the BA tab's progress bars follow.</summary>
        [Fact]
        public void TransfersReportTheSizeAndTheBytesDone()
        {
            FtpConnection ftp = Connect();
            // Both values start at -1, so an event that never fires fails the checks. The handlers
            // keep only the last value, so done must equal the whole length by the end.
            int size = -1, done = -1;
            ftp.GotFileSize += s => size = s;
            ftp.Progress += n => done = n;

            // Every byte value, CR and LF included, over several blocks.
            byte[] data = new byte[70000];
            // i*7 modulo 256 reaches every byte value because 7 and 256 share no factor; for
            // example, i=37 gives 259, which is stored as 3.
            for (int i = 0; i < data.Length; i++)
                data[i] = (byte)(i * 7);
            string local = Path.Combine(Path.GetTempPath(), "ftptest.bin");
            File.WriteAllBytes(local, data);

            ftp.SetCurrentDirectory("/tmp");
            ftp.SendFile(local, FtpConnection.FtpFileTransferType.Binary);
            Assert.Equal(data.Length, size);
            Assert.Equal(data.Length, done);

            MemoryStream ms = new MemoryStream();
            // Reset, so the download's events are checked on their own.
            size = done = -1;
            ftp.GetStream("ftptest.bin", ms, FtpConnection.FtpFileTransferType.Binary);
            Assert.Equal(data, ms.ToArray());
            Assert.Equal(data.Length, size);
            Assert.Equal(data.Length, done);
            ftp.DeleteFile("ftptest.bin");
            ftp.Close();
        }

        [Fact]
        public void MissingFileThrowsAndSetsLastError()
        {
            FtpConnection ftp = Connect();
            string local = Path.Combine(Path.GetTempPath(), "ftptest-missing.bin");
            Assert.ThrowsAny<Exception>(() =>
                ftp.GetFile("/tmp/ftptest-missing.bin", local, FtpConnection.FtpFileTransferType.Binary));
            // 550 is the FTP reply code for a file that is not available.
            Assert.StartsWith("550", ftp.LastError);
            ftp.Close();
        }
    }
}
