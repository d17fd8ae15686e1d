using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace ELVELIA
{
    public partial class NetConfigForm : Form
    {
        /// <summary>
        /// Sets the receiver's IP address and default gateway at its serial console (null-modem
        /// cable, 115200 baud). The caller reads IpAddress after DialogResult.OK.
        /// </summary>
        public NetConfigForm()
        {
            InitializeComponent();
            this.Text = Common.GetLanguageText("NetConfigForm", "Title", this.Text);
            this.btnOk.Text = Common.GetLanguageText("Common", "ButtonTextOk", "OK");
            this.btnCancel.Text = Common.GetLanguageText("Common", "ButtonTextCancel", "Abbrechen");
            Common.FillLanguageTexts(this);
            cboPort.Items.AddRange(SerialPort.GetPortNames());
            if (cboPort.Items.Count > 0)
                cboPort.SelectedIndex = 0;
            txtIpAddress.Text = Common.IpAddress;
            txtGateway.Text = Common.Gateway;
        }

        public string IpAddress
        {
            get { return txtIpAddress.Text.Trim(); }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SerialConnection serial = new SerialConnection(cboPort.Text, 115200, 10);
            if (!serial.Connect())
            {
                MessageBox.Show(string.Format(Common.GetLanguageText("NetConfigForm", "MsgPortFailed", "Die Schnittstelle \"{0}\" konnte nicht geöffnet werden!"), cboPort.Text),
                                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // An empty line brings up the console's login prompt, or the shell prompt if a
                // shell is already logged in there.
                if (serial.SendAndWait("", "login:|# ", "|") == 0)
                {
                    // No password prompt comes when the password is empty.
                    if (serial.SendAndWait(Common.TelnetUsername, "assword:|# ", "|") == 0)
                        serial.SendAndWait(Common.TelnetPassword, "# ");
                }
                serial.SendAndWait("ifconfig eth0 " + IpAddress, "# ");
                serial.SendAndWait("route add default gw " + txtGateway.Text.Trim(), "# ");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally
            {
                serial.Disconnect();
                this.Cursor = Cursors.Default;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
