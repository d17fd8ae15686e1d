/*
 * Builds a fixed-size error dialog that shows an exception's message, the application, operating
 * system and .NET versions, the call stack and the tail of the log file in a read-only text box.
 * The constructor lays out the controls, applies the language texts and then assembles the report
 * once. The clipboard button copies that same text, and the close button or Escape, through
 * CancelButton, closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ELVELIA
{
    /// <summary>統合されたアプリケーションエラー</summary>
    public class AppError : Form
    {
        private PictureBox picException;
        private Label lblException;
        private TextBox txtError;
        private Label lblExit;
        private Button btnClose;
        private Button btnClipboard;
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AppError));
            this.picException = new PictureBox();
            this.lblException = new Label();
            this.txtError = new TextBox();
            this.lblExit = new Label();
            this.btnClose = new Button();
            this.btnClipboard = new Button();
            ((ISupportInitialize)this.picException).BeginInit();
            this.SuspendLayout();
            // 
            // picException
            // 
            this.picException.Image = (Image)resources.GetObject("picException.Image");
            this.picException.Location = new Point(5, 7);
            this.picException.Name = "picException";
            this.picException.Size = new Size(53, 50);
            this.picException.TabIndex = 0;
            this.picException.TabStop = false;
            // 
            // lblException
            // 
            this.lblException.AutoSize = true;
            this.lblException.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblException.Location = new Point(64, 23);
            this.lblException.Name = "lblException";
            this.lblException.Size = new Size(268, 17);
            this.lblException.TabIndex = 0;
            this.lblException.Text = "Ein Ausnahmefehler ist aufgetreten!";
            // 
            // txtError
            // 
            this.txtError.Location = new Point(7, 63);
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.ScrollBars = ScrollBars.Both;
            this.txtError.Size = new Size(524, 220);
            this.txtError.TabIndex = 6;
            this.txtError.WordWrap = false;
            // 
            // lblExit
            // 
            this.lblExit.AutoSize = true;
            this.lblExit.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblExit.Location = new Point(4, 295);
            this.lblExit.Name = "lblExit";
            this.lblExit.Size = new Size(227, 13);
            this.lblExit.TabIndex = 7;
            this.lblExit.Text = "Die Anwendung muss beendet werden.";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(456, 290);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Beenden";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnClipboard
            // 
            this.btnClipboard.Location = new Point(326, 290);
            this.btnClipboard.Name = "btnClipboard";
            this.btnClipboard.Size = new Size(117, 23);
            this.btnClipboard.TabIndex = 8;
            this.btnClipboard.Text = "In Zwischenablage";
            this.btnClipboard.UseVisualStyleBackColor = true;
            this.btnClipboard.Click += new EventHandler(this.btnClipboard_Click);
            // 
            // AppError
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(539, 321);
            this.Controls.Add(this.btnClipboard);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.txtError);
            this.Controls.Add(this.lblExit);
            this.Controls.Add(this.lblException);
            this.Controls.Add(this.picException);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppError";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Anwendungsfehler";
            this.Load += new EventHandler(this.AppError_Load);
            ((ISupportInitialize)this.picException).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>エラーフォームを開く</summary>
        /// <param name="ex">例外情報</param>
        public AppError(Exception ex)
        {
            InitializeComponent();
            // InitializeComponent has to run first so the controls exist when the language texts
            // are applied to them.
            this.Text = Common.GetLanguageText("AppError", "Title", "Anwendungsfehler");
            Common.FillLanguageTexts(this);
            var errorMsg = new StringBuilder();
            errorMsg.Append(ex.Message + "\r\n\r\n");
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            errorMsg.AppendFormat("Application version: {0}.{1}.{2}.{3}\r\n", version.Major, version.Minor, version.Build, version.Revision);
            errorMsg.AppendFormat("Operating system: {0}\r\n", Environment.OSVersion.ToString());
            errorMsg.AppendFormat(".NET version: {0}\r\n\r\n", Environment.Version.ToString());

            errorMsg.Append("Callstack:\r\n");
            errorMsg.Append(ex.StackTrace);
            errorMsg.Append("\r\n\r\nLast log entries:\r\n");
            try
            {
                if (File.Exists(Logger.LogFile))
                {
                    string[] lines = File.ReadAllLines(Logger.LogFile);
                    //取得日志的最后20行
                    for (int i = lines.Length - 20; i < lines.Length; i++)
                    {
                        if (i >= 0)
                            errorMsg.Append(lines[i] + "\r\n");
                    }
                }
            }
            catch
            { }

            this.txtError.Text = errorMsg.ToString();
            // Puts the caret at the start of the report with nothing selected.
            this.txtError.SelectionStart = this.txtError.SelectionLength = 0;
        }

        private void AppError_Load(object sender, EventArgs e)
        {
            // Enter then closes the dialog; Escape already does through CancelButton. The form is
            // not visible yet, so the button is made the active control rather than focused.
            this.ActiveControl = this.btnClose;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClipboard_Click(object sender, EventArgs e)
        {
            // Copies exactly the report built in the constructor, then confirms with a message box
            // that uses the dialog's title.
            Clipboard.SetText(this.txtError.Text);
            MessageBox.Show(Common.GetLanguageText("AppError", "MsgBoxClipboard", "Die Fehlermeldung wurde in die Zwischenablage kopiert!"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
