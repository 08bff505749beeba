/*
 * A task-edit dialog that copies an Item's dates, progress, flags, numbers, memo and checked
 * resources into its controls, using each column's caption and scale where that column exists.
 * ShowDialog must run first, because it stores the item and the number scales that btnOk_Click
 * later uses. On OK every date and number box is parsed in turn, and the first bad value stops the
 * save with a warning. If all parse, a new Task built from the controls goes to m_item.updateitem
 * and the dialog closes with OK. The layout is built in code, and the order of Controls.Add sets
 * the tab order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalvenor.Cmn;
using Jalvenor.Properties;
using Jalvenor.TextCtrl;

namespace Jalvenor
{
    /// <summary>
    /// タスク情報（プロパティ）ダイアログ。OK で入力値を item.updateitem に入れ、
    /// 呼び出し側が TreeListView.UpdateItem で行に反映する。
    /// </summary>
    internal class FrmItemEx : Form
    {
        // 数値項目の桁数（符号と小数点を含む）
        private const int NUMBER_SIZE = 15;

        /// <summary>
        /// Set by ShowDialog and written by btnOk_Click, so OK must only be reachable after
        /// ShowDialog has run.
        /// </summary>
        private Item m_item;
        /// <summary>
        /// Decimal places from the NUMBER1/NUMBER2 columns, or 0 when the column is absent; the
        /// same scale formats the value on load and parses it on OK.
        /// </summary>
        private ushort m_scale1;
        private ushort m_scale2;

        public FrmItemEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true on OK, with the values in item.updateitem; a disabled (empty) row may be
        /// given too.
        /// </summary>
        internal bool ShowDialog(IWin32Window owner, ref Item item, ColumnCollection cols,
            ref ResourceCollection res1, ref ResourceCollection res2)
        {
            m_item = item;

            Text                = Resources.SID_TASK_INFO;
            btnOk.Text          = Resources.SID_OK;
            btnCancel.Text      = Resources.SID_CANCEL;
            lblText.Text        = caption(cols, ColumnType.TEXT, Resources.RID_TEXT);
            lblFrom.Text        = caption(cols, ColumnType.FROM, Resources.RID_FROM);
            lblTo.Text          = caption(cols, ColumnType.TO, Resources.RID_TO);
            lblPlanFrom.Text    = caption(cols, ColumnType.PLAN_FROM, Resources.RID_PLAN_FROM);
            lblPlanTo.Text      = caption(cols, ColumnType.PLAN_TO, Resources.RID_PLAN_TO);
            lblProgress.Text    = caption(cols, ColumnType.PROGRESS, Resources.RID_PROGRESS);
            lblRes1.Text        = caption(cols, ColumnType.RESOURCE1, Resources.RID_RESOURCE1);
            lblRes2.Text        = caption(cols, ColumnType.RESOURCE2, Resources.RID_RESOURCE2);
            lblNumber1.Text     = caption(cols, ColumnType.NUMBER1, Resources.RID_NUMBER1);
            lblNumber2.Text     = caption(cols, ColumnType.NUMBER2, Resources.RID_NUMBER2);
            lblMemo.Text        = caption(cols, ColumnType.MEMO, Resources.RID_MEMO);
            chkIndependent.Text = Resources.SID_INDEPENDENT_PROGRESS;
            chkMilestone.Text   = Resources.SID_MILESTONE;

            // The scales must be read before the number boxes are filled below, since formatting
            // uses them.
            Column col = cols.getColumn(ColumnType.NUMBER1);
            m_scale1 = col != null ? col.Scale : (ushort)0;
            col = cols.getColumn(ColumnType.NUMBER2);
            m_scale2 = col != null ? col.Scale : (ushort)0;

            txtText.Text        = item.Text;
            txtFrom.Text        = dateText(item.from);
            txtTo.Text          = dateText(item.to);
            txtPlanFrom.Text    = dateText(item.plan_from);
            txtPlanTo.Text      = dateText(item.plan_to);
            // NumericUpDown.Value throws ArgumentOutOfRangeException if item.progress falls
            // outside the 0–100 range set in InitializeComponent.
            nudProgress.Value   = item.progress;
            chkIndependent.Checked = item.Independent_Progress;
            chkMilestone.Checked   = item.Milestone;
            txtNumber1.Text     = ConvertValue.object_to_string(item.Number1, TextType.NUMERIC, NUMBER_SIZE, m_scale1);
            txtNumber2.Text     = ConvertValue.object_to_string(item.Number2, TextType.NUMERIC, NUMBER_SIZE, m_scale2);
            txtMemo.Text        = item.Memo;
            fillResources(clbRes1, res1, item.Resources1);
            fillResources(clbRes2, res2, item.Resources2);

            // Only btnOk_Click sets DialogResult.OK, so Cancel, Esc or the close box all return
            // false and leave updateitem unset.
            return ShowDialog(owner) == DialogResult.OK;
        }

        // 項目の見出しは列の名称、列がなければ既定の名称
        private static string caption(ColumnCollection cols, ColumnType type, string text)
        {
            Column col = cols.getColumn(type);
            return col != null ? col.Text : text;
        }

        private static string dateText(DateTime dt)
        {
            // The empty-date sentinel shows as a blank box, and value() turns a blank box back
            // into Task.EMPTY_DATE, so an unset date round-trips unchanged.
            return Task.IsEmptyDate(dt) ? "" : ConvertValue.object_to_string(dt, TextType.DATE, 0, 0);
        }

        private static void fillResources(CheckedListBox box, ResourceCollection res, List<ResourceItem> selected)
        {
            box.Items.Clear();
            foreach (ResourceItem r in res)
            {
                // Each resource is checked if it is in the item's list, using ResourceItem
                // equality; a null list leaves every box unchecked.
                box.Items.Add(r, selected != null && selected.Contains(r));
            }
        }

        /// <summary>
        /// Collects the checked resources in display order, giving an empty list when none are
        /// checked.
        /// </summary>
        private static List<ResourceItem> checkedResources(CheckedListBox box)
        {
            List<ResourceItem> list = new List<ResourceItem>();
            foreach (ResourceItem r in box.CheckedItems)
            {
                list.Add(r);
            }
            return list;
        }

        /// <summary>
        /// 空欄は空の日付または 0。変換できない値は警告してフォーカスを移し false。
        /// </summary>
        private bool value(TextBox box, TextType type, int scale, out object result)
        {
            string text = box.Text.Trim();
            // The default is set before the blank check so a blank box still yields a correctly
            // boxed type: a blank Number1 gives 0m, so the (decimal) cast in btnOk_Click succeeds,
            // where a boxed int 0 would throw InvalidCastException.
            result = type == TextType.DATE ? (object)Task.EMPTY_DATE : (object)0m;
            if (text.Length == 0)
            {
                return true;
            }
            // A null result marks text that could not be converted for this type, length and
            // scale.
            result = ConvertValue.string_to_object(text, type, NUMBER_SIZE, scale);
            if (result == null)
            {
                Common.ShowWarningMsg(this, Resources.MSGID_W_ERR_INPUT);
                // Focus moves to the failing box and the dialog stays open so the user can correct
                // it.
                box.Focus();
                return false;
            }
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            object from, to, plan_from, plan_to, number1, number2;
            // The && chain short-circuits, so only the first invalid field is reported and later
            // fields are not parsed; the early return means the unassigned out values are never
            // read.
            if (!(value(txtFrom, TextType.DATE, 0, out from)
                && value(txtTo, TextType.DATE, 0, out to)
                && value(txtPlanFrom, TextType.DATE, 0, out plan_from)
                && value(txtPlanTo, TextType.DATE, 0, out plan_to)
                && value(txtNumber1, TextType.NUMERIC, m_scale1, out number1)
                && value(txtNumber2, TextType.NUMERIC, m_scale2, out number2)))
            {
                return;
            }

            // A fresh Task is filled instead of editing item, so the item's own fields are
            // untouched. The text box is used untrimmed, unlike the date and number boxes.
            Task task = new Task(txtText.Text);
            task.from                   = (DateTime)from;
            task.to                     = (DateTime)to;
            task.plan_from              = (DateTime)plan_from;
            task.plan_to                = (DateTime)plan_to;
            task.progress               = (int)nudProgress.Value;
            task.Independent_Progress   = chkIndependent.Checked;
            task.Resources1             = checkedResources(clbRes1);
            task.Resources2             = checkedResources(clbRes2);
            task.Number1                = (decimal)number1;
            task.Number2                = (decimal)number2;
            task.Memo                   = txtMemo.Text;
            task.Milestone              = chkMilestone.Checked;
            m_item.updateitem = task;

            // Setting DialogResult closes the modal dialog; btnOk has no DialogResult of its own,
            // so invalid input keeps the dialog open.
            DialogResult = DialogResult.OK;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private Label lblText;
        private TextBox txtText;
        private Label lblFrom;
        private TextBox txtFrom;
        private Label lblTo;
        private TextBox txtTo;
        private Label lblPlanFrom;
        private TextBox txtPlanFrom;
        private Label lblPlanTo;
        private TextBox txtPlanTo;
        private Label lblProgress;
        private NumericUpDown nudProgress;
        private CheckBox chkIndependent;
        private CheckBox chkMilestone;
        private Label lblRes1;
        private CheckedListBox clbRes1;
        private Label lblRes2;
        private CheckedListBox clbRes2;
        private Label lblNumber1;
        private TextBox txtNumber1;
        private Label lblNumber2;
        private TextBox txtNumber2;
        private Label lblMemo;
        private TextBox txtMemo;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Disposes the designer component container before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // 見出しと入力欄を一組ずつ置く
        private void place(Label label, Control box, int x, int y, int width)
        {
            // The label sits 3 px lower to line up with the box text, and the box starts 90 px to
            // the right of the label.
            label.AutoSize  = true;
            label.Location  = new Point(x, y + 3);
            box.Location    = new Point(x + 90, y);
            box.Size        = new Size(width, box.Height);
            // Tab order follows call order: the first call gives txtText TabIndex 0 and adds two
            // controls, so the next box gets 2.
            box.TabIndex    = Controls.Count;
            Controls.Add(label);
            Controls.Add(box);
        }

        /// <summary>
        /// After the controls are built, the check boxes and buttons use the same count rule so
        /// tabbing runs top to bottom. OK is the AcceptButton, so Enter goes through btnOk_Click's
        /// validation, and Cancel is the CancelButton, so Esc closes the dialog without saving.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblText        = new Label();
            this.txtText        = new TextBox();
            this.lblFrom        = new Label();
            this.txtFrom        = new TextBox();
            this.lblTo          = new Label();
            this.txtTo          = new TextBox();
            this.lblPlanFrom    = new Label();
            this.txtPlanFrom    = new TextBox();
            this.lblPlanTo      = new Label();
            this.txtPlanTo      = new TextBox();
            this.lblProgress    = new Label();
            this.nudProgress    = new NumericUpDown();
            this.chkIndependent = new CheckBox();
            this.chkMilestone   = new CheckBox();
            this.lblRes1        = new Label();
            this.clbRes1        = new CheckedListBox();
            this.lblRes2        = new Label();
            this.clbRes2        = new CheckedListBox();
            this.lblNumber1     = new Label();
            this.txtNumber1     = new TextBox();
            this.lblNumber2     = new Label();
            this.txtNumber2     = new TextBox();
            this.lblMemo        = new Label();
            this.txtMemo        = new TextBox();
            this.btnOk          = new Button();
            this.btnCancel      = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudProgress)).BeginInit();
            this.SuspendLayout();

            // nudProgress
            this.nudProgress.Maximum    = 100;
            this.nudProgress.Minimum    = 0;

            // chkIndependent / chkMilestone
            this.chkIndependent.AutoSize    = true;
            this.chkIndependent.Location    = new Point(192, 90);
            this.chkMilestone.AutoSize      = true;
            this.chkMilestone.Location      = new Point(12, 116);

            // clbRes1 / clbRes2
            this.clbRes1.CheckOnClick   = true;
            this.clbRes1.Height         = 84;
            this.clbRes2.CheckOnClick   = true;
            this.clbRes2.Height         = 84;

            // txtMemo
            this.txtMemo.Multiline      = true;
            this.txtMemo.ScrollBars     = ScrollBars.Vertical;
            this.txtMemo.Height         = 70;

            // btnOk
            this.btnOk.Location                 = new Point(296, 336);
            this.btnOk.Size                     = new Size(75, 28);
            this.btnOk.UseVisualStyleBackColor  = true;
            this.btnOk.Click                    += new EventHandler(this.btnOk_Click);

            // btnCancel
            this.btnCancel.DialogResult             = DialogResult.Cancel;
            this.btnCancel.Location                 = new Point(377, 336);
            this.btnCancel.Size                     = new Size(75, 28);
            this.btnCancel.UseVisualStyleBackColor  = true;

            // FrmItemEx
            this.AutoScaleDimensions    = new SizeF(6F, 12F);
            this.AutoScaleMode          = AutoScaleMode.Font;
            this.ClientSize             = new Size(464, 376);
            place(this.lblText, this.txtText, 12, 12, 350);
            place(this.lblFrom, this.txtFrom, 12, 38, 110);
            place(this.lblTo, this.txtTo, 242, 38, 110);
            place(this.lblPlanFrom, this.txtPlanFrom, 12, 64, 110);
            place(this.lblPlanTo, this.txtPlanTo, 242, 64, 110);
            place(this.lblProgress, this.nudProgress, 12, 90, 60);
            this.chkIndependent.TabIndex = this.Controls.Count;
            this.Controls.Add(this.chkIndependent);
            this.chkMilestone.TabIndex  = this.Controls.Count;
            this.Controls.Add(this.chkMilestone);
            place(this.lblRes1, this.clbRes1, 12, 142, 110);
            place(this.lblRes2, this.clbRes2, 242, 142, 110);
            place(this.lblNumber1, this.txtNumber1, 12, 232, 110);
            place(this.lblNumber2, this.txtNumber2, 242, 232, 110);
            place(this.lblMemo, this.txtMemo, 12, 258, 350);
            this.btnOk.TabIndex         = this.Controls.Count;
            this.Controls.Add(this.btnOk);
            this.btnCancel.TabIndex     = this.Controls.Count;
            this.Controls.Add(this.btnCancel);
            this.AcceptButton           = this.btnOk;
            this.CancelButton           = this.btnCancel;
            this.FormBorderStyle        = FormBorderStyle.FixedDialog;
            this.MaximizeBox            = false;
            this.MinimizeBox            = false;
            this.ShowInTaskbar          = false;
            this.StartPosition          = FormStartPosition.CenterParent;
            this.Name                   = "FrmItemEx";
            this.Text                   = "FrmItemEx";
            ((System.ComponentModel.ISupportInitialize)(this.nudProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
