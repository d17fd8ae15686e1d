/*
 * Shows lines of text in an editable box and records in NeedsSave whether the user closed it with
 * Save or with Cancel. After the form closes, callers read the edited text back through
 * EditorLines or one of the two joined-text properties. The status label shows the caret's row and
 * column, refreshed on key release and mouse press.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace ELVELIA {
    public partial class TextEditForm : Form {
        public bool NeedsSave = false;

        public TextEditForm() {
            InitializeComponent();
        }

        public TextEditForm(string[] text) : this() {
            txtEdit.Lines = text;
            // Moves the caret to the start so the text shows from the top with nothing selected.
            txtEdit.SelectionStart = txtEdit.SelectionLength = 0;
        }

        public string[] EditorLines {
            get {
                return txtEdit.Lines;
            }
            set {
                txtEdit.Lines = value;
            }
        }

        public string EditorTextCRLF {
            get {
                StringBuilder Output = new StringBuilder();

                // Every line, the last included, is followed by CRLF, which the setter strips
                // again.
                foreach (string line in txtEdit.Lines) {
                    Output.Append(line + "\r\n");
                }

                return Output.ToString();
            }

            set {
                string[] aLines;
                // Splitting on LF and then dropping CR accepts both LF and CRLF input; a trailing
                // newline ends the last line and adds none, as the getter writes it.
                aLines = (value.EndsWith("\n") ? value.Substring(0, value.Length - 1) : value).Split('\n');
                // Trace: "a\r\nb\r\n" loses its last LF, splits into "a\r" and "b\r", and this
                // loop leaves a and b; an empty string gives one empty line.
                for (int i = 0; i < aLines.Length; i++) {
                    aLines[i] = aLines[i].Replace("\r", "");
                }

                txtEdit.Lines = aLines;
            }
        }

        public string EditorTextLF {
            get {
                StringBuilder Output = new StringBuilder();

                foreach (string line in txtEdit.Lines) {
                    Output.Append(line + "\n");
                }

                return Output.ToString();
            }

            set {
                string[] aLines;
                // Carriage returns are kept here, so CRLF input leaves a CR at the end of each
                // line; a trailing newline adds no empty last line.
                aLines = (value.EndsWith("\n") ? value.Substring(0, value.Length - 1) : value).Split('\n');
                txtEdit.Lines = aLines;
            }
        }

        #region Form UI Functions
        private void UpdateRowCol() {
            int SelStart = txtEdit.SelectionStart;
            int Row = txtEdit.GetLineFromCharIndex(SelStart);
            // The column is the caret's offset from the first character of its line, so caret
            // index 12 on a line starting at index 10 shows column 3; rows and columns are shown
            // counting from 1.
            int Col = SelStart - txtEdit.GetFirstCharIndexOfCurrentLine();
            tslCursorPos.Text = string.Format("{0}, {1}", Row + 1, Col + 1);
        }

        private void txtEdit_KeyUp(object sender, KeyEventArgs e) {
            UpdateRowCol();
        }

        private void txtEdit_MouseDown(object sender, MouseEventArgs e) {
            UpdateRowCol();
        }

        private void tsbSave_Click(object sender, EventArgs e) {
            // The flag is set before Close so the caller sees it once the form has closed.
            NeedsSave = true;
            this.Close();
        }

        private void tsbCancel_Click(object sender, EventArgs e) {
            NeedsSave = false;
            this.Close();
        }
        #endregion
    }
}
