/*
 * Asks how many days to shift a task's plan, previews the shifted start date, and returns the
 * number and whether children move too. ShowDialog stores the first planned date and the allowed
 * range in fields that days, the text handler and the OK handler all read. The OK button has no
 * DialogResult of its own: its handler closes the dialog only when days accepts the input, and
 * otherwise it warns and returns focus to the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Jalvenor.Cmn;
using Jalvenor.Properties;
using Jalvenor.TextCtrl;

namespace Jalvenor
{
    /// <summary>
    /// タスクの移動ダイアログ。予定を何日前（負）または後（正）へ移すかを入力する。
    /// </summary>
    internal class FrmTaskPos : Form
    {
        // 日数の桁数（符号を含む）
        private const int DAYS_SIZE = 6;

        /// <summary>
        /// This is the first planned date, used only for the preview; an empty date hides the
        /// preview.
        /// </summary>
        private DateTime m_min;
        private int m_min_room;
        private int m_max_room;
        /// <summary>
        /// Holds the result of the last OK attempt and is returned even on Cancel.
        /// </summary>
        private int m_delta = 0;

        public FrmTaskPos()
        {
            InitializeComponent();
        }

        /// <summary>
        /// delta is limited to -minDaysRoom..+maxDaysRoom; a number outside is refused and the
        /// dialog stays open. withChildren is offered only for a single task (!multiple).
        /// </summary>
        internal DialogResult ShowDialog(IWin32Window owner, bool multiple, DateTime min,
            int minDaysRoom, int maxDaysRoom, out bool withChildren, out int delta)
        {
            m_min       = min;
            m_min_room  = minDaysRoom;
            m_max_room  = maxDaysRoom;

            Text            = Resources.MID_MOVE_TASK;
            btnOk.Text      = Resources.SID_OK;
            btnCancel.Text  = Resources.SID_CANCEL;
            // Example: minDaysRoom 3 and maxDaysRoom 10 show "(-3 ～ +10)"; the backward range is
            // negated for display.
            lblDays.Text    = string.Format("{0} ({1} ～ +{2})", Resources.RID_DAYS, -minDaysRoom, maxDaysRoom);
            chkChilds.Text  = Resources.SID_WITH_CHILDS;
            chkChilds.Visible = !multiple;
            // Setting the text fires TextChanged, which draws the preview for 0 days, so the
            // fields above must already be set.
            txtDays.Text    = "0";

            DialogResult dr = ShowDialog(owner);
            // When the box is hidden for several tasks, its checked state is ignored.
            withChildren    = !multiple && chkChilds.Checked;
            delta           = m_delta;
            return dr;
        }

        // 入力された日数が移動できる範囲内なら true
        private bool days(out int d)
        {
            // d is 0 whenever the input is refused, so a refused OK resets m_delta to 0.
            d = 0;
            string text = txtDays.Text.Trim();
            // The upper bound is passed as m_max_room and the lower as -m_min_room, both as
            // strings.
            if (!CheckString.checkString(text, TextType.NUMERIC, DAYS_SIZE, 0,
                    m_max_room.ToString(), (-m_min_room).ToString()))
            {
                return false;
            }
            d = Convert.ToInt32(text);
            return true;
        }

        private void txtDays_TextChanged(object sender, EventArgs e)
        {
            int d;
            // Example: d = 5 shows m_min, an arrow, and m_min plus 5 days. The label is blank when
            // m_min is empty or the input is refused.
            lblStart.Text = (!Task.IsEmptyDate(m_min) && days(out d))
                ? string.Format("{0} {1} → {2}", Resources.RID_PLAN_FROM,
                    ConvertValue.object_to_string(m_min, TextType.DATE, 0, 0),
                    ConvertValue.object_to_string(m_min.AddDays(d), TextType.DATE, 0, 0))
                : "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // As the AcceptButton, this button also receives Enter, so typing a number and
            // pressing Enter goes through the same check.
            if (!days(out m_delta))
            {
                Common.ShowWarningMsg(this, Resources.MSGID_W_ERR_INPUT);
                txtDays.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private Label lblDays;
        private TextBox txtDays;
        private Label lblStart;
        private CheckBox chkChilds;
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
            this.lblDays    = new Label();
            this.txtDays    = new TextBox();
            this.lblStart   = new Label();
            this.chkChilds  = new CheckBox();
            this.btnOk      = new Button();
            this.btnCancel  = new Button();
            this.SuspendLayout();

            // lblDays
            this.lblDays.AutoSize   = true;
            this.lblDays.Location   = new Point(12, 12);
            this.lblDays.Name       = "lblDays";
            this.lblDays.TabIndex   = 0;

            // txtDays
            this.txtDays.Location   = new Point(14, 30);
            this.txtDays.Name       = "txtDays";
            this.txtDays.Size       = new Size(80, 19);
            this.txtDays.TabIndex   = 1;
            this.txtDays.TextAlign  = HorizontalAlignment.Right;
            this.txtDays.TextChanged += new EventHandler(this.txtDays_TextChanged);

            // lblStart
            this.lblStart.AutoSize  = true;
            this.lblStart.Location  = new Point(12, 58);
            this.lblStart.Name      = "lblStart";
            this.lblStart.TabIndex  = 2;

            // chkChilds
            this.chkChilds.AutoSize = true;
            this.chkChilds.Checked  = true;
            this.chkChilds.Location = new Point(14, 80);
            this.chkChilds.Name     = "chkChilds";
            this.chkChilds.TabIndex = 3;

            // btnOk
            this.btnOk.Location                 = new Point(232, 12);
            this.btnOk.Name                     = "btnOk";
            this.btnOk.Size                     = new Size(75, 28);
            this.btnOk.TabIndex                 = 4;
            this.btnOk.UseVisualStyleBackColor  = true;
            this.btnOk.Click                    += new EventHandler(this.btnOk_Click);

            // btnCancel
            this.btnCancel.DialogResult             = DialogResult.Cancel;
            this.btnCancel.Location                 = new Point(232, 46);
            this.btnCancel.Name                     = "btnCancel";
            this.btnCancel.Size                     = new Size(75, 28);
            this.btnCancel.TabIndex                 = 5;
            this.btnCancel.UseVisualStyleBackColor  = true;

            // FrmTaskPos
            this.AcceptButton           = this.btnOk;
            this.AutoScaleDimensions    = new SizeF(6F, 12F);
            this.AutoScaleMode          = AutoScaleMode.Font;
            this.CancelButton           = this.btnCancel;
            this.ClientSize             = new Size(319, 110);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkChilds);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.txtDays);
            this.Controls.Add(this.lblDays);
            this.FormBorderStyle        = FormBorderStyle.FixedDialog;
            this.MaximizeBox            = false;
            this.MinimizeBox            = false;
            this.ShowInTaskbar          = false;
            this.StartPosition          = FormStartPosition.CenterParent;
            this.Name                   = "FrmTaskPos";
            this.Text                   = "FrmTaskPos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
