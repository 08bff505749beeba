using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.List;
using Xunit;

namespace Jalvenor.Tests
{
    // The bar chart beside the task list, joined as FrmMain joins them.
    public class BarChartTests
    {
        // Rows 20 high under a 40 high header, days 20 wide; the left edge shows 1 March 2026.
        const int H = 20, W = 20;
        static readonly DateTime Day0 = new DateTime(2026, 3, 1);

        // The mouse as the user gives it.
        internal class Chart : BarChartView
        {
            MouseEventArgs At(int x, int y, int clicks = 1) { return new MouseEventArgs(MouseButtons.Left, clicks, x, y, 0); }
            public void Down(int x, int y) { OnMouseDown(At(x, y)); }
            public void Drag(int x, int y) { OnMouseMove(At(x, y)); }
            public void Up(int x, int y) { OnMouseUp(At(x, y)); }
            public void DoubleAt(int x, int y) { OnMouseDown(At(x, y, 2)); OnMouseDoubleClick(At(x, y, 2)); OnMouseUp(At(x, y, 2)); }
        }

        // FrmMain's split view: init_TreeListView, init_BarChartView, the scroll bars and handlers.
        internal class Main : Form
        {
            public TreeListView list = new TreeListView();
            public Chart chart = new Chart();
            public VScrollBar vbar = new VScrollBar();
            public HScrollBar hbar = new HScrollBar();
            public MyCalender calender = new MyCalender();
            public List<Item> doubleClicked = new List<Item>();
            SplitContainer split = new SplitContainer();

            public Main(Task root)
            {
                ClientSize = new Size(800, 2 * H + 12 * H + 17);
                split.Dock = DockStyle.Fill;
                split.FixedPanel = FixedPanel.Panel1;
                split.Panel1.Controls.Add(list);
                split.Panel2.Controls.Add(vbar);
                split.Panel2.Controls.Add(hbar);
                split.Panel2.Controls.Add(chart);
                split.Panel2.Resize += (s, e) => reSize();
                Controls.Add(split);
                split.SplitterDistance = 300;
                list.Dock = DockStyle.Fill;
                vbar.ValueChanged += (s, e) => { int top = list.top_pos; list.changeVscrollPos(vbar.Value); chart.changeVscrollPos(vbar.Value, top); };
                hbar.ValueChanged += (s, e) => chart.changeHscrollPos(hbar.Value);
                reSize();

                list.Item_Height = H;
                list.init();
                list.OnvScrollChange += (s, e) => {
                    vbar.LargeChange = e.RecCnt / 4;
                    vbar.Maximum = e.Max - 1 + vbar.LargeChange;
                    vbar.Value = e.Position;
                    int top = list.top_pos;
                    list.changeVscrollPos(vbar.Value);
                    chart.changeVscrollPos(vbar.Value, top);
                };

                chart.redraw_flag = false;
                chart.DispPlan = true;
                chart.item_height = H;
                chart.Item_Width = W;
                chart.Font = Font;
                chart.TaskLayout = TaskLayout.LAYOUT2;
                chart.setInfo(false, new DateTime(1970, 1, 1), new DateTime(2099, 12, 31));
                chart.Plan_bar_color = Color.Blue;
                chart.bar_color = Color.Red;
                chart.Disp_WeekEnd = true;
                chart.WeekEnd_Color = Color.LightSalmon;
                chart.Back_Color = Color.White;
                chart.ZoomValue = 1f;
                chart.ActualBarType = BarType.RECT;
                chart.Calender = calender;
                chart.redraw_flag = true;

                chart.init(list);
                chart.OnHScrollChange += (s, e) => {
                    for (int y = chart.min_dt.Year; y <= chart.max_dt.Year; y++) {
                        if (!calender.Contains(y)) calender.add(y);
                    }
                    hbar.LargeChange = e.RecCnt / 4;
                    hbar.Maximum = e.Max - 1 + hbar.LargeChange;
                    hbar.Value = e.Position;
                };
                chart.OnItemSelected += (s, e) => list.select_item(e.Item);
                chart.OnItemDoubleClicked += (s, e) => doubleClicked.Add(e.Item);
                chart.OnItemPeriodChanged += (s, e) => {
                    if (e.IsPlan) list.UpdateItemPlan(e.item, e.From, e.To);
                    else list.UpdateItemPeriod(e.item, e.From, e.To);
                };

                ColumnCollection cols = new ColumnCollection();
                cols.Add(new Column("No", 30, ColumnType.NO));
                cols.Add(new Column("Task", 120, ColumnType.TEXT));
                cols.Add(new Column("From", 70, ColumnType.FROM));
                cols.Add(new Column("To", 70, ColumnType.TO));
                // A new document without tasks (FrmMain.newDoc), or an opened one (openDoc).
                if (root == null) {
                    list.load(cols, calender, 100);
                    chart.load(calender);
                }
                else {
                    list.load(root, cols, calender);
                    chart.load(calender);
                    chart.set_left_date(Day0);
                }
                Show();
            }

