namespace ELVELIA
{
    partial class BaForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaForm));
            this.lvServerImages = new System.Windows.Forms.ListView();
            this.colSrvImageName = new System.Windows.Forms.ColumnHeader();
            this.ilIcons = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlServerImages = new System.Windows.Forms.Panel();
            this.btnShowLog = new System.Windows.Forms.Button();
            this.btnBaSrvInstall = new System.Windows.Forms.Button();
            this.pnlBoxImages = new System.Windows.Forms.Panel();
            this.lvBoxImages = new System.Windows.Forms.ListView();
            this.colBoxImages = new System.Windows.Forms.ColumnHeader();
            this.colImageDevice = new System.Windows.Forms.ColumnHeader();
            this.ctxImage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuImageNewBAImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageNewFlashImage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageNewPartitionImage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImageFlashcopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImageActivate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuImageSettingsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageSettingsBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageSettingsRestore = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.grpInfo = new System.Windows.Forms.GroupBox();
            this.btnBaBl2Inactive = new System.Windows.Forms.Button();
            this.btnBaBl2Active = new System.Windows.Forms.Button();
            this.btnShowBaLog = new System.Windows.Forms.Button();
            this.lblFlashNotice = new System.Windows.Forms.Label();
            this.lblBaBytesFree = new System.Windows.Forms.Label();
            this.btnBaRefresh = new System.Windows.Forms.Button();
            this.btnBaUpdate = new System.Windows.Forms.Button();
            this.btnBaPatch = new System.Windows.Forms.Button();
            this.btnBaUnInstall = new System.Windows.Forms.Button();
            this.btnBaBootmenu = new System.Windows.Forms.Button();
            this.btnBaWizzard = new System.Windows.Forms.Button();
            this.lblMemFree = new System.Windows.Forms.Label();
            this.lblBl2Active = new System.Windows.Forms.Label();
            this.lblBootmenuInstalled = new System.Windows.Forms.Label();
            this.lblBl2 = new System.Windows.Forms.Label();
            this.lblBootmenu = new System.Windows.Forms.Label();
            this.lblMemTotal = new System.Windows.Forms.Label();
            this.lblBaBytesTotal = new System.Windows.Forms.Label();
            this.lblActiveImage = new System.Windows.Forms.Label();
            this.lblBaVersion = new System.Windows.Forms.Label();
            this.lblBootedImage = new System.Windows.Forms.Label();
            this.ttTips = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlServerImages.SuspendLayout();
            this.pnlBoxImages.SuspendLayout();
            this.ctxImage.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.grpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvServerImages
            // 
            this.lvServerImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvServerImages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSrvImageName});
            this.lvServerImages.FullRowSelect = true;
            this.lvServerImages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvServerImages.HideSelection = false;
            this.lvServerImages.Location = new System.Drawing.Point(3, 3);
            this.lvServerImages.Name = "lvServerImages";
            this.lvServerImages.Size = new System.Drawing.Size(448, 153);
            this.lvServerImages.SmallImageList = this.ilIcons;
            this.lvServerImages.TabIndex = 0;
            this.lvServerImages.UseCompatibleStateImageBehavior = false;
            this.lvServerImages.View = System.Windows.Forms.View.Details;
            this.lvServerImages.SelectedIndexChanged += new System.EventHandler(this.lvServerImages_SelectedIndexChanged);
            // 
            // colSrvImageName
            // 
            this.colSrvImageName.Text = "Auf dem Downloadserver verfügbare Images";
            this.colSrvImageName.Width = 424;
            // 
            // ilIcons
            // 
            this.ilIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIcons.ImageStream")));
            this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilIcons.Images.SetKeyName(0, "flash_yellow.png");
            this.ilIcons.Images.SetKeyName(1, "flash_red.png");
            this.ilIcons.Images.SetKeyName(2, "flash_yellow_add.png");
            this.ilIcons.Images.SetKeyName(3, "flash_yellow_edit.png");
            this.ilIcons.Images.SetKeyName(4, "flash_yellow_delete.png");
            this.ilIcons.Images.SetKeyName(5, "cpu_flash.png");
            this.ilIcons.Images.SetKeyName(6, "download.png");
            this.ilIcons.Images.SetKeyName(7, "refresh.png");
            this.ilIcons.Images.SetKeyName(8, "scroll.png");
            this.ilIcons.Images.SetKeyName(9, "preferences.png");
            this.ilIcons.Images.SetKeyName(10, "chart_pie2.png");
            this.ilIcons.Images.SetKeyName(11, "flash_yellow_earth.png");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pnlServerImages, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pnlBoxImages, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlHeader, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(708, 625);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlServerImages
            // 
            this.pnlServerImages.Controls.Add(this.btnShowLog);
            this.pnlServerImages.Controls.Add(this.btnBaSrvInstall);
            this.pnlServerImages.Controls.Add(this.lvServerImages);
            this.pnlServerImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlServerImages.Location = new System.Drawing.Point(0, 465);
            this.pnlServerImages.Margin = new System.Windows.Forms.Padding(0);
            this.pnlServerImages.Name = "pnlServerImages";
            this.pnlServerImages.Size = new System.Drawing.Size(708, 160);
            this.pnlServerImages.TabIndex = 2;
            // 
            // btnShowLog
            // 
            this.btnShowLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowLog.ImageIndex = 8;
            this.btnShowLog.ImageList = this.ilIcons;
            this.btnShowLog.Location = new System.Drawing.Point(596, 125);
            this.btnShowLog.Name = "btnShowLog";
            this.btnShowLog.Size = new System.Drawing.Size(100, 24);
            this.btnShowLog.TabIndex = 2;
            this.btnShowLog.Text = "      Protokoll";
            this.btnShowLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowLog.UseVisualStyleBackColor = true;
            this.btnShowLog.Click += new System.EventHandler(this.btnShowLog_Click);
            // 
            // btnBaSrvInstall
            // 
            this.btnBaSrvInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaSrvInstall.ImageIndex = 6;
            this.btnBaSrvInstall.ImageList = this.ilIcons;
            this.btnBaSrvInstall.Location = new System.Drawing.Point(465, 28);
            this.btnBaSrvInstall.Name = "btnBaSrvInstall";
            this.btnBaSrvInstall.Size = new System.Drawing.Size(218, 24);
            this.btnBaSrvInstall.TabIndex = 1;
            this.btnBaSrvInstall.Text = "      Image downloaden und installieren";
            this.btnBaSrvInstall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaSrvInstall.UseVisualStyleBackColor = true;
            this.btnBaSrvInstall.Click += new System.EventHandler(this.btnBaSrvInstall_Click);
            // 
            // pnlBoxImages
            // 
            this.pnlBoxImages.Controls.Add(this.lvBoxImages);
            this.pnlBoxImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBoxImages.Location = new System.Drawing.Point(0, 170);
            this.pnlBoxImages.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBoxImages.Name = "pnlBoxImages";
            this.pnlBoxImages.Size = new System.Drawing.Size(708, 295);
            this.pnlBoxImages.TabIndex = 1;
            // 
            // lvBoxImages
            // 
            this.lvBoxImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lvBoxImages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colBoxImages,
            this.colImageDevice});
            this.lvBoxImages.ContextMenuStrip = this.ctxImage;
            this.lvBoxImages.FullRowSelect = true;
            this.lvBoxImages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvBoxImages.HideSelection = false;
            this.lvBoxImages.Location = new System.Drawing.Point(3, 3);
            this.lvBoxImages.Name = "lvBoxImages";
            this.lvBoxImages.Size = new System.Drawing.Size(448, 289);
            this.lvBoxImages.SmallImageList = this.ilIcons;
            this.lvBoxImages.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvBoxImages.TabIndex = 0;
            this.lvBoxImages.UseCompatibleStateImageBehavior = false;
            this.lvBoxImages.View = System.Windows.Forms.View.Details;
            this.lvBoxImages.ItemActivate += new System.EventHandler(this.lvBoxImages_ItemActivate);
            this.lvBoxImages.SelectedIndexChanged += new System.EventHandler(this.lvBoxImages_SelectedIndexChanged);
            // 
            // colBoxImages
            // 
            this.colBoxImages.Text = "Installierte Images";
            this.colBoxImages.Width = 310;
            // 
            // colImageDevice
            // 
            this.colImageDevice.Text = "Device";
            this.colImageDevice.Width = 114;
            // 
            // ctxImage
            // 
            this.ctxImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImageNewBAImage,
            this.mnuImageNewFlashImage,
            this.mnuImageNewPartitionImage,
            this.toolStripMenuItem1,
            this.mnuImageFlashcopy,
            this.toolStripMenuItem3,
            this.mnuImageActivate,
            this.mnuImageRename,
            this.mnuImageDelete,
            this.mnuImageCopy,
            this.mnuImageBackup,
            this.toolStripMenuItem2,
            this.mnuImageSettingsCopy,
            this.mnuImageSettingsBackup,
            this.mnuImageSettingsRestore});
            this.ctxImage.Name = "ctxImage";
            this.ctxImage.Size = new System.Drawing.Size(275, 286);
            // 
            // mnuImageNewBAImage
            // 
            this.mnuImageNewBAImage.Image = global::ELVELIA.Properties.Resources.flash_yellow_add;
            this.mnuImageNewBAImage.Name = "mnuImageNewBAImage";
            this.mnuImageNewBAImage.Size = new System.Drawing.Size(274, 22);
            this.mnuImageNewBAImage.Text = "Neues BA Image (.tar.gz) installieren...";
            this.mnuImageNewBAImage.Click += new System.EventHandler(this.mnuImageNewBAImage_Click);
            // 
            // mnuImageNewFlashImage
            // 
            this.mnuImageNewFlashImage.Image = global::ELVELIA.Properties.Resources.flash_yellow_add;
            this.mnuImageNewFlashImage.Name = "mnuImageNewFlashImage";
            this.mnuImageNewFlashImage.Size = new System.Drawing.Size(274, 22);
            this.mnuImageNewFlashImage.Text = "Neues Image (.img) installieren...";
            this.mnuImageNewFlashImage.Click += new System.EventHandler(this.mnuImageNewFlashImage_Click);
            // 
            // mnuImageNewPartitionImage
            // 
            this.mnuImageNewPartitionImage.Image = global::ELVELIA.Properties.Resources.chart_pie2;
            this.mnuImageNewPartitionImage.Name = "mnuImageNewPartitionImage";
            this.mnuImageNewPartitionImage.Size = new System.Drawing.Size(274, 22);
            this.mnuImageNewPartitionImage.Text = "Neues Image in Partition installieren...";
            this.mnuImageNewPartitionImage.Click += new System.EventHandler(this.mnuImageNewPartitionImage_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(271, 6);
            // 
            // mnuImageFlashcopy
            // 
            this.mnuImageFlashcopy.Image = global::ELVELIA.Properties.Resources.cpu_flash;
            this.mnuImageFlashcopy.Name = "mnuImageFlashcopy";
            this.mnuImageFlashcopy.Size = new System.Drawing.Size(274, 22);
            this.mnuImageFlashcopy.Text = "Flashcopy erstellen";
            this.mnuImageFlashcopy.Click += new System.EventHandler(this.mnuImageFlashcopy_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(271, 6);
            // 
            // mnuImageActivate
            // 
            this.mnuImageActivate.Image = global::ELVELIA.Properties.Resources.flash_red;
            this.mnuImageActivate.Name = "mnuImageActivate";
            this.mnuImageActivate.Size = new System.Drawing.Size(274, 22);
            this.mnuImageActivate.Text = "Image wechseln";
            this.mnuImageActivate.Click += new System.EventHandler(this.mnuImageActivate_Click);
            // 
            // mnuImageRename
            // 
            this.mnuImageRename.Image = global::ELVELIA.Properties.Resources.flash_yellow_edit;
            this.mnuImageRename.Name = "mnuImageRename";
            this.mnuImageRename.Size = new System.Drawing.Size(274, 22);
            this.mnuImageRename.Text = "Image umbennen...";
            this.mnuImageRename.Click += new System.EventHandler(this.mnuImageRename_Click);
            // 
            // mnuImageDelete
            // 
            this.mnuImageDelete.Image = global::ELVELIA.Properties.Resources.flash_yellow_delete;
            this.mnuImageDelete.Name = "mnuImageDelete";
            this.mnuImageDelete.Size = new System.Drawing.Size(274, 22);
            this.mnuImageDelete.Text = "Image löschen";
            this.mnuImageDelete.Click += new System.EventHandler(this.mnuImageDelete_Click);
            // 
            // mnuImageCopy
            // 
            this.mnuImageCopy.Image = global::ELVELIA.Properties.Resources.flash_yellow_gearwheel;
            this.mnuImageCopy.Name = "mnuImageCopy";
            this.mnuImageCopy.Size = new System.Drawing.Size(274, 22);
            this.mnuImageCopy.Text = "Image kopieren...";
            this.mnuImageCopy.Click += new System.EventHandler(this.mnuImageCopy_Click);
            // 
            // mnuImageBackup
            // 
            this.mnuImageBackup.Image = global::ELVELIA.Properties.Resources.flash_yellow_floppy_disk;
            this.mnuImageBackup.Name = "mnuImageBackup";
            this.mnuImageBackup.Size = new System.Drawing.Size(274, 22);
            this.mnuImageBackup.Text = "Image sichern...";
            this.mnuImageBackup.Click += new System.EventHandler(this.mnuImageBackup_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(271, 6);
            // 
            // mnuImageSettingsCopy
            // 
            this.mnuImageSettingsCopy.Image = global::ELVELIA.Properties.Resources.preferences_gearwheel;
            this.mnuImageSettingsCopy.Name = "mnuImageSettingsCopy";
            this.mnuImageSettingsCopy.Size = new System.Drawing.Size(274, 22);
            this.mnuImageSettingsCopy.Text = "Settings kopieren...";
            this.mnuImageSettingsCopy.Click += new System.EventHandler(this.mnuImageSettingsCopy_Click);
            // 
            // mnuImageSettingsBackup
            // 
            this.mnuImageSettingsBackup.Image = global::ELVELIA.Properties.Resources.preferences_floppy_disk;
            this.mnuImageSettingsBackup.Name = "mnuImageSettingsBackup";
            this.mnuImageSettingsBackup.Size = new System.Drawing.Size(274, 22);
            this.mnuImageSettingsBackup.Text = "Settings sichern...";
            this.mnuImageSettingsBackup.Click += new System.EventHandler(this.mnuImageSettingsBackup_Click);
            // 
            // mnuImageSettingsRestore
            // 
            this.mnuImageSettingsRestore.Image = global::ELVELIA.Properties.Resources.preferences_floppy_disk;
            this.mnuImageSettingsRestore.Name = "mnuImageSettingsRestore";
            this.mnuImageSettingsRestore.Size = new System.Drawing.Size(274, 22);
            this.mnuImageSettingsRestore.Text = "Settings rücksichern...";
            this.mnuImageSettingsRestore.Click += new System.EventHandler(this.mnuImageSettingsRestore_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.grpInfo);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(708, 170);
            this.pnlHeader.TabIndex = 0;
            // 
            // grpInfo
            // 
            this.grpInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpInfo.Controls.Add(this.btnBaBl2Inactive);
            this.grpInfo.Controls.Add(this.btnBaBl2Active);
            this.grpInfo.Controls.Add(this.btnShowBaLog);
            this.grpInfo.Controls.Add(this.lblFlashNotice);
            this.grpInfo.Controls.Add(this.lblBaBytesFree);
            this.grpInfo.Controls.Add(this.btnBaRefresh);
            this.grpInfo.Controls.Add(this.btnBaUpdate);
            this.grpInfo.Controls.Add(this.btnBaPatch);
            this.grpInfo.Controls.Add(this.btnBaUnInstall);
            this.grpInfo.Controls.Add(this.btnBaBootmenu);
            this.grpInfo.Controls.Add(this.btnBaWizzard);
            this.grpInfo.Controls.Add(this.lblMemFree);
            this.grpInfo.Controls.Add(this.lblBl2Active);
            this.grpInfo.Controls.Add(this.lblBootmenuInstalled);
            this.grpInfo.Controls.Add(this.lblBl2);
            this.grpInfo.Controls.Add(this.lblBootmenu);
            this.grpInfo.Controls.Add(this.lblMemTotal);
            this.grpInfo.Controls.Add(this.lblBaBytesTotal);
            this.grpInfo.Controls.Add(this.lblActiveImage);
            this.grpInfo.Controls.Add(this.lblBaVersion);
            this.grpInfo.Controls.Add(this.lblBootedImage);
            this.grpInfo.Location = new System.Drawing.Point(4, 3);
            this.grpInfo.Name = "grpInfo";
            this.grpInfo.Size = new System.Drawing.Size(701, 161);
            this.grpInfo.TabIndex = 0;
            this.grpInfo.TabStop = false;
            this.grpInfo.Text = "Info";
            // 
            // btnBaBl2Inactive
            // 
            this.btnBaBl2Inactive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaBl2Inactive.ImageIndex = 1;
            this.btnBaBl2Inactive.ImageList = this.ilIcons;
            this.btnBaBl2Inactive.Location = new System.Drawing.Point(500, 129);
            this.btnBaBl2Inactive.Name = "btnBaBl2Inactive";
            this.btnBaBl2Inactive.Size = new System.Drawing.Size(179, 24);
            this.btnBaBl2Inactive.TabIndex = 17;
            this.btnBaBl2Inactive.Text = "      2nd Bootloader deaktivieren";
            this.btnBaBl2Inactive.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaBl2Inactive.UseVisualStyleBackColor = true;
            this.btnBaBl2Inactive.Click += new System.EventHandler(this.btnBaBl2Inactive_Click);
            // 
            // btnBaBl2Active
            // 
            this.btnBaBl2Active.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaBl2Active.ImageIndex = 1;
            this.btnBaBl2Active.ImageList = this.ilIcons;
            this.btnBaBl2Active.Location = new System.Drawing.Point(500, 102);
            this.btnBaBl2Active.Name = "btnBaBl2Active";
            this.btnBaBl2Active.Size = new System.Drawing.Size(179, 24);
            this.btnBaBl2Active.TabIndex = 17;
            this.btnBaBl2Active.Text = "      2nd Bootloader aktivieren";
            this.btnBaBl2Active.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaBl2Active.UseVisualStyleBackColor = true;
            this.btnBaBl2Active.Click += new System.EventHandler(this.btnBaBl2Active_Click);
            // 
            // btnShowBaLog
            // 
            this.btnShowBaLog.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowBaLog.ImageIndex = 8;
            this.btnShowBaLog.ImageList = this.ilIcons;
            this.btnShowBaLog.Location = new System.Drawing.Point(500, 42);
            this.btnShowBaLog.Name = "btnShowBaLog";
            this.btnShowBaLog.Size = new System.Drawing.Size(120, 26);
            this.btnShowBaLog.TabIndex = 4;
            this.btnShowBaLog.Text = "      ba.log anzeigen";
            this.btnShowBaLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnShowBaLog.UseVisualStyleBackColor = true;
            this.btnShowBaLog.Click += new System.EventHandler(this.btnShowBaLog_Click);
            // 
            // lblFlashNotice
            // 
            this.lblFlashNotice.AutoSize = true;
            this.lblFlashNotice.ForeColor = System.Drawing.Color.Red;
            this.lblFlashNotice.Location = new System.Drawing.Point(355, 82);
            this.lblFlashNotice.Name = "lblFlashNotice";
            this.lblFlashNotice.Size = new System.Drawing.Size(328, 13);
            this.lblFlashNotice.TabIndex = 11;
            this.lblFlashNotice.Text = "Funktionen sind deaktiviert, da nicht aus dem Flash gestartet wurde.";
            this.lblFlashNotice.Visible = false;
            // 
            // lblBaBytesFree
            // 
            this.lblBaBytesFree.Location = new System.Drawing.Point(253, 49);
            this.lblBaBytesFree.Name = "lblBaBytesFree";
            this.lblBaBytesFree.Size = new System.Drawing.Size(55, 14);
            this.lblBaBytesFree.TabIndex = 8;
            // 
            // btnBaRefresh
            // 
            this.btnBaRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaRefresh.ImageIndex = 7;
            this.btnBaRefresh.ImageList = this.ilIcons;
            this.btnBaRefresh.Location = new System.Drawing.Point(348, 42);
            this.btnBaRefresh.Name = "btnBaRefresh";
            this.btnBaRefresh.Size = new System.Drawing.Size(120, 26);
            this.btnBaRefresh.TabIndex = 3;
            this.btnBaRefresh.Text = "      Aktualisieren";
            this.btnBaRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaRefresh.UseVisualStyleBackColor = true;
            this.btnBaRefresh.Click += new System.EventHandler(this.btnBaRefresh_Click);
            // 
            // btnBaUpdate
            // 
            this.btnBaUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaUpdate.ImageIndex = 1;
            this.btnBaUpdate.ImageList = this.ilIcons;
            this.btnBaUpdate.Location = new System.Drawing.Point(6, 129);
            this.btnBaUpdate.Name = "btnBaUpdate";
            this.btnBaUpdate.Size = new System.Drawing.Size(150, 24);
            this.btnBaUpdate.TabIndex = 13;
            this.btnBaUpdate.Text = "      BA updaten...";
            this.btnBaUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaUpdate.UseVisualStyleBackColor = true;
            this.btnBaUpdate.Click += new System.EventHandler(this.btnBaWizzard_Click);
            // 
            // btnBaPatch
            // 
            this.btnBaPatch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaPatch.ImageIndex = 1;
            this.btnBaPatch.ImageList = this.ilIcons;
            this.btnBaPatch.Location = new System.Drawing.Point(162, 102);
            this.btnBaPatch.Name = "btnBaPatch";
            this.btnBaPatch.Size = new System.Drawing.Size(150, 24);
            this.btnBaPatch.TabIndex = 15;
            this.btnBaPatch.Text = "      BA patchen...";
            this.btnBaPatch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaPatch.UseVisualStyleBackColor = true;
            this.btnBaPatch.Click += new System.EventHandler(this.btnBaPatch_Click);
            // 
            // btnBaUnInstall
            // 
            this.btnBaUnInstall.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaUnInstall.ImageIndex = 1;
            this.btnBaUnInstall.ImageList = this.ilIcons;
            this.btnBaUnInstall.Location = new System.Drawing.Point(162, 129);
            this.btnBaUnInstall.Name = "btnBaUnInstall";
            this.btnBaUnInstall.Size = new System.Drawing.Size(150, 24);
            this.btnBaUnInstall.TabIndex = 14;
            this.btnBaUnInstall.Text = "      BA deinstallieren...";
            this.btnBaUnInstall.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaUnInstall.UseVisualStyleBackColor = true;
            this.btnBaUnInstall.Click += new System.EventHandler(this.btnBaUnInstall_Click);
            // 
            // btnBaBootmenu
            // 
            this.btnBaBootmenu.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaBootmenu.ImageIndex = 1;
            this.btnBaBootmenu.ImageList = this.ilIcons;
            this.btnBaBootmenu.Location = new System.Drawing.Point(318, 102);
            this.btnBaBootmenu.Name = "btnBaBootmenu";
            this.btnBaBootmenu.Size = new System.Drawing.Size(150, 24);
            this.btnBaBootmenu.TabIndex = 16;
            this.btnBaBootmenu.Text = "      Bootmenü installieren...";
            this.btnBaBootmenu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaBootmenu.UseVisualStyleBackColor = true;
            this.btnBaBootmenu.Click += new System.EventHandler(this.btnBaBootmenu_Click);
            // 
            // btnBaWizzard
            // 
            this.btnBaWizzard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaWizzard.ImageIndex = 1;
            this.btnBaWizzard.ImageList = this.ilIcons;
            this.btnBaWizzard.Location = new System.Drawing.Point(6, 102);
            this.btnBaWizzard.Name = "btnBaWizzard";
            this.btnBaWizzard.Size = new System.Drawing.Size(150, 24);
            this.btnBaWizzard.TabIndex = 12;
            this.btnBaWizzard.Text = "      BA installieren...";
            this.btnBaWizzard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBaWizzard.UseVisualStyleBackColor = true;
            this.btnBaWizzard.Click += new System.EventHandler(this.btnBaWizzard_Click);
            // 
            // lblMemFree
            // 
            this.lblMemFree.Location = new System.Drawing.Point(170, 49);
            this.lblMemFree.Name = "lblMemFree";
            this.lblMemFree.Size = new System.Drawing.Size(77, 14);
            this.lblMemFree.TabIndex = 7;
            this.lblMemFree.Text = "Frei:";
            this.lblMemFree.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBl2Active
            // 
            this.lblBl2Active.Location = new System.Drawing.Point(109, 81);
            this.lblBl2Active.Name = "lblBl2Active";
            this.lblBl2Active.Size = new System.Drawing.Size(199, 14);
            this.lblBl2Active.TabIndex = 10;
            // 
            // lblBootmenuInstalled
            // 
            this.lblBootmenuInstalled.Location = new System.Drawing.Point(109, 65);
            this.lblBootmenuInstalled.Name = "lblBootmenuInstalled";
            this.lblBootmenuInstalled.Size = new System.Drawing.Size(138, 14);
            this.lblBootmenuInstalled.TabIndex = 10;
            // 
            // lblBl2
            // 
            this.lblBl2.Location = new System.Drawing.Point(6, 81);
            this.lblBl2.Name = "lblBl2";
            this.lblBl2.Size = new System.Drawing.Size(97, 14);
            this.lblBl2.TabIndex = 9;
            this.lblBl2.Text = "2nd Bootloader:";
            // 
            // lblBootmenu
            // 
            this.lblBootmenu.Location = new System.Drawing.Point(6, 65);
            this.lblBootmenu.Name = "lblBootmenu";
            this.lblBootmenu.Size = new System.Drawing.Size(97, 14);
            this.lblBootmenu.TabIndex = 9;
            this.lblBootmenu.Text = "Bootmenü:";
            // 
            // lblMemTotal
            // 
            this.lblMemTotal.Location = new System.Drawing.Point(6, 49);
            this.lblMemTotal.Name = "lblMemTotal";
            this.lblMemTotal.Size = new System.Drawing.Size(97, 14);
            this.lblMemTotal.TabIndex = 5;
            this.lblMemTotal.Text = "Speicher Gesamt:";
            // 
            // lblBaBytesTotal
            // 
            this.lblBaBytesTotal.Location = new System.Drawing.Point(109, 49);
            this.lblBaBytesTotal.Name = "lblBaBytesTotal";
            this.lblBaBytesTotal.Size = new System.Drawing.Size(55, 14);
            this.lblBaBytesTotal.TabIndex = 6;
            // 
            // lblActiveImage
            // 
            this.lblActiveImage.Location = new System.Drawing.Point(6, 33);
            this.lblActiveImage.Name = "lblActiveImage";
            this.lblActiveImage.Size = new System.Drawing.Size(97, 14);
            this.lblActiveImage.TabIndex = 1;
            this.lblActiveImage.Text = "Aktives Image:";
            // 
            // lblBaVersion
            // 
            this.lblBaVersion.Location = new System.Drawing.Point(6, 17);
            this.lblBaVersion.Name = "lblBaVersion";
            this.lblBaVersion.Size = new System.Drawing.Size(614, 14);
            this.lblBaVersion.TabIndex = 0;
            // 
            // lblBootedImage
            // 
            this.lblBootedImage.Location = new System.Drawing.Point(109, 33);
            this.lblBootedImage.Name = "lblBootedImage";
            this.lblBootedImage.Size = new System.Drawing.Size(220, 14);
            this.lblBootedImage.TabIndex = 2;
            // 
            // BaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 625);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaForm";
            this.Text = "BaForm";
            this.Load += new System.EventHandler(this.BaForm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.pnlServerImages.ResumeLayout(false);
            this.pnlBoxImages.ResumeLayout(false);
            this.ctxImage.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.grpInfo.ResumeLayout(false);
            this.grpInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView lvServerImages;
        private System.Windows.Forms.Button btnBaWizzard;
        private System.Windows.Forms.ColumnHeader colSrvImageName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel pnlServerImages;
        private System.Windows.Forms.Panel pnlBoxImages;
        private System.Windows.Forms.ListView lvBoxImages;
        private System.Windows.Forms.ColumnHeader colBoxImages;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblBootedImage;
        private System.Windows.Forms.Label lblBaVersion;
        private System.Windows.Forms.Label lblBaBytesFree;
        private System.Windows.Forms.Label lblBaBytesTotal;
        private System.Windows.Forms.GroupBox grpInfo;
        private System.Windows.Forms.Label lblMemFree;
        private System.Windows.Forms.Label lblMemTotal;
        private System.Windows.Forms.Label lblActiveImage;
        private System.Windows.Forms.ImageList ilIcons;
        private System.Windows.Forms.Button btnBaSrvInstall;
        private System.Windows.Forms.Button btnBaUpdate;
        private System.Windows.Forms.Button btnBaRefresh;
        private System.Windows.Forms.Button btnShowLog;
        private System.Windows.Forms.ToolTip ttTips;
        private System.Windows.Forms.Button btnBaPatch;
        private System.Windows.Forms.Button btnBaUnInstall;
        private System.Windows.Forms.Button btnBaBootmenu;
        private System.Windows.Forms.Label lblFlashNotice;
        private System.Windows.Forms.Button btnShowBaLog;
        private System.Windows.Forms.Label lblBootmenuInstalled;
        private System.Windows.Forms.Label lblBootmenu;
        private System.Windows.Forms.Label lblBl2;
        private System.Windows.Forms.Button btnBaBl2Active;
        private System.Windows.Forms.Label lblBl2Active;
        private System.Windows.Forms.Button btnBaBl2Inactive;
        private System.Windows.Forms.ContextMenuStrip ctxImage;
        private System.Windows.Forms.ToolStripMenuItem mnuImageNewBAImage;
        private System.Windows.Forms.ToolStripMenuItem mnuImageNewFlashImage;
        private System.Windows.Forms.ToolStripMenuItem mnuImageNewPartitionImage;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuImageActivate;
        private System.Windows.Forms.ToolStripMenuItem mnuImageRename;
        private System.Windows.Forms.ToolStripMenuItem mnuImageDelete;
        private System.Windows.Forms.ToolStripMenuItem mnuImageCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuImageBackup;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuImageSettingsCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuImageSettingsBackup;
        private System.Windows.Forms.ToolStripMenuItem mnuImageSettingsRestore;
        private System.Windows.Forms.ToolStripMenuItem mnuImageFlashcopy;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ColumnHeader colImageDevice;
    }
}
