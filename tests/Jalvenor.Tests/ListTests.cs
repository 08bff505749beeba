using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalvenor.List;
using Xunit;
using static Jalvenor.Tests.User;

namespace Jalvenor.Tests
{
    // The task list in the main window: typing into cells, the Edit menu's tree edits and
    // clipboard, search and the row's popup menu.
    public class ListTests
    {
        // The columns of User.Columns: Task, Plan from and Number1.
        const int TEXT_X = 150, PLAN_X = 300, NUMBER_X = 620;

        // Design (Draw, Check), Build; Draw has Ann in the first resource list.
        static FrmMain Opened()
        {
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            Task root = new Task();
            Task design = new Task("Design");
            Task draw = new Task("Draw");
            draw.Resources1.Add(res1.fromText("Ann"));
            design.Childs.Add(draw);
            design.Childs.Add(new Task("Check"));
            root.Childs.Add(design);
            root.Childs.Add(new Task("Build"));
            return User.Opened(Saved(root, Columns(), res1, new ResourceCollection(ColumnType.RESOURCE2)));
        }

        static void ClickAt(TreeListView list, int x, int row)
        {
            Mouse(list, "OnMouseDown", x, RowY(list, row));
        }

        // The edit box is a child of the list only while a cell is edited; Enter or Esc ends it.
        static TextBox Box(TreeListView list)
        {
            return list.Controls.OfType<TextBox>().SingleOrDefault();
        }

        static void Type(TreeListView list, string text, Keys end)
        {
            Box(list).Text = text;
            Key(Box(list), end);
            Assert.Null(Box(list));
        }

        [Fact]
        public void TypingIntoCellsEnablesTheRowAndRefusesWhatIsNoDate()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);

            // The empty row under the tasks: a click makes it current, a second one edits it.
            ClickAt(list, TEXT_X, 4);
            Assert.Null(Box(list));
            ClickAt(list, TEXT_X, 4);
            Type(list, "Ship", Keys.Enter);
            Item ship = list.items[4];
            Assert.True(ship.Enabled);
            Assert.Equal("3", ship.WbsNo);
            Assert.Equal(5, ship.No);
            Assert.True(list.Changed);

            ClickAt(list, PLAN_X, 4);
            Type(list, "2026/13/40", Keys.Enter);
            Assert.True(Task.IsEmptyDate(ship.plan_from));
            ClickAt(list, PLAN_X, 4);
            Type(list, "2026/4/1", Keys.Enter);
            Assert.Equal(new DateTime(2026, 4, 1), ship.plan_from);
            ClickAt(list, NUMBER_X, 4);
            Type(list, "1.2", Keys.Enter);
            ClickAt(list, NUMBER_X, 4);
            Assert.Equal("1.2", Box(list).Text);
            Key(Box(list), Keys.Escape);

