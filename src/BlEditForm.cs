using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace ELVELIA
{
    public partial class BlEditForm : Form
    {
        // The bootloader's prompt ends in "> ", e.g. "stb7100ref> ".
        private const string BootPrompt = "> ";

        private SerialConnection _serial = null;

        /// <summary>
        /// Reads the bootloader environment at the receiver's serial console (null-modem cable,
        /// 115200 baud) and writes the edited lines back. The port stays open from reading until
        /// the dialog closes, with the receiver held at the bootloader prompt.
        /// </summary>
        public BlEditForm()
        {
            InitializeComponent();
            this.Text = Common.GetLanguageText("BlEditForm", "Title", this.Text);
            Common.FillLanguageTexts(this);
            cboPort.Items.AddRange(SerialPort.GetPortNames());
            if (cboPort.Items.Count > 0)
                cboPort.SelectedIndex = 0;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            if (_serial != null)
                _serial.Disconnect();
            btnWrite.Enabled = false;

            // 60 seconds leave the user time to switch the receiver on.
            _serial = new SerialConnection(cboPort.Text, 115200, 60);
            if (!_serial.Connect())
            {
                _serial = null;
                MessageBox.Show(string.Format(Common.GetLanguageText("BlEditForm", "MsgPortFailed", "Die Schnittstelle \"{0}\" konnte nicht geöffnet werden!"), cboPort.Text),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Any key during the countdown stops the boot at the bootloader prompt.
                _serial.WaitFor("autoboot");
                _serial.SendMessage(" ", true);
                _serial.WaitFor(BootPrompt);

                _serial.ClearSessionLog();
                _serial.SendAndWait("printenv", BootPrompt);

                // Every "name=value" line of the output; the echo, the size line and the prompt
                // hold no '='.
                List<string> lines = new List<string>();
                foreach (string line in _serial.SessionLog.Split('\n'))
                {
                    if (line.IndexOf('=') > 0)
                        lines.Add(line.TrimEnd('\r'));
                }
                txtEnv.Lines = lines.ToArray();
                btnWrite.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                foreach (string line in txtEnv.Lines)
                {
                    int pos = line.IndexOf('=');
                    if (pos <= 0)
                        continue;
                    // Single quotes keep ';' and '$' in the value from the bootloader's parser.
                    _serial.SendAndWait(string.Format("setenv {0} '{1}'", line.Substring(0, pos).Trim(), line.Substring(pos + 1)), BootPrompt);
                }
                _serial.SendAndWait("saveenv", BootPrompt);

                MessageBox.Show(Common.GetLanguageText("BlEditForm", "MsgSaved", "Die Bootloader Konfiguration wurde gespeichert."),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BlEditForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_serial != null)
                _serial.Disconnect();
        }
    }
}
