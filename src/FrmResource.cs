/*
 * Lets the user edit a resource collection through a colour list box and writes the edits back
 * only when the dialog closes with OK. ShowDialog loads one list entry per ResourceItem, keeping
 * its ID. The button handlers add, rename, delete and recolour entries in the list alone, and
 * newText checks names for both add and rename. After OK, entries are matched back to the
 * collection by ID: matched items take the new text and colour, unmatched entries become new
 * items, and items left over are removed and handed back.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Jalvenor.Cmn;

namespace Jalvenor
{
    /// <summary>
    /// Edits one resource list: add, rename and delete resources and pick their colours. The
    /// list box holds ColorListBoxItems (ID null for resources added here); only OK writes them
    /// into the collection.
    /// </summary>
    internal class FrmResource : Form
    {
        public FrmResource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true on OK, after the collection has been changed; removed then holds the
        /// ResourceItems deleted from it, which the caller takes off the tasks.
        /// </summary>
        internal bool ShowDialog(IWin32Window owner, ResourceCollection res, string title, out ArrayList removed)
        {
            Text = title;
            btnAdd.Text = Properties.Resources.SID_ADD;
            btnUpdate.Text = Properties.Resources.SID_UPDATE_NAME;
            btnDelete.Text = Properties.Resources.SID_DELETE;
            btnColor.Text = Properties.Resources.SID_COLOR;
            btnOK.Text = Properties.Resources.SID_OK;
            btnCancel.Text = Properties.Resources.SID_CANCEL;

            foreach (ResourceItem item in res)
            {
                // The ID ties each entry to its ResourceItem, so OK can find it again even after
                // the entry has been renamed.
                colorListBox1.Items.Add(new ColorListBox.ColorListBoxItem(item.ID, item.Text, item.Color));
            }

            removed = new ArrayList();
            // On Cancel, res is untouched, removed stays empty and every list edit is discarded.
            if (base.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }
            // Every item not found again in the list box was deleted.
            removed.AddRange(res);
            foreach (ColorListBox.ColorListBoxItem li in colorListBox1.Items)
            {
                // Entries added in this dialog have a null ID and always become new items; if the
                // lookup gives null, the entry is treated as new as well.
                ResourceItem item = (li.ID == null) ? null : res[li.ID];
                if (item == null)
                {
                    item = new ResourceItem(li.Text);
                    res.Add(item);
                }
                // Example: the collection holds A, B and C, and the user deletes B and adds D.
                // removed starts as [A, B, C]; A and C are taken out here, and D was never in it.
                // B is left, so it is removed from res below.
                removed.Remove(item);
                item.Text = li.Text;
                item.Color = li.Color;
            }
            foreach (ResourceItem item in removed)
            {
                res.Remove(item);
            }
            return true;
        }

        private ColorListBox.ColorListBoxItem selected
        {
            get { return (ColorListBox.ColorListBoxItem)colorListBox1.SelectedItem; }
        }

        /// <summary>
        /// The trimmed text of the text box, or null when it is empty or another item in the list
        /// already has it (then the user is warned).
        /// </summary>
        private string newText(object self)
        {
            // Add passes null as self, so every entry counts; rename passes its own entry, so
            // keeping the same text gives no warning. The comparison is exact and case-sensitive.
            string text = txtText.Text.Trim();
            if (text.Length == 0)
            {
                return null;
            }
            foreach (ColorListBox.ColorListBoxItem li in colorListBox1.Items)
            {
                if (li != self && li.Text == text)
                {
                    Common.ShowWarningMsg(this, Properties.Resources.MSGID_W_NOT_UNIQUE_RESOURCE_TEXT);
                    return null;
                }
            }
            return text;
        }

        private void colorListBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (selected != null)
            {
                // Selecting an entry copies its text into the box, so a rename or an add starts
                // from it.
                txtText.Text = selected.Text;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string text = newText(null);
            if (text != null)
            {
                // A new ResourceItem starts red.
                colorListBox1.SelectedIndex = colorListBox1.Items.Add(new ColorListBox.ColorListBoxItem(text, System.Drawing.Color.Red));
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // With nothing selected, Update does nothing and shows no warning.
            string text = (selected == null) ? null : newText(selected);
            if (text != null)
            {
                selected.Text = text;
                // Repaints the list, because changing an entry's fields does not change the Items
                // collection and so does not redraw it.
                colorListBox1.Invalidate();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (selected != null)
            {
                // Only the list entry goes; its ResourceItem leaves the collection on OK.
                colorListBox1.Items.Remove(selected);
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (selected == null)
            {
                return;
            }
            // The colour dialog opens at the entry's current colour; cancelling it keeps that
            // colour.
            ColorDialog dlg = new ColorDialog();
            dlg.Color = selected.Color;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                selected.Color = dlg.Color;
                colorListBox1.Invalidate();
            }
        }

        private Jalvenor.Cmn.ColorListBox colorListBox1;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.colorListBox1 = new Jalvenor.Cmn.ColorListBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnColor = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // colorListBox1
            //
            this.colorListBox1.Location = new System.Drawing.Point(12, 12);
            this.colorListBox1.Name = "colorListBox1";
            this.colorListBox1.Size = new System.Drawing.Size(180, 200);
            this.colorListBox1.TabIndex = 0;
            this.colorListBox1.SelectedIndexChanged += new System.EventHandler(this.colorListBox1_SelectedIndexChanged);
            //
            // txtText
            //
            this.txtText.Location = new System.Drawing.Point(12, 220);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(180, 19);
            this.txtText.TabIndex = 1;
            //
            // btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(204, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(85, 30);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "#追加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnUpdate
            //
            this.btnUpdate.Location = new System.Drawing.Point(204, 48);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(85, 30);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.Text = "#名称更新";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            //
            // btnDelete
            //
            this.btnDelete.Location = new System.Drawing.Point(204, 84);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(85, 30);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "#削除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // btnColor
            //
            this.btnColor.Location = new System.Drawing.Point(204, 120);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(85, 30);
            this.btnColor.TabIndex = 5;
            this.btnColor.Text = "#色";
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            //
            // btnOK
            //
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(204, 173);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 30);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "#OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(204, 209);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "#キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // FrmResource
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(301, 251);
            this.Controls.Add(this.colorListBox1);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmResource";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "#FrmResource";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
