namespace ELVELIA
{
	partial class AdvForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.grpDevices = new System.Windows.Forms.GroupBox();
			this.btnUnmount = new System.Windows.Forms.Button();
			this.btnMount = new System.Windows.Forms.Button();
			this.btnPartition = new System.Windows.Forms.Button();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.lvDevices = new System.Windows.Forms.ListView();
			this.colDevice = new System.Windows.Forms.ColumnHeader();
			this.colDeviceFs = new System.Windows.Forms.ColumnHeader();
			this.colDeviceMountpoint = new System.Windows.Forms.ColumnHeader();
			this.colSize = new System.Windows.Forms.ColumnHeader();
			this.grpDevices.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpDevices
			// 
			this.grpDevices.Controls.Add(this.btnUnmount);
			this.grpDevices.Controls.Add(this.btnMount);
			this.grpDevices.Controls.Add(this.btnPartition);
			this.grpDevices.Controls.Add(this.btnRefresh);
			this.grpDevices.Controls.Add(this.lvDevices);
			this.grpDevices.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpDevices.Location = new System.Drawing.Point(0, 0);
			this.grpDevices.Name = "grpDevices";
			this.grpDevices.Size = new System.Drawing.Size(737, 493);
			this.grpDevices.TabIndex = 0;
			this.grpDevices.TabStop = false;
			this.grpDevices.Text = "Laufwerke und Partitionen";
			// 
			// btnUnmount
			// 
			this.btnUnmount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUnmount.Location = new System.Drawing.Point(530, 137);
			this.btnUnmount.Name = "btnUnmount";
			this.btnUnmount.Size = new System.Drawing.Size(200, 26);
			this.btnUnmount.TabIndex = 4;
			this.btnUnmount.Text = "Unmounten";
			this.btnUnmount.UseVisualStyleBackColor = true;
			this.btnUnmount.Click += new System.EventHandler(this.btnUnmount_Click);
			// 
			// btnMount
			// 
			this.btnMount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnMount.Location = new System.Drawing.Point(530, 105);
			this.btnMount.Name = "btnMount";
			this.btnMount.Size = new System.Drawing.Size(200, 26);
			this.btnMount.TabIndex = 3;
			this.btnMount.Text = "Mounten";
			this.btnMount.UseVisualStyleBackColor = true;
			this.btnMount.Click += new System.EventHandler(this.btnMount_Click);
			// 
			// btnPartition
			// 
			this.btnPartition.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPartition.Image = global::ELVELIA.Properties.Resources.chart_pie2;
			this.btnPartition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPartition.Location = new System.Drawing.Point(530, 73);
			this.btnPartition.Name = "btnPartition";
			this.btnPartition.Size = new System.Drawing.Size(200, 26);
			this.btnPartition.TabIndex = 2;
			this.btnPartition.Text = "      Partitionieren";
			this.btnPartition.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPartition.UseVisualStyleBackColor = true;
			this.btnPartition.Click += new System.EventHandler(this.btnPartition_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefresh.Image = global::ELVELIA.Properties.Resources.refresh;
			this.btnRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.Location = new System.Drawing.Point(530, 41);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(200, 26);
			this.btnRefresh.TabIndex = 1;
			this.btnRefresh.Text = "      Aktualisieren";
			this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// lvDevices
			// 
			this.lvDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.colDevice,
			this.colDeviceFs,
			this.colDeviceMountpoint,
			this.colSize});
			this.lvDevices.FullRowSelect = true;
			this.lvDevices.HideSelection = false;
			this.lvDevices.Location = new System.Drawing.Point(7, 19);
			this.lvDevices.MultiSelect = false;
			this.lvDevices.Name = "lvDevices";
			this.lvDevices.Size = new System.Drawing.Size(500, 467);
			this.lvDevices.TabIndex = 0;
			this.lvDevices.UseCompatibleStateImageBehavior = false;
			this.lvDevices.View = System.Windows.Forms.View.Details;
			this.lvDevices.SelectedIndexChanged += new System.EventHandler(this.lvDevices_SelectedIndexChanged);
			// 
			// colDevice
			// 
			this.colDevice.Text = "Device";
			this.colDevice.Width = 110;
			// 
			// colDeviceFs
			// 
			this.colDeviceFs.Text = "Filesystem";
			this.colDeviceFs.Width = 70;
			// 
			// colDeviceMountpoint
			// 
			this.colDeviceMountpoint.Text = "Mountpoint";
			this.colDeviceMountpoint.Width = 200;
			// 
			// colSize
			// 
			this.colSize.Text = "Size";
			this.colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colSize.Width = 90;
			// 
			// AdvForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(737, 493);
			this.Controls.Add(this.grpDevices);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "AdvForm";
			this.Text = "Experten";
			this.Load += new System.EventHandler(this.AdvForm_Load);
			this.grpDevices.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.GroupBox grpDevices;
		private System.Windows.Forms.ListView lvDevices;
		private System.Windows.Forms.ColumnHeader colDevice;
		private System.Windows.Forms.ColumnHeader colDeviceFs;
		private System.Windows.Forms.ColumnHeader colDeviceMountpoint;
		private System.Windows.Forms.ColumnHeader colSize;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnPartition;
		private System.Windows.Forms.Button btnMount;
		private System.Windows.Forms.Button btnUnmount;
	}
}
