using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace ELVELIA {
    public class SerialConnection {
        private string _comPort;
        private int _baudrate;
        private int _timeout;

        private SerialPort _port;
        private byte[] _byBuff = new byte[32767];

        private string _workingData = "";
        private string _fullLog = "";

        public SerialConnection(string comPort, int baudrate, int commandTimeoutSeconds) {
            _comPort = comPort;
            _baudrate = baudrate;
            _timeout = commandTimeoutSeconds;
        }

        protected void OnDataReceived(string dataReceived) {
            if (DataReceived != null) {
                DataReceived(dataReceived);
            }
        }
        public delegate void DataReceivedDelegate(string dataReceived);
        public event DataReceivedDelegate DataReceived;

        #region Private Methods
        /// <summary>
        /// This runs on a serial port worker thread, not the UI thread, and any exception is
        /// swallowed so a bad read cannot end the port's event loop.
        /// </summary>
        private void ComPort_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            try {
                string sReadData = CleanDisplay(_port.ReadExisting());
                Logger.Log("SERIAL", LogLevel.Debug, "Received: [" + sReadData + "]");
                // _workingData is cleared after each successful wait, while _fullLog keeps
                // everything until ClearSessionLog.
                _workingData += sReadData;
                _fullLog += sReadData;
                OnDataReceived(sReadData);

            }
            catch {
            }
        }

        private void DoSend(string strText) {
            try {
                // Each char becomes one byte, so only characters up to 255 can be sent; a wider
                // one throws and is logged instead of sent.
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

        private string CleanDisplay(string input) {
            // Line-drawing sequences are rewritten before the generic "\x1B[0m" strip, since that
            // later replace would otherwise break them apart.
            input = input.Replace("\x1B(0x \x1B(B", "|");
            input = input.Replace("\x1B(0 x\x1B(B", "|");

            input = input.Replace("\x1B)0\x1B=\x1B>", "");
            input = input.Replace("\x1B[0m\x1B>", "");
            // The full multi-code sequences are matched ahead of their parts, and these two are
            // turned into brackets instead of being dropped.
            input = input.Replace("\x1B7\x1B[7m", "[");
            input = input.Replace("\x1B[0m*\x1B8\x1B[7m", "]");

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

        public void SetTimeout(int newTimeout) {
            _timeout = newTimeout;
        }

        public bool Connect() {
            // Open the com port
            try {
                // The port is fixed at 8 data bits, no parity and one stop bit; only the port name
                // and baud rate come from the caller.
                _port = new SerialPort(_comPort, _baudrate, Parity.None, 8, StopBits.One);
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

        public int WaitFor(string dataToWaitFor) {
            long lTimeout;

            DateTime dt;
            DateTime dtStart = DateTime.Now;

            // The deadline is a fixed number of seconds after the call, so a timeout of 0 throws
            // on the first pass if the text has not arrived yet.
            dtStart = dtStart.AddSeconds(_timeout);
            lTimeout = dtStart.Ticks;

            long lNow = 0;

            // The match ignores case, and the text may have arrived before the call, since
            // _workingData keeps everything received since the last match.
            while (_workingData.ToLower().IndexOf(dataToWaitFor.ToLower()) == -1) {
                dt = DateTime.Now;
                lNow = dt.Ticks;
                if (lNow > lTimeout) {
                    Logger.Log("TELNET", LogLevel.Debug, "Timed Out waiting for: [" + dataToWaitFor + "]");
                    throw new Exception("Timed Out waiting for: " + dataToWaitFor);
                }

                Thread.Sleep(10);
                // DoEvents keeps the UI responsive while polling, but it also lets UI handlers
                // re-enter during the wait.
                Application.DoEvents();
            }

            _workingData = "";
            return 0;

        }

        public int WaitFor(string dataToWaitFor, string breakCharacter) {
            long lTimeout;

            DateTime dt;
            DateTime dtStart = DateTime.Now;

            dtStart = dtStart.AddSeconds(_timeout);
            lTimeout = dtStart.Ticks;

            long lNow = 0;

            // Every character in breakCharacter acts as a separator, so "ERROR|#" with "|" waits
            // for either "ERROR" or "#".
            string[] aWaits = dataToWaitFor.Split(breakCharacter.ToCharArray()); //ERROR|(hostname)]./>   
            int nRetVal = -1;

            while (nRetVal == -1) {
                dt = DateTime.Now;
                lNow = dt.Ticks;
                if (lNow > lTimeout) {
                    Logger.Log("TELNET", LogLevel.Debug, "Timed Out waiting for: [" + dataToWaitFor + "]");
                    throw new Exception("Timed Out waiting for: " + dataToWaitFor);
                }

                Thread.Sleep(10);
                Application.DoEvents();

                // When several alternatives match, the highest index wins, because the loop does
                // not stop at the first match.
                for (int i = 0; i < aWaits.Length; i++) {
                    if (_workingData.ToLower().IndexOf(aWaits[i].ToLower()) != -1) {
                        nRetVal = i;
                    }
                }

            }

            // All data received so far is discarded, including anything after the matched text.
            _workingData = "";
            return nRetVal;
        }

        public void SendMessage(string message, bool suppressCarriageReturn) {
            Logger.Log("TELNET", LogLevel.Debug, "Send: [" + message + "]");
            if (!suppressCarriageReturn) {
                DoSend(message + "\r");
            }
            else {
                DoSend(message);
            }
        }

        public void SendMessage(string message) {
            Logger.Log("TELNET", LogLevel.Debug, "Send: [" + message + "]");
            DoSend(message + "\r");
        }

        public bool WaitAndSend(string waitFor, string message) {
            WaitFor(waitFor);
            SendMessage(message);
            return true;
        }

        public int SendAndWait(string message, string waitFor) {
            SendMessage(message);
            WaitFor(waitFor);
            return 0;
        }

        public int SendAndWait(string message, string waitFor, string breakCharacter) {
            SendMessage(message);
            int WaitValue = WaitFor(waitFor, breakCharacter);
            return WaitValue;
        }

        public string SessionLog {
            get {
                return _fullLog;
            }
        }

        public void ClearSessionLog() {
            _fullLog = "";
        }

        public string FindStringBetween(string startingString, string endingString, string returnIfNotFound) {
            // Kinda hokey but works
            int ttt = _fullLog.ToLower().IndexOf(startingString.ToLower());
            if (ttt == -1) {
                return returnIfNotFound;
            }

            // The search for the end marker starts just after the start marker, so with a log
            // "ver: 1.2 OK", start "ver:" and end "OK", the result is "1.2".
            ttt += startingString.Length;

            int etc = _fullLog.ToLower().IndexOf(endingString.ToLower(), ttt);
            if (etc == -1) {
                return returnIfNotFound;
            }

            return _fullLog.Substring(ttt, etc - ttt).Trim();
        }

    }
}
