/*
 * Shows a modal dialog about a file named by the caller, offering to open it read-only or to
 * close, plus a check box whose state is returned only when the read-only choice is taken.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;

using Jalvenor.Cmn;

namespace Jalvenor
{
    public class FrmAskOpen : Form
    {
        public FrmAskOpen()
        {
            InitializeComponent();
        }

        /// <summary>
        /// notify is cleared first so it is false on every result except OK; the label shows only
        /// the file name part of filename, as given by Common.FullPath_to_Filename.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, string filename, out bool notify)
        {
            notify = false;
            //-----------------------------------
            // set string
            //-----------------------------------
            this.Text = Properties.Resources.RID_LOCK_FILE;
            lblDescription1.Text = string.Format(
                Properties.Resources.RID_OPEN_DESCRIPTION1
                ,
                Common.FullPath_to_Filename( filename ) );

            btnReadonly.Text = Properties.Resources.RID_OPEN_READONLY;
            btnCancel.Text = Properties.Resources.MID_CLOSE;

            chkNotify.Text = Properties.Resources.RID_UNLOCKED_NOTIFY;
            //-----------------------------------
            // show dialog
            //-----------------------------------
            DialogResult ret = base.ShowDialog(owner);
            // btnReadonly carries DialogResult.OK, so OK means the read-only choice; Cancel or
            // closing the window leaves notify false.
            if (ret == DialogResult.OK)
            {
                notify = chkNotify.Checked;
            }
            return ret;
        }

        private void FrmAskOpen_Load(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnReadonly;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkNotify;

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
            this.btnReadonly = new System.Windows.Forms.Button();
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkNotify = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            // btnReadonly
            //
            this.btnReadonly.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnReadonly.Location = new System.Drawing.Point(418, 12);
            this.btnReadonly.Name = "btnReadonly";
            this.btnReadonly.Size = new System.Drawing.Size(85, 30);
            this.btnReadonly.TabIndex = 0;
            this.btnReadonly.Text = "button1";
            this.btnReadonly.UseVisualStyleBackColor = true;
            //
            // lblDescription1
            //
            this.lblDescription1.AutoSize = true;
            this.lblDescription1.Location = new System.Drawing.Point(24, 21);
            this.lblDescription1.Name = "lblDescription1";
            this.lblDescription1.Size = new System.Drawing.Size(11, 12);
            this.lblDescription1.TabIndex = 1;
            this.lblDescription1.Text = "#";
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(418, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "button2";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // chkNotify
            //
            this.chkNotify.AutoSize = true;
            this.chkNotify.Location = new System.Drawing.Point(26, 56);
            this.chkNotify.Name = "chkNotify";
            this.chkNotify.Size = new System.Drawing.Size(30, 16);
            this.chkNotify.TabIndex = 3;
            this.chkNotify.Text = "#";
            this.chkNotify.UseVisualStyleBackColor = true;
            //
            // FrmAskOpen
            //
            this.AcceptButton = this.btnReadonly;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(515, 94);
            this.Controls.Add(this.chkNotify);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblDescription1);
            this.Controls.Add(this.btnReadonly);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAskOpen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAskOpen";
            this.Load += new System.EventHandler(this.FrmAskOpen_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
