using System;
using System.Drawing;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.List;
using Xunit;
using static Jalvenor.Tests.User;

namespace Jalvenor.Tests
{
    // The bar chart beside the task list in the main window: dragging, clicking and double
    // clicking bars, the View menu's moves and zoom, and scrolling.
    public class ChartTests
    {
        // Row i: Task i planned 2-6 March 2026 and done 3-5 March, then a week later per row.
        // View > First task shows 1 March at the left edge.
        static FrmMain Opened(int rows, ResourceCollection res1 = null, ResourceCollection res2 = null)
        {
            Task root = new Task();
            for (int i = 0; i < rows; i++) {
                DateTime monday = new DateTime(2026, 3, 2).AddDays(7 * i);
                root.Childs.Add(NewTask("Task " + i, monday, monday.AddDays(4), monday.AddDays(1), monday.AddDays(3)));
            }
            res1 = res1 ?? new ResourceCollection(ColumnType.RESOURCE1);
            res2 = res2 ?? new ResourceCollection(ColumnType.RESOURCE2);
            if (res1.Count > 0) {
                root.Childs[0].Resources1.Add(res1[0]);
                root.Childs[0].Resources2.Add(res2[0]);
            }
            FrmMain form = User.Opened(Saved(root, Columns(), res1, res2));
            Click(form, "toFirstToolStripMenuItem");
            Chart(form).Refresh();
            return form;
        }

        static BarChartView Chart(FrmMain form)
        {
            return Field<BarChartView>(form, "barChartView1");
        }

        // The middle of a day's column, and of a row's plan bar (upper half) and actual bar (lower).
        static int X(BarChartView chart, DateTime day)
        {
            int w = Field<int>(chart, "m_item_width_tmp");
            return (day - chart.get_left_date()).Days * w + w / 2;
        }

        static int PlanY(BarChartView chart, int row)
        {
            int h = chart.item_height;
            return 2 * h + row * h + 2 + (h - 6) / 4;
        }

        static int ActualY(BarChartView chart, int row)
        {
            int h = chart.item_height;
            return 2 * h + row * h + 4 + (h - 6) / 2 + (h - 6) / 4;
        }

        static string Dates(DateTime from, DateTime to)
        {
            return string.Format("{0} - {1}", from.ToShortDateString(), to.ToShortDateString());
        }

        [Fact]
        public void DraggingABarMovesTheTaskShowingItsDatesMeanwhile()
        {
            FrmMain form = Opened(2);
            TreeListView list = TaskList(form);
            BarChartView chart = Chart(form);
            Item item = list.items[1];
            int x = X(chart, new DateTime(2026, 3, 11)), y = ActualY(chart, 1);

            // A click selects the bar's task; pressed again, the bar is dragged three days on.
            Mouse(chart, "OnMouseDown", x, y);
            Assert.Same(item, list.CurrentItem);
            Mouse(chart, "OnMouseDown", x, y);
            Form info = form.OwnedForms[0];
            Assert.True(info.Visible);
            Assert.Equal(Dates(item.from, item.to), info.Controls[0].Text);
            int w = Field<int>(chart, "m_item_width_tmp");
            Mouse(chart, "OnMouseMove", x + 3 * w + 2, y);
            Assert.Equal(Dates(new DateTime(2026, 3, 13), new DateTime(2026, 3, 15)), info.Controls[0].Text);
            Mouse(chart, "OnMouseUp", x + 3 * w + 2, y);

            // The dates window is gone and the keyboard is the chart's again.
            Assert.False(info.Visible);
            Assert.True(chart.Focused);
            Assert.Equal(new DateTime(2026, 3, 13), item.from);
            Assert.Equal(new DateTime(2026, 3, 15), item.to);
            Assert.Equal(new DateTime(2026, 3, 9), item.plan_from);
            Assert.True(list.Changed);

            // Stretched at its right end, the plan bar of the first task ends two days later.
            chart.Refresh();
            int right = X(chart, new DateTime(2026, 3, 6)) + w / 2;
            Mouse(chart, "OnMouseDown", X(chart, new DateTime(2026, 3, 4)), PlanY(chart, 0));
            Drag(chart, right - 2, PlanY(chart, 0), right + 2 * w, PlanY(chart, 0));
            Assert.Equal(new DateTime(2026, 3, 2), list.items[0].plan_from);
            Assert.Equal(new DateTime(2026, 3, 8), list.items[0].plan_to);
            Quit(form);
        }

