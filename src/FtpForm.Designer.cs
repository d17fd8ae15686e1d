namespace ELVELIA {
    partial class FtpForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FtpForm));
			this.lvFtp = new System.Windows.Forms.ListView();
			this.colFtpFilename = new System.Windows.Forms.ColumnHeader();
			this.colFtpFilesize = new System.Windows.Forms.ColumnHeader();
			this.colFtpDate = new System.Windows.Forms.ColumnHeader();
			this.colFtpRights = new System.Windows.Forms.ColumnHeader();
			this.ctxFtp = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mnuFtpExec = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFtpReadWrite = new System.Windows.Forms.ToolStripMenuItem();
			this.ilFileFolderIcons = new System.Windows.Forms.ImageList(this.components);
			this.cboFtpPath = new System.Windows.Forms.ComboBox();
			this.spcFtp = new System.Windows.Forms.SplitContainer();
			this.lvLocal = new System.Windows.Forms.ListView();
			this.colLocalFilename = new System.Windows.Forms.ColumnHeader();
			this.colLocalFilesize = new System.Windows.Forms.ColumnHeader();
			this.colLocalDate = new System.Windows.Forms.ColumnHeader();
			this.pnlLocalHeader = new System.Windows.Forms.Panel();
			this.cboLocalPath = new System.Windows.Forms.ComboBox();
			this.pnlFtpHeader = new System.Windows.Forms.Panel();
			this.ttTip = new System.Windows.Forms.ToolTip(this.components);
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.lblFtpStatusText = new System.Windows.Forms.Label();
			this.pbFtpProgress = new System.Windows.Forms.ProgressBar();
			this.btnFromFtp = new System.Windows.Forms.Button();
			this.btnToFtp = new System.Windows.Forms.Button();
			this.btnLocalRefresh = new System.Windows.Forms.Button();
			this.btnLocalNewFolder = new System.Windows.Forms.Button();
			this.mnuFtpEditFile = new System.Windows.Forms.ToolStripMenuItem();
			this.btnFtpRefresh = new System.Windows.Forms.Button();
			this.btnFtpNewFolder = new System.Windows.Forms.Button();
			this.ctxFtp.SuspendLayout();
			this.spcFtp.Panel1.SuspendLayout();
			this.spcFtp.Panel2.SuspendLayout();
			this.spcFtp.SuspendLayout();
			this.pnlLocalHeader.SuspendLayout();
			this.pnlFtpHeader.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvFtp
			// 
			this.lvFtp.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colFtpFilename,
            this.colFtpFilesize,
            this.colFtpDate,
            this.colFtpRights});
			this.lvFtp.ContextMenuStrip = this.ctxFtp;
			this.lvFtp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvFtp.HideSelection = false;
			this.lvFtp.Location = new System.Drawing.Point(0, 28);
			this.lvFtp.Name = "lvFtp";
			this.lvFtp.Size = new System.Drawing.Size(351, 521);
			this.lvFtp.SmallImageList = this.ilFileFolderIcons;
			this.lvFtp.TabIndex = 1;
			this.lvFtp.UseCompatibleStateImageBehavior = false;
			this.lvFtp.View = System.Windows.Forms.View.Details;
			this.lvFtp.ItemActivate += new System.EventHandler(this.lvFtp_ItemActivate);
			this.lvFtp.SelectedIndexChanged += new System.EventHandler(this.lvFtp_SelectedIndexChanged);
			this.lvFtp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvFtp_KeyDown);
			// 
			// colFtpFilename
			// 
			this.colFtpFilename.Text = "Name";
			this.colFtpFilename.Width = 135;
			// 
			// colFtpFilesize
			// 
			this.colFtpFilesize.Text = "Größe";
			this.colFtpFilesize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colFtpFilesize.Width = 75;
			// 
			// colFtpDate
			// 
			this.colFtpDate.Text = "Datum";
			this.colFtpDate.Width = 80;
			// 
			// colFtpRights
			// 
			this.colFtpRights.Text = "Rechte";
			this.colFtpRights.Width = 55;
			// 
			// ctxFtp
			// 
			this.ctxFtp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFtpExec,
            this.mnuFtpReadWrite,
            this.mnuFtpEditFile});
			this.ctxFtp.Name = "ctxFtp";
			this.ctxFtp.Size = new System.Drawing.Size(286, 70);
			this.ctxFtp.Opening += new System.ComponentModel.CancelEventHandler(this.ctxFtp_Opening);
			// 
			// mnuFtpExec
			// 
			this.mnuFtpExec.Name = "mnuFtpExec";
			this.mnuFtpExec.Size = new System.Drawing.Size(285, 22);
			this.mnuFtpExec.Text = "Datei ausführbar machen (mode 755)";
			this.mnuFtpExec.Click += new System.EventHandler(this.mnuFtpExec_Click);
			// 
			// mnuFtpReadWrite
			// 
			this.mnuFtpReadWrite.Name = "mnuFtpReadWrite";
			this.mnuFtpReadWrite.Size = new System.Drawing.Size(285, 22);
			this.mnuFtpReadWrite.Text = "Datei schreib-/lesbar machen (mode 644) ";
			this.mnuFtpReadWrite.Click += new System.EventHandler(this.mnuFtpReadWrite_Click);
			// 
			// ilFileFolderIcons
			// 
			this.ilFileFolderIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFileFolderIcons.ImageStream")));
			this.ilFileFolderIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.ilFileFolderIcons.Images.SetKeyName(0, "folder.png");
			this.ilFileFolderIcons.Images.SetKeyName(1, "application_run.png");
			this.ilFileFolderIcons.Images.SetKeyName(2, "document_text.png");
			this.ilFileFolderIcons.Images.SetKeyName(3, "link.png");
			this.ilFileFolderIcons.Images.SetKeyName(4, "folder_up.png");
			this.ilFileFolderIcons.Images.SetKeyName(5, "harddisk.png");
			this.ilFileFolderIcons.Images.SetKeyName(6, "diskdrive.png");
			this.ilFileFolderIcons.Images.SetKeyName(7, "cd.png");
			// 
			// cboFtpPath
			// 
			this.cboFtpPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cboFtpPath.FormattingEnabled = true;
			this.cboFtpPath.Location = new System.Drawing.Point(0, 1);
			this.cboFtpPath.Name = "cboFtpPath";
			this.cboFtpPath.Size = new System.Drawing.Size(296, 21);
			this.cboFtpPath.TabIndex = 0;
			this.cboFtpPath.SelectedIndexChanged += new System.EventHandler(this.cboFtpPath_SelectedIndexChanged);
			// 
			// spcFtp
			// 
			this.spcFtp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.spcFtp.Location = new System.Drawing.Point(0, 0);
			this.spcFtp.Name = "spcFtp";
			// 
			// spcFtp.Panel1
			// 
			this.spcFtp.Panel1.Controls.Add(this.btnFromFtp);
			this.spcFtp.Panel1.Controls.Add(this.btnToFtp);
			this.spcFtp.Panel1.Controls.Add(this.lvLocal);
			this.spcFtp.Panel1.Controls.Add(this.pnlLocalHeader);
			this.spcFtp.Panel1.Padding = new System.Windows.Forms.Padding(3, 3, 35, 3);
			// 
			// spcFtp.Panel2
			// 
			this.spcFtp.Panel2.Controls.Add(this.lvFtp);
			this.spcFtp.Panel2.Controls.Add(this.pnlFtpHeader);
			this.spcFtp.Panel2.Padding = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.spcFtp.Size = new System.Drawing.Size(729, 552);
			this.spcFtp.SplitterDistance = 371;
			this.spcFtp.TabIndex = 0;
			this.spcFtp.TabStop = false;
			// 
			// lvLocal
			// 
			this.lvLocal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLocalFilename,
            this.colLocalFilesize,
            this.colLocalDate});
			this.lvLocal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvLocal.HideSelection = false;
			this.lvLocal.Location = new System.Drawing.Point(3, 28);
			this.lvLocal.Name = "lvLocal";
			this.lvLocal.Size = new System.Drawing.Size(333, 521);
			this.lvLocal.SmallImageList = this.ilFileFolderIcons;
			this.lvLocal.TabIndex = 1;
			this.lvLocal.UseCompatibleStateImageBehavior = false;
			this.lvLocal.View = System.Windows.Forms.View.Details;
			this.lvLocal.ItemActivate += new System.EventHandler(this.lvLocal_ItemActivate);
			this.lvLocal.SelectedIndexChanged += new System.EventHandler(this.lvLocal_SelectedIndexChanged);
			// 
			// colLocalFilename
			// 
			this.colLocalFilename.Text = "Name";
			this.colLocalFilename.Width = 130;
			// 
			// colLocalFilesize
			// 
			this.colLocalFilesize.Text = "Größe";
			this.colLocalFilesize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colLocalFilesize.Width = 88;
			// 
			// colLocalDate
			// 
			this.colLocalDate.Text = "Datum";
			this.colLocalDate.Width = 113;
			// 
			// pnlLocalHeader
			// 
			this.pnlLocalHeader.Controls.Add(this.btnLocalRefresh);
			this.pnlLocalHeader.Controls.Add(this.btnLocalNewFolder);
			this.pnlLocalHeader.Controls.Add(this.cboLocalPath);
			this.pnlLocalHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlLocalHeader.Location = new System.Drawing.Point(3, 3);
			this.pnlLocalHeader.Name = "pnlLocalHeader";
			this.pnlLocalHeader.Size = new System.Drawing.Size(333, 25);
			this.pnlLocalHeader.TabIndex = 0;
			// 
			// cboLocalPath
			// 
			this.cboLocalPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cboLocalPath.FormattingEnabled = true;
			this.cboLocalPath.Location = new System.Drawing.Point(0, 1);
			this.cboLocalPath.Name = "cboLocalPath";
			this.cboLocalPath.Size = new System.Drawing.Size(278, 21);
			this.cboLocalPath.TabIndex = 0;
			this.cboLocalPath.SelectedIndexChanged += new System.EventHandler(this.cboLocalPath_SelectedIndexChanged);
			// 
			// pnlFtpHeader
			// 
			this.pnlFtpHeader.Controls.Add(this.btnFtpRefresh);
			this.pnlFtpHeader.Controls.Add(this.btnFtpNewFolder);
			this.pnlFtpHeader.Controls.Add(this.cboFtpPath);
			this.pnlFtpHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFtpHeader.Location = new System.Drawing.Point(0, 3);
			this.pnlFtpHeader.Name = "pnlFtpHeader";
			this.pnlFtpHeader.Size = new System.Drawing.Size(351, 25);
			this.pnlFtpHeader.TabIndex = 0;
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.lblFtpStatusText);
			this.pnlBottom.Controls.Add(this.pbFtpProgress);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 552);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(729, 23);
			this.pnlBottom.TabIndex = 1;
			// 
			// lblFtpStatusText
			// 
			this.lblFtpStatusText.AutoSize = true;
			this.lblFtpStatusText.Location = new System.Drawing.Point(4, 4);
			this.lblFtpStatusText.Name = "lblFtpStatusText";
			this.lblFtpStatusText.Size = new System.Drawing.Size(37, 13);
			this.lblFtpStatusText.TabIndex = 0;
			this.lblFtpStatusText.Text = "Bereit.";
			// 
			// pbFtpProgress
			// 
			this.pbFtpProgress.Location = new System.Drawing.Point(202, 1);
			this.pbFtpProgress.Name = "pbFtpProgress";
			this.pbFtpProgress.Size = new System.Drawing.Size(165, 20);
			this.pbFtpProgress.TabIndex = 1;
			this.pbFtpProgress.Visible = false;
			// 
			// btnFromFtp
			// 
			this.btnFromFtp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFromFtp.Image = global::ELVELIA.Properties.Resources.arrow_left_blue;
			this.btnFromFtp.Location = new System.Drawing.Point(344, 192);
			this.btnFromFtp.Name = "btnFromFtp";
			this.btnFromFtp.Size = new System.Drawing.Size(23, 23);
			this.btnFromFtp.TabIndex = 3;
			this.ttTip.SetToolTip(this.btnFromFtp, "Vom Server laden");
			this.btnFromFtp.UseVisualStyleBackColor = true;
			this.btnFromFtp.Click += new System.EventHandler(this.btnFromFtp_Click);
			// 
			// btnToFtp
			// 
			this.btnToFtp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnToFtp.Image = global::ELVELIA.Properties.Resources.arrow_right_blue;
			this.btnToFtp.Location = new System.Drawing.Point(344, 163);
			this.btnToFtp.Name = "btnToFtp";
			this.btnToFtp.Size = new System.Drawing.Size(23, 23);
			this.btnToFtp.TabIndex = 2;
			this.ttTip.SetToolTip(this.btnToFtp, "Zum Server senden");
			this.btnToFtp.UseVisualStyleBackColor = true;
			this.btnToFtp.Click += new System.EventHandler(this.btnToFtp_Click);
			// 
			// btnLocalRefresh
			// 
			this.btnLocalRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLocalRefresh.Image = global::ELVELIA.Properties.Resources.refresh;
			this.btnLocalRefresh.Location = new System.Drawing.Point(310, 0);
			this.btnLocalRefresh.Name = "btnLocalRefresh";
			this.btnLocalRefresh.Size = new System.Drawing.Size(23, 23);
			this.btnLocalRefresh.TabIndex = 2;
			this.ttTip.SetToolTip(this.btnLocalRefresh, "Aktualisieren");
			this.btnLocalRefresh.UseVisualStyleBackColor = true;
			this.btnLocalRefresh.Click += new System.EventHandler(this.btnLocalRefresh_Click);
			// 
			// btnLocalNewFolder
			// 
			this.btnLocalNewFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnLocalNewFolder.Image = global::ELVELIA.Properties.Resources.folder_new;
			this.btnLocalNewFolder.Location = new System.Drawing.Point(283, 0);
			this.btnLocalNewFolder.Name = "btnLocalNewFolder";
			this.btnLocalNewFolder.Size = new System.Drawing.Size(23, 23);
			this.btnLocalNewFolder.TabIndex = 1;
			this.ttTip.SetToolTip(this.btnLocalNewFolder, "Neuen Ordner anlegen");
			this.btnLocalNewFolder.UseVisualStyleBackColor = true;
			this.btnLocalNewFolder.Click += new System.EventHandler(this.btnLocalNewFolder_Click);
			// 
			// mnuFtpEditFile
			// 
			this.mnuFtpEditFile.Image = global::ELVELIA.Properties.Resources.edit;
			this.mnuFtpEditFile.Name = "mnuFtpEditFile";
			this.mnuFtpEditFile.Size = new System.Drawing.Size(285, 22);
			this.mnuFtpEditFile.Text = "Edit...";
			this.mnuFtpEditFile.Click += new System.EventHandler(this.mnuFtpEditFile_Click);
			// 
			// btnFtpRefresh
			// 
			this.btnFtpRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFtpRefresh.Image = global::ELVELIA.Properties.Resources.refresh;
			this.btnFtpRefresh.Location = new System.Drawing.Point(328, 0);
			this.btnFtpRefresh.Name = "btnFtpRefresh";
			this.btnFtpRefresh.Size = new System.Drawing.Size(23, 23);
			this.btnFtpRefresh.TabIndex = 2;
			this.ttTip.SetToolTip(this.btnFtpRefresh, "Aktualisieren");
			this.btnFtpRefresh.UseVisualStyleBackColor = true;
			this.btnFtpRefresh.Click += new System.EventHandler(this.btnFtpRefresh_Click);
			// 
			// btnFtpNewFolder
			// 
			this.btnFtpNewFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnFtpNewFolder.Image = global::ELVELIA.Properties.Resources.folder_new;
			this.btnFtpNewFolder.Location = new System.Drawing.Point(301, 0);
			this.btnFtpNewFolder.Name = "btnFtpNewFolder";
			this.btnFtpNewFolder.Size = new System.Drawing.Size(23, 23);
			this.btnFtpNewFolder.TabIndex = 1;
			this.ttTip.SetToolTip(this.btnFtpNewFolder, "Neuen Ordner anlegen");
			this.btnFtpNewFolder.UseVisualStyleBackColor = true;
			this.btnFtpNewFolder.Click += new System.EventHandler(this.btnFtpNewFolder_Click);
			// 
			// FtpForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(729, 575);
			this.Controls.Add(this.spcFtp);
			this.Controls.Add(this.pnlBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FtpForm";
			this.Text = "FTP Client";
			this.Load += new System.EventHandler(this.FtpForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FtpForm_FormClosing);
			this.ctxFtp.ResumeLayout(false);
			this.spcFtp.Panel1.ResumeLayout(false);
			this.spcFtp.Panel2.ResumeLayout(false);
			this.spcFtp.ResumeLayout(false);
			this.pnlLocalHeader.ResumeLayout(false);
			this.pnlFtpHeader.ResumeLayout(false);
			this.pnlBottom.ResumeLayout(false);
			this.pnlBottom.PerformLayout();
			this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvFtp;
        private System.Windows.Forms.ColumnHeader colFtpFilename;
        private System.Windows.Forms.ColumnHeader colFtpFilesize;
        private System.Windows.Forms.ColumnHeader colFtpDate;
        private System.Windows.Forms.ColumnHeader colFtpRights;
        private System.Windows.Forms.ImageList ilFileFolderIcons;
        private System.Windows.Forms.ComboBox cboFtpPath;
        private System.Windows.Forms.SplitContainer spcFtp;
        private System.Windows.Forms.Panel pnlFtpHeader;
        private System.Windows.Forms.Button btnFtpNewFolder;
        private System.Windows.Forms.Button btnFtpRefresh;
        private System.Windows.Forms.ToolTip ttTip;
        private System.Windows.Forms.ListView lvLocal;
        private System.Windows.Forms.ColumnHeader colLocalFilename;
        private System.Windows.Forms.ColumnHeader colLocalFilesize;
        private System.Windows.Forms.ColumnHeader colLocalDate;
        private System.Windows.Forms.Panel pnlLocalHeader;
        private System.Windows.Forms.Button btnLocalRefresh;
        private System.Windows.Forms.Button btnLocalNewFolder;
        private System.Windows.Forms.ComboBox cboLocalPath;
        private System.Windows.Forms.Button btnToFtp;
        private System.Windows.Forms.Button btnFromFtp;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.ProgressBar pbFtpProgress;
        private System.Windows.Forms.Label lblFtpStatusText;
        private System.Windows.Forms.ContextMenuStrip ctxFtp;
        private System.Windows.Forms.ToolStripMenuItem mnuFtpExec;
        private System.Windows.Forms.ToolStripMenuItem mnuFtpReadWrite;
        private System.Windows.Forms.ToolStripMenuItem mnuFtpEditFile;
    }
}
