using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvenor.List;
using Xunit;

namespace Jalvenor.Tests
{
    // The task list as FrmMain drives it: init, load, the tree edits, clicks and keys.
    public class TreeListViewTests
    {
        // Mouse and keys as the user gives them.
        class UserList : TreeListView
        {
            public void Mouse(MouseButtons button, int x, int y, int clicks = 1)
            {
                MouseEventArgs e = new MouseEventArgs(button, clicks, x, y, 0);
                if (clicks == 2) OnMouseDoubleClick(e); else OnMouseDown(e);
            }
            public void MoveAndUp(int x, int y)
            {
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
                OnMouseMove(e);
                OnMouseUp(e);
            }
            public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
        }

        // Rows are 20 high under a 40 high header; columns No 30, check 30, text 200.
        const int H = 20;
        static int RowY(int dispIndex) { return 2 * H + dispIndex * H + H / 2; }

        static Task NewTask(string text, int progress, DateTime plan_from, DateTime plan_to)
        {
            Task task = new Task(text);
            task.progress = progress;
            task.plan_from = plan_from;
            task.plan_to = plan_to;
            return task;
        }

        // Design (Draw, Check), Build
        static Task Tree()
        {
            Task root = new Task();
            Task design = NewTask("Design", 50, new DateTime(2026, 3, 2), new DateTime(2026, 3, 13));
            Task draw = NewTask("Draw", 40, new DateTime(2026, 3, 2), new DateTime(2026, 3, 6));
            draw.from = new DateTime(2026, 3, 3);
            draw.to = new DateTime(2026, 3, 5);
            design.from = draw.from;
            design.to = draw.to;
            draw.Number1 = 1.5m;
            design.Childs.Add(draw);
            design.Childs.Add(NewTask("Check", 60, new DateTime(2026, 3, 9), new DateTime(2026, 3, 13)));
            root.Childs.Add(design);
            root.Childs.Add(NewTask("Build", 0, new DateTime(2026, 3, 16), new DateTime(2026, 3, 20)));
            return root;
        }

        static UserList Loaded(Task root, List<EventArgs> events)
        {
            Form form = new Form();
            form.ClientSize = new System.Drawing.Size(400, 2 * H + 10 * H);
            UserList list = new UserList();
            list.Dock = DockStyle.Fill;
            form.Controls.Add(list);
            list.Item_Height = H;
            list.init();
            list.OnvScrollChange += (s, e) => { events.Add(e); list.changeVscrollPos(e.Position); };
            list.OnListUpdated += (s, e) => events.Add(e);
            list.OnItemSelected += (s, e) => events.Add(e);
            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("No", 30, ColumnType.NO));
            cols.Add(new Column("", 30, ColumnType.CHECKED, TextAlign.CENTER));
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            cols.Add(new Column("Days", 40, ColumnType.DAYS, TextAlign.CENTER, false));
            list.load(root, cols, new MyCalender());
            return list;
        }

        static T Last<T>(List<EventArgs> events) where T : EventArgs
        {
            for (int i = events.Count - 1; i >= 0; i--) {
                if (events[i] is T) return (T)events[i];
            }
            return null;
        }

        // The children, as the document saves them (the root itself is never saved).
        static void SameChilds(Task expected, Task actual)
        {
            Assert.Equal(expected.Childs.Count, actual.Childs.Count);
            for (int i = 0; i < expected.Childs.Count; i++) {
                Task e = expected.Childs[i], a = actual.Childs[i];
                Assert.Equal(new object[] { e.Text, e.Id, e.from, e.to, e.plan_from, e.plan_to, e.progress, e.Number1 },
                    new object[] { a.Text, a.Id, a.from, a.to, a.plan_from, a.plan_to, a.progress, a.Number1 });
                SameChilds(e, a);
            }
        }

        [Fact]
        public void LoadThenExportGivesTheTreeBack()
        {
            Task root = Tree();
            TreeListView list = Loaded(root, new List<EventArgs>());

            ItemCollection items = list.items;
            Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { items[0].Depth, items[1].Depth, items[2].Depth, items[3].Depth });
            Assert.Equal(104, items.Count);
            Assert.False(items[4].Enabled);
            Assert.Equal(5, items[1].Days);
            Assert.Same(items[0], list.CurrentItem);
            Assert.Equal(260, list.colWidths);
            Assert.False(list.Changed);

