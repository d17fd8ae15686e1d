/*
 * Carries text over a serial port as a Connection. Connect opens the port at the configured baud
 * rate with 8 data bits, no parity and one stop bit. Outgoing text goes through DoSend as one byte
 * per character. Received text has its terminal escape codes stripped before it is handed to
 * OnDataReceived. Only Connect creates the port, so it must run before Disconnect.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace ELVELIA {
    public class SerialConnection : Connection {
        private string _comPort;
        private int _baudrate;

        private SerialPort _port;
        private byte[] _byBuff = new byte[32767];

        public SerialConnection(string comPort, int baudrate, int commandTimeoutSeconds) {
            _comPort = comPort;
            _baudrate = baudrate;
            _timeout = commandTimeoutSeconds;
        }

        #region Private Methods
        /// <summary>
        /// SerialPort raises DataReceived on a secondary thread, so OnDataReceived is called off
        /// the UI thread; any exception while reading or forwarding is swallowed and that chunk is
        /// lost.
        /// </summary>
        private void ComPort_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            try {
                string sReadData = CleanDisplay(_port.ReadExisting());
                Logger.Log("SERIAL", LogLevel.Debug, "Received: [" + sReadData + "]");
                OnDataReceived(sReadData);

            }
            catch {
            }
        }

        protected override void DoSend(string strText) {
            try {
                // Each char becomes one byte by its code. A character above 255 makes
                // Convert.ToByte throw, so none of that string is written and only a debug log
                // line records it.
                byte[] data = new byte[strText.Length];
                for (int i = 0; i < strText.Length; i++) {
                    data[i] = Convert.ToByte(strText[i]);
                }
                _port.Write(data, 0, data.Length);
            }
            catch (Exception ex) {
                Logger.Log("SERIAL", LogLevel.Debug, "Error in Send: " + ex.ToString());
            }
        }

        /// <summary>
        /// Replaces two escape patterns with a vertical bar and two with brackets, and removes the
        /// rest, including the colour-setting sequences. Each read chunk is cleaned on its own, so
        /// a sequence split across two reads is not matched and passes through.
        /// </summary>
        private string CleanDisplay(string input) {
            input = input.Replace("\x1B(0x \x1B(B", "|");
            input = input.Replace("\x1B(0 x\x1B(B", "|");

            input = input.Replace("\x1B)0\x1B=\x1B>", "");
            input = input.Replace("\x1B[0m\x1B>", "");
            // The full multi-code sequences are matched ahead of their parts, and these two are
            // turned into brackets instead of being dropped. ESC is written \u001B where a hex
            // digit follows, since \x would take that digit into the character code.
            input = input.Replace("\u001B7\x1B[7m", "[");
            input = input.Replace("\x1B[0m*\u001B8\x1B[7m", "]");

            input = input.Replace("\x1B[0m", "");
            input = input.Replace("\x1B[1;31m", "");
            input = input.Replace("\x1B[1;32m", "");
            input = input.Replace("\x1B[1;33m", "");
            input = input.Replace("\x1B[1;34m", "");
            input = input.Replace("\x1B[0;35m", "");
            input = input.Replace("\x1B[1;35m", "");
            input = input.Replace("\x1B[1;36m", "");
            input = input.Replace("\x1B[1;37m", "");
            input = input.Replace("\x1B[1;38m", "");
            input = input.Replace("\x1B[1;39m", "");
            input = input.Replace("\x1B[0;0m", "");

            return input;
        }

        #endregion

        public bool Connect() {
            // Open the com port
            try {
                _port = new SerialPort(_comPort, _baudrate, Parity.None, 8, StopBits.One);
                // The handler is attached before Open so it is in place from the first received
                // data.
                _port.DataReceived += new SerialDataReceivedEventHandler(ComPort_DataReceived);
                _port.Open();
                return _port.IsOpen;
            }
            catch (Exception e) {
                Logger.Log("TELNET", LogLevel.Debug, "Error in Connect: " + e.Message);
                return false;
            }
        }

        public void Disconnect() {
            if (_port.IsOpen) {
                // close the port
                _port.Close();
            }
        }

    }
}
