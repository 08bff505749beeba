using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Jalvenor.List;
using Xunit;

namespace Jalvenor.Tests
{
    // Typing into cells, the clipboard, search and print, as FrmMain drives the list.
    public class TreeListEditTests
    {
        class UserList : TreeListView
        {
            public void ClickAt(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
            public void Press(char c) { OnKeyPress(new KeyPressEventArgs(c)); }
            // The edit box is a child of the list only while a cell is edited.
            public TextBox Box { get { return Controls.OfType<TextBox>().SingleOrDefault(); } }
        }

        // Columns: No 30, Task 200, Plan from 80, Number1 60 (scale 1). Rows 20 under a 40 header.
        const int H = 20, TEXT_X = 150, PLAN_X = 270, NUMBER_X = 340;
        static int RowY(int dispIndex) { return 2 * H + dispIndex * H + H / 2; }

        // Design (Draw, Check), Build; Draw has resource "Ann".
        static UserList Loaded(ResourceCollection res1)
        {
            Task root = new Task();
            Task design = new Task("Design");
            Task draw = new Task("Draw");
            draw.Resources1.Add(res1.fromText("Ann"));
            design.Childs.Add(draw);
            design.Childs.Add(new Task("Check"));
            root.Childs.Add(design);
            root.Childs.Add(new Task("Build"));

            Form form = new Form();
            form.ClientSize = new Size(400, 12 * H);
            UserList list = new UserList();
            list.Dock = DockStyle.Fill;
            form.Controls.Add(list);
            list.Item_Height = H;
            list.init();
            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("No", 30, ColumnType.NO));
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            cols.Add(new Column("Plan from", 80, ColumnType.PLAN_FROM));
            Column number = new Column("Number1", 60, ColumnType.NUMBER1);
            number.Scale = 1;
            cols.Add(number);
            list.load(root, cols, new MyCalender());
            form.Show();
            return list;
        }

        // Enter or Esc in the edit box, as the user presses them.
        static void BoxKey(TextBox box, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { new KeyEventArgs(key) });
        }

        static void Type(UserList list, string text, Keys end)
        {
            TextBox box = list.Box;
            box.Text = text;
            BoxKey(box, end);
            Assert.Null(list.Box);
        }

        [Fact]
        public void TypingIntoCellsEnablesAndRenumbersTheRow()
        {
            UserList list = Loaded(new ResourceCollection(ColumnType.RESOURCE1));
            ItemCollection items = list.items;
            int updates = 0;
            list.OnListUpdated += (s, e) => updates++;

            list.ClickAt(TEXT_X, RowY(4));
            Assert.Null(list.Box);
            list.ClickAt(TEXT_X, RowY(4));
            Assert.NotNull(list.Box);
            Type(list, "Ship", Keys.Enter);
            Item ship = items[4];
            Assert.True(ship.Enabled);
            Assert.Equal("Ship", ship.Text);
            Assert.Equal("3", ship.WbsNo);
            Assert.Equal(5, ship.No);
            Assert.True(list.Changed);
            Assert.NotEqual(0, updates);

            list.ClickAt(PLAN_X, RowY(4));
            Type(list, "2026/13/40", Keys.Enter);
            Assert.True(Task.IsEmptyDate(ship.plan_from));
            list.ClickAt(PLAN_X, RowY(4));
            Type(list, "2026/4/1", Keys.Enter);
            Assert.Equal(new DateTime(2026, 4, 1), ship.plan_from);

            list.ClickAt(NUMBER_X, RowY(4));
            Type(list, "1.2a", Keys.Enter);
            Assert.Equal(0m, ship.Number1);
            list.ClickAt(NUMBER_X, RowY(4));
            Assert.Equal("0.0", list.Box.Text);
            Type(list, "1.2", Keys.Enter);
            Assert.Equal(1.2m, ship.Number1);

            // Typing starts the edit in the clicked column (a letter is no date); Esc drops it.
            list.ClickAt(PLAN_X, RowY(5));
            list.Press('x');
            Assert.Null(list.Box);
            list.Press('2');
            Assert.Equal("2", list.Box.Text);
            BoxKey(list.Box, Keys.Escape);
            Assert.False(items[5].Enabled);
            list.FindForm().Close();
        }