            Task back;
            Assert.True(list.export(out back));
            SameChilds(root, back);
        }

        [Fact]
        public void TreeEditsGoThroughTheRules()
        {
            List<EventArgs> events = new List<EventArgs>();
            TreeListView list = Loaded(Tree(), events);
            ItemCollection items = list.items;
            Item design = items[0], check = items[2], build = items[3];

            Assert.False(list.Indent(design));
            Assert.False(list.ItemDelete(design));
            Assert.False(list.Outdent(design));
            Assert.False(list.Changed);

            list.select_item(design);
            Assert.False(list.SelectedItemOutdent());
            events.Clear();
            list.select_item(build);
            Assert.True(list.SelectedItemIndent());
            Assert.Equal("1.3", build.WbsNo);
            Assert.True(list.Changed);
            Assert.NotNull(Last<ListUpdateEvtArgs>(events));
            Assert.NotEqual(0u, Last<ItemSelectedEvtArgs>(events).ItemAttribute & ItemAttribute.CAN_OUTDENT);
            Assert.True(list.Outdent(build));
            Assert.Equal("2", build.WbsNo);

            Assert.True(list.ItemInsert(check));
            Assert.False(items[2].Enabled);
            Assert.Same(items[2], list.CurrentItem);
            Assert.Equal(105, items.Count);

            Assert.True(list.ItemDelete(check));
            Assert.Equal(104, items.Count);
            Assert.Equal(items.Count, items.DispCount);
            Assert.Same(build, list.CurrentItem);
            Assert.Equal(104, Last<ScrollEventArgs>(events).Max);
        }

        [Fact]
        public void ClickingTheBoxFoldsAndTheScrollFollows()
        {
            Task root = Tree();
            Task build = root.Childs[1];
            build.Childs.Add(NewTask("Code", 0, Task.EMPTY_DATE, Task.EMPTY_DATE));
            build.Childs.Add(NewTask("Test", 0, Task.EMPTY_DATE, Task.EMPTY_DATE));
            List<EventArgs> events = new List<EventArgs>();
            UserList list = Loaded(root, events);
            ItemCollection items = list.items;

            list.changeVscrollPos(3);
            events.Clear();
            list.Mouse(MouseButtons.Left, 60 + H / 2, RowY(0));
            Assert.True(items[3].Expanded);
            Assert.False(items[4].Disp);
            Assert.Equal(104, items.DispCount);
            ScrollEventArgs scroll = Last<ScrollEventArgs>(events);
            Assert.Equal(104, scroll.Max);
            Assert.Equal(3, scroll.Position);
            Assert.Equal(10, scroll.RecCnt);
            Assert.NotNull(Last<ListUpdateEvtArgs>(events));
            Assert.False(list.Changed);
            Assert.Same(items[6], list.items.NextDispItem(list.draw_top_item));

            list.Mouse(MouseButtons.Left, 60 + H / 2, RowY(0));
            Assert.Equal(106, Last<ScrollEventArgs>(events).Max);
        }

        [Fact]
        public void ClicksAndKeysSelectRowsAndRaiseEvents()
        {
            List<EventArgs> events = new List<EventArgs>();
            UserList list = Loaded(Tree(), events);
            ItemCollection items = list.items;
            int indent = 0, outdent = 0;
            ItemEvtArgs property = null;
            ItemSelectedEvtArgs right = null;
            list.OnKeyDownIndent += (s, e) => indent++;
            list.OnKeyDownOutdent += (s, e) => outdent++;
            list.OnItemProperty += (s, e) => property = e;
            list.OnMouseRButtonClicked += (s, e) => right = e;

            list.Mouse(MouseButtons.Left, 150, RowY(1));
            Assert.Same(items[1], list.CurrentItem);
            Assert.Equal(new[] { items[1] }, list.SelectedItems);
            Assert.Equal(items.getAttribute(items[1]), Last<ItemSelectedEvtArgs>(events).ItemAttribute);

            list.Mouse(MouseButtons.Left, 45, RowY(2));
            Assert.Equal(100, items[2].progress);
            Assert.Equal(70, items[0].progress);
            Assert.True(list.Changed);

            list.Key(Keys.Up);
            Assert.Same(items[1], list.CurrentItem);
            list.Key(Keys.Tab);
            list.Key(Keys.Tab | Keys.Shift);
            Assert.Equal(1, indent);
            Assert.Equal(1, outdent);

            list.Mouse(MouseButtons.Right, 100, RowY(3));
            Assert.Same(items[3], right.Item);
            Assert.Equal(items.getAttribute(items[3]), right.ItemAttribute);
            Assert.Equal(RowY(3), right.Y);
            Assert.Same(items[3], list.CurrentItem);

            list.Mouse(MouseButtons.Left, 150, RowY(0), 2);
            Assert.Same(items[0], property.Item);
        }

        [Fact]
        public void ChartAndTaskCommandsUpdateTheRows()
        {
            List<EventArgs> events = new List<EventArgs>();
            TreeListView list = Loaded(Tree(), events);
            ItemCollection items = list.items;
            Item design = items[0], draw = items[1];

            list.UpdateItemPlan(draw, new DateTime(2026, 2, 23), new DateTime(2026, 2, 27));
            Assert.Equal(new DateTime(2026, 2, 23), design.plan_from);
            Assert.True(list.Changed);
            Assert.NotNull(Last<ListUpdateEvtArgs>(events));

            list.Item_Move_Period(design, 7, true, false, true);
            Assert.Equal(new DateTime(2026, 3, 2), draw.plan_from);

            list.Item_Plan_To_Actual(new[] { draw }, true, false);
            Assert.Equal(new DateTime(2026, 3, 6), draw.to);
            Assert.True(Task.IsEmptyDate(draw.plan_from));

            MyCalender cal = new MyCalender();
            list.load(Tree(), list.Columns, cal);
            cal.addHoliday(new DateTime(2026, 3, 4));
            list.UpdateCalendar();
            Assert.Equal(4, list.items[1].Days);
        }

        [Fact]
        public void DraggingAHeaderBorderWidensTheColumn()
        {
            UserList list = Loaded(Tree(), new List<EventArgs>());
            Form form = (Form)list.Parent;
            form.Show();
            list.Mouse(MouseButtons.Left, 30, 10);
            list.MoveAndUp(50, 10);
            Assert.Equal(50, list.Columns[0].Width);

            list.ColumnWidthFixed = true;
            list.Mouse(MouseButtons.Left, 50, 10);
            list.MoveAndUp(70, 10);
            Assert.Equal(50, list.Columns[0].Width);
            form.Close();
        }
    }
}
