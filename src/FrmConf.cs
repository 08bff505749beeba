/*
 * Copies the AppConf display settings into three tab pages, lets the user edit them, and on OK
 * copies them back; Cancel leaves conf as it was. Until OK, fonts and the clear-recent-files
 * request wait in fields, and colours wait in the colour list's items. The combo boxes and hatch
 * lists are filled so that an item's index equals the enum value, which lets both directions cast
 * between index and value. The label check boxes map to bit flags in TaskLabel and MilestoneLabel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Jalvenor.Cmn;
using Jalvenor.Properties;

namespace Jalvenor
{
    /// <summary>
    /// Tool > Option: fonts, colours, bars, labels and the other display settings of AppConf.
    /// </summary>
    internal class FrmConf : Form
    {
        /// <summary>
        /// Fonts picked in FontDialog wait here and reach conf only on OK; ShowDialog seeds them
        /// from conf.
        /// </summary>
        private Font m_font;
        private Font m_print_font;
        /// <summary>
        /// Reset to false on every ShowDialog, so a clear request never carries over to the next
        /// opening.
        /// </summary>
        private bool m_clear_files;

        public FrmConf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// cols gives the captions of the resource columns. Only OK writes the settings into conf.
        /// </summary>
        public bool ShowDialog(IWin32Window owner, ColumnCollection cols, ref AppConf conf)
        {
            // The captions of the two resource columns label both their check boxes and the first
            // two colour-type choices, so renamed columns show up here.
            string res1 = cols.getColumn(ColumnType.RESOURCE1).Text;
            string res2 = cols.getColumn(ColumnType.RESOURCE2).Text;

            Text = Resources.SID_OPTION;
            tabGeneral.Text = Resources.SID_GENERAL;
            tabColor.Text = Resources.SID_COLOR;
            tabBar.Text = Resources.SID_BAR;
            btnOK.Text = Resources.SID_OK;
            btnCancel.Text = Resources.SID_CANCEL;
            grpFont.Text = Resources.SID_FONT;
            lblFont.Text = Resources.SID_DISPLAY_FONT;
            lblPrintFont.Text = Resources.SID_PRINT_FONT;
            chkDispPlan.Text = Resources.SID_DISP_PLAN;
            chkDispWeekEnd.Text = Resources.SID_DISP_WEEK_END;
            chkDispWbsNo.Text = Resources.SID_DISP_WBS_NO;
            chkColumnWidthFixed.Text = Resources.SID_FIX_COLUMN_WIDTH;
            grpRange.Text = Resources.SID_CALENDAR_RANGE;
            chkPeriodFixed.Text = Resources.SID_FIX_RANGE;
            lblExpImage.Text = Resources.RID_EXPORT;
            btnClearFiles.Text = Resources.SID_CLEAR_FILE_LIST;
            btnColor.Text = Resources.SID_COLOR;
            grpTask.Text = Resources.SID_TASK;
            grpPlan.Text = Resources.SID_PLAN_TASK;
            grpTaskLabel.Text = Resources.SID_TASK_LABEL;
            grpMilestoneLabel.Text = Resources.SID_MILESTONE_LABEL;
            chkLabelRes1.Text = res1;
            chkLabelRes2.Text = res2;
            chkLabelProgress.Text = Resources.RID_PROGRESS;
            chkLabelDays.Text = Resources.RID_DAYS;
            chkLabelMsText.Text = Resources.RID_TEXT;
            chkLabelMsTo.Text = Resources.RID_TO;

            m_font = conf.Font;
            m_print_font = conf.PrintFont;
            txtFont.Text = fontText(m_font);
            txtPrintFont.Text = fontText(m_print_font);
            chkDispPlan.Checked = conf.Disp_Plan;
            chkDispWeekEnd.Checked = conf.Disp_Holiday;
            chkDispWbsNo.Checked = conf.DispWbsNo;
            chkColumnWidthFixed.Checked = conf.List_Column_Width_Fixed;
            chkPeriodFixed.Checked = conf.Period_Fixed;
            // DateTimePicker.Value throws ArgumentOutOfRangeException for a date outside its
            // MinDate..MaxDate, so stored dates must lie in that range.
            dtpMinDt.Value = conf.Min_Dt;
            dtpMaxDt.Value = conf.Max_Dt;
            // SelectedItem matches by string equality, case included. An ExpImageExt that is none
            // of the three items leaves nothing selected, and if the user picks none either, OK
            // writes null back.
            cmbExpImage.SelectedItem = conf.ExpImageExt;
            m_clear_files = false;
            // With an empty list there is nothing to clear, so the button starts disabled.
            btnClearFiles.Enabled = conf.Files.Count > 0;

            // Read back on OK in this order.
            lstColor.Items.Add(new ColorListBox.ColorListBoxItem(Resources.SID_BACKGROUND, conf.Back_Color));
            lstColor.Items.Add(new ColorListBox.ColorListBoxItem(Resources.SID_HEADER, conf.TreeList_Header_Color));
            lstColor.Items.Add(new ColorListBox.ColorListBoxItem(Resources.SID_WEEKEND, conf.WeekEnd_Color));
            lstColor.Items.Add(new ColorListBox.ColorListBoxItem(Resources.SID_TASK, conf.Bar_Color));
            lstColor.Items.Add(new ColorListBox.ColorListBoxItem(Resources.SID_SUMMARY, conf.Summary_Line_Color));
            lstColor.Items.Add(new ColorListBox.ColorListBoxItem(Resources.SID_PLAN_TASK, conf.Plan_Bar_Color));
            lstColor.Items.Add(new ColorListBox.ColorListBoxItem(Resources.SID_PLAN_SUMMARY, conf.Plan_Summary_Line_Color));
            // Selecting the first item lets the colour button work before the user clicks the
            // list.
            lstColor.SelectedIndex = 0;

            // The items follow the order of TaskColorType and BarType, so an index is the value.
            foreach (ComboBox cmb in new ComboBox[] { cmbTaskColorType, cmbPlanColorType })
            {
                cmb.Items.Add(string.Format(Resources.SID_BAR_COLOR1, res1));
                cmb.Items.Add(string.Format(Resources.SID_BAR_COLOR2, res2));
                cmb.Items.Add(Resources.SID_BAR_COLOR3);
            }
            // SelectedIndex throws ArgumentOutOfRangeException for an index outside the items, so
            // a stored value beyond the three choices stops the dialog here.
            cmbTaskColorType.SelectedIndex = (int)conf.Task_Color_Type;
            cmbPlanColorType.SelectedIndex = (int)conf.Plan_Color_Type;
            cmbBarType.Items.Add(Resources.SID_BAR_TYPE_LINE);
            cmbBarType.Items.Add(Resources.SID_BAR_TYPE_RECT);
            cmbBarType.SelectedIndex = (int)conf.Actual_Bar_Type;
            // Likewise the hatch lists hold every HatchStyle, 0 to SolidDiamond (HatchStyle.Max is 4).
            for (HatchStyle hs = HatchStyle.Horizontal; hs <= HatchStyle.SolidDiamond; hs++)
            {
                lstTaskHatch.Items.Add(new HatchStyleListBox.HatchStyleListBoxItem(hs));
                lstPlanHatch.Items.Add(new HatchStyleListBox.HatchStyleListBoxItem(hs));
            }
            // Item i holds HatchStyle i because the loop starts at HatchStyle.Horizontal, which is
            // 0. A stored style beyond SolidDiamond throws here.
            lstTaskHatch.SelectedIndex = (int)conf.Task_HatchStyle;
            lstPlanHatch.SelectedIndex = (int)conf.Plan_HatchStyle;

            // A box is checked when its flag bit is set in the mask; e.g. a TaskLabel with
            // DISP_RESOURCE1 and DISP_DAYS checks only the first and last of the four boxes.
            chkLabelRes1.Checked = (conf.TaskLabel & TaskLabelVal.DISP_RESOURCE1) > 0;
            chkLabelRes2.Checked = (conf.TaskLabel & TaskLabelVal.DISP_RESOURCE2) > 0;
            chkLabelProgress.Checked = (conf.TaskLabel & TaskLabelVal.DISP_PROGRESS) > 0;
            chkLabelDays.Checked = (conf.TaskLabel & TaskLabelVal.DISP_DAYS) > 0;
            chkLabelMsText.Checked = (conf.MilestoneLabel & TaskLabelVal.DISP_TEXT) > 0;
            chkLabelMsTo.Checked = (conf.MilestoneLabel & TaskLabelVal.DISP_TO) > 0;

            // Cancel returns before any write, so conf, its Files and the colour values stay as
            // they were.
            if (base.ShowDialog(owner) != DialogResult.OK)
            {
                return false;
            }

            conf.Font = m_font;
            conf.PrintFont = m_print_font;
            conf.Disp_Plan = chkDispPlan.Checked;
            conf.Disp_Holiday = chkDispWeekEnd.Checked;
            conf.DispWbsNo = chkDispWbsNo.Checked;
            conf.List_Column_Width_Fixed = chkColumnWidthFixed.Checked;
            conf.Period_Fixed = chkPeriodFixed.Checked;
            // Date drops the time of day, so AppConf keeps midnight values.
            conf.Min_Dt = dtpMinDt.Value.Date;
            conf.Max_Dt = dtpMaxDt.Value.Date;
            conf.ExpImageExt = (string)cmbExpImage.SelectedItem;
            if (m_clear_files)
            {
                // Clears the collection conf holds; the change is persisted only when AppConf.Save
                // runs.
                conf.Files.Clear();
            }

            // Indexes 0 to 6 follow the order the items were added above, so adding or moving a
            // colour means changing both places.
            conf.Back_Color = color(0);
            conf.TreeList_Header_Color = color(1);
            conf.WeekEnd_Color = color(2);
            conf.Bar_Color = color(3);
            conf.Summary_Line_Color = color(4);
            conf.Plan_Bar_Color = color(5);
            conf.Plan_Summary_Line_Color = color(6);

            // Indexes are cast straight to the enums, relying on the item order set up above.
            conf.Task_Color_Type = (TaskColorType)cmbTaskColorType.SelectedIndex;
            conf.Plan_Color_Type = (TaskColorType)cmbPlanColorType.SelectedIndex;
            conf.Actual_Bar_Type = (BarType)cmbBarType.SelectedIndex;
            conf.Task_HatchStyle = (HatchStyle)lstTaskHatch.SelectedIndex;
            conf.Plan_HatchStyle = (HatchStyle)lstPlanHatch.SelectedIndex;

            // Both masks are rebuilt from zero, so any bit not covered by a check box is dropped
            // from conf on OK.
            ushort label = 0;
            if (chkLabelRes1.Checked) label |= TaskLabelVal.DISP_RESOURCE1;
            if (chkLabelRes2.Checked) label |= TaskLabelVal.DISP_RESOURCE2;
            if (chkLabelProgress.Checked) label |= TaskLabelVal.DISP_PROGRESS;
            if (chkLabelDays.Checked) label |= TaskLabelVal.DISP_DAYS;
            conf.TaskLabel = label;
            label = 0;
            if (chkLabelMsText.Checked) label |= TaskLabelVal.DISP_TEXT;
            if (chkLabelMsTo.Checked) label |= TaskLabelVal.DISP_TO;
            conf.MilestoneLabel = label;
            return true;
        }

        /// <summary>
        /// Uses SizeInPoints with the current culture, so a 10.5-point font shows as "Name,
        /// 10.5pt", or "Name, 10,5pt" under a culture with a decimal comma.
        /// </summary>
        private static string fontText(Font font)
        {
            return string.Format("{0}, {1}pt", font.Name, font.SizeInPoints);
        }

        /// <summary>
        /// Reads the colour back from the list item, which btnColor_Click edits in place.
        /// </summary>
        private Color color(int index)
        {
            return ((ColorListBox.ColorListBoxItem)lstColor.Items[index]).Color;
        }

        /// <summary>
        /// Serves both font buttons: the sender decides which font is seeded and replaced. Cancel
        /// in the font dialog changes nothing.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            bool print = sender == btnPrintFont;
            FontDialog dlg = new FontDialog();
            dlg.Font = print ? m_print_font : m_font;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                if (print)
                {
                    m_print_font = dlg.Font;
                    txtPrintFont.Text = fontText(m_print_font);
                }
                else
                {
                    m_font = dlg.Font;
                    txtFont.Text = fontText(m_font);
                }
            }
        }

        /// <summary>
        /// Also runs on a double-click in the list. It edits the selected item's colour in place,
        /// and that colour reaches conf through color() only on OK. It needs an item selected,
        /// which ShowDialog sets up.
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorListBox.ColorListBoxItem item = (ColorListBox.ColorListBoxItem)lstColor.SelectedItem;
            ColorDialog dlg = new ColorDialog();
            dlg.Color = item.Color;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                item.Color = dlg.Color;
                // Repaints so the list is drawn again with the new colour.
                lstColor.Invalidate();
            }
        }

        /// <summary>
        /// The list itself is cleared on OK; FrmMain then takes the files off its menu.
        /// </summary>
        private void btnClearFiles_Click(object sender, EventArgs e)
        {
            m_clear_files = true;
            btnClearFiles.Enabled = false;
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabColor;
        private System.Windows.Forms.TabPage tabBar;
        private System.Windows.Forms.GroupBox grpFont;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.TextBox txtFont;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Label lblPrintFont;
        private System.Windows.Forms.TextBox txtPrintFont;
        private System.Windows.Forms.Button btnPrintFont;
        private System.Windows.Forms.CheckBox chkDispPlan;
        private System.Windows.Forms.CheckBox chkDispWeekEnd;
        private System.Windows.Forms.CheckBox chkDispWbsNo;
        private System.Windows.Forms.CheckBox chkColumnWidthFixed;
        private System.Windows.Forms.GroupBox grpRange;
        private System.Windows.Forms.CheckBox chkPeriodFixed;
        private System.Windows.Forms.DateTimePicker dtpMinDt;
        private System.Windows.Forms.Label lblRangeTo;
        private System.Windows.Forms.DateTimePicker dtpMaxDt;
        private System.Windows.Forms.Label lblExpImage;
        private System.Windows.Forms.ComboBox cmbExpImage;
        private System.Windows.Forms.Button btnClearFiles;
        private Jalvenor.Cmn.ColorListBox lstColor;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.GroupBox grpTask;
        private System.Windows.Forms.ComboBox cmbTaskColorType;
        private System.Windows.Forms.ComboBox cmbBarType;
        private Jalvenor.Cmn.HatchStyleListBox lstTaskHatch;
        private System.Windows.Forms.GroupBox grpPlan;
        private System.Windows.Forms.ComboBox cmbPlanColorType;
        private Jalvenor.Cmn.HatchStyleListBox lstPlanHatch;
        private System.Windows.Forms.GroupBox grpTaskLabel;
        private System.Windows.Forms.CheckBox chkLabelRes1;
        private System.Windows.Forms.CheckBox chkLabelRes2;
        private System.Windows.Forms.CheckBox chkLabelProgress;
        private System.Windows.Forms.CheckBox chkLabelDays;
        private System.Windows.Forms.GroupBox grpMilestoneLabel;
        private System.Windows.Forms.CheckBox chkLabelMsText;
        private System.Windows.Forms.CheckBox chkLabelMsTo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Captions left empty here are filled by ShowDialog from resources. The export combo holds
        /// the exact strings PNG, WMF and BMP that ShowDialog matches against ExpImageExt. btnFont
        /// and btnPrintFont share btnFont_Click, and lstColor's DoubleClick shares btnColor_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.tabColor = new System.Windows.Forms.TabPage();
            this.tabBar = new System.Windows.Forms.TabPage();
            this.grpFont = new System.Windows.Forms.GroupBox();
            this.lblFont = new System.Windows.Forms.Label();
            this.txtFont = new System.Windows.Forms.TextBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.lblPrintFont = new System.Windows.Forms.Label();
            this.txtPrintFont = new System.Windows.Forms.TextBox();
            this.btnPrintFont = new System.Windows.Forms.Button();
            this.chkDispPlan = new System.Windows.Forms.CheckBox();
            this.chkDispWeekEnd = new System.Windows.Forms.CheckBox();
            this.chkDispWbsNo = new System.Windows.Forms.CheckBox();
            this.chkColumnWidthFixed = new System.Windows.Forms.CheckBox();
            this.grpRange = new System.Windows.Forms.GroupBox();
            this.chkPeriodFixed = new System.Windows.Forms.CheckBox();
            this.dtpMinDt = new System.Windows.Forms.DateTimePicker();
            this.lblRangeTo = new System.Windows.Forms.Label();
            this.dtpMaxDt = new System.Windows.Forms.DateTimePicker();
            this.lblExpImage = new System.Windows.Forms.Label();
            this.cmbExpImage = new System.Windows.Forms.ComboBox();
            this.btnClearFiles = new System.Windows.Forms.Button();
            this.lstColor = new Jalvenor.Cmn.ColorListBox();
            this.btnColor = new System.Windows.Forms.Button();
            this.grpTask = new System.Windows.Forms.GroupBox();
            this.cmbTaskColorType = new System.Windows.Forms.ComboBox();
            this.cmbBarType = new System.Windows.Forms.ComboBox();
            this.lstTaskHatch = new Jalvenor.Cmn.HatchStyleListBox();
            this.grpPlan = new System.Windows.Forms.GroupBox();
            this.cmbPlanColorType = new System.Windows.Forms.ComboBox();
            this.lstPlanHatch = new Jalvenor.Cmn.HatchStyleListBox();
            this.grpTaskLabel = new System.Windows.Forms.GroupBox();
            this.chkLabelRes1 = new System.Windows.Forms.CheckBox();
            this.chkLabelRes2 = new System.Windows.Forms.CheckBox();
            this.chkLabelProgress = new System.Windows.Forms.CheckBox();
            this.chkLabelDays = new System.Windows.Forms.CheckBox();
            this.grpMilestoneLabel = new System.Windows.Forms.GroupBox();
            this.chkLabelMsText = new System.Windows.Forms.CheckBox();
            this.chkLabelMsTo = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabColor.SuspendLayout();
            this.tabBar.SuspendLayout();
            this.grpFont.SuspendLayout();
            this.grpRange.SuspendLayout();
            this.grpTask.SuspendLayout();
            this.grpPlan.SuspendLayout();
            this.grpTaskLabel.SuspendLayout();
            this.grpMilestoneLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabColor);
            this.tabControl1.Controls.Add(this.tabBar);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new System.Drawing.Size(376, 280);
            this.tabControl1.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(212, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 26);
            this.btnOK.TabIndex = 1;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(303, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.grpFont);
            this.tabGeneral.Controls.Add(this.chkDispPlan);
            this.tabGeneral.Controls.Add(this.chkDispWeekEnd);
            this.tabGeneral.Controls.Add(this.chkDispWbsNo);
            this.tabGeneral.Controls.Add(this.chkColumnWidthFixed);
            this.tabGeneral.Controls.Add(this.grpRange);
            this.tabGeneral.Controls.Add(this.lblExpImage);
            this.tabGeneral.Controls.Add(this.cmbExpImage);
            this.tabGeneral.Controls.Add(this.btnClearFiles);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(368, 254);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // tabColor
            // 
            this.tabColor.Controls.Add(this.lstColor);
            this.tabColor.Controls.Add(this.btnColor);
            this.tabColor.Location = new System.Drawing.Point(4, 22);
            this.tabColor.Name = "tabColor";
            this.tabColor.Size = new System.Drawing.Size(368, 254);
            this.tabColor.TabIndex = 1;
            this.tabColor.Padding = new System.Windows.Forms.Padding(3);
            this.tabColor.UseVisualStyleBackColor = true;
            // 
            // tabBar
            // 
            this.tabBar.Controls.Add(this.grpTask);
            this.tabBar.Controls.Add(this.grpPlan);
            this.tabBar.Controls.Add(this.grpTaskLabel);
            this.tabBar.Controls.Add(this.grpMilestoneLabel);
            this.tabBar.Location = new System.Drawing.Point(4, 22);
            this.tabBar.Name = "tabBar";
            this.tabBar.Size = new System.Drawing.Size(368, 254);
            this.tabBar.TabIndex = 2;
            this.tabBar.Padding = new System.Windows.Forms.Padding(3);
            this.tabBar.UseVisualStyleBackColor = true;
            // 
            // grpFont
            // 
            this.grpFont.Controls.Add(this.lblFont);
            this.grpFont.Controls.Add(this.txtFont);
            this.grpFont.Controls.Add(this.btnFont);
            this.grpFont.Controls.Add(this.lblPrintFont);
            this.grpFont.Controls.Add(this.txtPrintFont);
            this.grpFont.Controls.Add(this.btnPrintFont);
            this.grpFont.Location = new System.Drawing.Point(6, 6);
            this.grpFont.Name = "grpFont";
            this.grpFont.Size = new System.Drawing.Size(356, 74);
            this.grpFont.TabIndex = 0;
            this.grpFont.TabStop = false;
            // 
            // lblFont
            // 
            this.lblFont.Location = new System.Drawing.Point(10, 22);
            this.lblFont.Name = "lblFont";
            this.lblFont.TabIndex = 0;
            this.lblFont.AutoSize = true;
            // 
            // txtFont
            // 
            this.txtFont.Location = new System.Drawing.Point(112, 19);
            this.txtFont.Name = "txtFont";
            this.txtFont.Size = new System.Drawing.Size(188, 19);
            this.txtFont.TabIndex = 1;
            this.txtFont.ReadOnly = true;
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(306, 17);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(40, 23);
            this.btnFont.TabIndex = 2;
            this.btnFont.Text = "...";
            this.btnFont.UseVisualStyleBackColor = true;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // lblPrintFont
            // 
            this.lblPrintFont.Location = new System.Drawing.Point(10, 48);
            this.lblPrintFont.Name = "lblPrintFont";
            this.lblPrintFont.TabIndex = 3;
            this.lblPrintFont.AutoSize = true;
            // 
            // txtPrintFont
            // 
            this.txtPrintFont.Location = new System.Drawing.Point(112, 45);
            this.txtPrintFont.Name = "txtPrintFont";
            this.txtPrintFont.Size = new System.Drawing.Size(188, 19);
            this.txtPrintFont.TabIndex = 4;
            this.txtPrintFont.ReadOnly = true;
            // 
            // btnPrintFont
            // 
            this.btnPrintFont.Location = new System.Drawing.Point(306, 43);
            this.btnPrintFont.Name = "btnPrintFont";
            this.btnPrintFont.Size = new System.Drawing.Size(40, 23);
            this.btnPrintFont.TabIndex = 5;
            this.btnPrintFont.Text = "...";
            this.btnPrintFont.UseVisualStyleBackColor = true;
            this.btnPrintFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // chkDispPlan
            // 
            this.chkDispPlan.Location = new System.Drawing.Point(12, 88);
            this.chkDispPlan.Name = "chkDispPlan";
            this.chkDispPlan.TabIndex = 1;
            this.chkDispPlan.AutoSize = true;
            this.chkDispPlan.UseVisualStyleBackColor = true;
            // 
            // chkDispWeekEnd
            // 
            this.chkDispWeekEnd.Location = new System.Drawing.Point(190, 88);
            this.chkDispWeekEnd.Name = "chkDispWeekEnd";
            this.chkDispWeekEnd.TabIndex = 2;
            this.chkDispWeekEnd.AutoSize = true;
            this.chkDispWeekEnd.UseVisualStyleBackColor = true;
            // 
            // chkDispWbsNo
            // 
            this.chkDispWbsNo.Location = new System.Drawing.Point(12, 112);
            this.chkDispWbsNo.Name = "chkDispWbsNo";
            this.chkDispWbsNo.TabIndex = 3;
            this.chkDispWbsNo.AutoSize = true;
            this.chkDispWbsNo.UseVisualStyleBackColor = true;
            // 
            // chkColumnWidthFixed
            // 
            this.chkColumnWidthFixed.Location = new System.Drawing.Point(190, 112);
            this.chkColumnWidthFixed.Name = "chkColumnWidthFixed";
            this.chkColumnWidthFixed.TabIndex = 4;
            this.chkColumnWidthFixed.AutoSize = true;
            this.chkColumnWidthFixed.UseVisualStyleBackColor = true;
            // 
            // grpRange
            // 
            this.grpRange.Controls.Add(this.chkPeriodFixed);
            this.grpRange.Controls.Add(this.dtpMinDt);
            this.grpRange.Controls.Add(this.lblRangeTo);
            this.grpRange.Controls.Add(this.dtpMaxDt);
            this.grpRange.Location = new System.Drawing.Point(6, 136);
            this.grpRange.Name = "grpRange";
            this.grpRange.Size = new System.Drawing.Size(356, 52);
            this.grpRange.TabIndex = 5;
            this.grpRange.TabStop = false;
            // 
            // chkPeriodFixed
            // 
            this.chkPeriodFixed.Location = new System.Drawing.Point(10, 22);
            this.chkPeriodFixed.Name = "chkPeriodFixed";
            this.chkPeriodFixed.TabIndex = 0;
            this.chkPeriodFixed.AutoSize = true;
            this.chkPeriodFixed.UseVisualStyleBackColor = true;
            // 
            // dtpMinDt
            // 
            this.dtpMinDt.Location = new System.Drawing.Point(130, 19);
            this.dtpMinDt.Name = "dtpMinDt";
            this.dtpMinDt.Size = new System.Drawing.Size(100, 19);
            this.dtpMinDt.TabIndex = 1;
            this.dtpMinDt.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblRangeTo
            // 
            this.lblRangeTo.Location = new System.Drawing.Point(234, 22);
            this.lblRangeTo.Name = "lblRangeTo";
            this.lblRangeTo.TabIndex = 2;
            this.lblRangeTo.AutoSize = true;
            this.lblRangeTo.Text = "-";
            // 
            // dtpMaxDt
            // 
            this.dtpMaxDt.Location = new System.Drawing.Point(248, 19);
            this.dtpMaxDt.Name = "dtpMaxDt";
            this.dtpMaxDt.Size = new System.Drawing.Size(100, 19);
            this.dtpMaxDt.TabIndex = 3;
            this.dtpMaxDt.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // lblExpImage
            // 
            this.lblExpImage.Location = new System.Drawing.Point(12, 200);
            this.lblExpImage.Name = "lblExpImage";
            this.lblExpImage.TabIndex = 6;
            this.lblExpImage.AutoSize = true;
            // 
            // cmbExpImage
            // 
            this.cmbExpImage.Location = new System.Drawing.Point(112, 197);
            this.cmbExpImage.Name = "cmbExpImage";
            this.cmbExpImage.Size = new System.Drawing.Size(80, 20);
            this.cmbExpImage.TabIndex = 7;
            this.cmbExpImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExpImage.Items.AddRange(new object[] {"PNG", "WMF", "BMP"});
            // 
            // btnClearFiles
            // 
            this.btnClearFiles.Location = new System.Drawing.Point(6, 224);
            this.btnClearFiles.Name = "btnClearFiles";
            this.btnClearFiles.Size = new System.Drawing.Size(250, 23);
            this.btnClearFiles.TabIndex = 8;
            this.btnClearFiles.UseVisualStyleBackColor = true;
            this.btnClearFiles.Click += new System.EventHandler(this.btnClearFiles_Click);
            // 
            // lstColor
            // 
            this.lstColor.Location = new System.Drawing.Point(6, 6);
            this.lstColor.Name = "lstColor";
            this.lstColor.Size = new System.Drawing.Size(250, 240);
            this.lstColor.TabIndex = 0;
            this.lstColor.DoubleClick += new System.EventHandler(this.btnColor_Click);
            // 
            // btnColor
            // 
            this.btnColor.Location = new System.Drawing.Point(262, 6);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(100, 23);
            this.btnColor.TabIndex = 1;
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // grpTask
            // 
            this.grpTask.Controls.Add(this.cmbTaskColorType);
            this.grpTask.Controls.Add(this.cmbBarType);
            this.grpTask.Controls.Add(this.lstTaskHatch);
            this.grpTask.Location = new System.Drawing.Point(6, 6);
            this.grpTask.Name = "grpTask";
            this.grpTask.Size = new System.Drawing.Size(175, 146);
            this.grpTask.TabIndex = 0;
            this.grpTask.TabStop = false;
            // 
            // cmbTaskColorType
            // 
            this.cmbTaskColorType.Location = new System.Drawing.Point(8, 18);
            this.cmbTaskColorType.Name = "cmbTaskColorType";
            this.cmbTaskColorType.Size = new System.Drawing.Size(159, 20);
            this.cmbTaskColorType.TabIndex = 0;
            this.cmbTaskColorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // cmbBarType
            // 
            this.cmbBarType.Location = new System.Drawing.Point(8, 44);
            this.cmbBarType.Name = "cmbBarType";
            this.cmbBarType.Size = new System.Drawing.Size(159, 20);
            this.cmbBarType.TabIndex = 1;
            this.cmbBarType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lstTaskHatch
            // 
            this.lstTaskHatch.Location = new System.Drawing.Point(8, 70);
            this.lstTaskHatch.Name = "lstTaskHatch";
            this.lstTaskHatch.Size = new System.Drawing.Size(159, 68);
            this.lstTaskHatch.TabIndex = 2;
            // 
            // grpPlan
            // 
            this.grpPlan.Controls.Add(this.cmbPlanColorType);
            this.grpPlan.Controls.Add(this.lstPlanHatch);
            this.grpPlan.Location = new System.Drawing.Point(187, 6);
            this.grpPlan.Name = "grpPlan";
            this.grpPlan.Size = new System.Drawing.Size(175, 146);
            this.grpPlan.TabIndex = 1;
            this.grpPlan.TabStop = false;
            // 
            // cmbPlanColorType
            // 
            this.cmbPlanColorType.Location = new System.Drawing.Point(8, 18);
            this.cmbPlanColorType.Name = "cmbPlanColorType";
            this.cmbPlanColorType.Size = new System.Drawing.Size(159, 20);
            this.cmbPlanColorType.TabIndex = 0;
            this.cmbPlanColorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lstPlanHatch
            // 
            this.lstPlanHatch.Location = new System.Drawing.Point(8, 44);
            this.lstPlanHatch.Name = "lstPlanHatch";
            this.lstPlanHatch.Size = new System.Drawing.Size(159, 94);
            this.lstPlanHatch.TabIndex = 1;
            // 
            // grpTaskLabel
            // 
            this.grpTaskLabel.Controls.Add(this.chkLabelRes1);
            this.grpTaskLabel.Controls.Add(this.chkLabelRes2);
            this.grpTaskLabel.Controls.Add(this.chkLabelProgress);
            this.grpTaskLabel.Controls.Add(this.chkLabelDays);
            this.grpTaskLabel.Location = new System.Drawing.Point(6, 156);
            this.grpTaskLabel.Name = "grpTaskLabel";
            this.grpTaskLabel.Size = new System.Drawing.Size(356, 44);
            this.grpTaskLabel.TabIndex = 2;
            this.grpTaskLabel.TabStop = false;
            // 
            // chkLabelRes1
            // 
            this.chkLabelRes1.Location = new System.Drawing.Point(10, 18);
            this.chkLabelRes1.Name = "chkLabelRes1";
            this.chkLabelRes1.TabIndex = 0;
            this.chkLabelRes1.AutoSize = true;
            this.chkLabelRes1.UseVisualStyleBackColor = true;
            // 
            // chkLabelRes2
            // 
            this.chkLabelRes2.Location = new System.Drawing.Point(96, 18);
            this.chkLabelRes2.Name = "chkLabelRes2";
            this.chkLabelRes2.TabIndex = 1;
            this.chkLabelRes2.AutoSize = true;
            this.chkLabelRes2.UseVisualStyleBackColor = true;
            // 
            // chkLabelProgress
            // 
            this.chkLabelProgress.Location = new System.Drawing.Point(182, 18);
            this.chkLabelProgress.Name = "chkLabelProgress";
            this.chkLabelProgress.TabIndex = 2;
            this.chkLabelProgress.AutoSize = true;
            this.chkLabelProgress.UseVisualStyleBackColor = true;
            // 
            // chkLabelDays
            // 
            this.chkLabelDays.Location = new System.Drawing.Point(268, 18);
            this.chkLabelDays.Name = "chkLabelDays";
            this.chkLabelDays.TabIndex = 3;
            this.chkLabelDays.AutoSize = true;
            this.chkLabelDays.UseVisualStyleBackColor = true;
            // 
            // grpMilestoneLabel
            // 
            this.grpMilestoneLabel.Controls.Add(this.chkLabelMsText);
            this.grpMilestoneLabel.Controls.Add(this.chkLabelMsTo);
            this.grpMilestoneLabel.Location = new System.Drawing.Point(6, 204);
            this.grpMilestoneLabel.Name = "grpMilestoneLabel";
            this.grpMilestoneLabel.Size = new System.Drawing.Size(356, 44);
            this.grpMilestoneLabel.TabIndex = 3;
            this.grpMilestoneLabel.TabStop = false;
            // 
            // chkLabelMsText
            // 
            this.chkLabelMsText.Location = new System.Drawing.Point(10, 18);
            this.chkLabelMsText.Name = "chkLabelMsText";
            this.chkLabelMsText.TabIndex = 0;
            this.chkLabelMsText.AutoSize = true;
            this.chkLabelMsText.UseVisualStyleBackColor = true;
            // 
            // chkLabelMsTo
            // 
            this.chkLabelMsTo.Location = new System.Drawing.Point(96, 18);
            this.chkLabelMsTo.Name = "chkLabelMsTo";
            this.chkLabelMsTo.TabIndex = 1;
            this.chkLabelMsTo.AutoSize = true;
            this.chkLabelMsTo.UseVisualStyleBackColor = true;
            // 
            // FrmConf
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 338);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConf";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grpMilestoneLabel.ResumeLayout(false);
            this.grpMilestoneLabel.PerformLayout();
            this.grpTaskLabel.ResumeLayout(false);
            this.grpTaskLabel.PerformLayout();
            this.grpPlan.ResumeLayout(false);
            this.grpTask.ResumeLayout(false);
            this.grpRange.ResumeLayout(false);
            this.grpRange.PerformLayout();
            this.grpFont.ResumeLayout(false);
            this.grpFont.PerformLayout();
            this.tabBar.ResumeLayout(false);
            this.tabBar.PerformLayout();
            this.tabColor.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
