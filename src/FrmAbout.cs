/*
 * A fixed dialog with one label and one button. The button is both AcceptButton and CancelButton
 * and returns Cancel, so Enter and Esc close it too.
 */
using System;
using System.Windows.Forms;

namespace Jalvenor
{
    /// <summary>
    /// The program's name and version; FrmMain opens it with the inherited ShowDialog(owner).
    /// </summary>
    internal class FrmAbout : Form
    {
        public FrmAbout()
        {
            InitializeComponent();

            // Replaces the designer's placeholder texts.
            Text = Properties.Resources.MID_ABOUT;
            lblName.Text = string.Format("{0} {1}", Application.ProductName, Application.ProductVersion);
            btnClose.Text = Properties.Resources.SID_CLOSE;
        }

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(20, 24);
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "#Name Version";
            //
            // btnClose
            //
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(187, 60);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 30);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "#閉じる";
            this.btnClose.UseVisualStyleBackColor = true;
            //
            // FrmAbout
            //
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(284, 102);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "#About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