        [Fact]
        public void ADoubleClickOnTheSelectedBarOpensTheTasksProperties()
        {
            FrmMain form = Opened(2);
            BarChartView chart = Chart(form);
            int x = X(chart, new DateTime(2026, 3, 4)), y = ActualY(chart, 0);
            string text = null;
            Mouse(chart, "OnMouseDown", x, y);
            Answering(() => {
                Mouse(chart, "OnMouseDown", x, y, MouseButtons.Left, 2);
                Mouse(chart, "OnMouseDoubleClick", x, y, MouseButtons.Left, 2);
            }, dlg => {
                text = Field<TextBox>(dlg, "txtText").Text;
                Field<Button>(dlg, "btnCancel").PerformClick();
            });
            Mouse(chart, "OnMouseUp", x, y, MouseButtons.Left, 2);

            Assert.Equal("Task 0", text);
            Assert.False(form.OwnedForms[0].Visible);
            Assert.Equal(new DateTime(2026, 3, 3), TaskList(form).items[0].from);
            Quit(form);
        }

        [Fact]
        public void TheViewMenuMovesTheChartToTasksAndZooms()
        {
            FrmMain form = Opened(3);
            TreeListView list = TaskList(form);
            BarChartView chart = Chart(form);

            // A day before the first and the last date; the current task's actual start.
            Assert.Equal(new DateTime(2026, 3, 1), chart.get_left_date());
            Click(form, "toLastToolStripMenuItem");
            Assert.Equal(new DateTime(2026, 3, 19), chart.get_left_date());
            list.select_item(list.items[1]);
            Click(form, "syncToolStripMenuItem");
            Assert.Equal(new DateTime(2026, 3, 10), chart.get_left_date());

            // From 1 down to 0.2 in four steps, and no further; the zoom is kept in the settings.
            Assert.False(chart.Can_Zoom_up);
            for (int i = 0; i < 5; i++) {
                Click(form, "zoomdownToolStripMenuItem");
            }
            Assert.Equal(0.2f, chart.ZoomValue);
            Assert.False(Field<ToolStripButton>(form, "toolStripButton11").Enabled);
            Click(form, "zoomupToolStripMenuItem");
            Assert.Equal(0.4f, Field<AppConf>(form, "m_appconf").ZoomValue);
            Assert.True(Field<ToolStripButton>(form, "toolStripButton11").Enabled);
            Quit(form);
        }

        [Fact]
        public void ScrollingMovesTheListsRowsAndTheChartsBarsTogether()
        {
            FrmMain form = Opened(20);
            TreeListView list = TaskList(form);
            BarChartView chart = Chart(form);

            Field<VScrollBar>(form, "vScrollBar1").Value = 3;
            Assert.Equal(3, list.top_pos);
            // A notch of the wheel down is three rows.
            Raise(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            Assert.Equal(6, list.top_pos);
            HScrollBar hbar = Field<HScrollBar>(form, "hScrollBar1");
            hbar.Value = hbar.Value + 14;
            Assert.Equal(new DateTime(2026, 3, 15), chart.get_left_date());

            // Row 6 (13-15 April) is now the top row of the chart too.
            chart.Refresh();
            Mouse(chart, "OnMouseDown", X(chart, new DateTime(2026, 4, 14)), ActualY(chart, 0));
            Assert.Same(list.items[6], list.CurrentItem);
            Quit(form);
        }

        [Fact]
        public void TheChartShadesTheCalendarsHolidaysAndColoursBarsByResource()
        {
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            res1.fromText("A").Color = Color.Green;
            ResourceCollection res2 = new ResourceCollection(ColumnType.RESOURCE2);
            res2.fromText("B").Color = Color.Orange;
            FrmMain form = Opened(1, res1, res2);
            BarChartView chart = Chart(form);
            AppConf conf = Field<AppConf>(form, "m_appconf");
            Field<MyCalender>(form, "m_calender").addHoliday(new DateTime(2026, 3, 10));

            foreach (TaskColorType type in new[] { TaskColorType.RESOURCE1, TaskColorType.RESOURCE2 }) {
                chart.Task_Color_Type = type;
                using (Bitmap bmp = new Bitmap(chart.Width, chart.Height)) {
                    chart.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                    // Saturday 7 March and the holiday are shaded below the header, Monday 9 March is not.
                    Assert.Equal(conf.WeekEnd_Color.ToArgb(), bmp.GetPixel(X(chart, new DateTime(2026, 3, 7)), bmp.Height - 5).ToArgb());
                    Assert.Equal(conf.WeekEnd_Color.ToArgb(), bmp.GetPixel(X(chart, new DateTime(2026, 3, 10)), bmp.Height - 5).ToArgb());
                    Assert.Equal(conf.Back_Color.ToArgb(), bmp.GetPixel(X(chart, new DateTime(2026, 3, 9)), bmp.Height - 5).ToArgb());
                    // The actual bar (3-5 March) in its resource's colour.
                    Color bar = type == TaskColorType.RESOURCE1 ? Color.Green : Color.Orange;
                    Assert.Equal(bar.ToArgb(), bmp.GetPixel(X(chart, new DateTime(2026, 3, 4)), ActualY(chart, 0)).ToArgb());
                }
            }
            Quit(form);
        }
    }
}
