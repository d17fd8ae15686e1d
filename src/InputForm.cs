using System;
using System.Windows.Forms;

namespace ELVELIA
{
    public partial class InputForm : Form
    {
        /// <summary>
        /// Asks for one line of text. The caller reads InputText after DialogResult.OK.
        /// </summary>
        public InputForm(string title, string prompt, string defaultText)
        {
            InitializeComponent();
            this.btnOk.Text = Common.GetLanguageText("Common", "ButtonTextOk", "OK");
            this.btnCancel.Text = Common.GetLanguageText("Common", "ButtonTextCancel", "Abbrechen");
            Common.FillLanguageTexts(this);
            // Set after FillLanguageTexts, so the caller's title, prompt and default text are what
            // shows.
            this.Text = title;
            this.lblPrompt.Text = prompt;
            this.txtInput.Text = defaultText;
        }

        /// <summary>
        /// The text as typed, untrimmed; NetConfigForm.IpAddress trims instead.
        /// </summary>
        public string InputText
        {
            get { return txtInput.Text; }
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
