namespace ELVELIA
{
    partial class FlashForm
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
            this.lblImageFile = new System.Windows.Forms.Label();
            this.txtImageFile = new System.Windows.Forms.TextBox();
            this.btnImageBrowse = new System.Windows.Forms.Button();
            this.btnDoFlash = new System.Windows.Forms.Button();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblImgDesc = new System.Windows.Forms.Label();
            this.txtStatus = new System.Windows.Forms.TextBox();
            this.lblFlashInProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblImageFile
            // 
            this.lblImageFile.AutoSize = true;
            this.lblImageFile.Location = new System.Drawing.Point(8, 13);
            this.lblImageFile.Name = "lblImageFile";
            this.lblImageFile.Size = new System.Drawing.Size(93, 13);
            this.lblImageFile.TabIndex = 0;
            this.lblImageFile.Text = "Image auswählen:";
            // 
            // txtImageFile
            // 
            this.txtImageFile.Location = new System.Drawing.Point(131, 10);
            this.txtImageFile.Name = "txtImageFile";
            this.txtImageFile.Size = new System.Drawing.Size(320, 20);
            this.txtImageFile.TabIndex = 1;
            // 
            // btnImageBrowse
            // 
            this.btnImageBrowse.Location = new System.Drawing.Point(457, 8);
            this.btnImageBrowse.Name = "btnImageBrowse";
            this.btnImageBrowse.Size = new System.Drawing.Size(25, 23);
            this.btnImageBrowse.TabIndex = 2;
            this.btnImageBrowse.Text = "...";
            this.btnImageBrowse.UseVisualStyleBackColor = true;
            this.btnImageBrowse.Click += new System.EventHandler(this.btnImageBrowse_Click);
            // 
            // btnDoFlash
            // 
            this.btnDoFlash.Image = global::ELVELIA.Properties.Resources.cpu_flash;
            this.btnDoFlash.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDoFlash.Location = new System.Drawing.Point(11, 47);
            this.btnDoFlash.Name = "btnDoFlash";
            this.btnDoFlash.Size = new System.Drawing.Size(75, 38);
            this.btnDoFlash.TabIndex = 3;
            this.btnDoFlash.Text = "Flashen!";
            this.btnDoFlash.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDoFlash.UseVisualStyleBackColor = true;
            this.btnDoFlash.Click += new System.EventHandler(this.btnDoFlash_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbProgress.Location = new System.Drawing.Point(11, 472);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(471, 19);
            this.pbProgress.TabIndex = 5;
            // 
            // lblImgDesc
            // 
            this.lblImgDesc.AutoSize = true;
            this.lblImgDesc.Location = new System.Drawing.Point(128, 47);
            this.lblImgDesc.Name = "lblImgDesc";
            this.lblImgDesc.Size = new System.Drawing.Size(0, 13);
            this.lblImgDesc.TabIndex = 6;
            // 
            // txtStatus
            // 
            this.txtStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtStatus.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStatus.Location = new System.Drawing.Point(11, 97);
            this.txtStatus.Multiline = true;
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtStatus.Size = new System.Drawing.Size(471, 367);
            this.txtStatus.TabIndex = 7;
            // 
            // lblFlashInProgress
            // 
            this.lblFlashInProgress.AutoSize = true;
            this.lblFlashInProgress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashInProgress.ForeColor = System.Drawing.Color.Red;
            this.lblFlashInProgress.Location = new System.Drawing.Point(128, 72);
            this.lblFlashInProgress.Name = "lblFlashInProgress";
            this.lblFlashInProgress.Size = new System.Drawing.Size(273, 13);
            this.lblFlashInProgress.TabIndex = 8;
            this.lblFlashInProgress.Text = "Flashvorgang läuft ... Bitte nicht unterbrechen!";
            this.lblFlashInProgress.Visible = false;
            // 
            // FlashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 500);
            this.Controls.Add(this.lblFlashInProgress);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.lblImgDesc);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.btnDoFlash);
            this.Controls.Add(this.btnImageBrowse);
            this.Controls.Add(this.txtImageFile);
            this.Controls.Add(this.lblImageFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FlashForm";
            this.Text = "FlashForm";
            this.Load += new System.EventHandler(this.FlashForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblImageFile;
        private System.Windows.Forms.TextBox txtImageFile;
        private System.Windows.Forms.Button btnImageBrowse;
        private System.Windows.Forms.Button btnDoFlash;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblImgDesc;
        private System.Windows.Forms.TextBox txtStatus;
        private System.Windows.Forms.Label lblFlashInProgress;

    }
}