            void reSize()
            {
                Rectangle r = split.Panel2.ClientRectangle;
                vbar.SetBounds(r.Width - vbar.Width, 0, vbar.Width, r.Height - hbar.Height);
                hbar.SetBounds(0, r.Height - hbar.Height, r.Width - vbar.Width, hbar.Height);
                chart.SetBounds(0, 0, r.Width - vbar.Width, r.Height - hbar.Height);
            }

            // The dates window the chart opens over this form, or null.
            public Form InfoWin { get { return OwnedForms.Length > 0 ? OwnedForms[0] : null; } }

            // Closing only hides it, so it would stay among the OpenForms other tests walk.
            protected override void Dispose(bool disposing)
            {
                if (InfoWin != null) InfoWin.Dispose();
                base.Dispose(disposing);
            }
        }

        static Task NewTask(string text, DateTime plan_from, DateTime plan_to, DateTime from, DateTime to)
        {
            Task task = new Task(text);
            task.plan_from = plan_from;
            task.plan_to = plan_to;
            task.from = from;
            task.to = to;
            return task;
        }

        // Row i: Task i planned 2-6 March and done 3-5 March, then moved a week on per row.
        internal static Task Rows(int count)
        {
            Task root = new Task();
            for (int i = 0; i < count; i++) {
                DateTime monday = new DateTime(2026, 3, 2).AddDays(7 * i);
                root.Childs.Add(NewTask("Task " + i, monday, monday.AddDays(4), monday.AddDays(1), monday.AddDays(3)));
            }
            return root;
        }

        // The middle of a day's column, of a row's plan bar (upper half) and actual bar (lower half).
        static int X(DateTime day) { return (int)(day - Day0).TotalDays * W + W / 2; }
        static int PlanY(int row) { return 2 * H + row * H + 5; }
        static int ActualY(int row) { return 2 * H + row * H + 14; }

        static string Dates(DateTime from, DateTime to)
        {
            return string.Format("{0} - {1}", from.ToShortDateString(), to.ToShortDateString());
        }

        [Fact]
        public void DraggingAnActualBarMovesTheTaskByThatManyDaysShowingTheDatesMeanwhile()
        {
            using (Main main = new Main(Rows(2))) {
                Item item = main.list.items[1];
                List<ItemPeriodChangeEvtArgs> changes = new List<ItemPeriodChangeEvtArgs>();
                main.chart.OnItemPeriodChanged += (s, e) => changes.Add(e);
                int x = X(new DateTime(2026, 3, 11)), y = ActualY(1);

                main.chart.Down(x, y);
                Assert.Same(item, main.list.CurrentItem);
                main.chart.Down(x, y);
                Assert.True(main.InfoWin.Visible);
                Assert.Equal(Dates(item.from, item.to), main.InfoWin.Controls[0].Text);
                main.chart.Drag(x + 3 * W + 4, y);
                Assert.Equal(Dates(new DateTime(2026, 3, 13), new DateTime(2026, 3, 15)), main.InfoWin.Controls[0].Text);
                main.chart.Up(x + 3 * W + 4, y);

                Assert.False(main.InfoWin.Visible);
                ItemPeriodChangeEvtArgs change = Assert.Single(changes);
                Assert.Same(item, change.item);
                Assert.False(change.IsPlan);
                Assert.Equal(new DateTime(2026, 3, 13), item.from);
                Assert.Equal(new DateTime(2026, 3, 15), item.to);
                Assert.Equal(new DateTime(2026, 3, 9), item.plan_from);
                Assert.True(main.list.Changed);

                // The bar is drawn at its new days: a click off it and one there select it again.
                main.chart.Down(1, y);
                main.list.select_item(main.list.items[0]);
                main.chart.Down(X(new DateTime(2026, 3, 15)), y);
                Assert.Same(item, main.list.CurrentItem);
            }
        }

