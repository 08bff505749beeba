/*
 * Assigns one set of checked resources from res1 to every enabled target at once. ShowDialog fills
 * the checked list from res1 and presets the checks from the first enabled target. After OK, it
 * copies the checked entries into each enabled target and raises that target's change event.
 * Cancel leaves every target as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalvenor.Properties;

namespace Jalvenor
{
    /// <summary>
    /// 選択されたタスクにリソース1をまとめて割り当てるダイアログ。
    /// </summary>
    internal class FrmTaskResource : Form
    {
        public FrmTaskResource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts with the resources of the first enabled target checked. On OK every enabled
        /// target gets its own new list of the checked resources; disabled rows are left alone.
        /// </summary>
        internal DialogResult ShowDialog(IWin32Window owner, Item[] targets, ResourceCollection res1)
        {
            Text            = Resources.MID_EDIT_TASK_RESOURCE;
            btnOk.Text      = Resources.SID_OK;
            btnCancel.Text  = Resources.SID_CANCEL;

            // If no target is enabled, first stays null and every box starts unchecked.
            List<ResourceItem> first = null;
            foreach (Item item in targets)
            {
                if (item.Enabled)
                {
                    first = item.Resources1;
                    break;
                }
            }
            clbRes.Items.Clear();
            foreach (ResourceItem r in res1)
            {
                // A resource of first that is not in res1 is not listed, so OK leaves it out.
                clbRes.Items.Add(r, first != null && first.Contains(r));
            }

            DialogResult dr = ShowDialog(owner);
            if (dr == DialogResult.OK)
            {
                foreach (Item item in targets)
                {
                    if (item.Enabled)
                    {
                        // Each target gets a new list, so targets never share one list object.
                        List<ResourceItem> list = new List<ResourceItem>();
                        foreach (ResourceItem r in clbRes.CheckedItems)
                        {
                            list.Add(r);
                        }
                        item.Resources1 = list;
                        // The change is reported only while the item's is_fire_change_event is
                        // true.
                        item.FireItemChanged();
                    }
                }
            }
            return dr;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private CheckedListBox clbRes;
        private Button btnOk;
        private Button btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.clbRes     = new CheckedListBox();
            this.btnOk      = new Button();
            this.btnCancel  = new Button();
            this.SuspendLayout();

            // clbRes
            this.clbRes.CheckOnClick    = true;
            this.clbRes.Location        = new Point(12, 12);
            this.clbRes.Name            = "clbRes";
            this.clbRes.Size            = new Size(200, 184);
            this.clbRes.TabIndex        = 0;

            // btnOk
            this.btnOk.DialogResult             = DialogResult.OK;
            this.btnOk.Location                 = new Point(222, 12);
            this.btnOk.Name                     = "btnOk";
            this.btnOk.Size                     = new Size(75, 28);
            this.btnOk.TabIndex                 = 1;
            this.btnOk.UseVisualStyleBackColor  = true;

            // btnCancel
            this.btnCancel.DialogResult             = DialogResult.Cancel;
            this.btnCancel.Location                 = new Point(222, 46);
            this.btnCancel.Name                     = "btnCancel";
            this.btnCancel.Size                     = new Size(75, 28);
            this.btnCancel.TabIndex                 = 2;
            this.btnCancel.UseVisualStyleBackColor  = true;

            // FrmTaskResource
            this.AcceptButton           = this.btnOk;
            this.AutoScaleDimensions    = new SizeF(6F, 12F);
            this.AutoScaleMode          = AutoScaleMode.Font;
            this.CancelButton           = this.btnCancel;
            this.ClientSize             = new Size(309, 208);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.clbRes);
            this.FormBorderStyle        = FormBorderStyle.FixedDialog;
            this.MaximizeBox            = false;
            this.MinimizeBox            = false;
            this.ShowInTaskbar          = false;
            this.StartPosition          = FormStartPosition.CenterParent;
            this.Name                   = "FrmTaskResource";
            this.Text                   = "FrmTaskResource";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
