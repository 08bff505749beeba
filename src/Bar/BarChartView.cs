/*
 * Draws a day-per-column bar chart for the rows of a TreeListView. The chart has a two-row date
 * header, holiday shading, plan bars, actual bars, summary brackets for parent rows, milestone
 * diamonds and text labels. Drawing goes into an off-screen BufferedGraphics through reDraw,
 * OnDraw, drawHeader and drawItems; OnPaint only copies that image to the screen and adds the drag
 * tracker on top. The horizontal position is kept as m_left_pos days after m_min_dt, and
 * resetHScrollInfo recomputes it and reports it through OnHScrollChange. init must run after the
 * control has a parent and before load, and nothing is drawn until load sets m_loaded. Mouse
 * handlers hit-test the rectangles recorded while drawing and raise selection, double-click and
 * period-change events, while print lays the same rows out page by page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Jalvenor.List;
using Jalvenor.Cmn;
using System.IO;

namespace Jalvenor.Bar
{
    /// <summary>
    /// Most property setters call reDraw at once, so setting several in a row repaints each time
    /// unless redraw_flag is set to false first and back to true afterwards.
    /// </summary>
    public class BarChartView : System.Windows.Forms.UserControl
    {
        // Fields
        private List<ItemRect> m_disp_items1 = new List<ItemRect>();
        /// <summary>
        /// Rectangles in client pixels of the leaf plan bars from the latest OnDraw pass;
        /// m_disp_items1 holds the actual bars the same way. Both lists are cleared at the start of
        /// each OnDraw, and mouse hit-testing searches only them, so a click can only find bars
        /// from the latest pass.
        /// </summary>
        private List<ItemRect> m_disp_items2 = new List<ItemRect>();
        /// <summary>
        /// Zoom steps. ZoomValue accepts only these exact values, and Can_Zoom_up and Can_Zoom_down
        /// find the current step with Array.IndexOf, which uses exact float equality.
        /// </summary>
        private float[] m_item_rates = new float[] { 0.2f, 0.4f, 0.6f, 0.8f, 1.0f };
        /// <summary>
        /// Multiplier applied to m_item_width to get m_item_width_tmp, the pixel width of one day
        /// column; for example a width of 25 at 0.4 gives 10 pixels.
        /// </summary>
        private float m_item_rate = 1.0f;
        private IContainer components;
        /// <summary>
        /// When false, reDraw does nothing at all; setting it back to true through redraw_flag
        /// triggers one full redraw.
        /// </summary>
        private bool m_redraw_flag = true;

        // Methods

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Popup that shows a bar's period while a bar is pressed or dragged; it is created in the
        /// constructor, so the handlers never see it null.
        /// </summary>
        InfoWin m_tooltip;
        /// <summary>
        /// Hooks the mouse and resize events to the handlers further down; OnResize below only
        /// calls the base method, so BarChartView_Resize does the resize work.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BarChartView
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "BarChartView";
            this.MouseDown += new MouseEventHandler(this.BarChartView_MouseDown);
            this.MouseMove += new MouseEventHandler(this.BarChartView_MouseMove);
            this.MouseDoubleClick += new MouseEventHandler(this.BarChartView_MouseDoubleClick);
            this.Resize += new System.EventHandler(this.BarChartView_Resize);
            this.MouseUp += new MouseEventHandler(this.BarChartView_MouseUp);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns false until load has run, and also false when the current rate is the last step
        /// or is not in m_item_rates at all (IndexOf gives -1).
        /// </summary>
        public bool Can_Zoom_up
        {
            get
            {
                bool ret = false;
                if (m_loaded)
                {
                    // With the default steps, a rate of 0.6 gives index 2, and 2 < 4 lets the zoom
                    // go up.
                    int index = Array.IndexOf(m_item_rates, m_item_rate);
                    ret = (index >= 0) && (index < (m_item_rates.Length - 1));
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns false before load, at the first step, and when the current rate is not in the
        /// list, because IndexOf then gives -1.
        /// </summary>
        public bool Can_Zoom_down
        {
            get
            {
                bool ret = false;
                if (m_loaded)
                {
                    int index = Array.IndexOf(m_item_rates, m_item_rate);
                    ret = index > 0;
                }
                return ret;
            }
        }

        /// <summary>
        /// Raised when a press lands on a bar; the handler gets the item that bar was drawn for.
        /// </summary>
        internal event EventHandler<ItemSelectedEvtArgs> OnItemSelected;

        internal event EventHandler<ItemSelectedEvtArgs> OnItemDoubleClicked;

        /// <summary>
        /// Raised once a drag on the tracker ends with a non-empty rectangle; the dates come from
        /// the pixel conversion in BarChartView_MouseUp.
        /// </summary>
        internal event EventHandler<ItemPeriodChangeEvtArgs> OnItemPeriodChanged;

        /// <summary>
        /// The null check skips building the argument object when no handler is attached.
        /// </summary>
        private void fireOnItemPeriodChanged(Item item, DateTime from, DateTime to, bool IsPlan)
        {
            if (OnItemPeriodChanged != null)
            {
                OnItemPeriodChanged(this, new ItemPeriodChangeEvtArgs(item, from, to, IsPlan));
            }
        }


        private void fireOnItemSelected(Item item)
        {
            if (OnItemSelected != null)
            {
                OnItemSelected(this, new ItemSelectedEvtArgs(item, 0));
            }
        }

        private void fireOnItemDoubleClicked(Item item)
        {
            if (OnItemDoubleClicked != null)
            {
                OnItemDoubleClicked(this, new ItemSelectedEvtArgs(item, 0));
            }
        }

        /// <summary>
        /// Raised by every resetHScrollInfo(DateTime, ...) call with the scroll maximum, the new
        /// left position and the page size, all counted in days.
        /// </summary>
        public event EventHandler<ScrollEventArgs> OnHScrollChange;

        /// <summary>
        /// Returns false and changes nothing when no higher step exists. The tracker is erased
        /// first because its rectangle was measured at the old column width.
        /// </summary>
        public bool Zoom_up()
        {
            bool ret = Can_Zoom_up;
            if (ret)
            {
                m_recttracker.Erase();
                Zoom(true);
            }
            return ret;
        }
        /// <summary>
        /// Mirror of Zoom_up: it steps one zoom level down when one exists and returns whether it
        /// did.
        /// </summary>
        public bool Zoom_down()
        {
            bool ret = Can_Zoom_down;
            if (ret)
            {
                m_recttracker.Erase();
                Zoom(false);
            }
            return ret;
        }

        /// <summary>
        /// Jumps straight to the last zoom step, recomputes the column width and recomputes the
        /// scroll range around the current left date.
        /// </summary>
        public void Zoom_max()
        {
            if (m_item_rate != Item_Rates.Length - 1)
            {
                m_recttracker.Erase();
                m_item_rate = m_item_rates[m_item_rates.Length - 1];
                m_item_width_tmp = Convert.ToInt32(Convert.ToSingle(m_item_width) * m_item_rate);
                resetHScrollInfo(false, true);

            }
        }

        /// <summary>
        /// Jumps straight to the first zoom step; the left date is kept and resetHScrollInfo clamps
        /// it into the range again.
        /// </summary>
        public void Zoom_min()
        {
            if (m_item_rate != 0f)
            {
                m_recttracker.Erase();
                m_item_rate = m_item_rates[0];
                m_item_width_tmp = Convert.ToInt32(Convert.ToSingle(m_item_width) * m_item_rate);
                resetHScrollInfo(false, true);
            }
        }


        /// <summary>
        /// Callers must check Can_Zoom_up or Can_Zoom_down first, since an index past either end of
        /// m_item_rates would throw. For example, at 0.6 going up with an item width of 25, the
        /// rate becomes 0.8 and the column width 20.
        /// </summary>
        private void Zoom(bool up)
        {
            int index = Array.IndexOf(m_item_rates, m_item_rate);
            index = up ? (index + 1) : (index - 1);
            m_item_rate = m_item_rates[index];
            // Convert.ToInt32 rounds to the nearest whole pixel. The result has to stay at least
            // 1, because resetHScrollInfo, drawHeader and the mouse code all divide by
            // m_item_width_tmp.
            m_item_width_tmp = Convert.ToInt32(Convert.ToSingle(m_item_width) * m_item_rate);
            resetHScrollInfo(false, true);
        }


        /// <summary>
        /// Returns the array itself, so a caller that changes its entries changes the zoom steps
        /// this control uses.
        /// </summary>
        public float[] Item_Rates
        {
            get
            {
                return m_item_rates;
            }
        }

        public float ZoomValue
        {
            get
            {
                return m_item_rate;
            }
            set
            {
                // A value that is not exactly one of the zoom steps is ignored without any error.
                int index = Array.IndexOf(m_item_rates, value);
                if (index >= 0)
                {
                    m_item_rate = value;
                    m_item_width_tmp = Convert.ToInt32(Convert.ToSingle(m_item_width) * m_item_rate);
                    resetHScrollInfo(false, true);
                }
            }
        }


        /// <summary>
        /// Base column width at rate 1.0. It starts at 0 and must be set before load, or the column
        /// width is 0 and resetHScrollInfo divides by zero.
        /// </summary>
        public int Item_Width
        {
            get
            {
                return m_item_width;
            }
            set
            {
                m_item_width = value;
                m_item_width_tmp = Convert.ToInt32(Convert.ToSingle(m_item_width) * m_item_rate);
                resetHScrollInfo(false, true);
            }
        }

        /// <summary>
        /// Setting the flag to false lets callers change many properties without a repaint for each
        /// one; setting it to true repaints once.
        /// </summary>
        public bool redraw_flag
        {
            get
            {
                return m_redraw_flag;
            }
            set
            {
                m_redraw_flag = value;
                if (m_redraw_flag)
                {
                    reDraw();
                }
            }
        }

        // Fields
        private int m_actual_bar_width = 1;
        /// <summary>
        /// Selects how plan and actual bars share a row; drawItems and printItems compute the bar
        /// heights from it.
        /// </summary>
        private TaskLayout m_task_layout = TaskLayout.LAYOUT2;
        private HatchStyle m_plan_hatchstyle = HatchStyle.DottedDiamond;
        private HatchStyle m_task_hatchstyle = HatchStyle.BackwardDiagonal;
        private TaskColorType m_plan_color_type = TaskColorType.COMMON;
        private TaskColorType m_task_color_type = TaskColorType.COMMON;
        private Color m_weekend_color = Color.LightSalmon;
        private Color m_header_back_color = Color.AliceBlue;
        private Color m_header_line_color = Color.DarkBlue;
        private Color m_summary_line_color = Color.Red;
        private Color m_plan_summary_line_color = Color.Blue;
        private Color m_bar_color = Color.Red;
        private Color m_plan_bar_color = Color.Blue;
        /// <summary>
        /// When false, plan bars are skipped and actual bars are drawn centred in the row at half
        /// height.
        /// </summary>
        private bool m_disp_plan = true;
        private int m_item_height = 20;
        /// <summary>
        /// Two header rows, month and day, each m_item_height tall; the item_height setter keeps
        /// this at twice the row height.
        /// </summary>
        private int m_header_height = 40;
        private bool m_disp_bar_rec_line = true;
        private DashStyle m_bar_rec_line_type = DashStyle.Dash;
        private Color m_bar_rec_line_color = Color.LightGray;
        private bool m_period_fixed = true;
        /// <summary>
        /// Default period bounds used when the period is fixed and setInfo has not been called;
        /// when the period is not fixed, resetHScrollInfo replaces them.
        /// </summary>
        private DateTime m_max_dt = new DateTime(2099,12,31);
        private DateTime m_min_dt = new DateTime(1970,12,31);
        /// <summary>
        /// Bit flags from TaskLabelVal that choose which texts follow a milestone diamond.
        /// </summary>
        private ushort m_milestonelabel = TaskLabelVal.DISP_TO;
        /// <summary>
        /// m_item_width is the column width at rate 1.0; m_item_width_tmp is the zoomed width that
        /// every drawing, scrolling and mouse calculation uses.
        /// </summary>
        private int m_item_width;
        private int m_item_width_tmp;
        /// <summary>
        /// Starts false, so holiday shading is off until Disp_WeekEnd is set.
        /// </summary>
        private bool m_disp_weekend;
        /// <summary>
        /// Only affects printing: true draws dashed lines around holiday columns, and false fills
        /// those columns with the weekend colour.
        /// </summary>
        private bool m_printholidayline = true;
        
        /// <summary>
        /// drawHeader and printHeader call IsHoliday for every column, so a calendar must be
        /// supplied through load or Calender before anything is drawn.
        /// </summary>
        private MyCalender m_calender;

        /// <summary>
        /// BarChartView_MouseMove stops this timer on every move and starts it again only when the
        /// pointer is not over the tracker.
        /// </summary>
        private Timer m_timer = new Timer();
        

        private System.Drawing.Drawing2D.DashStyle m_actual_bar_style;
        private System.Drawing.Drawing2D.DashStyle m_plan_summary_line_style;
        private System.Drawing.Drawing2D.DashStyle m_summary_line_style;
        /// <summary>
        /// Bit flags from TaskLabelVal that choose which texts follow a leaf task bar.
        /// </summary>
        private ushort m_tasklabel;
        /// <summary>
        /// Last pointer position, recorded by BarChartView_MouseMove.
        /// </summary>
        private int m_x;
        private int m_y;
        // public:
        public BarChartView()
        {
            this.InitializeComponent();
            // Tracker and tooltip are created here, so the mouse handlers and the zoom methods can
            // use them without null checks even before load.
            m_recttracker = new RectTracker(this);
            m_tooltip = new InfoWin(this);
        }

        /// <summary>
        /// Must be called once the control has a parent. It subscribes to list updates and
        /// allocates the back buffer at the parent's client size, so the buffer is at least as
        /// large as the control while the control fits inside its parent.
        /// </summary>
        internal void init(TreeListView list)
        {
            m_list = list;
            m_list.OnListUpdated += new System.EventHandler<ListUpdateEvtArgs>(this.m_list_OnListUpdated);

            // BarChartView_Resize reallocates the buffer later if the control grows beyond this
            // rectangle.
            m_buffer_rect = this.Parent.ClientRectangle;
            this.m_currentContext = BufferedGraphicsManager.Current;
            using (Graphics g = this.CreateGraphics())
                this.m_buffer = m_currentContext.Allocate(g, m_buffer_rect);
            m_inited = true;
        }



        /// <summary>
        /// When the period follows the data, the range is recomputed from the list, but only once
        /// the list has a first date; when the list has none, nothing is redrawn. A fixed period
        /// only needs a repaint.
        /// </summary>
        private void m_list_OnListUpdated(object sender, ListUpdateEvtArgs e)
        {
            {
                if (!m_period_fixed)
                {
                    if (!Task.IsEmptyDate(m_list.items.first_dt))
                    {
                        resetHScrollInfo(true, true);
                    }
                }
                else
                {
                    reDraw();
                }
            }
        }



        /// <summary>
        /// When period_fixed is false, min_dt and max_dt are ignored and the range is rebuilt from
        /// the list's first and last dates.
        /// </summary>
        public void setInfo(bool period_fixed, DateTime min_dt, DateTime max_dt)
        {
            m_period_fixed = period_fixed;
            if (m_period_fixed)
            {
                m_min_dt = min_dt;
                m_max_dt = max_dt;
            }
            resetHScrollInfo(true, true);
        }


        private bool m_inited;
        private bool m_loaded;
        private TreeListView m_list;


        /// <summary>
        /// Does nothing unless init has run. The first left date is the list's first date, or today
        /// when the list has none; after that the view scrolls to today when today lies inside the
        /// period.
        /// </summary>
        public void load(MyCalender calender)
        {
            if (m_inited)
            {
                m_calender = calender;
                DateTime min_dt = m_list.items.first_dt;
                DateTime now = DateTime.Now;
            
                // Midnight of the current day, so that comparisons with dates from the list ignore
                // the time of day.
                DateTime today =  new DateTime(now.Year,System.DateTime.Now.Month,System.DateTime.Now.Day);

                if (Task.IsEmptyDate(min_dt))
                {
                    min_dt = today;
                }

                // Set before resetHScrollInfo, because every overload of that method returns at
                // once while m_loaded is false.
                m_loaded = true;
                // Makes the next changeVscrollPos draw the header too, instead of only the rows.
                m_first_draw_after_load = true;

                resetHScrollInfo(min_dt, true, true);
                if(min_dt!=today)
                    if (m_min_dt <= today && m_max_dt >= today)
                    {
                        // Goes through set_left_date with redraw off. Only OnHScrollChange reports
                        // the new position, and the initial draw above used the first date.
                        set_left_date(today);
                    }


            }
        }

        


        /// <summary>
        /// Cleared by the first changeVscrollPos after load.
        /// </summary>
        bool m_first_draw_after_load = false;

        

        /// <summary>
        /// Invariant kept by the resetHScrollInfo overloads: m_left_dt equals m_min_dt plus
        /// m_left_pos days, and drawHeader derives each column's date from m_left_pos alone.
        /// </summary>
        private DateTime m_left_dt;
        private int m_left_pos;
        /// <summary>
        /// Number of whole columns that fit the client width; drawHeader draws one more so that a
        /// partial column appears at the right edge.
        /// </summary>
        private int m_disp_item_cnt;
        private BarType m_actual_bar_type;
        /// <summary>
        /// When true, drawHeader skips painting the header and draws only holiday shading; OnDraw
        /// clears it after each pass.
        /// </summary>
        private bool m_vscroll_draw;
        protected BufferedGraphicsContext m_currentContext;
        protected BufferedGraphics m_buffer;

        protected Rectangle m_buffer_rect;

        /// <summary>
        /// Only copies the finished back buffer to the screen. The tracker is drawn afterwards on
        /// the screen graphics, so it is never part of the buffer and erasing it needs only a
        /// repaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_loaded)
            {
                if (m_buffer != null) m_buffer.Render(e.Graphics);
            }

            if (m_loaded)
            {
                if (m_recttracker.IsDisp)
                    m_recttracker.Draw(e.Graphics);
            }
        }

        /// <summary>
        /// Rebuilds the whole chart into g. The hit lists are cleared first, so after this call
        /// they hold exactly the bars drawn in this pass.
        /// </summary>
        protected void OnDraw(Graphics g)
        {
            m_disp_items1.Clear();
            m_disp_items2.Clear();

            if (m_loaded)
            {
                Rectangle rect = this.ClientRectangle;
                // Only the area below the header is filled here; drawHeader paints the header
                // itself unless the draw was caused by a vertical scroll.
                rect.Y += this.m_header_height;


                using (SolidBrush brush = new SolidBrush(this.BackColor))
                    g.FillRectangle(brush, rect);

                DateTime start;
                DateTime end;
                // drawHeader returns the dates of the first and last visible columns, and
                // drawItems draws only bars that overlap that span.
                drawHeader(g, out start, out end);

                drawItems(g, start, end);

                m_vscroll_draw = false;


                // A scroll or zoom moves the selected bar, so the tracker is erased and shown
                // again at the bar's new rectangle. The search uses the list of the same kind,
                // plan or actual; if the bar is no longer drawn, the tracker stays hidden.
                if (m_recttracker.IsDisp)
                {
                    Item item = m_recttracker.Item;
                    bool IsPlan = m_recttracker.IsPlan;
                    m_recttracker.Erase();
                    if (!IsPlan)
                    {

                        for (int i = 0; i < m_disp_items1.Count; i++)
                        {
                            if (m_disp_items1[i].Item == item)
                            {
                                m_recttracker.Disp(item, m_disp_items1[i].Rectangle, false);
                                break;
                            }
                        }
                    }
                    if (IsPlan)
                    {

                        for (int i = 0; i < m_disp_items2.Count; i++)
                        {
                            if (m_disp_items2[i].Item == item)
                            {
                                m_recttracker.Disp(item, m_disp_items2[i].Rectangle, true);
                                break;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Draws the month row, the day row and the holiday shading for each visible column, and
        /// returns the dates of the first and last columns drawn.
        /// </summary>
        private void drawHeader(Graphics g, out DateTime start, out DateTime end)
        {
            Rectangle rect = this.ClientRectangle;
            // One extra column covers the partial column at the right edge; for example a width of
            // 500 with 20-pixel columns gives 26 columns.
            int disp_item_cnt = (rect.Width / m_item_width_tmp) + 1;
            
            Rectangle rect2 = new Rectangle(rect.Left, rect.Top, rect.Width, m_header_height);
            if (!this.m_vscroll_draw)
            {
                using (SolidBrush brush = new SolidBrush(m_header_back_color))
                    g.FillRectangle(brush, rect2);
                ControlPaint.DrawBorder3D(g, rect2, Border3DStyle.Raised);
                using (Pen pen = new Pen(m_header_line_color))
                    g.DrawLine(pen, rect.Left, m_item_height, rect.Right, m_item_height);

            }

            start = new DateTime();
            end = new DateTime();
            for (int i = 0; i < disp_item_cnt; i++)
            {
                // Column dates count from m_min_dt plus the scroll offset, so column 0 is
                // m_left_dt.
                DateTime d = m_min_dt.AddDays(i + m_left_pos);
                string sdata;
                SizeF strSize;
                int x;
                int y;
                if (i == 0) start = d;
                end = d;

                if (!this.m_vscroll_draw)
                {
                    rect2 = new Rectangle(rect.Left + (i * m_item_width_tmp), rect.Top + m_item_height, m_item_width_tmp, m_item_height);
                    // Day numbers and day separators appear only at rate 1.0; at smaller zoom
                    // steps the columns are too narrow and only month labels are drawn.
                    if (m_item_rate == 1.0)
                    {
                        sdata = d.Day.ToString();
                        strSize = g.MeasureString(sdata, this.Font);
                        x = rect2.Left + ((rect2.Width - (int)strSize.Width) / 2);
                        y = rect2.Top + ((rect2.Height - (int)strSize.Height) / 2);
                        using (SolidBrush brush = new SolidBrush(this.ForeColor))
                            g.DrawString(sdata, this.Font, brush, x + 1, y);
                        using (Pen pen = new Pen(m_header_line_color))
                            g.DrawLine(pen, rect.Left + (m_item_width_tmp * i), m_item_height, rect.Left + (m_item_width_tmp * i), m_header_height - 1);
                    }
                    // A first day of a month gets a separator across both header rows and a
                    // "year/month" label 5 pixels to the right of it.
                    if (d.Day == 1)
                    {
                        using (Pen pen = new Pen(Color.DarkBlue))
                            g.DrawLine(pen, rect.Left + (m_item_width_tmp * i), rect.Top, rect.Left + (m_item_width_tmp * i), m_header_height - 1);
                        sdata = string.Format("{0}/{1}", d.Year, d.Month);
                        strSize = g.MeasureString(sdata, this.Font);
                        x = rect2.Left + 5;
                        y = rect.Top + ((m_item_height - (int)strSize.Height) / 2);
                        using (SolidBrush brush = new SolidBrush(this.ForeColor))
                            g.DrawString(sdata, this.Font, brush, x, y);
                    }
                    else if (i == 0)
                    {
                        // When the first visible column falls in the middle of a month, the
                        // partial month still gets a label if its remaining days are wider than
                        // the text. For example, day 29 of a 31-day month leaves 3 days, which is
                        // 60 pixels at a 20-pixel column width.
                        DateTime dd = d.AddMonths(1);
                        dd = new DateTime(dd.Year, dd.Month, 1);
                        TimeSpan ts = dd.Subtract(d);
                        int width = ts.Days * m_item_width_tmp;
                        dd = new DateTime(d.Year, d.Month, 1);
                        sdata = string.Format("{0}/{1}", dd.Year, dd.Month);

                        
                        strSize = g.MeasureString(sdata, this.Font);
                        if (width > strSize.Width)
                        {
                            dd = new DateTime(d.Year, d.Month, 1);
                            TimeSpan ts2 = d.Subtract(m_min_dt);
                            // d minus m_min_dt equals m_left_pos for column 0, so x is the left
                            // edge plus the 5-pixel indent.
                            x = rect.Left + ((ts2.Days - m_left_pos) * m_item_width_tmp);
                            x += 5;

                            
                            y = rect.Top + ((m_item_height - (int)strSize.Height) / 2);
                            using (SolidBrush brush = new SolidBrush(this.ForeColor))
                                g.DrawString(sdata, this.Font, brush, x, y);

                        }
                    }

                }


                // Holiday shading runs from below the header to the bottom of the client area. It
                // is painted before the rows, so bars and row lines appear on top, and it is drawn
                // even when a vertical scroll skips the header.
                if (m_calender.IsHoliday(d) && m_disp_weekend)
                {
                    rect2 = new Rectangle(rect.Left + (i * m_item_width_tmp), rect.Top + (m_item_height * 2) + 1, m_item_width_tmp, rect.Height - (m_item_height * 2));
                    using (SolidBrush brush = new SolidBrush(m_weekend_color))
                        g.FillRectangle(brush, rect2);

                }
            }
        }

        /// <summary>
        /// Walks rows from the list's draw_top_item, one row every m_item_height pixels, until a
        /// row's top passes the client bottom. Rows without an item still get their separator line.
        /// </summary>
        private void drawItems(Graphics g, DateTime start, DateTime end)
        {
            Rectangle rect2;
            TimeSpan ts;

            int width;

            Rectangle draw_rect = this.ClientRectangle;
            Pen rect_line = null;

            if (m_disp_bar_rec_line)
            {
                rect_line = new Pen(m_bar_rec_line_color);
                rect_line.DashStyle = m_bar_rec_line_type;
            }


            int i = 0;
            Item item = m_list.draw_top_item;
            while (true)
            {
                // A row whose top lies exactly on the bottom edge is still processed, so the loop
                // may draw one row that is not visible.
                int rec_top = draw_rect.Top + m_header_height + (m_item_height * i);
                if (rec_top > draw_rect.Bottom)
                    break;

                // The first row gets no top line, because the header border already sits there.
                if (m_disp_bar_rec_line && (i >0))
                {
                    g.DrawLine(rect_line, draw_rect.Left, rec_top, draw_rect.Right, rec_top);
                }

                if (item != null)
                {
                    string text = "";
                    // Sentinel value meaning no bar was drawn in this row; the label is drawn only
                    // after a change from -9999.
                    int drwaed_right = -9999;

                    // A plan bar needs both plan dates, plans shown, an item that is not a
                    // milestone, and a period that overlaps the visible span from start to end
                    // inclusive.
                    if ((!Task.IsEmptyDate(item.plan_from)) && (!Task.IsEmptyDate(item.plan_to)) && (m_disp_plan && (!item.Milestone)) && ((item.plan_from <= end) && (item.plan_to >= start)))
                    {
                        Color color = m_plan_bar_color;
                        // A resource colour is used only when exactly one resource is assigned; no
                        // resources or several fall back to the configured bar colour.
                        if (m_plan_color_type == TaskColorType.RESOURCE1)
                        {
                            if (item.Resources1.Count == 1)
                            {
                                color = item.Resources1[0].Color;
                            }
                        }
                        else if (m_plan_color_type == TaskColorType.RESOURCE2)
                        {
                            if (item.Resources2.Count == 1)
                            {
                                color = item.Resources2[0].Color;
                            }

                        }

                        // Column offsets from the first visible date. days_from can be negative
                        // for a bar that began earlier, and it is clipped at the left edge. The
                        // end is inclusive, so plan days 2 to 4 give days_from 2 and days_to 5,
                        // which is 60 pixels wide at 20 pixels per column.
                        ts = item.plan_from.Subtract(start);
                        int days_from = ts.Days;
                    
                        ts = item.plan_to.Subtract(start);
                        int days_to = ts.Days + 1;
                        // With a row height of 20, the plan bar is 3 pixels tall in LAYOUT1, 7 in
                        // LAYOUT2 and 16 in any other layout, always starting 2 pixels below the
                        // row top.
                        if (m_task_layout == TaskLayout.LAYOUT1)
                        {
                            rect2 = new Rectangle(this.ClientRectangle.Left + (days_from * m_item_width_tmp), rec_top + 2, (days_to - days_from) * m_item_width_tmp, (m_item_height - 6) / 4);
                        }
                        else if (m_task_layout == TaskLayout.LAYOUT2)
                        {
                            rect2 = new Rectangle(this.ClientRectangle.Left + (days_from * m_item_width_tmp), rec_top + 2, (days_to - days_from) * m_item_width_tmp, (m_item_height - 6) / 2);
                        }
                        else
                        {
                            rect2 = new Rectangle(this.ClientRectangle.Left + (days_from * m_item_width_tmp), rec_top + 2, (days_to - days_from) * m_item_width_tmp, m_item_height - 4);

                        }
                        drwaed_right = rect2.Right;

                        // Leaf items get a hatched bar and a hit rectangle; items with children
                        // get a summary bracket and cannot be clicked.
                        if (!item.Have_Childs)
                        {
                            
                            m_disp_items2.Add(new ItemRect(item, rect2));
                            drawTaskBar(g, rect2, color, BarType.RECT, m_plan_hatchstyle, DashStyle.Solid, 1);
                            // Label parts are joined with a trailing space each, in a fixed order:
                            // resource 1, resource 2, progress, days.
                            if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE1) > 0)
                            {
                                if (item.Res1Text != null)
                                {
                                    text = text + string.Format("{0} ", item.Res1Text);
                                }
                            }
                            if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE2) > 0)
                            {
                                if (item.Res2Text != null)
                                {
                                    text = text + string.Format("{0} ", item.Res2Text);
                                }
                            }
                            if ((this.m_tasklabel & TaskLabelVal.DISP_PROGRESS) > 0)
                            {
                                text = text + string.Format("{0}% ", item.progress);
                            }
                            if ((this.m_tasklabel & TaskLabelVal.DISP_DAYS) > 0)
                            {
                                text = text + string.Format("{0}日 ", item.Days);
                            }

                        }
                        else
                        {
                            drawSummaryLine(g, rect2, this.m_plan_summary_line_color, this.m_plan_summary_line_style);
                        }
                    }

                    // An actual bar has the same conditions as a plan bar, except that it does not
                    // depend on plans being shown.
                    if ((!Task.IsEmptyDate(item.from)) && (!Task.IsEmptyDate(item.to)) && (!item.Milestone) && ((item.from <= end) && (item.to >= start)))
                    {
                        Color color2 = m_bar_color;
                        if (m_task_color_type == TaskColorType.RESOURCE1)
                        {
                            if (item.Resources1.Count == 1)
                            {
                                color2 = item.Resources1[0].Color;
                            }
                        }
                        else if (m_task_color_type == TaskColorType.RESOURCE2)
                        {
                            if (item.Resources2.Count == 1)
                            {
                                color2 = item.Resources2[0].Color;
                            }
                        }
                        ts = item.from.Subtract(start);
                        int days_from = ts.Days;

                        ts = item.to.Subtract(start);
                        int days_to = ts.Days + 1;

                        // When plans are shown, the actual bar sits below the plan strip. With a
                        // row height of 20, it starts at 7 in LAYOUT1 and at 11 in LAYOUT2, both 7
                        // pixels tall; any other layout gives 6 to 14, overlaid on the full-height
                        // plan bar.
                        if (m_disp_plan)
                        {
                            if (m_task_layout == TaskLayout.LAYOUT1)
                            {

                                rect2 = new Rectangle(draw_rect.Left + (days_from * m_item_width_tmp), rec_top + ((m_item_height - 6) / 4) + 4, (days_to - days_from) * m_item_width_tmp, (m_item_height - 6) / 2);
                            }
                            else if (m_task_layout == TaskLayout.LAYOUT2)
                            {

                                rect2 = new Rectangle(draw_rect.Left + (days_from * m_item_width_tmp), rec_top + ((m_item_height - 6) / 2) + 4, (days_to - days_from) * m_item_width_tmp, (m_item_height - 6) / 2);
                            }
                            else
                            {
                                rect2 = new Rectangle(draw_rect.Left + (days_from * m_item_width_tmp), rec_top + (m_item_height / 3), (days_to - days_from) * m_item_width_tmp, m_item_height - ((m_item_height / 3) * 2));
                            }

                        }
                        else
                        {
                            // Without plans, the bar is centred: with a row height of 20 it starts
                            // 5 pixels down and is 10 pixels tall.
                            rect2 = new Rectangle(draw_rect.Left + (days_from * m_item_width_tmp), rec_top + (m_item_height / 4), (days_to - days_from) * m_item_width_tmp, m_item_height / 2);
                        }
                        // The label goes after whichever bar reaches further right.
                        drwaed_right = (rect2.Right > drwaed_right) ? rect2.Right : drwaed_right;
                        if (!item.Have_Childs)
                        {
                            
                            m_disp_items1.Add(new ItemRect(item, rect2));
                            drawTaskBar(g, rect2, color2, this.m_actual_bar_type, this.m_task_hatchstyle, this.m_actual_bar_style, this.m_actual_bar_width);
                            // Labels come from the plan bar first, so the actual bar adds text
                            // only when the plan bar produced none, and the same label is never
                            // written twice.
                            if (text.Length == 0)
                            {
                                if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE1) > 0)
                                {
                                    if (item.Res1Text != null)
                                    {
                                        text = text + string.Format("{0} ", item.Res1Text);
                                    }
                                }
                                if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE2) > 0)
                                {
                                    if (item.Res2Text != null)
                                    {
                                        text = text + string.Format("{0} ", item.Res2Text);
                                    }
                                }
                                if ((this.m_tasklabel & TaskLabelVal.DISP_PROGRESS) > 0)
                                {
                                    text = text + string.Format("{0}% ", item.progress);
                                }
                                if ((this.m_tasklabel & TaskLabelVal.DISP_DAYS) > 0)
                                {
                                    text = text + string.Format("{0}日 ", item.Days);
                                }
                            }
                            
                        }
                        else
                        {
                            drawSummaryLine(g, rect2, this.m_summary_line_color, this.m_summary_line_style);
                        }
                    }


                    // A milestone is a square of side m_item_height − 8, centred on its date span.
                    // With a row height of 20 and 20-pixel columns, a one-day milestone at offset
                    // 3 gives a 12-pixel square whose left edge is at 60 + 10 − 6 = 64.
                    if ((!Task.IsEmptyDate(item.from)) && (!Task.IsEmptyDate(item.to)) && (item.Milestone) && ((item.from <= end) && (item.to >= start)))
                    {
                        ts = item.from.Subtract(start);
                        int days_from = ts.Days;

                        ts = item.to.Subtract(start);
                        int days_to = ts.Days + 1;

                        width = this.m_item_height - 8;
                        rect2 = new Rectangle(draw_rect.Left + (days_from * m_item_width_tmp) + (((days_to - days_from) * m_item_width_tmp) / 2) - (width / 2), rec_top + 4, width, width);
                        drawMilestone(g, rect2);
                        drwaed_right = (rect2.Right > drwaed_right) ? rect2.Right : drwaed_right;

                        // Milestone labels use MilestoneLabel rather than TaskLabel: the item
                        // text, then the end date as month/day.
                        if ((m_milestonelabel & TaskLabelVal.DISP_TEXT) > 0)
                        {
                            if (item.Text != null)
                            {
                                text = text + string.Format("{0} ", item.Text);
                            }
                        }
                        if ((m_milestonelabel & TaskLabelVal.DISP_TO) > 0)
                        {
                            if (!Task.IsEmptyDate(item.to))
                            {
                                text = text + string.Format("{0}/{1}", item.to.Month, item.to.Day);
                            }
                        }
                    }


                    // The label box starts at the right edge of the furthest bar; drawLabel adds a
                    // 5-pixel gap.
                    if (text.Length > 0 && (drwaed_right != -9999))
                    {
                        rect2 = new Rectangle(drwaed_right, rec_top, m_item_height, m_item_height);
                        drawLabel(g, text, rect2, this.Font);
                    }

                }
                // The list decides which item comes next, so collapsed or hidden items are skipped
                // according to its own rules.
                item = m_list.items.NextDispItem(item);
                i++;
            }

            // The pen was created only when row lines are on, so it is disposed under the same
            // condition.
            if (m_disp_bar_rec_line)
            {
                rect_line.Dispose();
            }
        }



        /// <summary>
        /// Draws a bracket open at the bottom, down-up-across-down, inset 1 pixel from the sides
        /// and 2 pixels from the top and bottom, with a 2-pixel pen.
        /// </summary>
        private void drawSummaryLine(Graphics g, Rectangle rect, Color color, DashStyle style)
        {
            Point[] points = new Point[4];
            points[0] = new Point(rect.Left + 1, rect.Bottom - 2);
            points[1] = new Point(rect.Left + 1, rect.Top + 2);
            points[2] = new Point(rect.Right - 1, rect.Top + 2);
            points[3] = new Point(rect.Right - 1, rect.Bottom - 2);
            Pen pen = new Pen(color, 2f);
            pen.DashStyle = style;
            g.DrawLines(pen, points);
            pen.Dispose();
        }
        /// <summary>
        /// RECT fills the rectangle with a hatch over BackColor and draws an outline. Any other bar
        /// type draws one horizontal line through the middle of the rectangle with the given width
        /// and dash style.
        /// </summary>
        private void drawTaskBar(Graphics g, Rectangle rect, Color color, BarType type, HatchStyle hstyle, DashStyle dstyle, int width)
        {
            if (type == BarType.RECT)
            {
                using (HatchBrush brush = new HatchBrush(hstyle, color, this.BackColor))
                    g.FillRectangle(brush, rect);
                using (Pen pen = new Pen(color))
                    g.DrawRectangle(pen, rect);
            }
            else
            {
                Pen pen = new Pen(color, width);
                // Flat caps keep the line ends exactly on the rectangle's left and right edges
                // instead of extending past them.
                pen.StartCap = LineCap.Flat;
                pen.EndCap = LineCap.Flat;
                pen.DashStyle = dstyle;
                g.DrawLine(pen, rect.Left, rect.Top + (rect.Height / 2), rect.Right, rect.Top + (rect.Height / 2));
                pen.Dispose();

            }

        }

        /// <summary>
        /// Builds a diamond from the midpoints of the four sides; the fifth point repeats the first
        /// to close the outline.
        /// </summary>
        private void drawMilestone(Graphics g, Rectangle rect)
        {
            Point[] points = new Point[5];
            points[0].X = rect.Left + (rect.Width / 2);
            points[0].Y = rect.Top;
            points[1].X = rect.Left;
            points[1].Y = rect.Top + (rect.Height / 2);
            points[2].X = points[0].X;
            points[2].Y = rect.Top + rect.Height;
            points[3].X = rect.Right;
            points[3].Y = points[1].Y;
            points[4].X = points[0].X;
            points[4].Y = points[0].Y;
            Pen pen = new Pen(Color.Black, 1f);
            g.DrawPolygon(pen, points);
            g.FillPolygon(Brushes.Black, points);
            pen.Dispose();
        }

        /// <summary>
        /// The text starts 5 pixels right of rect.Left and is centred vertically in the row height,
        /// plus 1 pixel.
        /// </summary>
        private void drawLabel(Graphics g, string text, Rectangle rect, Font font)
        {
            SizeF strSize = g.MeasureString(text, font);
            int y = rect.Top + ((rect.Height - (int)strSize.Height) / 2) + 1;
            int x = rect.Left +5;
            SolidBrush brush = new SolidBrush(this.ForeColor);
            g.DrawString(text, font, brush, x, y);
            brush.Dispose();
        }


        /// <summary>
        /// Once loaded, the back buffer covers every pixel of the client area, so erasing the
        /// background first would only show it briefly before the buffer is copied over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!m_loaded)
            {
                base.OnPaintBackground(e);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        /// <summary>
        /// Moves the view straight to a column offset from the host's scrollbar. The range is not
        /// recomputed and OnHScrollChange is not raised.
        /// </summary>
        public void changeHscrollPos(int value)
        {
            m_recttracker.Erase();
            resetHScrollInfo(value);
        }


        /// <summary>
        /// Recomputes the period (when it is not fixed and reset is requested), the page size and
        /// the scroll maximum, then places left_dt as far left as the range allows. It raises
        /// OnHScrollChange on every call and redraws only when asked and when the position did not
        /// move.
        /// </summary>
        private void resetHScrollInfo(DateTime left_dt, bool retset_period,bool redraw)
        {
            if (m_loaded)
            {
                string log_string = String.Format("m_left_pos:{0}\r\n", this.m_left_pos.ToString());
                int org_left_pos = this.m_left_pos;
                log_string += String.Format("m_period_fixed:{0}\r\n", this.m_period_fixed.ToString());
                log_string += String.Format("retset_period:{0}\r\n", retset_period.ToString());
                // With a fixed period, m_min_dt and m_max_dt stay as setInfo set them, and only
                // the position is recalculated.
                if (!m_period_fixed)
                {
                    if (retset_period)
                    {
                        DateTime min = this.m_list.items.first_dt;
                        log_string += String.Format("min_dt:{0}\r\n", min.ToString());
                        // Moves the list's first date back to the first day of its month.
                        min = min.AddDays(1 - min.Day);
                        log_string += String.Format("min_dt:{0}\r\n", min.ToString());
                        log_string += String.Format("left_dt:{0}\r\n", left_dt.ToString());
                        log_string += String.Format("m_min_dt:{0}\r\n", m_min_dt.ToString());
                        // The period start moves to that month start only when the month start is
                        // not later than left_dt; otherwise the old start is kept, so the current
                        // view is never cut off on the left.
                        m_min_dt = (min > left_dt) ? m_min_dt : min;
                        log_string += String.Format("m_min_dt:{0}\r\n", m_min_dt.ToString());
                        DateTime m = this.m_list.items.last_dt;
                        // m_max_dt becomes the latest of three month ends: the end of the month
                        // after the last data month, the end of the month before m_min_dt plus one
                        // year, and the end of the month before the current date plus one year.
                        // For example, a last data date on the 10th of a month M gives the last
                        // day of month M+1.
                        DateTime max1 = m.AddMonths(2);
                        log_string += String.Format("max1:{0}\r\n", max1.ToString());
                        max1 = max1.AddDays(-max1.Day);
                        log_string += String.Format("max1:{0}\r\n", max1.ToString());
                        DateTime max2 = this.m_min_dt.AddYears(1);
                        log_string += String.Format("max2:{0}\r\n", max2.ToString());
                        max2 = max2.AddDays(-max2.Day);
                        log_string += String.Format("max2:{0}\r\n", max2.ToString());
                        DateTime now = DateTime.Now;
                        DateTime max3 = now.AddYears(1);
                        log_string += String.Format("max3:{0}\r\n", max3.ToString());
                        max3 = max3.AddDays(-max3.Day);
                        log_string += String.Format("max3:{0}\r\n", max3.ToString());
                        m_max_dt = (max1 > max2) ? max1 : max2;
                        m_max_dt = (m_max_dt > max3) ? m_max_dt : max3;
                        log_string += String.Format("m_max_dt:{0}\r\n", m_max_dt.ToString());
                        // When the list gives no usable start, the period becomes one year counted
                        // from the first day of left_dt's month.
                        if (Task.IsEmptyDate(m_min_dt))
                        {
                            m_min_dt = new DateTime(left_dt.Year, left_dt.Month, 1);
                            log_string += String.Format("m_min_dt:{0}\r\n", m_min_dt.ToString());
                            m_max_dt = m_min_dt.AddYears(1);
                            log_string += String.Format("m_max_dt:{0}\r\n", m_max_dt.ToString());
                            m_max_dt = m_max_dt.AddDays(-max_dt.Day);
                            log_string += String.Format("m_max_dt:{0}\r\n", m_max_dt.ToString());
                        }
                    }
                }
                DateTime max = m_max_dt;
                DateTime min2 = this.m_min_dt;
                log_string += String.Format("max:{0}\r\n", max.ToString());
                log_string += String.Format("min:{0}\r\n", min2.ToString());
                TimeSpan ts = max.Subtract(min2);
                log_string += String.Format("cnt:{0}\r\n", ts.ToString());
                // Whole columns only: a 510-pixel width with 20-pixel columns gives a page of 25
                // days.
                this.m_disp_item_cnt = ClientRectangle.Width / m_item_width_tmp;
                log_string += String.Format("ClientRectangle:{0}\r\n", this.ClientRectangle.ToString());
                log_string += String.Format("m_item_width_tmp:{0}\r\n", m_item_width_tmp.ToString());
                log_string += String.Format("disp_item_cnt:{0}\r\n", this.m_disp_item_cnt.ToString());
                // The scroll maximum is the number of days that do not fit on one page, never
                // below 0.
                int scroll_max = Math.Max(ts.Days - this.m_disp_item_cnt, 0);
                log_string += String.Format("scroll_max:{0}\r\n", scroll_max.ToString());
                TimeSpan ts2 = left_dt.Subtract(min2);
                log_string += String.Format("pos:{0}\r\n", ts2.ToString());
                // When at least a page of days remains after left_dt, left_dt becomes the left
                // column. Otherwise the view is pulled back so that the last page ends at
                // m_max_dt; for example 100 days in total, a page of 30 and left_dt at day 80 give
                // 80 − (30 − 20) = 70, never below 0.
                if ((ts.Days - ts2.Days) > this.m_disp_item_cnt)
                {

                    this.m_left_pos = ts2.Days;
                    log_string += String.Format("m_left_pos:{0}\r\n", this.m_left_pos.ToString());
                }
                else
                {
                    this.m_left_pos = Math.Max(ts2.Days - (this.m_disp_item_cnt - (ts.Days - ts2.Days)), 0);
                    log_string += String.Format("m_left_pos:{0}\r\n", this.m_left_pos.ToString());
                }
                m_left_dt = min2.AddDays(this.m_left_pos);
                log_string += String.Format("m_left_dt:{0}\r\n", this.m_left_dt.ToString());
                // A negative position occurs when left_dt lies before m_min_dt. The collected
                // values are then written to a log file in the user application data folder,
                // replacing any earlier log, and the position is set to 0.
                if (this.m_left_pos < 0)
                {
                    string file_name = String.Format(Common.UserAppDataPath + "\\" + System.Windows.Forms.Application.ProductName + ".log");
                    StreamWriter sw = new StreamWriter(file_name);
                    try
                    {
                        sw.WriteLine(System.DateTime.Now.ToString());
                        sw.WriteLine(log_string);
                        m_left_pos = 0;
                    }
                    finally
                    {

                        sw.Dispose();
                    }

                }
                if (this.OnHScrollChange != null)
                {
                    this.OnHScrollChange(this, new ScrollEventArgs(scroll_max, this.m_left_pos, this.m_disp_item_cnt));
                }
                // When the position moved, no redraw happens here; the view is only repainted by a
                // later call such as changeHscrollPos or reDraw.
                if (redraw && org_left_pos == m_left_pos)
                {
                    reDraw();
                }

            }
        }

        /// <summary>
        /// Keeps the current left date and only re-fits it into the recalculated range.
        /// </summary>
        private void resetHScrollInfo(bool retset_period, bool redraw)
        {
            if (m_loaded)
            {
                resetHScrollInfo(this.m_left_dt, retset_period, redraw);
            }
        }



        /// <summary>
        /// Takes the position as given, with no clamp to the scroll range; m_left_dt is derived
        /// from it so the two stay consistent.
        /// </summary>
        private void resetHScrollInfo(int left_pos)
        {
            if (m_loaded)
            {
                m_left_dt = this.min_dt.AddDays(left_pos);
                m_left_pos = left_pos;
                reDraw();
            }
        }

        /// <summary>
        /// Renders into the back buffer, then Invalidate followed by Update forces an immediate
        /// paint, and OnPaint copies the new image to the screen.
        /// </summary>
        private void reDraw()
        {


            if (m_redraw_flag)
            {
                if (m_loaded)
                    if (m_buffer != null) OnDraw(m_buffer.Graphics);
                // Invalidation happens even before load, so the default background is painted.
                this.Invalidate();
                this.Update();
            }
        }

        /// <summary>
        /// Converts a column offset counted from m_min_dt, the same base as m_left_pos, into a
        /// date.
        /// </summary>
        private DateTime pos_to_DateTime(int pos)
        {
            DateTime dt = m_min_dt.AddDays(pos);
            return dt;
        }


        public DateTime max_dt
        {
            get
            {
                return m_max_dt;

            }
        }
        public DateTime min_dt
        {
            get
            {
                return m_min_dt;
            }
        }

        /// <summary>
        /// Changes the vertical layout of actual bars as well as whether plan bars appear.
        /// </summary>
        public bool DispPlan
        {
            get
            {
                return m_disp_plan;
            }
            set
            {
                m_disp_plan = value;
                reDraw();
            }
        }

        /// <summary>
        /// Bit flags from TaskLabelVal; each set bit adds one part to a leaf bar's label.
        /// </summary>
        public ushort TaskLabel
        {
            get
            {
                return m_tasklabel;
            }
            set
            {
                m_tasklabel = value;
                reDraw();
            }
        }

        public ushort MilestoneLabel
        {
            get
            {
                return m_milestonelabel;
            }
            set
            {
                m_milestonelabel = value;
                reDraw();
            }
        }

        /// <summary>
        /// Affects only printed output, but the screen is redrawn anyway.
        /// </summary>
        public bool PrintHolidayLine
        {
            get
            {
                return m_printholidayline;
            }
            set
            {
                m_printholidayline = value;
                reDraw();
            }
        }

        public BarType ActualBarType
        {
            get
            {
                return m_actual_bar_type;
            }
            set
            {
                this.m_actual_bar_type = value;
                this.reDraw();
            }
        }

        /// <summary>
        /// Used only when ActualBarType is not RECT, as the pen width of the line drawn through the
        /// bar.
        /// </summary>
        public int ActualBarWidth
        {
            get
            {
                return m_actual_bar_width;
            }
            set
            {
                this.m_actual_bar_width = value;
                this.reDraw();
            }
        }

        /// <summary>
        /// Dash style of the actual-bar line; it has no effect when the actual bar type is RECT.
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle ActualBarStyle
        {
            get
            {
                return m_actual_bar_style;
            }
            set
            {
                m_actual_bar_style = value;
                this.reDraw();
            }
        }


        public TaskLayout TaskLayout
        {
            get
            {
                return m_task_layout;
            }
            set
            {
                m_task_layout = value;
                this.reDraw();
            }
        }

        public System.Drawing.Drawing2D.DashStyle Plan_Summary_Line_Style
        {
            get
            {
                return m_plan_summary_line_style;
            }
            set
            {
                m_plan_summary_line_style = value;
                this.reDraw();
            }
        }

        public System.Drawing.Drawing2D.DashStyle Summary_Line_Style
        {
            get
            {
                return m_summary_line_style;
            }
            set
            {
                m_summary_line_style = value;
                this.reDraw();
            }
        }
        public HatchStyle Plan_HatchStyle
        {
            get
            {
                return m_plan_hatchstyle;
            }
            set
            {
                m_plan_hatchstyle = value;
                this.reDraw();
            }
        }
        public HatchStyle Task_HatchStyle
        {
            get
            {
                return m_task_hatchstyle;
            }
            set
            {
                m_task_hatchstyle = value;
                this.reDraw();
            }
        }

        /// <summary>
        /// Also sets the header to two rows of this height. The scroll range is not recomputed,
        /// because only vertical sizes change.
        /// </summary>
        public int item_height
        {
            get
            {
                return m_item_height;
            }
            set
            {
                m_item_height = value;
                m_header_height = m_item_height * 2;
                this.reDraw();
            }
        }


        /// <summary>
        /// COMMON uses Plan_bar_color; RESOURCE1 and RESOURCE2 use the colour of the single
        /// resource in that list and fall back to Plan_bar_color otherwise.
        /// </summary>
        public TaskColorType Plan_Color_Type
        {
            get
            {
                return m_plan_color_type;
            }
            set
            {
                m_plan_color_type = value;
                reDraw();
            }
        }
        public TaskColorType Task_Color_Type
        {
            get
            {
                return m_task_color_type;
            }
            set
            {
                m_task_color_type = value;
                this.reDraw();
            }
        }



        /// <summary>
        /// Write-only. It turns holiday shading on screen on or off, and when printing it decides
        /// whether holidays are marked at all.
        /// </summary>
        public bool Disp_WeekEnd
        {
            set
            {
                m_disp_weekend = value;
                reDraw();
            }
        }
        /// <summary>
        /// BackColor fills the rows and is also the background colour of the hatched bars.
        /// </summary>
        public Color Back_Color
        {
            set
            {
                this.BackColor = value;
                this.reDraw();
            }
        }
        public Color WeekEnd_Color
        {
            get
            {
                return m_weekend_color;
            }
            // The screen is redrawn only when shading is on, because otherwise the colour is not
            // visible.
            set
            {
                m_weekend_color = value;
                if (m_disp_weekend)
                {
                    this.reDraw();
                }
            }
        }
        public Color summary_line_color
        {
            get
            {
                return m_summary_line_color;
            }
            set
            {
                m_summary_line_color = value;
                this.reDraw();
            }
        }

        public Color Plan_summary_line_color
        {
            get
            {
                return m_plan_summary_line_color;
            }
            set
            {
                m_plan_summary_line_color = value;
                this.reDraw();
            }
        }
        public Color bar_color
        {
            get
            {
                return this.m_bar_color;
            }
            set
            {
                this.m_bar_color = value;
                this.reDraw();
            }
        }
        public Color Plan_bar_color
        {
            get
            {
                return this.m_plan_bar_color;
            }
            set
            {
                this.m_plan_bar_color = value;
                this.reDraw();
            }
        }

        /// <summary>
        /// Replaces the calendar used for IsHoliday; the next draw reads it.
        /// </summary>
        public MyCalender Calender
        {
            set
            {
                this.m_calender = value;
                this.reDraw();
            }
        }


        public bool DispBarRecLine
        {
            get
            {
                return this.m_disp_bar_rec_line;
            }
            set
            {
                this.m_disp_bar_rec_line = value;
                this.reDraw();
            }
        }

        public DashStyle BarRecLineType
        {
            get
            {
                return this.m_bar_rec_line_type;
            }
            set
            {
                this.m_bar_rec_line_type = value;
                this.reDraw();
            }
        }

        public Color BarRecLineColor
        {
            get
            {
                return this.m_bar_rec_line_color;
            }
            set
            {
                this.m_bar_rec_line_color = value;
                this.reDraw();
            }
        }

        /// <summary>
        /// Read-only here; setInfo is the only way to change it.
        /// </summary>
        public bool period_fixed
        {
            get
            {
                return this.m_period_fixed;
            }
        }


        public DateTime get_left_date()
        {
            return this.m_left_dt;
        }

        public int get_disp_item_cnt()
        {
            return this.m_disp_item_cnt;
        }

        /// <summary>
        /// Moves the view to a date without recomputing the period and without redrawing; the new
        /// position is reported only through OnHScrollChange.
        /// </summary>
        public void set_left_date(DateTime value)
        {
            m_recttracker.Erase();
            this.resetHScrollInfo(value, false, false);
        }

        /// <summary>
        /// Called when the rows scroll vertically. Because the columns do not move, the header is
        /// not repainted, except on the first call after load, which draws everything.
        /// </summary>
        public void changeVscrollPos(int value, int oldvalue)
        {
            if (m_loaded)
            {
                if (!m_first_draw_after_load)
                {
                    m_vscroll_draw = true;
                }

                m_first_draw_after_load = false;
                reDraw();
            }
        }

        

        /// <summary>
        /// The back buffer only ever grows. When either dimension of the client area exceeds it,
        /// the buffer is reallocated at the current client size; the page size depends on the
        /// width, so the scroll range is always recomputed.
        /// </summary>
        private void BarChartView_Resize(object sender, System.EventArgs e)
        {
            System.Drawing.Rectangle rect = this.ClientRectangle;
            if (m_buffer != null)
            {
                if ((m_buffer_rect.Width < rect.Width) || (m_buffer_rect.Height < rect.Height))
                {
                    this.m_currentContext = null;
                    this.m_buffer.Dispose();
                    this.m_buffer = null;
                    m_buffer_rect = rect;
                    this.m_currentContext = BufferedGraphicsManager.Current;
                    using (Graphics g = this.CreateGraphics())
                        this.m_buffer = m_currentContext.Allocate(g, m_buffer_rect);
                }
            }
            resetHScrollInfo(false, true);
        }

        /// <summary>
        /// The print range runs from the 1st of the first data month to the last day of the last
        /// data month.
        /// </summary>
        public int get_print_page_count(int PageWidth, int Item_Width)
        {
            DateTime min = new DateTime();
            min = this.m_list.items.first_dt;
            // The first day of the first data month.
            min = min.AddDays(1 - min.Day);

            DateTime max = m_list.items.last_dt.AddMonths(1);
            // The last day of the last data month.
            max = max.AddDays(-max.Day);
            TimeSpan ts = max.Subtract(min);
            // Print columns use the same zoom factor as the screen.
            Item_Width = Convert.ToInt32(Convert.ToSingle(Item_Width) * m_item_rate);
            int x_disp_cnt = PageWidth / Item_Width;
            // Ceiling division: for example 100 days at 30 columns per page gives 3 + 1 = 4 pages.
            // The page must fit at least one column, or x_disp_cnt is 0.
            int page_x = ts.Days / x_disp_cnt + ((ts.Days % x_disp_cnt) > 0 ? 1 : 0);
            return page_x;
        }

        /// <summary>
        /// Total printed width in pixels for the whole data range at the current zoom step.
        /// </summary>
        public int get_print_width(int Item_Width)
        {
            DateTime min = new DateTime();
            min = this.m_list.items.first_dt;
            min = min.AddDays(1 - min.Day);

            DateTime max = m_list.items.last_dt.AddMonths(1);
            max = max.AddDays(-max.Day);
            TimeSpan ts = max.Subtract(min);
            Item_Width = Convert.ToInt32(Convert.ToSingle(Item_Width) * m_item_rate);
            return Item_Width * ts.Days;
        }

        /// <summary>
        /// Prints page (pagex, pagey) of a grid laid out from the first day of the first data
        /// month.
        /// </summary>
        public void print(Graphics g , System.Drawing.Rectangle clientrect, Font font, int item_width, int item_height, int pagex, int pagey)
        {
            DateTime min = this.m_list.items.first_dt;
            print(g, clientrect, font, item_width, item_height, pagex, pagey, min.AddDays(1 - min.Day));
        }

        // Export prints from the chosen day instead of the 1st of the first data month.
        internal void print(Graphics g , System.Drawing.Rectangle clientrect, Font font, int item_width, int item_height, int pagex, int pagey, DateTime min)
        {
            // Columns per page follow from the page width and the zoomed column width; page column
            // pagex starts pagex × x_disp_cnt days after min.
            item_width = Convert.ToInt32(Convert.ToSingle(item_width) * m_item_rate);
            int x_disp_cnt = clientrect.Width / item_width;

            int left_pos = x_disp_cnt * pagex;
            DateTime start = min.AddDays(left_pos);
            // end is the day after the last printed column, so bars that begin on that day pass
            // the overlap test; the clip in printItems cuts them at the page edge.
            DateTime end = min.AddDays(left_pos + x_disp_cnt);

            int cnt = m_list.items.get_enabled_count();
            // Rows per page leave room for the two header rows; page row pagey starts at that many
            // enabled items times pagey.
            int y_disp_cnt = ((clientrect.Height - (item_height * 2)) / item_height);
            int top_pos = y_disp_cnt * pagey;
            Item top_item = m_list.items.EbabledDispItem(top_pos);

            int y_real_cnt = 0;
            // Full pages print y_disp_cnt rows and the last page prints the remainder; for example
            // 25 enabled items at 10 per page give 5 rows on page row 2.
            if (cnt >= (y_disp_cnt * (pagey + 1)))
            {
                y_real_cnt = y_disp_cnt;
            }
            else
            {
                y_real_cnt = cnt - (y_disp_cnt * (pagey));
            }

            printHeader(g, clientrect, font, item_height, item_width, min, left_pos, x_disp_cnt, y_real_cnt);

            printItems(g, clientrect, font, top_item, item_height, item_width, start, end, x_disp_cnt, y_real_cnt);
        }




        /// <summary>
        /// Prints exactly xcnt columns, with no partial column. Day numbers appear only at rate
        /// 1.0, and holiday marks extend down over y_disp_cnt rows.
        /// </summary>
        private void printHeader(Graphics g, System.Drawing.Rectangle clientrect, Font font, int  item_height, int  item_width ,DateTime mindt, int left_pos, int xcnt, int y_disp_cnt)
        {
            Rectangle rect = new Rectangle(clientrect.Left, clientrect.Top, item_width * xcnt, item_height * 2);
            g.DrawRectangle(new Pen(Brushes.Black), rect);
            g.DrawLine(new Pen(Brushes.Black), clientrect.Left, clientrect.Top + item_height, clientrect.Left + (item_width * xcnt), clientrect.Top + item_height);

            for (int i = 0; i < xcnt; i++)
            {
                DateTime d = mindt.AddDays(i + left_pos);
                Rectangle rect2 = new Rectangle(clientrect.Left + (i * item_width), clientrect.Top + item_height, item_width, item_height);
                string sdata;
                SizeF strSize;
                int x;
                int y;
                if (m_item_rate == 1.0)
                {
                    sdata = d.Day.ToString();
                    strSize = g.MeasureString(sdata, font);
                    x = rect2.Left + ((rect2.Width - (int)strSize.Width) / 2);
                    y = rect2.Top + ((rect2.Height - (int)strSize.Height) / 2);
                    g.DrawString(sdata, font, new SolidBrush(this.ForeColor), x + 1, y);
                    g.DrawLine(new Pen(Brushes.Black), clientrect.Left + (item_width * i), clientrect.Top + item_height, clientrect.Left + (item_width * i), clientrect.Top + (item_height * 2));


                }
                if (d.Day == 1)
                {
                    g.DrawLine(new Pen(Color.DarkBlue), clientrect.Left + (item_width * i), clientrect.Top, clientrect.Left + (item_width * i), clientrect.Top + (item_height * 2));
                    sdata = string.Format("{0}/{1}", d.Year, d.Month);
                    strSize = g.MeasureString(sdata, font);
                    x = rect2.Left + 5;
                    y = clientrect.Top + ((item_height - (int)strSize.Height) / 2);
                    g.DrawString(sdata, font, new SolidBrush(this.ForeColor), x, y);
                }
                else if (i == 0)
                {
                    // For column 0, ts.Days minus left_pos is 0, so the label starts 5 pixels from
                    // the left edge. Unlike the screen header, the text width is not checked.
                    TimeSpan ts = d.Subtract(mindt);
                    x = clientrect.Left + ((ts.Days - left_pos) * item_width);
                    sdata = string.Format("{0}/{1}", d.Year, d.Month);
                    strSize = g.MeasureString(sdata, font);
                    x +=5;
                    y = clientrect.Top + ((item_height - (int)strSize.Height) / 2);
                    g.DrawString(sdata, font, new SolidBrush(this.ForeColor), x, y);
                }


                // Holidays are marked only when weekend display is on; m_printholidayline chooses
                // dashed lines on both column edges instead of a filled column.
                if (m_calender.IsHoliday(d) && m_disp_weekend)
                {
                    if (m_printholidayline)
                    {
                        //Dotted Seperator
                        Pen p = new Pen(Brushes.Black);
                        p.DashStyle = DashStyle.Dash;
                        Point p1 = new Point(clientrect.Left + (i * item_width), clientrect.Top + (item_height * 2));
                        Point p2 = new Point(clientrect.Left + (i * item_width), clientrect.Top + (item_height * 2) + (y_disp_cnt * item_height));
                        g.DrawLine(p, p1, p2);

                        p1 = new Point(clientrect.Left + (i+1) * item_width, clientrect.Top + (item_height * 2));
                        p2 = new Point(clientrect.Left + (i+1) * item_width, clientrect.Top + (item_height * 2) + (y_disp_cnt * item_height));
                        g.DrawLine(p, p1, p2);
                        p.Dispose();

                    }
                    else
                    {
                        rect2 = new Rectangle(clientrect.Left + (i * item_width), clientrect.Top + (item_height * 2) + 1, item_width, (y_disp_cnt * item_height) - 1);
                        g.FillRectangle(new SolidBrush(this.m_weekend_color), rect2);
                    }

                }
            }
        }

        /// <summary>
        /// Frames the header and the printed rows, then clips to that frame so that bars extending
        /// before start or after end are cut at the page border. The clip stays set on g after
        /// return.
        /// </summary>
        private void printItems(Graphics g, System.Drawing.Rectangle clientrect, Font font, Item top_item, int item_height, int item_width, DateTime start, DateTime end, int xcnt, int y_disp_cnt)
        {
            Rectangle rect = new Rectangle(clientrect.Left, clientrect.Top, xcnt * item_width, item_height*2 + (item_height * y_disp_cnt));
            g.DrawRectangle(new Pen(Brushes.Black), rect);
            g.SetClip(rect);


            Rectangle rect2;
            TimeSpan ts;

            int width;

            Pen rect_line = null;
            if (m_disp_bar_rec_line)
            {
                rect_line = new Pen(m_bar_rec_line_color);
                rect_line.DashStyle = m_bar_rec_line_type;
            }

            int i = 0;
            Item item = top_item;
            // Rows continue until the list ends or a row passes the bottom of clientrect; rows
            // below the frame are hidden by the clip.
            while (item != null )
            {



                // Layout, colours and labels follow drawItems, but they use the item_width and
                // item_height passed in and record no hit rectangles.
                int rec_top = clientrect.Top + (item_height * 2) + (item_height * i);
                if (rec_top > clientrect.Bottom)
                    break;

                
                if (this.m_disp_bar_rec_line && (i > 0))
                {
                    g.DrawLine(rect_line, clientrect.Left, rec_top, clientrect.Right, rec_top);
                }

                if (item != null)
                {
                    string text = "";
                    int drwaed_right = -9999;

                    if ((!Task.IsEmptyDate(item.plan_from)) && (!Task.IsEmptyDate(item.plan_to)) && (m_disp_plan && (!item.Milestone)) && ((item.plan_from <= end) && (item.plan_to >= start)))
                    {
                        Color color = m_plan_bar_color;
                        if (m_plan_color_type == TaskColorType.RESOURCE1)
                        {
                            if (item.Resources1.Count == 1)
                            {
                                color = item.Resources1[0].Color;
                            }
                        }
                        else if (m_plan_color_type == TaskColorType.RESOURCE2)
                        {
                            if (item.Resources2.Count == 1)
                            {
                                color = item.Resources2[0].Color;
                            }

                        }

                        ts = item.plan_from.Subtract(start);
                        int days_from = ts.Days;

                        ts = item.plan_to.Subtract(start);
                        int days_to = ts.Days + 1;
                        if(m_task_layout == TaskLayout.LAYOUT1)
                        {
                            rect2 = new Rectangle(clientrect.Left + (days_from * item_width), rec_top + 2, (days_to - days_from) * item_width, (item_height - 6) / 4);
                        }else if(m_task_layout == TaskLayout.LAYOUT2)
                        {
                            rect2 = new Rectangle(clientrect.Left + (days_from * item_width), rec_top + 2, (days_to - days_from) * item_width, (item_height - 6) / 2);
                        }
                        else
                        {
                            rect2 = new Rectangle(clientrect.Left + (days_from * item_width), rec_top + 2, (days_to - days_from) * item_width, item_height - 4);

                        }

                        drwaed_right = rect2.Right;
                        if (!item.Have_Childs)
                        {
                            drawTaskBar(g, rect2, color, BarType.RECT, m_plan_hatchstyle, DashStyle.Solid, 1);
                            if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE1) > 0)
                            {
                                if (item.Res1Text != null)
                                {
                                    text = text + string.Format("{0} ", item.Res1Text);
                                }
                            }
                            if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE2) > 0)
                            {
                                if (item.Res2Text != null)
                                {
                                    text = text + string.Format("{0} ", item.Res2Text);
                                }
                            }
                            if ((this.m_tasklabel & TaskLabelVal.DISP_PROGRESS) > 0)
                            {
                                text = text + string.Format("{0}% ", item.progress);
                            }
                            if ((this.m_tasklabel & TaskLabelVal.DISP_DAYS) > 0)
                            {
                                text = text + string.Format("{0}日 ", item.Days);
                            }
                        }
                        else
                        {
                            drawSummaryLine(g, rect2, this.m_plan_summary_line_color, this.m_plan_summary_line_style);
                        }
                    }

                    if ((!Task.IsEmptyDate(item.from)) && (!Task.IsEmptyDate(item.to)) && (!item.Milestone) && ((item.from <= end) && (item.to >= start)))
                    {
                        Color color2 = m_bar_color;
                        if (m_task_color_type == TaskColorType.RESOURCE1)
                        {
                            if (item.Resources1.Count == 1)
                            {
                                color2 = item.Resources1[0].Color;
                            }
                        }
                        else if (m_task_color_type == TaskColorType.RESOURCE2)
                        {
                            if (item.Resources2.Count == 1)
                            {
                                color2 = item.Resources2[0].Color;
                            }
                        }
                        ts = item.from.Subtract(start);
                        int days_from = ts.Days;

                        ts = item.to.Subtract(start);
                        int days_to = ts.Days + 1;

                        if (m_disp_plan)
                        {
                            if (m_task_layout == TaskLayout.LAYOUT1)
                            {

                                rect2 = new Rectangle(clientrect.Left + (days_from * item_width), rec_top + ((item_height - 6) / 4) + 4, (days_to - days_from) * item_width, (item_height - 6) / 2);
                            }
                            else if (m_task_layout == TaskLayout.LAYOUT2)
                            {

                                rect2 = new Rectangle(clientrect.Left + (days_from * item_width), rec_top + ((item_height - 6) / 2) + 4, (days_to - days_from) * item_width, (item_height - 6) / 2);
                            }
                            else
                            {
                                rect2 = new Rectangle(clientrect.Left + (days_from * item_width), rec_top + (item_height / 3), (days_to - days_from) * item_width, item_height - ((item_height / 3) * 2));
                            }

                        }
                        else
                        {
                            rect2 = new Rectangle(clientrect.Left + (days_from * item_width), rec_top + (item_height / 4), (days_to - days_from) * item_width, item_height / 2);
                        }
                        drwaed_right = (rect2.Right > drwaed_right) ? rect2.Right : drwaed_right;
                        if (!item.Have_Childs)
                        {
                            drawTaskBar(g, rect2, color2, this.m_actual_bar_type, this.m_task_hatchstyle, this.m_actual_bar_style, this.m_actual_bar_width);
                            if (text.Length == 0)
                            {
                                if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE1) > 0)
                                {
                                    if (item.Res1Text != null)
                                    {
                                        text = text + string.Format("{0} ", item.Res1Text);
                                    }
                                }
                                if ((this.m_tasklabel & TaskLabelVal.DISP_RESOURCE2) > 0)
                                {
                                    if (item.Res2Text != null)
                                    {
                                        text = text + string.Format("{0} ", item.Res2Text);
                                    }
                                }
                                if ((this.m_tasklabel & TaskLabelVal.DISP_PROGRESS) > 0)
                                {
                                    text = text + string.Format("{0}% ", item.progress);
                                }
                                if ((this.m_tasklabel & TaskLabelVal.DISP_DAYS) > 0)
                                {
                                    text = text + string.Format("{0}日 ", item.Days);
                                }
                            }

                        }
                        else
                        {
                            drawSummaryLine(g, rect2, this.m_summary_line_color, this.m_summary_line_style);
                        }
                    }

                    if ((!Task.IsEmptyDate(item.from)) && (!Task.IsEmptyDate(item.to)) && (item.Milestone) && ((item.from <= end) && (item.to >= start)))
                    {
                        ts = item.from.Subtract(start);
                        int days_from = ts.Days;

                        ts = item.to.Subtract(start);
                        int days_to = ts.Days + 1;

                        width = item_height - 8;
                        rect2 = new Rectangle(clientrect.Left + (days_from * item_width) + (((days_to - days_from) * item_width) / 2) - (width / 2), rec_top + 4, width, width);
                        drawMilestone(g, rect2);
                        drwaed_right = (rect2.Right > drwaed_right) ? rect2.Right : drwaed_right;

                        if ((m_milestonelabel & TaskLabelVal.DISP_TEXT) > 0)
                        {
                            if (item.Text != null)
                            {
                                text = text + string.Format("{0} ", item.Text);
                            }
                        }
                        if ((m_milestonelabel & TaskLabelVal.DISP_TO) > 0)
                        {
                            if (!Task.IsEmptyDate(item.to))
                            {
                                text = text + string.Format("{0}/{1}", item.to.Month, item.to.Day);
                            }
                        }
                    }


                    if (text.Length > 0 && (drwaed_right != -9999))
                    {
                        rect2 = new Rectangle(drwaed_right, rec_top, item_height, item_height);
                        drawLabel(g, text, rect2, this.Font);
                    }


                }
                // Uses the same enabled-item order as get_enabled_count and EbabledDispItem in
                // print, so the row numbering on each page stays consistent.
                item = m_list.items.NextEbabledDispItem(item);
                i++;
            }

            if (m_disp_bar_rec_line)
            {
                rect_line.Dispose();
            }
            
        }

        private void printSummaryLine(Graphics g, Rectangle rect, Color color)
        {
            Point[] points = new Point[4];
            points[0] = new Point(rect.Left + 1, rect.Bottom - 2);
            points[1] = new Point(rect.Left + 1, rect.Top + 2);
            points[2] = new Point(rect.Right - 1, rect.Top + 2);
            points[3] = new Point(rect.Right - 1, rect.Bottom - 2);
            Pen pen = new Pen(color, 2f);
            g.DrawLines(pen, points);
        }
        private void printTaskBar(Graphics g, Rectangle rect, Color color)
        {
            g.FillRectangle(new HatchBrush(HatchStyle.BackwardDiagonal, color, this.BackColor), rect);
            g.DrawRectangle(new Pen(color), rect);
        }


        /// <summary>
        /// Pairs an item with the rectangle it was drawn in, in client pixels at the time of
        /// drawing; both are fixed at construction.
        /// </summary>
        private class ItemRect
        {
            // Fields
            private Item m_item;
            private Rectangle m_rect;

            // Methods
            public ItemRect(Item item, Rectangle rect)
            {
                this.m_item = item;
                this.m_rect = rect;
            }


            // Properties
            public Item Item
            {
                get
                {
                    return this.m_item;
                }
            }
            public Rectangle Rectangle
            {
                get
                {
                    return this.m_rect;
                }
            }
        }

        private RectTracker m_recttracker;

        /// <summary>
        /// For a left press while the tracker is shown, its from edge, to edge and body are tested
        /// in that order, and the first match starts a drag and shows the current period. Otherwise
        /// actual bars are tested before plan bars, so where the two overlap the actual bar is
        /// chosen, and the first bar that contains the point is selected.
        /// </summary>
        private void BarChartView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_loaded)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    if (m_recttracker.IsDisp)
                    {
                        if (m_recttracker.Is_MousePos_FromMove(e.X, e.Y))
                        {
                            m_recttracker.start(this, ChangeReason.FROM, e.X, e.Y, m_item_width_tmp);
                            dispPeriodToolTip(e.X, e.Y);
                            return;
                        }
                        else if (m_recttracker.Is_MousePos_ToMove(e.X, e.Y))
                        {
                            m_recttracker.start(this, ChangeReason.TO, e.X, e.Y, m_item_width_tmp);
                            dispPeriodToolTip(e.X, e.Y);
                            return;
                        }
                        else if (m_recttracker.Isinclude(e.X, e.Y))
                        {
                            m_recttracker.start(this, ChangeReason.MOVE, e.X, e.Y, m_item_width_tmp);
                            dispPeriodToolTip(e.X, e.Y);
                            return;

                        }
                    }
                    foreach (ItemRect i in m_disp_items1)
                    {
                        // Bounds are inclusive on all four sides, so a pixel on a shared edge
                        // matches the first bar in the list.
                        if (((i.Rectangle.Left <= e.X) && (i.Rectangle.Right >= e.X)) && ((i.Rectangle.Top <= e.Y) && (i.Rectangle.Bottom >= e.Y)))
                        {
                            m_recttracker.Disp(i.Item, i.Rectangle, false);
                            fireOnItemSelected(i.Item);
                            return;
                        }
                    }
                    foreach (ItemRect i in m_disp_items2)
                    {
                        if (((i.Rectangle.Left <= e.X) && (i.Rectangle.Right >= e.X)) && ((i.Rectangle.Top <= e.Y) && (i.Rectangle.Bottom >= e.Y)))
                        {
                            m_recttracker.Disp(i.Item, i.Rectangle, true);
                            fireOnItemSelected(i.Item);
                            return;
                        }
                    }
                }
                // Any other button, or a left press that hits no bar, hides the selection.
                if (m_recttracker.IsDisp)
                {
                    m_recttracker.Erase();
                }
            }
        }

        /// <summary>
        /// Only a double click inside the shown tracker counts; the tooltip is closed before the
        /// handlers run.
        /// </summary>
        private void BarChartView_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_loaded)
            {
                if (m_recttracker.IsDisp)
                {
                    if (e.Button == System.Windows.Forms.MouseButtons.Left)
                    {
                        if (m_recttracker.Isinclude(e.X, e.Y))
                        {
                            closePeriodToolTip();
                            fireOnItemDoubleClicked(m_recttracker.Item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// During a left-button drag, the tracker returns its new rectangle and the tooltip follows
        /// it. Otherwise the cursor shows which part of the tracker is under the pointer, and the
        /// timer restarts only off the tracker.
        /// </summary>
        private void BarChartView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_timer.Enabled = false;
            this.m_x = e.X;
            this.m_y = e.Y;

            if (m_loaded)
            {
                if (m_recttracker.IsDisp)
                {
                    if (m_recttracker.IsChanging)
                    {
                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            Rectangle rect = m_recttracker.doing(e.X, e.Y);
                            changePeriodToolTip(rect);
                            return;
                        }
                    }
                    if (m_recttracker.Is_MousePos_FromMove(e.X, e.Y))
                    {
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                        return;
                    }
                    else if (m_recttracker.Is_MousePos_ToMove(e.X, e.Y))
                    {
                        this.Cursor = System.Windows.Forms.Cursors.SizeWE;
                        return;
                    }
                    else if (m_recttracker.Isinclude(e.X, e.Y))
                    {
                        this.Cursor = System.Windows.Forms.Cursors.SizeAll;
                        return;
                    }
                }

                
                this.Cursor = Cursors.Default;
                m_timer.Enabled = true;
            }
        }


        /// <summary>
        /// Ends a drag. An empty rectangle from end() means no period to report, and the control is
        /// only repainted.
        /// </summary>
        private void BarChartView_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_loaded)
            {
                if (m_recttracker.IsDisp)
                {
                    if (m_recttracker.IsChanging)
                    {
                        if (e.Button == System.Windows.Forms.MouseButtons.Left)
                        {
                            Rectangle rect;
                            rect = m_recttracker.end();
                            closePeriodToolTip();
                            
                            if (!rect.IsEmpty)
                            {
                                // Pixel edges are converted to days from the left column by
                                // integer division, and Right is the exclusive edge, hence the −1.
                                // For example, left 40 and right 100 at 20 pixels per column give
                                // m_left_dt plus 2 to plus 4 days.
                                DateTime sdt = m_left_dt.AddDays(rect.Left / m_item_width_tmp);
                                DateTime edt = m_left_dt.AddDays((rect.Right / m_item_width_tmp) - 1);
                                fireOnItemPeriodChanged(m_recttracker.Item, sdt, edt, m_recttracker.IsPlan);
                            }
                            else
                            {
                                this.Invalidate();
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// The base call repaints from the old buffer, so reDraw then rebuilds the image from
        /// current data and paints again.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            reDraw();
        }



        /// <summary>
        /// Shows the item's stored dates, plan or actual depending on the tracker, rather than
        /// dates worked out from pixels.
        /// </summary>
        private void dispPeriodToolTip(int x, int y)
        {

            Rectangle rect = m_recttracker.Rectangle;
            bool isplan = m_recttracker.IsPlan;
            Item item = m_recttracker.Item;
            DateTime sdt = isplan ? item.plan_from : item.from;
            DateTime edt = isplan ? item.plan_to : item.to;
            string title = string.Format("{0} - {1}", sdt.ToShortDateString(), edt.ToShortDateString());
            m_tooltip.Show(title, rect, x, y);
        }

        /// <summary>
        /// Uses the same pixel-to-day conversion as BarChartView_MouseUp, so the dates shown while
        /// dragging are the ones that will be reported.
        /// </summary>
        private void changePeriodToolTip(Rectangle rect)
        {
            DateTime sdt = m_left_dt.AddDays(rect.Left / m_item_width_tmp);
            DateTime edt = m_left_dt.AddDays((rect.Right / m_item_width_tmp) - 1);
            string title = string.Format("{0} - {1}", sdt.ToShortDateString(), edt.ToShortDateString());
            m_tooltip.Show(title);
        }

        /// <summary>
        /// Called when a drag ends and before a double-click event is raised.
        /// </summary>
        private void closePeriodToolTip()
        {

            m_tooltip.Close();

        }





    }
}
