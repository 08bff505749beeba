/*
 * A dialog for choosing holiday dates on a calendar view, plus a comparer that treats two DateTime
 * values on the same calendar day as equal. ShowDialog copies the given calendar's holidays into
 * the view's selection and shows the form. Only on OK does it replace the calendar's holidays with
 * that selection. Import and Export move the selection to and from a .cal file through MyCalender,
 * without touching the calendar that was passed in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvenor
{
    /// <summary>
    /// 日ソート用比較
    /// </summary>
    public class DateTimeCompare : IComparer<DateTime>
    {
        /// <summary>
        /// Times on the same day compare equal, so 09:00 and 17:00 on one day give 0. When the days
        /// differ, it falls back to DateTime.Compare on the full values, whose sign then depends
        /// only on the day.
        /// </summary>
        int IComparer<DateTime>.Compare(DateTime x, DateTime y)
        {
            if (x.Year == y.Year &&
                x.Month == y.Month &&
                x.Day == y.Day)
            {
                return 0;
            }
            return DateTime.Compare(x, y);
        }
    }

    public partial class FrmCalendar : Form
    {
        private MyCalender m_calender;

        public FrmCalendar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フォームの初期化処理
        /// </summary>
        private void FrmCalender_Load(
            object sender, 
            EventArgs e)
        {
        }

        /// <summary>
        /// Hides Form.ShowDialog with an overload that takes the calendar. The labels and the
        /// selection are set here, before base.ShowDialog, because that call blocks until the form
        /// closes.
        /// </summary>
        public DialogResult ShowDialog(
            IWin32Window owner,
            ref MyCalender Calender)
        {
            m_calender = Calender;
          
            Text = Properties.Resources.MID_CALENDAR;

            btnOK.Text = Properties.Resources.SID_OK;
            btnCANCEL.Text = Properties.Resources.SID_CANCEL;
            btnAllUnSelect.Text = Properties.Resources.RID_ALL_UNSELECT;
            btnImport.Text = Properties.Resources.RID_IMPORT;
            btnExport.Text = Properties.Resources.RID_EXPORT;

            DateTime[] datetimes;
            // Holidays may be null, which leaves the view's selection as it was loaded from the
            // designer resources.
            datetimes = Calender.Holidays;
            if (datetimes != null)
            {
                foreach( DateTime dt in datetimes)
                {
                    calendarView1.SelectedDateTimes.Add(dt);
                }
            }

            DialogResult result;
            result = base.ShowDialog(owner);
            // On Cancel or close, the calendar is left as it was. On OK it is cleared and refilled
            // from the view's selection, so any days the user unselected are dropped.
            if (result == DialogResult.OK)
            {
                Calender.clear();
                foreach(DateTime dt in calendarView1.SelectedDateTimes)
                {
                    Calender.addHoliday(dt);
                }
            }
            return result;
        }

        private void btnAllUnSelect_Click(object sender, EventArgs e)
        {

            // SelectedDateTimes is changed directly, so reDraw is needed for the view to show the
            // cleared state.
            calendarView1.SelectedDateTimes.Clear();
            calendarView1.reDraw();
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = Cmn.Common.UserMyDocPath;
            dlg.Filter 
                = string.Format(
                    "Jalvenor calendar|*.{0}|All files|*.*"
                    , "cal");
            dlg.FilterIndex = 1;
            dlg.Title = Properties.Resources.SID_OPEN;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                DateTime[] datetimes;
                // If load fails, the current selection is kept. On success, the loaded dates
                // replace the selection entirely instead of being merged into it.
                if (MyCalender.load(dlg.FileName, out datetimes))
                {
                    calendarView1.SelectedDateTimes.Clear();
                    foreach (DateTime dt in datetimes)
                    {
                        calendarView1.SelectedDateTimes.Add(dt);
                    }
                    calendarView1.reDraw();
                }
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory
                = System.Environment.GetFolderPath(
                    System.Environment.SpecialFolder.Personal);
            dlg.Filter 
                = string.Format(
                    "Jalvenor calendar|*.{0}|All files|*.*"
                    , "cal");

            dlg.FilterIndex = 1;
            dlg.Title = Properties.Resources.SID_SAVEAS;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Saves the days picked in the view, as OK would leave them in the calendar.
                MyCalender calender = new MyCalender();
                foreach (DateTime dt in calendarView1.SelectedDateTimes)
                {
                    calender.addHoliday(dt);
                }
                calender.save(dlg.FileName);
            }
        }
    }
}
