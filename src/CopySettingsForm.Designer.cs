namespace ELVELIA
{
    partial class CopySettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopySettingsForm));
            this.lblSettingFrom = new System.Windows.Forms.Label();
            this.lblSettingTo = new System.Windows.Forms.Label();
            this.lblSourceImage = new System.Windows.Forms.Label();
            this.cboTargetImage = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSettingFrom
            // 
            this.lblSettingFrom.AutoSize = true;
            this.lblSettingFrom.Location = new System.Drawing.Point(5, 10);
            this.lblSettingFrom.Name = "lblSettingFrom";
            this.lblSettingFrom.Size = new System.Drawing.Size(29, 13);
            this.lblSettingFrom.TabIndex = 0;
            this.lblSettingFrom.Text = "Von:";
            // 
            // lblSettingTo
            // 
            this.lblSettingTo.AutoSize = true;
            this.lblSettingTo.Location = new System.Drawing.Point(5, 33);
            this.lblSettingTo.Name = "lblSettingTo";
            this.lblSettingTo.Size = new System.Drawing.Size(36, 13);
            this.lblSettingTo.TabIndex = 2;
            this.lblSettingTo.Text = "Nach:";
            // 
            // lblSourceImage
            // 
            this.lblSourceImage.Location = new System.Drawing.Point(54, 10);
            this.lblSourceImage.Name = "lblSourceImage";
            this.lblSourceImage.Size = new System.Drawing.Size(359, 13);
            this.lblSourceImage.TabIndex = 1;
            // 
            // cboTargetImage
            // 
            this.cboTargetImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTargetImage.FormattingEnabled = true;
            this.cboTargetImage.Location = new System.Drawing.Point(57, 30);
            this.cboTargetImage.Name = "cboTargetImage";
            this.cboTargetImage.Size = new System.Drawing.Size(356, 21);
            this.cboTargetImage.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(338, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(257, 67);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // CopySettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 100);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.cboTargetImage);
            this.Controls.Add(this.lblSettingTo);
            this.Controls.Add(this.lblSourceImage);
            this.Controls.Add(this.lblSettingFrom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopySettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings kopieren";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSettingFrom;
        private System.Windows.Forms.Label lblSettingTo;
        private System.Windows.Forms.Label lblSourceImage;
        private System.Windows.Forms.ComboBox cboTargetImage;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
    }
}
