using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ELVELIA
{
    /// <summary>
    /// Live telnet terminal of the Telnet tab: shows the receiver's output on a Rows x Columns
    /// character screen and sends the typed keys and the F-key macros to the receiver.
    /// </summary>
    public class TerminalEmulator : Control
    {
        private TelnetConnection _tn = null;
        private Screen _screen = new Screen(24, 80);
        private Dictionary<string, string> _keyValues = new Dictionary<string, string>();
        private string _hostname;
        private string _username;
        private string _password;

        public TerminalEmulator()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
            // TelnetForm only sets a black background, so the text needs a light default colour.
            this.ForeColor = Color.LightGray;
        }

        public string Hostname
        {
            get { return _hostname; }
            set { _hostname = value; }
        }

        /// <summary>
        /// TelnetForm leaves Username and Password null: the user logs in by typing at the
        /// receiver's login prompt.
        /// </summary>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public int Rows
        {
            get { return _screen.Rows; }
            set { _screen = new Screen(value, _screen.Columns); }
        }

        public int Columns
        {
            get { return _screen.Columns; }
            set { _screen = new Screen(_screen.Rows, value); }
        }

        /// <summary>
        /// Opens a new telnet session on port 23 of Hostname, closing an earlier one. The screen
        /// keeps its text. Throws when the receiver cannot be reached.
        /// </summary>
        public void Connect()
        {
            if (_tn != null)
            {
                _tn.DataReceived -= new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
                _tn.Disconnect();
            }
            Logger.Log("TERMINAL", LogLevel.Debug, "Connect to " + _hostname);
            _tn = new TelnetConnection(_hostname, 23, 30);
            _tn.DataReceived += new TelnetConnection.DataReceivedDelegate(Telnet_DataReceived);
            if (!_tn.Connect())
            {
                _tn = null;
                throw new Exception("Telnet connection to " + _hostname + " failed");
            }
        }

        /// <summary>
        /// Sends the text as it is, without an added carriage return.
        /// </summary>
        public void Send(string text)
        {
            if (_tn != null)
            {
                _tn.SendMessage(text, true);
            }
        }

        /// <summary>
        /// keyName is a Keys name such as "F1"; pressing that key sends value.
        /// </summary>
        public void SetKeyValue(string keyName, string value)
        {
            _keyValues[keyName] = value;
        }

        // Runs on the connection's receive thread, so the screen is only touched on the UI thread.
        private void Telnet_DataReceived(string dataReceived)
        {
            BeginInvoke(new TelnetConnection.DataReceivedDelegate(ShowData), dataReceived);
        }

        private void ShowData(string data)
        {
            string answer = _screen.Write(data);
            if (answer.Length > 0)
            {
                Send(answer);
            }
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            StringFormat sf = StringFormat.GenericTypographic;
            // The Rows x Columns cells fill the control, and every character is drawn in its own
            // cell, so the whole screen shows and the columns line up even when the font is not
            // monospaced (Lucida Console is missing outside Windows).
            float cw = (float)ClientSize.Width / _screen.Columns;
            float ch = (float)ClientSize.Height / _screen.Rows;
            using (Brush fore = new SolidBrush(ForeColor))
            using (Brush back = new SolidBrush(BackColor))
            {
                for (int r = 0; r < _screen.Rows; r++)
                {
                    string line = _screen.GetLine(r);
                    for (int c = 0; c < line.Length; c++)
                    {
                        bool isCursor = _screen.CursorVisible && r == _screen.Row && c == _screen.Column;
                        if (isCursor)
                        {
                            g.FillRectangle(fore, c * cw, r * ch, cw, ch);
                        }
                        if (line[c] != ' ')
                        {
                            g.DrawString(line[c].ToString(), Font, isCursor ? back : fore, c * cw, r * ch, sf);
                        }
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        // Arrows, Tab and Enter belong to the terminal, not to the form's focus navigation.
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            string seq = null;
            switch (e.KeyCode)
            {
                case Keys.Up: seq = "\x1B[A"; break;
                case Keys.Down: seq = "\x1B[B"; break;
                case Keys.Right: seq = "\x1B[C"; break;
                case Keys.Left: seq = "\x1B[D"; break;
                case Keys.Home: seq = "\x1B[1~"; break;
                case Keys.End: seq = "\x1B[4~"; break;
                case Keys.Delete: seq = "\x1B[3~"; break;
            }
            // F-key macros only without modifiers, since MainForm uses Ctrl+F11 and Ctrl+F12.
            if (seq == null && e.Modifiers == Keys.None && _keyValues.ContainsKey(e.KeyCode.ToString()))
            {
                seq = _keyValues[e.KeyCode.ToString()];
            }
            if (seq != null)
            {
                Send(seq);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        // Printable characters, Enter (\r), Tab, Esc and Ctrl+letter arrive here as characters;
        // Backspace is sent as DEL, the erase character of the receiver's terminal.
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            Send(e.KeyChar == '\b' ? "\x7F" : e.KeyChar.ToString());
            e.Handled = true;
            base.OnKeyPress(e);
        }

        /// <summary>
        /// The character screen: takes the receiver's output with its VT100 control sequences
        /// and keeps the text and the cursor.
        /// </summary>
        public class Screen
        {
            private char[][] _lines;
            private char[][] _mainLines = null;
            private int _rows;
            private int _cols;
            private int _row = 0;
            private int _col = 0;
            private bool _wrapPending = false;
            private int _top = 0;
            private int _bottom;
            private int _savedRow = 0;
            private int _savedCol = 0;
            private int _state = 0;
            private StringBuilder _param = new StringBuilder();
            private bool _cursorVisible = true;

            public Screen(int rows, int columns)
            {
                _rows = rows;
                _cols = columns;
                _bottom = rows - 1;
                _lines = NewLines();
            }

            public int Rows
            {
                get { return _rows; }
            }

            public int Columns
            {
                get { return _cols; }
            }

            public int Row
            {
                get { return _row; }
            }

            public int Column
            {
                get { return _col; }
            }

            public bool CursorVisible
            {
                get { return _cursorVisible; }
            }

            public string GetLine(int row)
            {
                return new string(_lines[row]);
            }

            /// <summary>
            /// Processes received text and returns what the terminal has to answer (the cursor
            /// position report that busybox vi and ash ask for), usually "".
            /// </summary>
            public string Write(string data)
            {
                StringBuilder answer = new StringBuilder();
                foreach (char c in data)
                {
                    switch (_state)
                    {
                        case 0:
                            Put(c);
                            break;
                        case 1:
                            Escape(c);
                            break;
                        case 2:
                            if (c >= '@' && c <= '~')
                            {
                                _state = 0;
                                Csi(c, _param.ToString(), answer);
                            }
                            else
                            {
                                _param.Append(c);
                            }
                            break;
                        case 3:
                            // The character after ESC ( or ESC ) picks a character set: ignored.
                            _state = 0;
                            break;
                        case 4:
                            // Title and device strings run to BEL or ESC \ and are dropped.
                            if (c == '\a')
                            {
                                _state = 0;
                            }
                            else if (c == '\x1B')
                            {
                                _state = 1;
                            }
                            break;
                    }
                }
                return answer.ToString();
            }

            private char[][] NewLines()
            {
                char[][] lines = new char[_rows][];
                for (int r = 0; r < _rows; r++)
                {
                    lines[r] = new string(' ', _cols).ToCharArray();
                }
                return lines;
            }

            private void Put(char c)
            {
                switch (c)
                {
                    case '\x1B':
                        _state = 1;
                        return;
                    case '\r':
                        _col = 0;
                        break;
                    case '\n':
                    case '\v':
                    case '\f':
                        LineFeed();
                        break;
                    case '\b':
                        if (_col > 0)
                        {
                            _col--;
                        }
                        break;
                    case '\t':
                        _col = Math.Min((_col / 8 + 1) * 8, _cols - 1);
                        break;
                    default:
                        if (c < ' ' || c == '\x7F')
                        {
                            // BEL and the other control characters show nothing.
                            return;
                        }
                        if (_wrapPending)
                        {
                            _col = 0;
                            LineFeed();
                        }
                        _lines[_row][_col] = c;
                        // In the last column the cursor stays until the next character wraps.
                        if (_col == _cols - 1)
                        {
                            _wrapPending = true;
                            return;
                        }
                        _col++;
                        break;
                }
                _wrapPending = false;
            }

            private void Escape(char c)
            {
                _state = 0;
                switch (c)
                {
                    case '[':
                        _param.Length = 0;
                        _state = 2;
                        break;
                    case '(':
                    case ')':
                        _state = 3;
                        break;
                    case ']':
                    case 'P':
                        _state = 4;
                        break;
                    case '7':
                        _savedRow = _row;
                        _savedCol = _col;
                        break;
                    case '8':
                        _row = _savedRow;
                        _col = _savedCol;
                        break;
                    case 'D':
                        LineFeed();
                        break;
                    case 'E':
                        _col = 0;
                        LineFeed();
                        break;
                    case 'M':
                        if (_row == _top)
                        {
                            ScrollDown(_top);
                        }
                        else if (_row > 0)
                        {
                            _row--;
                        }
                        break;
                }
                _wrapPending = false;
            }

            private void Csi(char final, string param, StringBuilder answer)
            {
                _wrapPending = false;
                if (param.StartsWith("?") || param.StartsWith(">"))
                {
                    // Of the private modes only the cursor and the alternate screen (vi, which keeps the
                    // shell's screen and cursor) count.
                    if (param == "?25" && (final == 'h' || final == 'l'))
                    {
                        _cursorVisible = final == 'h';
                    }
                    if (param == "?1049" && final == 'h' && _mainLines == null)
                    {
                        _mainLines = _lines;
                        _lines = NewLines();
                        _savedRow = _row;
                        _savedCol = _col;
                    }
                    if (param == "?1049" && final == 'l' && _mainLines != null)
                    {
                        _lines = _mainLines;
                        _mainLines = null;
                        _row = _savedRow;
                        _col = _savedCol;
                    }
                    return;
                }
                string[] args = param.Split(';');
                int n = Arg(args, 0, 1);
                switch (final)
                {
                    case 'H':
                    case 'f':
                        _row = Math.Min(n, _rows) - 1;
                        _col = Math.Min(Arg(args, 1, 1), _cols) - 1;
                        break;
                    case 'A':
                        _row = Math.Max(_row - n, 0);
                        break;
                    case 'B':
                        _row = Math.Min(_row + n, _rows - 1);
                        break;
                    case 'C':
                        _col = Math.Min(_col + n, _cols - 1);
                        break;
                    case 'D':
                        _col = Math.Max(_col - n, 0);
                        break;
                    case 'J':
                        switch (Arg(args, 0, 0))
                        {
                            case 0:
                                Erase(_row, _col, _cols);
                                for (int r = _row + 1; r < _rows; r++)
                                {
                                    Erase(r, 0, _cols);
                                }
                                break;
                            case 1:
                                Erase(_row, 0, _col + 1);
                                for (int r = 0; r < _row; r++)
                                {
                                    Erase(r, 0, _cols);
                                }
                                break;
                            default:
                                for (int r = 0; r < _rows; r++)
                                {
                                    Erase(r, 0, _cols);
                                }
                                break;
                        }
                        break;
                    case 'K':
                        switch (Arg(args, 0, 0))
                        {
                            case 0:
                                Erase(_row, _col, _cols);
                                break;
                            case 1:
                                Erase(_row, 0, _col + 1);
                                break;
                            default:
                                Erase(_row, 0, _cols);
                                break;
                        }
                        break;
                    case 'r':
                        _top = Math.Min(n, _rows) - 1;
                        _bottom = Math.Min(Arg(args, 1, _rows), _rows) - 1;
                        if (_top >= _bottom)
                        {
                            _top = 0;
                            _bottom = _rows - 1;
                        }
                        _row = 0;
                        _col = 0;
                        break;
                    case 'L':
                    case 'M':
                        // Lines are inserted or deleted only inside the scroll region.
                        if (_row >= _top && _row <= _bottom)
                        {
                            for (int i = 0; i < n; i++)
                            {
                                if (final == 'L')
                                {
                                    ScrollDown(_row);
                                }
                                else
                                {
                                    ScrollUp(_row);
                                }
                            }
                        }
                        break;
                    case '@':
                    case 'P':
                        char[] line = _lines[_row];
                        n = Math.Min(n, _cols - _col);
                        if (final == '@')
                        {
                            Array.Copy(line, _col, line, _col + n, _cols - _col - n);
                            Erase(_row, _col, _col + n);
                        }
                        else
                        {
                            Array.Copy(line, _col + n, line, _col, _cols - _col - n);
                            Erase(_row, _cols - n, _cols);
                        }
                        break;
                    case 'n':
                        if (n == 6)
                        {
                            answer.Append("\x1B[" + (_row + 1) + ";" + (_col + 1) + "R");
                        }
                        break;
                }
            }

            // A missing, empty or zero parameter takes the default.
            private static int Arg(string[] args, int index, int defaultValue)
            {
                int value;
                if (index < args.Length && int.TryParse(args[index], out value) && value > 0)
                {
                    return value;
                }
                return defaultValue;
            }

            private void Erase(int row, int from, int to)
            {
                for (int c = from; c < to; c++)
                {
                    _lines[row][c] = ' ';
                }
            }

            private void LineFeed()
            {
                if (_row == _bottom)
                {
                    ScrollUp(_top);
                }
                else if (_row < _rows - 1)
                {
                    _row++;
                }
            }

            // Moves the lines from 'from' to the region's bottom up by one; the bottom one is blank.
            private void ScrollUp(int from)
            {
                char[] first = _lines[from];
                Array.Copy(_lines, from + 1, _lines, from, _bottom - from);
                _lines[_bottom] = first;
                Erase(_bottom, 0, _cols);
            }

            // Moves the lines from 'from' to the region's bottom down by one; 'from' becomes blank.
            private void ScrollDown(int from)
            {
                char[] last = _lines[_bottom];
                Array.Copy(_lines, from, _lines, from + 1, _bottom - from);
                _lines[from] = last;
                Erase(from, 0, _cols);
            }
        }
    }
}
