using System;
using System.Threading;
using System.Windows.Forms;
using ELVELIA;
using Xunit;
using static ELVELIA.Tests.Dialogs;

namespace ELVELIA.Tests
{
    public class TerminalTests
    {
        // The screen's lines with trailing blanks cut, joined by '|'.
        private static string Text(TerminalEmulator.Screen s)
        {
            string[] lines = new string[s.Rows];
            for (int r = 0; r < s.Rows; r++)
                lines[r] = s.GetLine(r).TrimEnd();
            return string.Join("|", lines);
        }

        [Fact]
        public void ControlCharactersAndCursorMovesPlaceText()
        {
            TerminalEmulator.Screen s = new TerminalEmulator.Screen(4, 10);
            s.Write("abc\r\nde\bX\tT");
            Assert.Equal("abc|dX      T||", Text(s));

            // Positions are 1-based, clamped to the screen; a zero or missing value counts as 1.
            s.Write("\x1B[3;2H1\x1B[A2\x1B[2B3\x1B[4D4\x1B[C5\x1B[99;99H6\x1B[;H7");
            Assert.Equal("7bc|dX2     T| 1|4 53     6", Text(s));

            // A character in the last column waits there; the next one wraps to a new line.
            s = new TerminalEmulator.Screen(3, 4);
            s.Write("abcd");
            Assert.Equal(0, s.Row);
            Assert.Equal(3, s.Column);
            s.Write("e");
            Assert.Equal("abcd|e|", Text(s));
        }

        [Fact]
        public void EraseLineAndScreen()
        {
            TerminalEmulator.Screen s = new TerminalEmulator.Screen(3, 6);
            string full = "aaaaaa\r\nbbbbbb\r\ncccccc";
            s.Write(full + "\x1B[2;3H\x1B[K");
            Assert.Equal("aaaaaa|bb|cccccc", Text(s));
            s.Write("\x1B[1K");
            Assert.Equal("aaaaaa||cccccc", Text(s));
            s.Write("\x1B[1;1H" + full + "\x1B[2;3H\x1B[J");
            Assert.Equal("aaaaaa|bb|", Text(s));
            s.Write("\x1B[1;1H" + full + "\x1B[2;3H\x1B[1J");
            Assert.Equal("|   bbb|cccccc", Text(s));
            s.Write("\x1B[2J");
            Assert.Equal("||", Text(s));
            // ESC[2J leaves the cursor where it was.
            Assert.Equal(1, s.Row);
        }

        [Fact]
        public void LinesScrollInsideTheScrollRegion()
        {
            TerminalEmulator.Screen s = new TerminalEmulator.Screen(3, 5);
            s.Write("1\r\n2\r\n3\r\n4");
            Assert.Equal("2|3|4", Text(s));

            // Region rows 1-2: a line feed at its bottom and ESC M at its top leave rows 3-4 alone.
            s = new TerminalEmulator.Screen(4, 5);
            s.Write("a\r\nb\r\nc\r\nd\x1B[1;2r\x1B[2;1H\nx");
            Assert.Equal("b|x|c|d", Text(s));
            s.Write("\x1B[1;1H\x1BMy");
            Assert.Equal("y|b|c|d", Text(s));

            // Insert and delete lines within the region (rows 2-4); the cursor line moves.
            s.Write("\x1B[2;4r\x1B[2;1H\x1B[L");
            Assert.Equal("y||b|c", Text(s));
            s.Write("\x1B[2M");
            Assert.Equal("y|c||", Text(s));

            // Insert and delete characters shift the rest of the line.
            s.Write("\x1B[r\x1B[4;1Habcde\x1B[4;2H\x1B[2@");
            Assert.Equal("y|c||a  bc", Text(s));
            s.Write("\x1B[3P");
            Assert.Equal("y|c||ac", Text(s));
        }

        [Fact]
        public void ViScreenIsAnsweredAndRestored()
        {
            TerminalEmulator.Screen s = new TerminalEmulator.Screen(29, 81);
            s.Write("# vi x");
            // busybox vi learns the size from the cursor report after moving to 999;999.
            string answer = s.Write("\x1B[?1049h\x1B[999;999H\x1B[6n\x1B[H\x1B[J\x1B[1m~\x1B[0m\x1B[?25l");
            Assert.Equal("\x1B[29;81R", answer);
            Assert.Equal("~", s.GetLine(0).TrimEnd());
            Assert.False(s.CursorVisible);
            // Title strings and character set choices show nothing.
            s.Write("\x1B]0;title\a\x1B(B\x1B[?1049l\x1B[?25h");
            Assert.Equal("# vi x", s.GetLine(0).TrimEnd());
            Assert.Equal(6, s.Column);
            Assert.True(s.CursorVisible);
        }

        private static TerminalEmulator.Screen ScreenOf(TelnetForm frm)
        {
            return (TerminalEmulator.Screen)Field(Field(frm, "teTerm"), "_screen");
        }

        private static void WaitForScreen(TelnetForm frm, string text)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (Text(ScreenOf(frm)).IndexOf(text) < 0)
            {
                Assert.True(DateTime.Now < end, "Timed out waiting for [" + text + "] on: " + Text(ScreenOf(frm)));
                Thread.Sleep(20);
                Application.DoEvents();
            }
        }

        [Fact]
        public void TelnetTabLogsInAndRunsFKeyMacros()
        {
            Receiver.Start();
            Common.TelnetFKeys[0] = "echo button$((40+2))";
            Common.TelnetFKeys[1] = "echo key$((40+3))";
            using (TelnetForm frm = new TelnetForm())
            {
                frm.SetFKeys();
                frm.Show();
                WaitForScreen(frm, "login:");
                Control te = Find<Control>(frm, "teTerm");
                foreach (char c in "root\r")
                    Call(te, "OnKeyPress", new KeyPressEventArgs(c));
                WaitForScreen(frm, "/#");

                Find<Button>(frm, "btnFunc1").PerformClick();
                WaitForScreen(frm, "button42");
                Call(te, "OnKeyDown", new KeyEventArgs(Keys.F2));
                WaitForScreen(frm, "key43");
            }
        }
    }
}
