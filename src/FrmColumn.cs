/*
 * Fills a checked list with one entry per column, checked where the column is displayed. Selecting
 * an entry loads its caption and width into the editors, and editing them writes straight into
 * that entry. OK copies the entries back into the columns by position.
 */
using System;
using System.Windows.Forms;

namespace Jalvenor
{
    /// <summary>
    /// Column settings: which columns the list displays, their captions and widths. The dialog
    /// edits copies; only OK writes them back into the caller's Column objects.
    /// </summary>
    internal class FrmColumn : Form
    {
        public FrmColumn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true on OK, after setting Disp, Text and Width of every column in cols in place.
        /// Cancel leaves the columns unchanged.
        /// </summary>
        internal bool ShowDialog(IWin32Window owner, ref ColumnCollection cols)
        {
            Text = Properties.Resources.SID_EDIT_COLUMN;
            lblWidth.Text = Properties.Resources.SID_WIDTH;
            btnOK.Text = Properties.Resources.SID_OK;
            btnCancel.Text = Properties.Resources.SID_CANCEL;

            foreach (Column col in cols)
            {
                // Items are added in the order of cols, so list index i stays paired with cols[i]
                // for the write-back below.
                checkedListBox1.Items.Add(new Column(col), col.Disp);
            }
            if (checkedListBox1.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which loads the first column into
                // the editors. With no columns the editors keep their designer values.
                checkedListBox1.SelectedIndex = 0;
            }

            if (base.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }
            // Pairs entries and columns by position; the list must still hold exactly one item per
            // column, in the original order.
            for (int i = 0; i < cols.Count; i++)
            {
                Column col = (Column)checkedListBox1.Items[i];
                cols[i].Text = col.Text;
                cols[i].Width = col.Width;
                cols[i].Disp = checkedListBox1.GetItemChecked(i);
            }
            return true;
        }

        private Column selected
        {
            get { return (Column)checkedListBox1.SelectedItem; }
        }

        private void checkedListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selected == null)
            {
                return;
            }
            // The check column has no caption (only check boxes under an empty header).
            txtText.Enabled = (selected.Type != ColumnType.CHECKED);
            // This raises TextChanged, which returns early because the text already equals the
            // caption.
            txtText.Text = selected.Text;
            // Clamped into numWidth's range of 0 to 1000: e.g. a width of 1500 shows as 1000. If
            // that changes the control's value, ValueChanged writes 1000 into the copy.
            numWidth.Value = Math.Max(numWidth.Minimum, Math.Min(numWidth.Maximum, selected.Width));
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            int i = checkedListBox1.SelectedIndex;
            // Nothing changes when no entry is selected, or when the text came from selecting a
            // column.
            if (i < 0 || txtText.Text == selected.Text)
            {
                return;
            }
            selected.Text = txtText.Text;
            // Set the item again so the row shows the new caption; keep its check.
            bool check = checkedListBox1.GetItemChecked(i);
            checkedListBox1.Items[i] = selected;
            checkedListBox1.SetItemChecked(i, check);
        }

        private void numWidth_ValueChanged(object sender, EventArgs e)
        {
            if (selected != null)
            {
                selected.Width = (int)numWidth.Value;
            }
        }

        private System.Windows.Forms.CheckedListBox checkedListBox1;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            this.SuspendLayout();
            //
            // checkedListBox1
            //
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Location = new System.Drawing.Point(12, 12);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(180, 200);
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            //
            // txtText
            //
            this.txtText.Location = new System.Drawing.Point(12, 220);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(180, 19);
            this.txtText.TabIndex = 1;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            //
            // lblWidth
            //
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(12, 251);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.TabIndex = 2;
            this.lblWidth.Text = "#幅";
            //
            // numWidth
            //
            this.numWidth.Location = new System.Drawing.Point(72, 248);
            this.numWidth.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
                        this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(80, 19);
            this.numWidth.TabIndex = 3;
            this.numWidth.ValueChanged += new System.EventHandler(this.numWidth_ValueChanged);
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(204, 12);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 30);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "#OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(204, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "#キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // FrmColumn
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(301, 280);
            this.Controls.Add(this.checkedListBox1);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmColumn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "#FrmColumn";
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
