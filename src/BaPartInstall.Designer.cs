namespace ELVELIA
{
    partial class BaPartInstall
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaPartInstall));
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblPartition = new System.Windows.Forms.Label();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.lblGateway = new System.Windows.Forms.Label();
            this.lblReceiverIp = new System.Windows.Forms.Label();
            this.txtServerIp = new System.Windows.Forms.TextBox();
            this.txtGateway = new System.Windows.Forms.TextBox();
            this.txtReceiverIp = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.cboBlUsbDevice = new System.Windows.Forms.ComboBox();
            this.txtKernel = new System.Windows.Forms.TextBox();
            this.lblKernel = new System.Windows.Forms.Label();
            this.chkAssignDevice = new System.Windows.Forms.CheckBox();
            this.cboMountDifferent = new System.Windows.Forms.ComboBox();
            this.chkClearPartition = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(6, 15);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(98, 12);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(257, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblPartition
            // 
            this.lblPartition.AutoSize = true;
            this.lblPartition.Location = new System.Drawing.Point(6, 42);
            this.lblPartition.Name = "lblPartition";
            this.lblPartition.Size = new System.Drawing.Size(48, 13);
            this.lblPartition.TabIndex = 2;
            this.lblPartition.Text = "Partition:";
            // 
            // lblServerIp
            // 
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.Location = new System.Drawing.Point(6, 177);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(54, 13);
            this.lblServerIp.TabIndex = 10;
            this.lblServerIp.Text = "Server-IP:";
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSize = true;
            this.lblGateway.Location = new System.Drawing.Point(6, 152);
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Size = new System.Drawing.Size(52, 13);
            this.lblGateway.TabIndex = 8;
            this.lblGateway.Text = "Gateway:";
            // 
            // lblReceiverIp
            // 
            this.lblReceiverIp.AutoSize = true;
            this.lblReceiverIp.Location = new System.Drawing.Point(6, 127);
            this.lblReceiverIp.Name = "lblReceiverIp";
            this.lblReceiverIp.Size = new System.Drawing.Size(66, 13);
            this.lblReceiverIp.TabIndex = 6;
            this.lblReceiverIp.Text = "Receiver-IP:";
            // 
            // txtServerIp
            // 
            this.txtServerIp.Location = new System.Drawing.Point(98, 174);
            this.txtServerIp.Name = "txtServerIp";
            this.txtServerIp.Size = new System.Drawing.Size(95, 20);
            this.txtServerIp.TabIndex = 11;
            // 
            // txtGateway
            // 
            this.txtGateway.Location = new System.Drawing.Point(98, 149);
            this.txtGateway.Name = "txtGateway";
            this.txtGateway.Size = new System.Drawing.Size(95, 20);
            this.txtGateway.TabIndex = 9;
            // 
            // txtReceiverIp
            // 
            this.txtReceiverIp.Location = new System.Drawing.Point(98, 124);
            this.txtReceiverIp.Name = "txtReceiverIp";
            this.txtReceiverIp.Size = new System.Drawing.Size(95, 20);
            this.txtReceiverIp.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(280, 265);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(199, 265);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 15;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cboBlUsbDevice
            // 
            this.cboBlUsbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBlUsbDevice.FormattingEnabled = true;
            this.cboBlUsbDevice.Items.AddRange(new object[] {
            "/dev/sda1",
            "/dev/sda2",
            "/dev/sda3",
            "/dev/sda4",
            "/dev/sda5",
            "/dev/sda6",
            "/dev/sda7",
            "/dev/sda8",
            "/dev/sdb1",
            "/dev/sdb2",
            "/dev/sdb3",
            "/dev/sdb4",
            "/dev/sdb5",
            "/dev/sdb6",
            "/dev/sdb7",
            "/dev/sdb8",
            "/dev/sdc1",
            "/dev/sdc2",
            "/dev/sdc3",
            "/dev/sdc4",
            "/dev/sdc5",
            "/dev/sdc6",
            "/dev/sdc7",
            "/dev/sdc8"});
            this.cboBlUsbDevice.Location = new System.Drawing.Point(98, 39);
            this.cboBlUsbDevice.Name = "cboBlUsbDevice";
            this.cboBlUsbDevice.Size = new System.Drawing.Size(95, 21);
            this.cboBlUsbDevice.TabIndex = 3;
            // 
            // txtKernel
            // 
            this.txtKernel.Location = new System.Drawing.Point(98, 200);
            this.txtKernel.Name = "txtKernel";
            this.txtKernel.Size = new System.Drawing.Size(131, 20);
            this.txtKernel.TabIndex = 13;
            this.txtKernel.Text = "boot/uImage";
            // 
            // lblKernel
            // 
            this.lblKernel.AutoSize = true;
            this.lblKernel.Location = new System.Drawing.Point(6, 203);
            this.lblKernel.Name = "lblKernel";
            this.lblKernel.Size = new System.Drawing.Size(40, 13);
            this.lblKernel.TabIndex = 12;
            this.lblKernel.Text = "Kernel:";
            // 
            // chkAssignDevice
            // 
            this.chkAssignDevice.AutoSize = true;
            this.chkAssignDevice.Location = new System.Drawing.Point(98, 67);
            this.chkAssignDevice.Name = "chkAssignDevice";
            this.chkAssignDevice.Size = new System.Drawing.Size(170, 17);
            this.chkAssignDevice.TabIndex = 4;
            this.chkAssignDevice.Text = "Device beim booten anpassen";
            this.chkAssignDevice.UseVisualStyleBackColor = true;
            this.chkAssignDevice.CheckedChanged += new System.EventHandler(this.chkAssignDevice_CheckedChanged);
            // 
            // cboMountDifferent
            // 
            this.cboMountDifferent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMountDifferent.FormattingEnabled = true;
            this.cboMountDifferent.Location = new System.Drawing.Point(98, 88);
            this.cboMountDifferent.Name = "cboMountDifferent";
            this.cboMountDifferent.Size = new System.Drawing.Size(257, 21);
            this.cboMountDifferent.TabIndex = 5;
            // 
            // chkClearPartition
            // 
            this.chkClearPartition.AutoSize = true;
            this.chkClearPartition.Location = new System.Drawing.Point(9, 235);
            this.chkClearPartition.Name = "chkClearPartition";
            this.chkClearPartition.Size = new System.Drawing.Size(240, 17);
            this.chkClearPartition.TabIndex = 14;
            this.chkClearPartition.Text = "Inhalt der Partition vor der Installation löschen";
            this.chkClearPartition.UseVisualStyleBackColor = true;
            // 
            // BaPartInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 298);
            this.Controls.Add(this.chkClearPartition);
            this.Controls.Add(this.cboMountDifferent);
            this.Controls.Add(this.chkAssignDevice);
            this.Controls.Add(this.cboBlUsbDevice);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblKernel);
            this.Controls.Add(this.lblServerIp);
            this.Controls.Add(this.lblGateway);
            this.Controls.Add(this.lblReceiverIp);
            this.Controls.Add(this.txtKernel);
            this.Controls.Add(this.txtServerIp);
            this.Controls.Add(this.txtGateway);
            this.Controls.Add(this.txtReceiverIp);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblPartition);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaPartInstall";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Image in Partition installieren";
            this.Load += new System.EventHandler(this.BaPartInstall_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblPartition;
        private System.Windows.Forms.Label lblServerIp;
        private System.Windows.Forms.Label lblGateway;
        private System.Windows.Forms.Label lblReceiverIp;
        private System.Windows.Forms.TextBox txtServerIp;
        private System.Windows.Forms.TextBox txtGateway;
        private System.Windows.Forms.TextBox txtReceiverIp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ComboBox cboBlUsbDevice;
        private System.Windows.Forms.TextBox txtKernel;
        private System.Windows.Forms.Label lblKernel;
        private System.Windows.Forms.CheckBox chkAssignDevice;
        private System.Windows.Forms.ComboBox cboMountDifferent;
        private System.Windows.Forms.CheckBox chkClearPartition;
    }
}