        [Fact]
        public void StretchingAPlanBarsEndChangesThePlan()
        {
            using (Main main = new Main(Rows(1))) {
                Item item = main.list.items[0];
                int right = X(new DateTime(2026, 3, 6)) + W / 2;
                main.chart.Down(X(new DateTime(2026, 3, 4)), PlanY(0));
                main.chart.Down(right - 2, PlanY(0));
                main.chart.Drag(right + 2 * W, PlanY(0));
                main.chart.Up(right + 2 * W, PlanY(0));

                Assert.Equal(new DateTime(2026, 3, 2), item.plan_from);
                Assert.Equal(new DateTime(2026, 3, 8), item.plan_to);
                Assert.Equal(new DateTime(2026, 3, 5), item.to);
            }
        }

        [Fact]
        public void ADoubleClickOnTheSelectedBarAsksForTheTasksProperties()
        {
            using (Main main = new Main(Rows(2))) {
                Item item = main.list.items[0];
                int x = X(new DateTime(2026, 3, 4));
                main.chart.Down(x, ActualY(0));
                main.chart.DoubleAt(x, ActualY(0));

                Assert.Equal(new[] { item }, main.doubleClicked);
                Assert.False(main.InfoWin.Visible);
                Assert.Equal(new DateTime(2026, 3, 3), item.from);
            }
        }

        [Fact]
        public void TheChartShadesTheCalendarsWeekendsAndColoursBarsByResource2()
        {
            Task root = Rows(1);
            root.Childs[0].Resources1.Add(new ResourceItem("A") { Color = Color.Green });
            root.Childs[0].Resources2.Add(new ResourceItem("B") { Color = Color.Orange });
            using (Main main = new Main(root))
            using (Bitmap bmp = new Bitmap(main.chart.Width, main.chart.Height)) {
                main.chart.Task_Color_Type = TaskColorType.RESOURCE2;
                main.chart.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));

                // Saturday 7 March is shaded below the header, Monday 9 March is not.
                Assert.Equal(Color.LightSalmon.ToArgb(), bmp.GetPixel(X(new DateTime(2026, 3, 7)), bmp.Height - 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(X(new DateTime(2026, 3, 9)), bmp.Height - 5).ToArgb());
                // The left edge of the actual bar (from 3 March).
                Assert.Equal(Color.Orange.ToArgb(), bmp.GetPixel(2 * W, ActualY(0)).ToArgb());
            }
        }

        [Fact]
        public void ANewDocumentsChartOpensAtTodayAndRunsAYearToAMonthsEnd()
        {
            using (Main main = new Main(null)) {
                DateTime today = DateTime.Today;
                Assert.Equal(new DateTime(today.Year, today.Month, 1), main.chart.min_dt);
                Assert.Equal(main.chart.min_dt.AddYears(1).AddDays(-1), main.chart.max_dt);
                Assert.Equal(today, main.chart.get_left_date());
            }
        }

        [Fact]
        public void ScrollingMovesTheBarsWithTheListsRowsAndTheDays()
        {
            using (Main main = new Main(Rows(20))) {
                main.vbar.Value = 3;
                Assert.Equal(3, main.list.top_pos);
                main.hbar.Value = main.hbar.Value + 14;
                Assert.Equal(Day0.AddDays(14), main.chart.get_left_date());

                // Row 3 (23-25 March) is now the top row, 14 days further left.
                main.chart.Down(X(new DateTime(2026, 3, 10)), ActualY(0));
                Assert.Same(main.list.items[3], main.list.CurrentItem);
            }
        }

        [Fact]
        public void ZoomStopsAtTheEndsOfTheRateTable()
        {
            using (Main main = new Main(Rows(1))) {
                Assert.False(main.chart.Can_Zoom_up);
                Assert.False(main.chart.Zoom_up());
                int downs = 0;
                while (main.chart.Zoom_down()) downs++;
                Assert.Equal(4, downs);
                Assert.Equal(0.2f, main.chart.ZoomValue);
                Assert.False(main.chart.Can_Zoom_down);
                Assert.True(main.chart.Can_Zoom_up);
                main.chart.Zoom_up();
                Assert.Equal(0.4f, main.chart.ZoomValue);
                Assert.True(main.chart.Can_Zoom_down);
            }
        }
    }
}
