/*
 * Lets the user split one device into one to four primary partitions and then builds them over a
 * Telnet session. The constructor groups the row controls into arrays and fills the type lists.
 * Loading the form and changing the partition count run AdaptList, which shows the used rows and
 * seeds their sizes. Every size change runs CalcPartSize so the last row takes whatever is left of
 * the total. On OK the labels are checked, then MakePartitions unmounts the given mount points,
 * answers fdisk line by line and creates a filesystem on each new partition.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ELVELIA {
    /// <summary>
    /// Callers get DialogResult.OK only after MakePartitions returned true; the cancel button sets
    /// DialogResult.Cancel.
    /// </summary>
    public class PartitionForm : Form {
        private Label lblPartitionCount;
        private Label lblPNum1;
        private Label lblPTyp;
        private Label lblPLbl;
        private Label lblPSize;

        private Button btnCancel;
        private Button btnOk;
        private Label lblPNum2;
        private Label lblPNum3;
        private Label lblPNum4;
        private NumericUpDown numPartitionCount;
        private NumericUpDown numPSize1;
        private NumericUpDown numPSize2;
        private NumericUpDown numPSize3;
        private NumericUpDown numPSize4;
        private TextBox txtPLbl1;
        private TextBox txtPLbl2;
        private TextBox txtPLbl3;
        private TextBox txtPLbl4;
        private ComboBox cboPTyp1;
        private ComboBox cboPTyp2;
        private ComboBox cboPTyp3;
        private ComboBox cboPTyp4;
        /// <summary>
        /// Paths passed to umount before the table is rewritten; blank entries are skipped.
        /// </summary>
        private List<string> _mountPoints;

        /// <summary>
        /// These four parallel arrays, filled in the constructor, address the rows by index 0 to 3,
        /// and partition number i+1 belongs to index i.
        /// </summary>
        private Label[] lblPNum;
        private ComboBox[] cboPTyp;
        private TextBox[] txtPLbl;
        private NumericUpDown[] numPSize;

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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartitionForm));
            this.numPartitionCount = new System.Windows.Forms.NumericUpDown();
            this.lblPartitionCount = new System.Windows.Forms.Label();
            this.lblPNum1 = new System.Windows.Forms.Label();
            this.cboPTyp1 = new System.Windows.Forms.ComboBox();
            this.txtPLbl1 = new System.Windows.Forms.TextBox();
            this.numPSize1 = new System.Windows.Forms.NumericUpDown();
            this.lblPTyp = new System.Windows.Forms.Label();
            this.lblPLbl = new System.Windows.Forms.Label();
            this.lblPSize = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblPNum2 = new System.Windows.Forms.Label();
            this.cboPTyp2 = new System.Windows.Forms.ComboBox();
            this.txtPLbl2 = new System.Windows.Forms.TextBox();
            this.numPSize2 = new System.Windows.Forms.NumericUpDown();
            this.lblPNum3 = new System.Windows.Forms.Label();
            this.cboPTyp3 = new System.Windows.Forms.ComboBox();
            this.txtPLbl3 = new System.Windows.Forms.TextBox();
            this.numPSize3 = new System.Windows.Forms.NumericUpDown();
            this.lblPNum4 = new System.Windows.Forms.Label();
            this.cboPTyp4 = new System.Windows.Forms.ComboBox();
            this.txtPLbl4 = new System.Windows.Forms.TextBox();
            this.numPSize4 = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numPartitionCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize4)).BeginInit();
            this.SuspendLayout();
            // 
            // numPartitionCount
            // 
            this.numPartitionCount.Location = new System.Drawing.Point(150, 13);
            this.numPartitionCount.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numPartitionCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPartitionCount.Name = "numPartitionCount";
            this.numPartitionCount.Size = new System.Drawing.Size(40, 20);
            this.numPartitionCount.TabIndex = 1;
            this.numPartitionCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPartitionCount.ValueChanged += new System.EventHandler(this.numPartitionCount_ValueChanged);
            // 
            // lblPartitionCount
            // 
            this.lblPartitionCount.AutoSize = true;
            this.lblPartitionCount.Location = new System.Drawing.Point(5, 15);
            this.lblPartitionCount.Name = "lblPartitionCount";
            this.lblPartitionCount.Size = new System.Drawing.Size(113, 13);
            this.lblPartitionCount.TabIndex = 0;
            this.lblPartitionCount.Text = "Anzahl der Partitionen:";
            // 
            // lblPNum1
            // 
            this.lblPNum1.AutoSize = true;
            this.lblPNum1.Location = new System.Drawing.Point(8, 63);
            this.lblPNum1.Name = "lblPNum1";
            this.lblPNum1.Size = new System.Drawing.Size(16, 13);
            this.lblPNum1.TabIndex = 5;
            this.lblPNum1.Text = "1.";
            // 
            // cboPTyp1
            // 
            this.cboPTyp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPTyp1.FormattingEnabled = true;
            this.cboPTyp1.Location = new System.Drawing.Point(30, 60);
            this.cboPTyp1.Name = "cboPTyp1";
            this.cboPTyp1.Size = new System.Drawing.Size(60, 21);
            this.cboPTyp1.TabIndex = 6;
            // 
            // txtPLbl1
            // 
            this.txtPLbl1.Location = new System.Drawing.Point(96, 60);
            this.txtPLbl1.Name = "txtPLbl1";
            this.txtPLbl1.Size = new System.Drawing.Size(100, 20);
            this.txtPLbl1.TabIndex = 7;
            this.txtPLbl1.Text = "XBA";
            // 
            // numPSize1
            // 
            this.numPSize1.Location = new System.Drawing.Point(202, 61);
            this.numPSize1.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numPSize1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize1.Name = "numPSize1";
            this.numPSize1.Size = new System.Drawing.Size(65, 20);
            this.numPSize1.TabIndex = 8;
            this.numPSize1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize1.ValueChanged += new System.EventHandler(this.numPSize_ValueChanged);
            // 
            // lblPTyp
            // 
            this.lblPTyp.AutoSize = true;
            this.lblPTyp.Location = new System.Drawing.Point(27, 44);
            this.lblPTyp.Name = "lblPTyp";
            this.lblPTyp.Size = new System.Drawing.Size(25, 13);
            this.lblPTyp.TabIndex = 2;
            this.lblPTyp.Text = "Typ";
            // 
            // lblPLbl
            // 
            this.lblPLbl.AutoSize = true;
            this.lblPLbl.Location = new System.Drawing.Point(93, 44);
            this.lblPLbl.Name = "lblPLbl";
            this.lblPLbl.Size = new System.Drawing.Size(69, 13);
            this.lblPLbl.TabIndex = 3;
            this.lblPLbl.Text = "Bezeichnung";
            // 
            // lblPSize
            // 
            this.lblPSize.AutoSize = true;
            this.lblPSize.Location = new System.Drawing.Point(199, 45);
            this.lblPSize.Name = "lblPSize";
            this.lblPSize.Size = new System.Drawing.Size(61, 13);
            this.lblPSize.TabIndex = 4;
            this.lblPSize.Text = "Größe (MB)";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(194, 166);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(113, 166);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 21;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblPNum2
            // 
            this.lblPNum2.AutoSize = true;
            this.lblPNum2.Location = new System.Drawing.Point(8, 86);
            this.lblPNum2.Name = "lblPNum2";
            this.lblPNum2.Size = new System.Drawing.Size(16, 13);
            this.lblPNum2.TabIndex = 9;
            this.lblPNum2.Text = "2.";
            // 
            // cboPTyp2
            // 
            this.cboPTyp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPTyp2.FormattingEnabled = true;
            this.cboPTyp2.Location = new System.Drawing.Point(30, 83);
            this.cboPTyp2.Name = "cboPTyp2";
            this.cboPTyp2.Size = new System.Drawing.Size(60, 21);
            this.cboPTyp2.TabIndex = 10;
            // 
            // txtPLbl2
            // 
            this.txtPLbl2.Location = new System.Drawing.Point(96, 83);
            this.txtPLbl2.Name = "txtPLbl2";
            this.txtPLbl2.Size = new System.Drawing.Size(100, 20);
            this.txtPLbl2.TabIndex = 11;
            this.txtPLbl2.Text = "XSYS2";
            // 
            // numPSize2
            // 
            this.numPSize2.Location = new System.Drawing.Point(202, 84);
            this.numPSize2.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numPSize2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize2.Name = "numPSize2";
            this.numPSize2.Size = new System.Drawing.Size(65, 20);
            this.numPSize2.TabIndex = 12;
            this.numPSize2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize2.ValueChanged += new System.EventHandler(this.numPSize_ValueChanged);
            // 
            // lblPNum3
            // 
            this.lblPNum3.AutoSize = true;
            this.lblPNum3.Location = new System.Drawing.Point(8, 109);
            this.lblPNum3.Name = "lblPNum3";
            this.lblPNum3.Size = new System.Drawing.Size(16, 13);
            this.lblPNum3.TabIndex = 13;
            this.lblPNum3.Text = "3.";
            // 
            // cboPTyp3
            // 
            this.cboPTyp3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPTyp3.FormattingEnabled = true;
            this.cboPTyp3.Location = new System.Drawing.Point(30, 106);
            this.cboPTyp3.Name = "cboPTyp3";
            this.cboPTyp3.Size = new System.Drawing.Size(60, 21);
            this.cboPTyp3.TabIndex = 14;
            // 
            // txtPLbl3
            // 
            this.txtPLbl3.Location = new System.Drawing.Point(96, 106);
            this.txtPLbl3.Name = "txtPLbl3";
            this.txtPLbl3.Size = new System.Drawing.Size(100, 20);
            this.txtPLbl3.TabIndex = 15;
            this.txtPLbl3.Text = "XSYS3";
            // 
            // numPSize3
            // 
            this.numPSize3.Location = new System.Drawing.Point(202, 107);
            this.numPSize3.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numPSize3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize3.Name = "numPSize3";
            this.numPSize3.Size = new System.Drawing.Size(65, 20);
            this.numPSize3.TabIndex = 16;
            this.numPSize3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize3.ValueChanged += new System.EventHandler(this.numPSize_ValueChanged);
            // 
            // lblPNum4
            // 
            this.lblPNum4.AutoSize = true;
            this.lblPNum4.Location = new System.Drawing.Point(8, 132);
            this.lblPNum4.Name = "lblPNum4";
            this.lblPNum4.Size = new System.Drawing.Size(16, 13);
            this.lblPNum4.TabIndex = 17;
            this.lblPNum4.Text = "4.";
            // 
            // cboPTyp4
            // 
            this.cboPTyp4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPTyp4.FormattingEnabled = true;
            this.cboPTyp4.Location = new System.Drawing.Point(30, 129);
            this.cboPTyp4.Name = "cboPTyp4";
            this.cboPTyp4.Size = new System.Drawing.Size(60, 21);
            this.cboPTyp4.TabIndex = 18;
            // 
            // txtPLbl4
            // 
            this.txtPLbl4.Location = new System.Drawing.Point(96, 129);
            this.txtPLbl4.Name = "txtPLbl4";
            this.txtPLbl4.Size = new System.Drawing.Size(100, 20);
            this.txtPLbl4.TabIndex = 19;
            this.txtPLbl4.Text = "XSYS4";
            // 
            // numPSize4
            // 
            this.numPSize4.Location = new System.Drawing.Point(202, 130);
            this.numPSize4.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numPSize4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize4.Name = "numPSize4";
            this.numPSize4.Size = new System.Drawing.Size(65, 20);
            this.numPSize4.TabIndex = 20;
            this.numPSize4.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPSize4.ValueChanged += new System.EventHandler(this.numPSize_ValueChanged);
            // 
            // PartitionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 199);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.numPSize4);
            this.Controls.Add(this.numPSize3);
            this.Controls.Add(this.numPSize2);
            this.Controls.Add(this.numPSize1);
            this.Controls.Add(this.txtPLbl4);
            this.Controls.Add(this.txtPLbl3);
            this.Controls.Add(this.txtPLbl2);
            this.Controls.Add(this.txtPLbl1);
            this.Controls.Add(this.cboPTyp4);
            this.Controls.Add(this.cboPTyp3);
            this.Controls.Add(this.cboPTyp2);
            this.Controls.Add(this.cboPTyp1);
            this.Controls.Add(this.lblPNum4);
            this.Controls.Add(this.lblPSize);
            this.Controls.Add(this.lblPNum3);
            this.Controls.Add(this.lblPLbl);
            this.Controls.Add(this.lblPNum2);
            this.Controls.Add(this.lblPTyp);
            this.Controls.Add(this.lblPNum1);
            this.Controls.Add(this.lblPartitionCount);
            this.Controls.Add(this.numPartitionCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PartitionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Partitionieren";
            this.Load += new System.EventHandler(this.PartitionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPartitionCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPSize4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region private members
        private IContainer components = null;
        private string _device = "";
        /// <summary>
        /// Size of the whole device in MB; after a successful CalcPartSize the visible sizes add up
        /// to exactly this value.
        /// </summary>
        private int _totalMb = 0;
        #endregion

        public PartitionForm(string device, int totalMb, List<string> mountPoints) {
            InitializeComponent();

            Text = Common.GetLanguageText("PartitionForm", "Title", Text);
            btnOk.Text = Common.GetLanguageText("Common", "ButtonTextOk", "OK");
            btnCancel.Text = Common.GetLanguageText("Common", "ButtonTextCancel", "Abbrechen");

            ELVELIA.Common.FillLanguageTexts(this);

            lblPNum = new Label[] { lblPNum1, lblPNum2, lblPNum3, lblPNum4 };
            cboPTyp = new ComboBox[] { cboPTyp1, cboPTyp2, cboPTyp3, cboPTyp4 };
            txtPLbl = new TextBox[] { txtPLbl1, txtPLbl2, txtPLbl3, txtPLbl4 };
            numPSize = new NumericUpDown[] { numPSize1, numPSize2, numPSize3, numPSize4 };

            // MakePartitions reads list index 0, 1 and 2 as ext2, ext3 and the FAT type change, so
            // the order of these items must stay in step with that code.
            for (int i = 0; i < 4; i++) {
                cboPTyp[i].Items.AddRange(new object[] { "ext2", "ext3", "vfat" });
                cboPTyp[i].SelectedIndex = 0;
            }
            _device = device;
            _totalMb = totalMb;
            _mountPoints = mountPoints;
        }

        private void PartitionForm_Load(object sender, EventArgs e) {
            AdaptList();
        }

        private void numPartitionCount_ValueChanged(object sender, EventArgs e) {
            AdaptList();
        }

        private void numPSize_ValueChanged(object sender, EventArgs e) {
            CalcPartSize();
        }

        private void AdaptList() {
            int count = (int)numPartitionCount.Value;
            for (int i = 0; i < 4; i++) {
                // Every row is hidden first, so rows beyond a reduced count disappear.
                numPSize[i].Visible = txtPLbl[i].Visible = cboPTyp[i].Visible = lblPNum[i].Visible = false;
            }

            for (int i = 0; i < count; i++) {
                numPSize[i].Visible = txtPLbl[i].Visible = cboPTyp[i].Visible = lblPNum[i].Visible = true;
                // All rows but the last are editable and get an even share by integer division;
                // the last row is disabled because CalcPartSize sets it. Example: 1000 MB and 3
                // partitions gives 333, 333 and then 334 for the last row.
                if (i < (count - 1)) {
                    numPSize[i].Enabled = true;
                    // Each assignment raises numPSize_ValueChanged, so CalcPartSize also runs
                    // while rows are being seeded; the call after the loop settles the final
                    // value.
                    numPSize[i].Value = _totalMb / count;
                } else {
                    numPSize[i].Enabled = false;
                }
            }
            CalcPartSize();
        }

        /// <summary>
        /// The last visible partition always gets the total minus the sum of the others. Returns
        /// false when that leaves it no room.
        /// </summary>
        private bool CalcPartSize() {
            int count = (int)numPartitionCount.Value;
            int size = 0;

            // Only the first count-1 rows are summed; the last row is the result, not an input.
            for (int i = 0; i < (count - 1); i++) {
                size += (int)numPSize[i].Value;
            }

            // NumericUpDown throws when a value lies outside its range of 1 to 10000000, and that
            // exception is how an overfull layout is detected. Example: a total of 1000 with rows
            // of 900 and 333 gives -233, so the warning shows and false is returned while the
            // other rows keep their values.
            try {
                numPSize[count - 1].Value = _totalMb - size;
            } catch {
                MessageBox.Show(Common.GetLanguageText("PartitionForm", "MsgPartitionTooLarge", "Partition zu groß!"), this.Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // The sizes are checked again: the last partition must keep at least 1 MB.
            if (!CalcPartSize()) {
                return;
            }

            // Labels of visible rows must not be blank, and at most one may contain "XBA" as a
            // case-sensitive substring; the first box that breaks either rule gets focus.
            bool has_xba = false;
            for (int i = 0; i < numPartitionCount.Value; i++) {
                if (txtPLbl[i].Text.Trim().Length == 0) {
                    MessageBox.Show(Common.GetLanguageText("PartitionForm", "MsgEnterLabel", "Bitte eine Bezeichnung angeben!"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPLbl[i].Focus();
                    return;
                }
                if (txtPLbl[i].Text.IndexOf("XBA") > -1) {
                    if (has_xba) {
                        MessageBox.Show(Common.GetLanguageText("PartitionForm", "MsgErrorXBA", "Bitte nur eine Parittion die 'XBA' enthält anlegen!"), this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtPLbl[i].Focus();
                        return;
                    } else {
                        has_xba = true;
                    }
                }
            }

            // Both buttons are disabled and pending messages are handled so the window repaints
            // before the blocking Telnet work starts; the buttons come back only if MakePartitions
            // fails.
            btnOk.Enabled = btnCancel.Enabled = false;
            Application.DoEvents();

            // The dialog stays open when nothing was partitioned.
            if (!MakePartitions()) {
                btnOk.Enabled = btnCancel.Enabled = true;
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Wraps a value in single quotes for the remote shell and turns each inner quote into '\''
        /// so the quoting closes, escapes the quote and reopens. Example: it's becomes 'it'\''s'.
        /// </summary>
        private static string QuoteShell(string value) {
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        private bool MakePartitions() {
            // Without a connection nothing is sent, and returning false keeps the dialog open.
            TelnetConnection con = Common.GetTelnetConnection();
            if (con == null) {
                Common.HideProgessDialog();
                return false;
            }
            string[] resp;

            if (_mountPoints.Count > 0) {
                Common.ShowProgressDialog(Common.GetLanguageText("PartitionForm", "ProgressUnmount", "Partitionen unmounten"));

                foreach (string m in _mountPoints) {
                    if (m.Trim().Length > 0) {
                        resp = Common.GetTelnetResponseFromCommand(con, "umount " + QuoteShell(m));
                        // Any non-blank first response line from umount counts as failure; the
                        // session is closed and the partition table is never touched.
                        if (resp.Length > 0 && resp[0].Trim().Length > 0) {
                            MessageBox.Show(Common.GetLanguageText("PartitionForm", "MsgUnmountFailed", "Unmount fehlgeschlagen: ") + m + "\n" + resp[0], this.Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            con.Disconnect();
                            Common.HideProgessDialog();
                            return false;
                        }
                    }
                }
                Common.HideProgessDialog();
            }

            Common.ShowProgressDialog(Common.GetLanguageText("PartitionForm", "ProgressCreatePartitions", "Erzeuge Partitionstabelle"));

            // After waiting for the fdisk prompt text, the answers are sent without reading
            // replies. "o" starts a new empty DOS table. For each row, "n", "p" and the partition
            // number open a primary slot, a blank line accepts the default first sector, and +NM
            // sets the size. The last row gets a second blank line, so it takes the rest of the
            // device.
            con.SendAndWait("/tmp/busybox fdisk " + _device, "Command");
            con.SendMessage("o");
            int count = (int)numPartitionCount.Value;
            for (int i = 0; i < count; i++) {
                con.SendMessage("n");
                con.SendMessage("p");
                con.SendMessage((i + 1).ToString());
                con.SendMessage("");
                if (i < (count - 1)) {
                    con.SendMessage(string.Format("+{0}M", (int)numPSize[i].Value));
                } else {
                    con.SendMessage("");
                }
            }

            // change fstype if fat32
            for (int i = 0; i < count; i++) {
                if (cboPTyp[i].SelectedIndex == 2) {
                    con.SendMessage("t");
                    con.SendMessage((i + 1).ToString());
                    con.SendMessage("c");
                }
            }

            // "w" writes the table and leaves fdisk; the wait ends when the shell prompt appears.
            con.SendAndWait("w", "[ELVELIA] # "); // write and exit
            
            Common.HideProgessDialog();

            // The new timeout applies to every command sent after it, including the mkfs calls
            // below.
            con.SetTimeout(300);

            string part;
            string lbl;
            string fs;
            for (int i = 0; i < count; i++) {
                // Partition devices are named by appending the number to the device, so /dev/sda
                // yields /dev/sda1 up to /dev/sda4.
                part = _device + (i + 1).ToString();
                Common.ShowProgressDialog(Common.GetLanguageText("PartitionForm", "ProgressCreateFilesystem", "Erzeuge Filesystem ") + part);

                lbl = txtPLbl[i].Text.Trim();
                // For ext2 and ext3, the output is searched for "done"; a missing marker only
                // warns and the loop carries on. The FAT branch reads no marker, so true is
                // returned once every row has been processed.
                if (cboPTyp[i].SelectedIndex < 2) {
                    fs = cboPTyp[i].SelectedIndex == 0 ? "ext2" : "ext3";
                    resp = Common.GetTelnetResponseFromCommand(con, string.Format("/tmp/busybox mkfs.{0} -L {1} -b 4096 {2}", fs, QuoteShell(lbl), part));
                    if (!Common.FindTextInArray(resp, "done")) {
                        MessageBox.Show(Common.GetLanguageText("PartitionForm", "MsgErrorCreateFilesystem", "Fehler beim erstellen des Filesystems!"), this.Text,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                } else {
                    resp = Common.GetTelnetResponseFromCommand(con, string.Format("/tmp/mkdosfs -n {0} {1}", QuoteShell(lbl), part));
                }
                Common.HideProgessDialog();
            }

            con.Disconnect();
            return true;
        }
    }
}
