/*
 * Keeps received text in two buffers, lets callers send lines and block until expected text
 * arrives, and pulls values back out of the session log. Subclasses implement DoSend and push
 * incoming text through OnDataReceived, which feeds both buffers and raises DataReceived. Each
 * WaitFor polls the working buffer every 10 ms while pumping the message loop, and throws once
 * _timeout seconds pass; a match clears the working buffer. That buffer is cleared only on
 * success, so text that arrived before a send can satisfy the following wait.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ELVELIA {
    /// <summary>
    /// The waiting, sending and session log that SerialConnection and TelnetConnection share;
    /// each subclass connects, sends the bytes and hands received text to OnDataReceived.
    /// </summary>
    public abstract class Connection {
        /// <summary>
        /// Seconds, as both waits add it with AddSeconds; it stays 0 until SetTimeout is called.
        /// </summary>
        protected int _timeout;

        private string _workingData = "";
        private string _fullLog = "";

        protected void OnDataReceived(string dataReceived) {
            // _workingData is cleared after each successful wait, while _fullLog keeps
            // everything until ClearSessionLog.
            // The log is filled first, so it holds the text a wait has just matched.
            _fullLog += dataReceived;
            _workingData += dataReceived;
            if (DataReceived != null) {
                DataReceived(dataReceived);
            }
        }
        public delegate void DataReceivedDelegate(string dataReceived);
        public event DataReceivedDelegate DataReceived;

        protected abstract void DoSend(string strText);

        public void SetTimeout(int newTimeout) {
            _timeout = newTimeout;
        }

        public int WaitFor(string dataToWaitFor) {
            long lTimeout;

            DateTime dt;
            DateTime dtStart = DateTime.Now;

            dtStart = dtStart.AddSeconds(_timeout);
            lTimeout = dtStart.Ticks;

            long lNow = 0;

            // Matching is case-insensitive and anywhere in the accumulated buffer, so a prompt
            // that arrives split over two chunks still matches.
            while (_workingData.ToLower().IndexOf(dataToWaitFor.ToLower()) == -1) {
                dt = DateTime.Now;
                lNow = dt.Ticks;
                if (lNow > lTimeout) {
                    Logger.Log("TELNET", LogLevel.Debug, "Timed Out waiting for: [" + dataToWaitFor + "]");
                    throw new Exception("Timed Out waiting for: " + dataToWaitFor);
                }

                Thread.Sleep(10);
                // DoEvents lets queued UI work run during the wait, so a caller on the UI thread
                // does not freeze the window.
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

            // Each piece is one alternative and its index is the return value; an empty piece, as
            // from a trailing break character, matches at once.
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

                // There is no break after a hit, so when several alternatives are buffered the
                // highest index wins; pieces ["ERROR","#"] with "ERROR\r\n#" buffered return 1.
                for (int i = 0; i < aWaits.Length; i++) {
                    if (_workingData.ToLower().IndexOf(aWaits[i].ToLower()) != -1) {
                        nRetVal = i;
                    }
                }

            }

            _workingData = "";
            return nRetVal;
        }

        public void SendMessage(string message, bool suppressCarriageReturn) {
            Logger.Log("TELNET", LogLevel.Debug, "Send: [" + message + "]");
            if (!suppressCarriageReturn) {
                // Lines end with a bare carriage return and no line feed.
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

        /// <summary>
        /// Returns 0 on success; a timeout throws instead.
        /// </summary>
        public int SendAndWait(string message, string waitFor) {
            SendMessage(message);
            WaitFor(waitFor);
            return 0;
        }

        public int SendAndWait(string message, string waitFor, string breakCharacter) {
            SendMessage(message);
            return WaitFor(waitFor, breakCharacter);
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
            int start = _fullLog.ToLower().IndexOf(startingString.ToLower());
            if (start == -1) {
                return returnIfNotFound;
            }

            start += startingString.Length;

            // The end text is searched for only after the start text, so earlier copies of it are
            // ignored.
            int end = _fullLog.ToLower().IndexOf(endingString.ToLower(), start);
            if (end == -1) {
                return returnIfNotFound;
            }

            return _fullLog.Substring(start, end - start).Trim();
        }

    }
}