            // Typing starts the edit in the clicked column (a letter is no date); Esc drops it.
            ClickAt(list, PLAN_X, 5);
            Raise(list, "OnKeyPress", new KeyPressEventArgs('x'));
            Assert.Null(Box(list));
            Raise(list, "OnKeyPress", new KeyPressEventArgs('2'));
            Assert.Equal("2", Box(list).Text);
            Key(Box(list), Keys.Escape);
            Assert.False(list.items[5].Enabled);
            Quit(form);
        }

        [Fact]
        public void TheCheckBoxArrowKeysHeaderBorderAndADoubleClickActOnTheList()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            ItemCollection items = list.items;

            // Checked, Check is done and Design half done.
            ClickAt(list, 45, 2);
            Assert.Equal(100, items[2].progress);
            Assert.Equal(50, items[0].progress);
            Assert.True(list.Changed);
            Key(list, Keys.Up);
            Assert.Same(items[1], list.CurrentItem);
            Key(list, Keys.Down);
            Assert.Same(items[2], list.CurrentItem);

            string text = null;
            Answering(() => Mouse(list, "OnMouseDoubleClick", TEXT_X, RowY(list, 3), MouseButtons.Left, 2), dlg => {
                text = Field<TextBox>(dlg, "txtText").Text;
                Field<Button>(dlg, "btnCancel").PerformClick();
            });
            Assert.Equal("Build", text);

            // The No column's right border dragged 20 further; not when widths are fixed.
            Drag(list, 30, 10, 50, 10);
            Assert.Equal(50, list.Columns[0].Width);
            list.ColumnWidthFixed = true;
            Drag(list, 50, 10, 70, 10);
            Assert.Equal(50, list.Columns[0].Width);
            Quit(form);
        }

        [Fact]
        public void EditMenuInsertsDeletesIndentsAndFoldsAsTheRowAllows()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            ItemCollection items = list.items;
            Item design = items[0], check = items[2], build = items[3];

            // A parent is no leaf to delete, the first row has no row to go under: the toolbar follows.
            ClickAt(list, TEXT_X, 0);
            Assert.False(Field<ToolStripButton>(form, "toolStripButton14").Enabled);
            Assert.False(Field<ToolStripButton>(form, "toolStripButton5").Enabled);
            Click(form, "deleteToolStripMenuItem");
            Click(form, "outdentToolStripMenuItem");
            Assert.False(list.Changed);

            ClickAt(list, TEXT_X, 3);
            Assert.True(Field<ToolStripButton>(form, "toolStripButton5").Enabled);
            Key(list, Keys.Tab);
            Assert.Equal("1.3", build.WbsNo);
            Click(form, "outdentToolStripMenuItem");
            Assert.Equal("2", build.WbsNo);
            Assert.True(list.Changed);

            ClickAt(list, TEXT_X, 2);
            Click(form, "insertToolStripMenuItem");
            Assert.False(items[2].Enabled);
            Assert.Same(items[2], list.CurrentItem);
            Click(form, "deleteToolStripMenuItem");
            Assert.Same(check, items[2]);

            // Check goes under Draw, then back out.
            ClickAt(list, TEXT_X, 2);
            Click(form, "indentToolStripMenuItem");
            Assert.Equal("1.1.1", check.WbsNo);
            Click(form, "outdent1ToolStripMenuItem");
            Assert.Equal("1.2", check.WbsNo);

            // The box folds Design: its rows are hidden and the list counts two rows fewer.
            int count = items.DispCount;
            Mouse(list, "OnMouseDown", 60 + Field<int>(list, "m_item_height") / 2, RowY(list, 0));
            Assert.True(design.Expanded);
            Assert.Equal(count - 2, items.DispCount);
            Assert.Same(build, items.DispItem(1));
            Quit(form);
        }

        [Fact]
        public void CopyPastesTheRowsAsTheyWereCopied()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            ItemCollection items = list.items;
            Item design = items[0], draw = items[1], check = items[2], build = items[3];
            ResourceCollection res1 = Field<ResourceCollection>(form, "m_res_items1");

            ClickAt(list, TEXT_X, 0);
            Click(form, "cutToolStripMenuItem");
            Assert.Same(design, items[0]);
            Extend(list, check);
            Click(form, "copyToolStripMenuItem");
            // Renamed after the copy, and pasted above Build.
            ClickAt(list, TEXT_X, 0);
            ClickAt(list, TEXT_X, 0);
            Type(list, "Plan", Keys.Enter);
            ClickAt(list, TEXT_X, 3);
            Click(form, "pasteToolStripMenuItem");
            Assert.Equal(new[] { "Plan", "Draw", "Check", "Design", "Draw", "Check", "Build" },
                items.Cast<Item>().Take(7).Select(i => i.Text));
            Assert.Equal(new[] { 0, 1, 1, 0, 1, 1, 0 }, items.Cast<Item>().Take(7).Select(i => i.Depth));
            Assert.Equal("2.1", items[4].WbsNo);
            Assert.NotEqual(draw.Id, items[4].Id);
            Assert.Same(res1[0], items[4].Resources1.Single());
            Assert.Same(items[3], list.CurrentItem);

            // Pasted under Draw (depth 1) the rows keep their depths relative to it.
            ClickAt(list, TEXT_X, 1);
            Click(form, "pasteToolStripMenuItem");
            Assert.Equal(new[] { 0, 1, 2, 2, 1, 1 }, items.Cast<Item>().Take(6).Select(i => i.Depth));

            // Cut takes a leaf away and pastes it back at the top.
            list.select_item(build);
            Click(form, "cutToolStripMenuItem");
            Assert.DoesNotContain(build, items.Cast<Item>());
            ClickAt(list, TEXT_X, 0);
            Click(form, "pasteToolStripMenuItem");
            Assert.Equal("Build", items[0].Text);
            Assert.Equal(0, items[0].Depth);
            Quit(form);
        }

        // Alpha (Beta, Gamma), Delta (Iota), Zeta with Delta folded.
        [Fact]
        public void AFoldedParentTakesItsHiddenRowsAlong()
        {
            Task root = new Task();
            foreach (string text in new[] { "Alpha", "Delta", "Zeta" }) {
                root.Childs.Add(new Task(text));
            }
            root.Childs[0].Childs.Add(new Task("Beta"));
            root.Childs[0].Childs.Add(new Task("Gamma"));
            root.Childs[1].Childs.Add(new Task("Iota"));
            FrmMain form = User.Opened(Saved(root, Columns(), new ResourceCollection(ColumnType.RESOURCE1), new ResourceCollection(ColumnType.RESOURCE2)));
            TreeListView list = TaskList(form);
            ItemCollection items = list.items;
            Item delta = items[3], iota = items[4], zeta = items[5];
            delta.Expand(true);

            // Delta and Zeta indented under Alpha, then out again: Iota stays Delta's child.
            list.select_item(delta);
            Extend(list, zeta);
            Key(list, Keys.Tab);
            Assert.Equal(new[] { 1, 2, 1 }, new[] { delta.Depth, iota.Depth, zeta.Depth });
            Key(list, Keys.Tab | Keys.Shift);
            Assert.Equal(new[] { 0, 1, 0 }, new[] { delta.Depth, iota.Depth, zeta.Depth });

            // Copied and cut, Delta brings Iota: pasted above Zeta, and gone from its place.
            list.select_item(delta);
            Click(form, "copyToolStripMenuItem");
            list.select_item(zeta);
            Click(form, "pasteToolStripMenuItem");
            list.select_item(delta);
            Click(form, "cutToolStripMenuItem");
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma", "Delta", "Iota", "Zeta" },
                items.Cast<Item>().Take(6).Select(i => i.Text));
            Assert.Equal(1, items[4].Depth);
            Quit(form);
        }

        [Fact]
        public void SearchFindsADisplayedTaskByItsText()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            list.items[0].Expand(true);

            foreach (string text in new[] { "Draw", "Build" }) {
                Answering(() => Click(form, "searchToolStripMenuItem"), f => {
                    f.Controls.OfType<TextBox>().Single().Text = text;
                    ((Button)f.AcceptButton).PerformClick();
                    f.Close();
                });
                // Draw is hidden under the folded Design, so the current row stays.
                Assert.Same(list.items[text == "Draw" ? 0 : 3], list.CurrentItem);
            }
            // With the task column hidden no column is chosen, and a search finds nothing.
            list.Columns.getColumn(ColumnType.TEXT).Disp = false;
            bool searched = false;
            Answering(() => Click(form, "searchToolStripMenuItem"), f => {
                try { ((Button)f.AcceptButton).PerformClick(); searched = true; } finally { f.Close(); }
            });
            Assert.True(searched);
            Assert.Same(list.items[3], list.CurrentItem);
            Quit(form);
        }

        [Fact]
        public void PrintPagesTheEnabledDisplayedRows()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            const int H = 20;
            // Three rows a page under the two header rows: the last of the four tasks is alone on
            // page 2 (the grid line under its row, none under the next); folded, three fit one page.
            Assert.Equal(2, list.get_print_page_count(5 * H, H));
            using (Bitmap bmp = new Bitmap(400, 200))
            using (Graphics g = Graphics.FromImage(bmp)) {
                list.print(g, new Rectangle(0, 0, 400, 5 * H), list.Font, 10, H, 1, 1);
                Assert.Equal(Field<AppConf>(form, "m_appconf").TreeList_Grid_Line_Color.ToArgb(), bmp.GetPixel(5, 3 * H - 1).ToArgb());
                Assert.Equal(0, bmp.GetPixel(5, 4 * H - 1).A);
            }
            list.items[0].Expand(true);
            Assert.Equal(1, list.get_print_page_count(5 * H, H));
            Quit(form);
        }

        [Fact]
        public void ThePopupMenuOffersWhatTheRowAllows()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);

            string[] offered = Popup(form, RowY(list, 3), Properties.Resources.MID_INDENT);
            Assert.Equal("1.3", list.items[3].WbsNo);
            Assert.Contains(Properties.Resources.MID_DELETE, offered);
            offered = Popup(form, RowY(list, 0), Properties.Resources.MID_INSERT);
            Assert.DoesNotContain(Properties.Resources.MID_DELETE, offered);
            Assert.False(list.items[0].Enabled);
            Quit(form);
        }
    }
}