        // Shift+click on item (the test cannot hold Shift down).
        static void Extend(TreeListView list, Item item)
        {
            typeof(TreeListView).GetMethod("select", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { item, Keys.Shift });
        }

        [Fact]
        public void CopyThenPastePutsTheSameTasksAndDepthsAtTheCurrentRow()
        {
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            ResourceCollection res2 = new ResourceCollection(ColumnType.RESOURCE2);
            UserList list = Loaded(res1);
            ItemCollection items = list.items;
            Item design = items[0], draw = items[1], check = items[2], build = items[3];

            list.select_item(design);
            Assert.False(list.Cut());
            Extend(list, check);
            Assert.True(list.Copy());
            Assert.True(list.IsPastData());

            list.select_item(build);
            Assert.True(list.Past(res1, res2));
            Assert.Equal(new[] { "Design", "Draw", "Check", "Design", "Draw", "Check", "Build" },
                items.Cast<Item>().Take(7).Select(i => i.Text));
            Assert.Equal(new[] { 0, 1, 1, 0, 1, 1, 0 }, items.Cast<Item>().Take(7).Select(i => i.Depth));
            Assert.Equal("2.1", items[4].WbsNo);
            Assert.NotEqual(draw.Id, items[4].Id);
            Assert.Same(res1[0], items[4].Resources1.Single());
            Assert.Single(res1);
            Assert.Same(items[3], list.CurrentItem);
            Assert.True(list.Changed);

            // Pasted under Draw (depth 1) the rows keep their depths relative to it.
            list.select_item(draw);
            Assert.True(list.Past(res1, res2));
            Assert.Equal(new[] { 0, 1, 2, 2, 1, 1 }, items.Cast<Item>().Take(6).Select(i => i.Depth));

            // Cut takes a leaf away and pastes it back at the top.
            list.select_item(build);
            Assert.True(list.Cut());
            Assert.DoesNotContain(build, items.Cast<Item>());
            list.select_item(items[0]);
            Assert.True(list.Past(res1, res2));
            Assert.Equal("Build", items[0].Text);
            Assert.Equal(0, items[0].Depth);
            list.FindForm().Close();
        }

        [Fact]
        public void SearchFindsADisplayedTaskByItsText()
        {
            UserList list = Loaded(new ResourceCollection(ColumnType.RESOURCE1));
            ItemCollection items = list.items;
            items[0].Expand(true);

            foreach (string text in new[] { "Draw", "Build" }) {
                FrmSearch dlg = new FrmSearch();
                dlg.Shown += (s, e) => {
                    dlg.Controls.OfType<TextBox>().Single().Text = text;
                    ((Button)dlg.AcceptButton).PerformClick();
                    dlg.Close();
                };
                dlg.ShowDialog(null, list, list.Columns, items);
                // Draw is hidden under the folded Design, so the current row stays.
                Assert.Same(items[text == "Draw" ? 0 : 3], list.CurrentItem);
            }
            list.FindForm().Close();
        }

        [Fact]
        public void PrintPagesTheEnabledDisplayedRows()
        {
            UserList list = Loaded(new ResourceCollection(ColumnType.RESOURCE1));
            // Three rows a page under the two header rows: the last of the four tasks is alone on
            // page 2 (the grid line under its row, none under the next); folded, three fit one page.
            Assert.Equal(2, list.get_print_page_count(5 * H, H));
            using (Bitmap bmp = new Bitmap(400, 200))
            using (Graphics g = Graphics.FromImage(bmp)) {
                list.print(g, new Rectangle(0, 0, 400, 5 * H), list.Font, 10, H, 1, 1);
                Assert.Equal(Color.LightGray.ToArgb(), bmp.GetPixel(5, 3 * H - 1).ToArgb());
                Assert.Equal(0, bmp.GetPixel(5, 4 * H - 1).A);
            }
            list.items[0].Expand(true);
            Assert.Equal(1, list.get_print_page_count(5 * H, H));
            list.FindForm().Close();
        }
    }
}
