/*
 * Runs a modal dialog that asks for a date range and an image file path for an export, and keeps
 * the accepted choices between calls. ShowDialog labels the controls and limits both date pickers
 * to the given min and max. It restores the previous range when it still fits, and copies the
 * pickers and path into Start, End and Filename only when the user confirms with OK. Every change
 * to a picker, the path or the preset range buttons goes through reset_btnOk, which keeps OK
 * disabled until the input is usable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Jalvenor.Export;
using Jalvenor.Cmn;

namespace Jalvenor.Export
{
    public class FrmExport : Form
    {
        private DateTime m_start = Task.EMPTY_DATE;
        private DateTime m_end = Task.EMPTY_DATE;
        private string m_filename = "";

        internal DateTime Start
        {
            get { return m_start; }
        }

        internal DateTime End
        {
            get { return m_end; }
        }

        internal string Filename
        {
            get { return m_filename; }
        }

        public FrmExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true only on OK; on cancel Start, End and Filename keep their earlier values.
        /// appconf is stored here for btnOpen_Click, which reads it.
        /// </summary>
        internal bool ShowDialog(Form parent, DateTime min, DateTime max, DateTime start, AppConf appconf)
        {
            m_appconf = appconf;

            this.Text = Properties.Resources.RID_EXPORT;
            //
            groupBox1.Text = Properties.Resources.RID_EXPORT_RANGE;
            lblFrom.Text = Properties.Resources.SID_START;
            lblTo.Text = Properties.Resources.SID_TO;
            //
            lblName.Text = Properties.Resources.RID_FILENAME;
            btnOk.Text = Properties.Resources.RID_EXPORT;
            btnCancel.Text = Properties.Resources.SID_CANCEL;
            btnOpen.Text = Properties.Resources.SID_OPEN;
            btnTotal.Text = Properties.Resources.RID_TOTAL_PERIOD;
            btnToDisp.Text = Properties.Resources.RID_START_TO_DISP;
            //
            m_min = min;
            m_max = max;
            m_start_tmp = start;
            dateTimePicker1.Checked = true;
            // MinDate and MaxDate are set before Value because DateTimePicker throws when Value
            // falls outside its bounds.
            dateTimePicker1.MinDate = m_min;
            dateTimePicker1.MaxDate = m_max;
            // Until the first OK, m_start is Task.EMPTY_DATE, so this range test decides between
            // the previous choice and the passed start; the end picker does the same with m_end,
            // falling back to max.
            if (m_start >= m_min && m_start <= m_max)
            {
                dateTimePicker1.Value = m_start;
            }
            else
            {
                dateTimePicker1.Value = start;
            }
            dateTimePicker2.Checked = true;
            dateTimePicker2.MinDate = m_min;
            dateTimePicker2.MaxDate = m_max;
            dateTimePicker2.Value = max;
            if (m_end >= m_min && m_end <= m_max)
            {
                dateTimePicker2.Value = m_end;
            }
            else
            {
                dateTimePicker2.Value = max;
            }

            // txtPath is read-only, so this restored name or btnOpen_Click is the only source of
            // the path.
            txtPath.Text = m_filename;
            reset_btnOk();
            //
            DialogResult dlret = base.ShowDialog(parent);

            if (dlret == DialogResult.OK)
            {
                m_start = dateTimePicker1.Value;
                m_end = dateTimePicker2.Value;
                m_filename = txtPath.Text;
            }
            //
            return dlret == DialogResult.OK;
        }


        #region プロパティ
        private AppConf m_appconf;
        private DateTime m_min;
        private DateTime m_max;
        private DateTime m_start_tmp;
        #endregion

        #region イベントハンドラー
        private void FrmExport_Load(object sender, EventArgs e)
        {

        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // Starts in the user's Personal folder when no path is chosen yet, otherwise
            // preselects the current path; the chosen name is copied back only on OK.
            SaveFileDialog dlg = new SaveFileDialog();

            if (txtPath.Text.Length == 0)
            {
                dlg.InitialDirectory = System.Environment.GetFolderPath(
                Environment.SpecialFolder.Personal);
            }
            else
            {
                dlg.FileName = txtPath.Text;
            }
            dlg.Filter = "BMP Format|*.bmp|PNG Format|*.png|WMF files|*.wmf";
            dlg.FilterIndex = 1;

            // The filter index is 1-based and follows the order of the Filter string above: 1 for
            // BMP, 2 for PNG, 3 for WMF. Both matches ignore case.
            if (string.Compare(m_appconf.ExpImageExt, "PNG", true) == 0)
            {
                dlg.FilterIndex = 2;
            }
            else if (string.Compare(m_appconf.ExpImageExt, "WMF", true) == 0)
            {
                dlg.FilterIndex = 3;
            }

            //
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                txtPath.Text = dlg.FileName;
            }
            dlg.Dispose();

            reset_btnOk();

        }

        /// <summary>
        /// Wired to both pickers' ValueChanged, so any date change re-evaluates OK.
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            reset_btnOk();
        }

        /// <summary>
        /// Presets the whole allowed range, min to max.
        /// </summary>
        private void btnTotal_Click(object sender, EventArgs e)
        {
            dateTimePicker1.Value = m_min;
            dateTimePicker2.Value = m_max;
            reset_btnOk();
        }

        /// <summary>
        /// Puts the start back to the start passed to ShowDialog and the end to max.
        /// </summary>
        private void btnToDisp_Click(object sender, EventArgs e)
        {
            dateTimePicker1.Value = m_start_tmp;
            dateTimePicker2.Value = m_max;
            reset_btnOk();
        }

        #endregion
        #region Private
        /// <summary>
        /// OK needs a non-empty path and a start no later than the end (one day is a range).
        /// </summary>
        private void reset_btnOk()
        {
            btnOk.Enabled =
                dateTimePicker1.Value <= dateTimePicker2.Value &&
                txtPath.Text.Length > 0;

        }

        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Button btnTotal;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Button btnToDisp;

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
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.btnToDisp = new System.Windows.Forms.Button();
            this.btnTotal = new System.Windows.Forms.Button();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // btnOk
            //
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(505, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 30);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "#エクスポート";
            this.btnOk.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(505, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "#キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // lblName
            //
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 99);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(57, 12);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "#ファイル名";
            //
            // txtPath
            //
            this.txtPath.Location = new System.Drawing.Point(78, 96);
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(421, 19);
            this.txtPath.TabIndex = 3;
            //
            // btnOpen
            //
            this.btnOpen.Location = new System.Drawing.Point(505, 93);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(73, 24);
            this.btnOpen.TabIndex = 4;
            this.btnOpen.Text = "#開く";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.lblTo);
            this.groupBox1.Controls.Add(this.lblFrom);
            this.groupBox1.Controls.Add(this.btnToDisp);
            this.groupBox1.Controls.Add(this.btnTotal);
            this.groupBox1.Controls.Add(this.dateTimePicker2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Location = new System.Drawing.Point(85, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 78);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "#出力範囲";
            //
            // lblTo
            //
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(15, 52);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(35, 12);
            this.lblTo.TabIndex = 5;
            this.lblTo.Text = "#終了";
            //
            // lblFrom
            //
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(15, 21);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(35, 12);
            this.lblFrom.TabIndex = 4;
            this.lblFrom.Text = "#開始";
            //
            // btnToDisp
            //
            this.btnToDisp.Location = new System.Drawing.Point(193, 46);
            this.btnToDisp.Name = "btnToDisp";
            this.btnToDisp.Size = new System.Drawing.Size(148, 24);
            this.btnToDisp.TabIndex = 3;
            this.btnToDisp.Text = "#開始を画面に合わせる";
            this.btnToDisp.UseVisualStyleBackColor = true;
            this.btnToDisp.Click += new System.EventHandler(this.btnToDisp_Click);
            //
            // btnTotal
            //
            this.btnTotal.Location = new System.Drawing.Point(193, 18);
            this.btnTotal.Name = "btnTotal";
            this.btnTotal.Size = new System.Drawing.Size(148, 24);
            this.btnTotal.TabIndex = 2;
            this.btnTotal.Text = "#全期間";
            this.btnTotal.UseVisualStyleBackColor = true;
            this.btnTotal.Click += new System.EventHandler(this.btnTotal_Click);
            //
            // dateTimePicker2
            //
            this.dateTimePicker2.Location = new System.Drawing.Point(67, 49);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(120, 19);
            this.dateTimePicker2.TabIndex = 1;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            //
            // dateTimePicker1
            //
            this.dateTimePicker1.Location = new System.Drawing.Point(67, 18);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(120, 19);
            this.dateTimePicker1.TabIndex = 0;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            //
            // FrmExport
            //
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(602, 129);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "#Export";
            this.Load += new System.EventHandler(this.FrmExport_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
