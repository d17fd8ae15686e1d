/*
 * A modal dialog that shows the source image name and offers the target images in a fixed
 * drop-down list. OK and Cancel close it with the matching DialogResult, and the caller then reads
 * SelectedImage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ELVELIA
{
    public partial class CopySettingsForm : Form
    {
        public CopySettingsForm(string sourceImg, List<string> images)
        {
            InitializeComponent();
            this.Text = Common.GetLanguageText("CopySettingsForm", "Title", this.Text);
            this.btnOk.Text = Common.GetLanguageText("Common", "ButtonTextOk", "OK");
            this.btnCancel.Text = Common.GetLanguageText("Common", "ButtonTextCancel", "Abbrechen");
            Common.FillLanguageTexts(this);
            this.lblSourceImage.Text = sourceImg;
            this.cboTargetImage.Items.AddRange(images.ToArray());
            // The list must hold at least one entry, because index 0 is selected before the dialog
            // is shown. An empty list makes this assignment throw.
            this.cboTargetImage.SelectedIndex = 0;
        }

        public string SelectedImage
        {
            get { return cboTargetImage.Text; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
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
