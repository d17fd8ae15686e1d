/*
 * Presents a modal form for installing an image into a partition. It collects the image name, the
 * partition device, a device-adjustment mode, the receiver, gateway and server addresses, the
 * kernel path and a clear-partition flag. The constructor localizes the texts and stores the
 * caller's values in fields, and the Load handler copies them into the controls. OK or Cancel sets
 * DialogResult and closes the form. The caller then reads the control values back through
 * read-only properties, some of them trimmed or reformatted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ELVELIA
{
    public partial class BaPartInstall : Form
    {
        private string _imgName = "";
        private string _device = "";
        private bool _assignDevice = false;
        private int _mountDifferent = 0;
        private string _receiverIp = "";
        private string _gateway = "";
        private string _serverIp = "";

        public BaPartInstall(string imgName, string device, bool assignDevice, string receiverIp, string gateway, string serverIp, int mountDifferent, bool isEdit)
        {
            InitializeComponent();

            this.Text = Common.GetLanguageText("BaPartInstall", "Title", this.Text);

            btnOk.Text = Common.GetLanguageText("Common", "ButtonTextOk", "OK");
            btnCancel.Text = Common.GetLanguageText("Common", "ButtonTextCancel", "Abbrechen");

            Common.FillLanguageTexts(this);

            // The items come from one localized string split on '|', so their order defines the
            // integers that MountDifferent returns and that the mountDifferent argument expects.
            // Index 0 is the default.
            cboMountDifferent.Items.AddRange(Common.GetLanguageText("BaPartInstall", "MountDifferent", "Root- und Boot-Device anpassen (Standard)|Nur Root-Device anpassen|Nur Boot-Device anpassen").Split('|'));
            cboMountDifferent.SelectedIndex = 0;

            // nur änderbarer name, wenn neu
            txtName.Enabled = chkClearPartition.Enabled = isEdit == false;

            // These values are only stored here and are applied to the controls in the Load
            // handler.
            _imgName = imgName;

            _device = device;
            _assignDevice = assignDevice;

            _receiverIp = receiverIp;
            _gateway = gateway;
            _serverIp = serverIp;
            _mountDifferent = mountDifferent;
        }

        private void BaPartInstall_Load(object sender, EventArgs e)
        {
            txtName.Text = _imgName;

            // An empty device falls back to "/dev/sda2".
            cboBlUsbDevice.Text = _device.Length > 0 ? _device : "/dev/sda2";
            chkAssignDevice.Checked = _assignDevice;
            // _mountDifferent must lie between -1 and the item count minus one, or the ComboBox
            // setter throws ArgumentOutOfRangeException.
            cboMountDifferent.SelectedIndex = _mountDifferent;

            txtReceiverIp.Text = _receiverIp;
            txtGateway.Text = _gateway;
            txtServerIp.Text = _serverIp;
        }

        /// <summary>
        /// ImageName
        /// </summary>
        public string ImageName
        {
            // Spaces inside the name become underscores after trimming, so " my image " gives
            // "my_image".
            get { return txtName.Text.Trim().Replace(" ", "_"); }
        }

        /// <summary>
        /// Device
        /// </summary>
        public string Device
        {
            get { return cboBlUsbDevice.Text; }
        }

        /// <summary>
        /// AssignDevice
        /// </summary>
        public bool AssignDevice
        {
            get { return chkAssignDevice.Checked; }
        }

        /// <summary>
        /// MountDifferent
        /// </summary>
        public int MountDifferent
        {
            get { return cboMountDifferent.SelectedIndex; }
        }

        /// <summary>
        /// ReceiverIp
        /// </summary>
        public string ReceiverIp
        {
            get { return txtReceiverIp.Text.Trim(); }
        }

        /// <summary>
        /// Gateway
        /// </summary>
        public string Gateway
        {
            get { return txtGateway.Text.Trim(); }
        }

        /// <summary>
        /// ServerIp
        /// </summary>
        public string ServerIp
        {
            get { return txtServerIp.Text.Trim(); }
        }

        /// <summary>
        /// Kernel
        /// </summary>
        public string Kernel
        {
            get { return txtKernel.Text.Trim(); }
        }

        /// <summary>
        /// DeviceId
        /// </summary>
        public String DeviceId
        {
            get
            {
                // Relies on the /dev/sdXN form of the listed entries. Index 7 is the disk letter,
                // mapped by subtracting 'a' (97), and index 8 is a single partition digit. For
                // /dev/sdb3, 'b' is 98, giving 1, and "3" parses to 3, so the result is "1:3".
                int first = Device[7] - 97;
                int second = int.Parse(Device.Substring(8, 1));

                return string.Format("{0}:{1}", first, second);
            }
        }

        /// <summary>
        /// ClearPartition
        /// </summary>
        public bool ClearPartition
        {
            get { return chkClearPartition.Checked; }
        }

        private void chkAssignDevice_CheckedChanged(object sender, EventArgs e)
        {
            // The mode combo box is enabled only while the device-adjustment box is checked.
            cboMountDifferent.Enabled = chkAssignDevice.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult makes ShowDialog return OK. Close only hides a modally shown
            // form, so the properties can still read the controls afterwards.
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
