/*
 * Hosts a terminal emulator with a grid of twelve function-key buttons that send stored command
 * lines to a remote host. When the form loads it connects the terminal to Common.IpAddress. All
 * buttons share one click handler, which reads the button's Tag to pick an index into
 * Common.TelnetFKeys. SetFKeys relabels the buttons and binds the same texts to the terminal's
 * F-key names.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ELVELIA
{
    public class TelnetForm : System.Windows.Forms.Form
    {
        #region User interface elements
        private TerminalEmulator teTerm;
        private System.Windows.Forms.Button btnFunc1;
        private System.Windows.Forms.Button btnFunc2;
        private System.Windows.Forms.Button btnFunc3;
        private System.Windows.Forms.Button btnFunc4;
        private System.Windows.Forms.Button btnFunc5;
        private System.Windows.Forms.Button btnFunc6;
        private System.Windows.Forms.Button btnFunc7;
        private System.Windows.Forms.Button btnFunc8;
        private System.Windows.Forms.Button btnFunc9;
        private System.Windows.Forms.Button btnFunc10;
        private System.Windows.Forms.Button btnFunc11;
        private System.Windows.Forms.Button btnFunc12;
        private System.Windows.Forms.Button[] btnFKeys;
        #endregion
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public TelnetForm()
        {
            //
            // Erforderlich für die Windows Form-Designerunterstützung
            //
            InitializeComponent();

            // Must run after InitializeComponent, because the button fields are null before it.
            // Array position i must match the button whose Tag is "i" so that SetFKeys and the
            // click handler address the same entry.
            btnFKeys = new Button[12];
            btnFKeys[0] = btnFunc1;
            btnFKeys[1] = btnFunc2;
            btnFKeys[2] = btnFunc3;
            btnFKeys[3] = btnFunc4;
            btnFKeys[4] = btnFunc5;
            btnFKeys[5] = btnFunc6;
            btnFKeys[6] = btnFunc7;
            btnFKeys[7] = btnFunc8;
            btnFKeys[8] = btnFunc9;
            btnFKeys[9] = btnFunc10;
            btnFKeys[10] = btnFunc11;
            btnFKeys[11] = btnFunc12;
        }

        #region Windows code
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Becomes true once the Load handler has finished its connect attempt, even when that
        /// attempt failed.
        /// </summary>
        private bool _isLoaded = false;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFunc1 = new System.Windows.Forms.Button();
            this.btnFunc2 = new System.Windows.Forms.Button();
            this.btnFunc3 = new System.Windows.Forms.Button();
            this.btnFunc4 = new System.Windows.Forms.Button();
            this.btnFunc5 = new System.Windows.Forms.Button();
            this.btnFunc6 = new System.Windows.Forms.Button();
            this.btnFunc7 = new System.Windows.Forms.Button();
            this.btnFunc8 = new System.Windows.Forms.Button();
            this.btnFunc9 = new System.Windows.Forms.Button();
            this.btnFunc10 = new System.Windows.Forms.Button();
            this.btnFunc11 = new System.Windows.Forms.Button();
            this.btnFunc12 = new System.Windows.Forms.Button();
            this.teTerm = new ELVELIA.TerminalEmulator();
            this.SuspendLayout();
            // 
            // btnFunc1
            // 
            this.btnFunc1.AutoEllipsis = true;
            this.btnFunc1.Location = new System.Drawing.Point(12, 12);
            this.btnFunc1.Name = "btnFunc1";
            this.btnFunc1.Size = new System.Drawing.Size(85, 23);
            this.btnFunc1.TabIndex = 1;
            this.btnFunc1.Tag = "0";
            this.btnFunc1.Text = "F1: ls -ls";
            this.btnFunc1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc1.UseVisualStyleBackColor = true;
            this.btnFunc1.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc2
            // 
            this.btnFunc2.AutoEllipsis = true;
            this.btnFunc2.Location = new System.Drawing.Point(103, 12);
            this.btnFunc2.Name = "btnFunc2";
            this.btnFunc2.Size = new System.Drawing.Size(85, 23);
            this.btnFunc2.TabIndex = 1;
            this.btnFunc2.Tag = "1";
            this.btnFunc2.Text = "F1: ls -ls";
            this.btnFunc2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc2.UseVisualStyleBackColor = true;
            this.btnFunc2.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc3
            // 
            this.btnFunc3.AutoEllipsis = true;
            this.btnFunc3.Location = new System.Drawing.Point(194, 12);
            this.btnFunc3.Name = "btnFunc3";
            this.btnFunc3.Size = new System.Drawing.Size(85, 23);
            this.btnFunc3.TabIndex = 1;
            this.btnFunc3.Tag = "2";
            this.btnFunc3.Text = "F1: ls -ls";
            this.btnFunc3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc3.UseVisualStyleBackColor = true;
            this.btnFunc3.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc4
            // 
            this.btnFunc4.AutoEllipsis = true;
            this.btnFunc4.Location = new System.Drawing.Point(285, 12);
            this.btnFunc4.Name = "btnFunc4";
            this.btnFunc4.Size = new System.Drawing.Size(85, 23);
            this.btnFunc4.TabIndex = 1;
            this.btnFunc4.Tag = "3";
            this.btnFunc4.Text = "F1: ls -ls";
            this.btnFunc4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc4.UseVisualStyleBackColor = true;
            this.btnFunc4.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc5
            // 
            this.btnFunc5.AutoEllipsis = true;
            this.btnFunc5.Location = new System.Drawing.Point(376, 12);
            this.btnFunc5.Name = "btnFunc5";
            this.btnFunc5.Size = new System.Drawing.Size(85, 23);
            this.btnFunc5.TabIndex = 1;
            this.btnFunc5.Tag = "4";
            this.btnFunc5.Text = "F1: ls -ls";
            this.btnFunc5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc5.UseVisualStyleBackColor = true;
            this.btnFunc5.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc6
            // 
            this.btnFunc6.AutoEllipsis = true;
            this.btnFunc6.Location = new System.Drawing.Point(467, 12);
            this.btnFunc6.Name = "btnFunc6";
            this.btnFunc6.Size = new System.Drawing.Size(85, 23);
            this.btnFunc6.TabIndex = 1;
            this.btnFunc6.Tag = "5";
            this.btnFunc6.Text = "F1: ls -ls";
            this.btnFunc6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc6.UseVisualStyleBackColor = true;
            this.btnFunc6.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc7
            // 
            this.btnFunc7.AutoEllipsis = true;
            this.btnFunc7.Location = new System.Drawing.Point(12, 38);
            this.btnFunc7.Name = "btnFunc7";
            this.btnFunc7.Size = new System.Drawing.Size(85, 23);
            this.btnFunc7.TabIndex = 1;
            this.btnFunc7.Tag = "6";
            this.btnFunc7.Text = "F1: ls -ls";
            this.btnFunc7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc7.UseVisualStyleBackColor = true;
            this.btnFunc7.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc8
            // 
            this.btnFunc8.AutoEllipsis = true;
            this.btnFunc8.Location = new System.Drawing.Point(103, 38);
            this.btnFunc8.Name = "btnFunc8";
            this.btnFunc8.Size = new System.Drawing.Size(85, 23);
            this.btnFunc8.TabIndex = 1;
            this.btnFunc8.Tag = "7";
            this.btnFunc8.Text = "F1: ls -ls";
            this.btnFunc8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc8.UseVisualStyleBackColor = true;
            this.btnFunc8.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc9
            // 
            this.btnFunc9.AutoEllipsis = true;
            this.btnFunc9.Location = new System.Drawing.Point(194, 38);
            this.btnFunc9.Name = "btnFunc9";
            this.btnFunc9.Size = new System.Drawing.Size(85, 23);
            this.btnFunc9.TabIndex = 1;
            this.btnFunc9.Tag = "8";
            this.btnFunc9.Text = "F1: ls -ls";
            this.btnFunc9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc9.UseVisualStyleBackColor = true;
            this.btnFunc9.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc10
            // 
            this.btnFunc10.AutoEllipsis = true;
            this.btnFunc10.Location = new System.Drawing.Point(285, 38);
            this.btnFunc10.Name = "btnFunc10";
            this.btnFunc10.Size = new System.Drawing.Size(85, 23);
            this.btnFunc10.TabIndex = 1;
            this.btnFunc10.Tag = "9";
            this.btnFunc10.Text = "F1: ls -ls";
            this.btnFunc10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc10.UseVisualStyleBackColor = true;
            this.btnFunc10.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc11
            // 
            this.btnFunc11.AutoEllipsis = true;
            this.btnFunc11.Location = new System.Drawing.Point(376, 38);
            this.btnFunc11.Name = "btnFunc11";
            this.btnFunc11.Size = new System.Drawing.Size(85, 23);
            this.btnFunc11.TabIndex = 1;
            this.btnFunc11.Tag = "10";
            this.btnFunc11.Text = "F1: ls -ls";
            this.btnFunc11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc11.UseVisualStyleBackColor = true;
            this.btnFunc11.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // btnFunc12
            // 
            this.btnFunc12.AutoEllipsis = true;
            this.btnFunc12.Location = new System.Drawing.Point(467, 38);
            this.btnFunc12.Name = "btnFunc12";
            this.btnFunc12.Size = new System.Drawing.Size(85, 23);
            this.btnFunc12.TabIndex = 1;
            this.btnFunc12.Tag = "11";
            this.btnFunc12.Text = "F1: ls -ls";
            this.btnFunc12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFunc12.UseVisualStyleBackColor = true;
            this.btnFunc12.Click += new System.EventHandler(this.btnFunc1_Click);
            // 
            // teTerm
            // 
            this.teTerm.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.teTerm.BackColor = System.Drawing.Color.Black;
            this.teTerm.Columns = 81;
            this.teTerm.Font = new System.Drawing.Font("Lucida Console", 11F);
            this.teTerm.Hostname = null;
            this.teTerm.Location = new System.Drawing.Point(12, 71);
            this.teTerm.Name = "teTerm";
            this.teTerm.Password = null;
            this.teTerm.Rows = 29;
            this.teTerm.Size = new System.Drawing.Size(738, 445);
            this.teTerm.TabIndex = 0;
            this.teTerm.Text = "terminalEmulator1";
            this.teTerm.Username = null;
            // 
            // TelnetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 528);
            this.Controls.Add(this.btnFunc12);
            this.Controls.Add(this.btnFunc6);
            this.Controls.Add(this.btnFunc11);
            this.Controls.Add(this.btnFunc5);
            this.Controls.Add(this.btnFunc10);
            this.Controls.Add(this.btnFunc4);
            this.Controls.Add(this.btnFunc9);
            this.Controls.Add(this.btnFunc3);
            this.Controls.Add(this.btnFunc8);
            this.Controls.Add(this.btnFunc2);
            this.Controls.Add(this.btnFunc7);
            this.Controls.Add(this.btnFunc1);
            this.Controls.Add(this.teTerm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TelnetForm";
            this.Text = "TelnetForm";
            this.Load += new System.EventHandler(this.TelnetForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

        private void TelnetForm_Load(object sender, System.EventArgs e)
        {
            // The form is connected before IsLoaded reports true.
            DoConnect();
            _isLoaded = true;
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
        }

        public void DoConnect()
        {
            try
            {
                teTerm.Hostname = Common.IpAddress;
                teTerm.Connect();
            }
            catch
            {
                // Any exception from setting the host or connecting ends here, and the form stays
                // open without a connection.
                MessageBox.Show(Common.GetLanguageText("TelnetForm", "MsgConnectError", "Telnetverbindung konnte nicht hergestellt werden!\n\nBitte Netzwerkkonfiguration und\nFirewalleinstellungen (Port 23) überprüfen!"), "Telnet", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        private void TelnetForm_Resize(object sender, System.EventArgs e)
        {
            // Centers the terminal in the form with integer division, e.g. height 528 and terminal
            // 445 give 264 - 222 = 42.
            teTerm.Top = this.Height / 2 - teTerm.Height / 2;
            teTerm.Left = this.Width / 2 - teTerm.Width / 2;
        }

        private void btnFunc1_Click(object sender, System.EventArgs e)
        {
            Button btn = (Button)sender;
            // Tag "4" belongs to the fifth button, F5, so it selects Common.TelnetFKeys[4].
            int key = int.Parse(btn.Tag.ToString());
            // Entries that are empty or only whitespace send nothing.
            if (Common.TelnetFKeys[key].Trim().Length > 0)
            {
                SendShortcut(key);
            }
        }

        public void SetFKeys()
        {
            for(int i=0; i<12; i++)
            {
                // For i = 0 this yields "F1: " plus the stored text, and the terminal's "F1" key
                // gets that text plus a newline.
                btnFKeys[i].Text = String.Format("F{0}: {1}", (i+1).ToString(), Common.TelnetFKeys[i]);
                teTerm.SetKeyValue(String.Format("F{0}", (i+1).ToString()), Common.TelnetFKeys[i] + "\n");
            }
        }

        public void SendShortcut(int key)
        {
            // The newline submits the line; focus goes back to the terminal so typing continues
            // there.
            teTerm.Send(Common.TelnetFKeys[key] + "\n");
            teTerm.Focus();
        }

        public void SetFocusToTerminalWindow()
        {
            teTerm.Focus();
        }
    }
}
