/*
 * Drives the settings dialogs through the main window's menus with the User helpers. Each test
 * opens a saved document or starts the window, clicks a menu item, answers the modal dialog it
 * shows, and then checks the window's private fields or the saved file. Most tests run the same
 * edit twice: first cancelled, to show nothing changes, then confirmed. The column and resource
 * tests save the result back into the open document and reopen it. The option test restarts the
 * window to read the persisted settings and resets them afterward. Each test ends with Quit, so no
 * save question is left open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.Cmn;
using Jalvenor.List;
using Jalvenor.Properties;
using Xunit;
using static Jalvenor.Tests.User;

namespace Jalvenor.Tests
{
    // The View menu's column and resource dialogs, Tool > Option and Tool > Calendar, and Help >
    // About, as the main window opens them.
    public class SettingsTests
    {
        // Design planned Monday 1 to Friday 5 June 2026, with Ann; Ann and Bo in the first resource list.
        static FrmMain Opened()
        {
            // Bo is added to the list but assigned to no task, so the resource dialog shows two
            // entries while Design holds only Ann.
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            Task root = new Task();
            root.Childs.Add(NewTask("Design", new DateTime(2026, 6, 1), new DateTime(2026, 6, 5), Task.EMPTY_DATE, Task.EMPTY_DATE));
            root.Childs[0].Resources1.Add(res1.fromText("Ann"));
            res1.fromText("Bo");
            // Saved writes the tasks, both resource lists and the columns into one temporary file,
            // and Opened loads that file through File > Open.
            return User.Opened(Saved(root, Columns(), res1, new ResourceCollection(ColumnType.RESOURCE2)));
        }

        static Control Find(Form dlg, string name)
        {
            // The search goes into nested controls; if no control has the name, indexing [0]
            // throws, so the test fails here.
            return dlg.Controls.Find(name, true)[0];
        }

        static void Press(Form dlg, string button)
        {
            ((Button)Find(dlg, button)).PerformClick();
        }

        [Fact]
        public void ColumnSettingsHideRenameAndResizeOnOkOnly()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            // Index 2 is the Task column, after No and the check column in User.Columns.
            Column task = list.Columns[2];
            // The same edit runs in both passes, so any difference between them comes only from
            // Cancel versus OK.
            Action<Form> edit = dlg => {
                CheckedListBox box = (CheckedListBox)Find(dlg, "checkedListBox1");
                // Unchecking entry 2 hides the Task column, and selecting it points the text and
                // width boxes at that column.
                box.SetItemChecked(2, false);
                box.SelectedIndex = 2;
                Find(dlg, "txtText").Text = "Name";
                ((NumericUpDown)Find(dlg, "numWidth")).Value = 120;
            };
            Answering(() => Click(form, "columnToolStripMenuItem"), dlg => { edit(dlg); Press(dlg, "btnCancel"); });
            Assert.True(task.Disp);
            Assert.Equal("Task", task.Text);

            Answering(() => Click(form, "columnToolStripMenuItem"), dlg => { edit(dlg); Press(dlg, "btnOK"); });
            Assert.False(task.Disp);
            Assert.Equal("Name", task.Text);
            Assert.Equal(120, task.Width);
            // The splitter moves to the shown columns' width.
            Assert.Equal(list.colWidths, Field<SplitContainer>(form, "splitContainer1").SplitterDistance);
            // Saved into the document that holds columns already, they take the saved ones' place.
            string file = Field<string>(form, "m_filename");
            Assert.True(Column.Save(file, list.Columns));
            Quit(form);
            form = User.Opened(file);
            // Equal counts show the saved columns replaced the stored ones; appending the 10
            // columns would have given 20.
            Assert.Equal(list.Columns.Count, TaskList(form).Columns.Count);
            Assert.Equal("Name", TaskList(form).Columns[2].Text);
            Quit(form);
        }

        [Fact]
        public void TheResourceListRefusesADuplicateAndTakesADeletedResourceOffTheTasks()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            ResourceCollection res1 = Field<ResourceCollection>(form, "m_res_items1");
            // The items themselves are kept so that identity, not just text, can be checked after
            // each dialog.
            ResourceItem ann = res1[0], bo = res1[1];
            int count = 0;
            Answering(() => Click(form, "Res1ToolStripMenuItem"), dlg => {
                ColorListBox box = (ColorListBox)Find(dlg, "colorListBox1");
                // Ann is deleted and the dialog is cancelled, so the task must still hold the very
                // same Ann object.
                box.SelectedIndex = 0;
                Press(dlg, "btnDelete");
                Press(dlg, "btnCancel");
            });
            Assert.Same(ann, list.items[0].Resources1.Single());

            Answering(() => Click(form, "Res1ToolStripMenuItem"), dlg => {
                ColorListBox box = (ColorListBox)Find(dlg, "colorListBox1");
                box.SelectedIndex = 1;
                // Adding the padded name and updating Bo to it should each raise a message box,
                // answered by the two Reply(OK)s. Count 2 shows the Add did not grow the list.
                Find(dlg, "txtText").Text = " Ann ";
                Press(dlg, "btnAdd");
                Press(dlg, "btnUpdate");
                count = box.Items.Count;
                // The rename must change Bo in place: bo is later checked by reference.
                Find(dlg, "txtText").Text = "Bob";
                Press(dlg, "btnUpdate");
                box.SelectedIndex = 0;
                // Deleting Ann on OK also takes her off Design, which is why Design's Resources1
                // ends up empty.
                Press(dlg, "btnDelete");
                Find(dlg, "txtText").Text = "Cy";
                Press(dlg, "btnAdd");
                Press(dlg, "btnOK");
            }, Reply(DialogResult.OK), Reply(DialogResult.OK));

            Assert.Equal(2, count);
            Assert.Equal(new[] { bo }, res1.Cast<ResourceItem>().Take(1));
            Assert.Equal("Bob", bo.Text);
            Assert.Equal("Cy", res1[1].Text);
            Assert.Empty(list.items[0].Resources1);
            // Saved into the document that holds a list already, it takes the saved list's place.
            string file = Field<string>(form, "m_filename");
            // As with the columns, the saved list is checked on reopen to replace the stored one,
            // not to add to it.
            Assert.True(ResourceItem.Save(file, res1));
            Quit(form);
            form = User.Opened(file);
            Assert.Equal(new[] { "Bob", "Cy" }, Field<ResourceCollection>(form, "m_res_items1").Cast<ResourceItem>().Select(r => r.Text));
            Quit(form);
        }

        [Fact]
        public void OptionsChangedOnOkAreKeptForTheNextRun()
        {
            // Started again after a document was open, the window lists it among the recent files.
            Quit(Opened());
            FrmMain form = Opened();
            AppConf conf = Field<AppConf>(form, "m_appconf");
            // The current value is flipped rather than a fixed one set, so the test holds
            // whichever default the settings start with.
            bool wbs = conf.DispWbsNo;
            string caption = null;
            Action<Form> edit = dlg => {
                ((CheckBox)Find(dlg, "chkDispWbsNo")).Checked = !wbs;
                ComboBox type = (ComboBox)Find(dlg, "cmbTaskColorType");
                // The caption is read before selecting the entry, and index 1 is expected to map
                // to RESOURCE2.
                caption = (string)type.Items[1];
                type.SelectedIndex = 1;
                ((CheckBox)Find(dlg, "chkLabelDays")).Checked = true;
                // After Cancel the tagged entries must still be in the recent-files menu; the test
                // takes tagged drop-down items to be file entries.
                Press(dlg, "btnClearFiles");
            };
            Answering(() => Click(form, "optionToolStripMenuItem"), dlg => { edit(dlg); Press(dlg, "btnCancel"); });
            Assert.Equal(wbs, Field<AppConf>(form, "m_appconf").DispWbsNo);
            Assert.Contains(Field<ToolStripMenuItem>(form, "filelistToolStripMenuItem").DropDownItems.Cast<ToolStripItem>(), i => i.Tag != null);

            Answering(() => Click(form, "optionToolStripMenuItem"), dlg => { edit(dlg); Press(dlg, "btnOK"); });
            Assert.Equal("Roomを優先", caption);
            Assert.Equal(TaskColorType.RESOURCE2, Field<BarChartView>(form, "barChartView1").Task_Color_Type);
            // The No column width follows the WBS setting: 80 when it is shown, 40 when not, so
            // flipping from false gives 80.
            Assert.Equal(!wbs ? 80 : 40, TaskList(form).Columns.getColumn(ColumnType.NO).Width);
            Assert.DoesNotContain(Field<ToolStripMenuItem>(form, "filelistToolStripMenuItem").DropDownItems.Cast<ToolStripItem>(), i => i.Tag != null);
            Quit(form);

            // The next run reads the settings the last one saved.
            Settings.Default.Reload();
            form = Start();
            conf = Field<AppConf>(form, "m_appconf");
            Assert.Equal(!wbs, conf.DispWbsNo);
            Assert.Equal(TaskColorType.RESOURCE2, conf.Task_Color_Type);
            Assert.True((conf.TaskLabel & TaskLabelVal.DISP_DAYS) > 0);
            Assert.Empty(conf.Files);
            Quit(form);
            // Reset puts the stored settings back to their defaults, so these changes do not carry
            // into later runs.
            Settings.Default.Reset();
        }

        [Fact]
        public void TheCalendarDialogPicksExportsAndImportsHolidays()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            // The same file receives the export and feeds the import, answered by the two FileName
            // replies; the final Reply(OK) answers one more box.
            string file = TempFile(".cal");
            DateTime picked = new DateTime(2026, 6, 3);
            int[] cells = new int[3];
            Answering(() => Click(form, "calendarToolStripMenuItem"), dlg => {
                CalendarView view = dlg.Controls.OfType<CalendarView>().Single();
                // The day is selected before Export so the file carries it, then All unselect
                // clears it. Import is then the only way back into the calendar.
                view.SelectedDateTimes.Add(picked);
                Press(dlg, "btnExport");
                Press(dlg, "btnAllUnSelect");
                // The arrow moves to tomorrow (Shift is up on the test's X display), Space picks it.
                Message right = Message.Create(view.Handle, 0x0100, (IntPtr)0x27, IntPtr.Zero);
                Assert.True(view.PreProcessMessage(ref right));
                Key(view, Keys.Space);
                Assert.Equal(new[] { DateTime.Today.AddDays(1) }, view.SelectedDateTimes);
                // A day of the third week clicked, an arrow, then All unselect before the arrow's paint:
                // the day's cell on the screen loses its sunken border. Then arrows faster than the
                // paints: the paint draws the current day (column 6, row 4), and the whole grid (its
                // last cell) once the last of three moves down reaches the next month.
                int w = view.Width / 7, h = view.Height / 8;
                // The click lands at the middle of cell column 3, row 4.
                Mouse(view, "OnMouseDown", 3 * w + w / 2, 4 * h + h / 2);
                Assert.True(view.PreProcessMessage(ref right));
                Press(dlg, "btnAllUnSelect");
                using (Bitmap bmp = new Bitmap(view.Width, view.Height)) {
                    using (Graphics g = Graphics.FromImage(bmp)) {
                        // CopyFromScreen reads what is actually on the screen at this moment,
                        // before any paint the arrow queued.
                        g.CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, bmp.Size);
                    }
                    cells[0] = bmp.GetPixel(3 * w, 4 * h).ToArgb();
                }
                // Sends the key times with no paint in between, then renders the view and samples
                // one pixel just inside the cell's top-left corner.
                Func<int, int, int, int, int> painted = (key, times, x, y) => {
                    Message arrow = Message.Create(view.Handle, 0x0100, (IntPtr)key, IntPtr.Zero);
                    for (int i = 0; i < times; i++) {
                        view.PreProcessMessage(ref arrow);
                    }
                    using (Bitmap bmp = new Bitmap(view.Width, view.Height)) {
                        view.DrawToBitmap(bmp, new Rectangle(0, 0, view.Width, view.Height));
                        return bmp.GetPixel(x * w + 1, y * h + 1).ToArgb();
                    }
                };
                // After the click at column 3 and the earlier arrow at column 4, two more rights
                // reach column 6, row 4.
                cells[1] = painted(0x27, 2, 6, 4);
                // Three downs go from row 4 to row 7, the grid's last cell row.
                cells[2] = painted(0x28, 3, 6, 7);
                Press(dlg, "btnImport");
                Press(dlg, "btnOK");
            }, FileName(file), FileName(file), Reply(DialogResult.OK));
            Assert.Equal(new[] { Color.White.ToArgb(), Color.White.ToArgb(), Color.White.ToArgb() }, cells);

            // The document's calendar and the default one have the day; Design has one workday less.
            MyCalender calender = Field<MyCalender>(form, "m_calender");
            Assert.True(calender.IsHoliday(picked));
            MyCalender saved = new MyCalender();
            Assert.True(saved.load_default());
            Assert.True(saved.IsHoliday(picked));
            // Design's five workdays, 1 to 5 June, lose 3 June to the imported holiday, which
            // leaves 4.
            Assert.Equal(4, list.items[0].Days);
            Assert.True(calender.Changed);
            Quit(form);
        }

        [Fact]
        public void RecentFilesKeepTheLatestFirstWithoutDuplicatesUpToOpenFileCount()
        {
            FrmMain form = Start();
            AppConf conf = Field<AppConf>(form, "m_appconf");
            // Cleared first so recent files from earlier runs do not mix in.
            conf.Files.Clear();
            for (int i = 1; i <= 6; i++) {
                conf.add_file("/f" + i + ".jlv");
            }
            conf.add_file("/f3.jlv");
            // After six adds, the cap of five has dropped f1, leaving f6, f5, f4, f3, f2. Adding
            // f3 again moves it to the front instead of duplicating it.
            Assert.Equal(new[] { "/f3.jlv", "/f6.jlv", "/f5.jlv", "/f4.jlv", "/f2.jlv" }, conf.Files.Cast<string>());
            Quit(form);
        }

        [Fact]
        public void AboutShowsTheProgramsNameAndVersion()
        {
            FrmMain form = Start();
            string name = null;
            Answering(() => Click(form, "aboutToollStripMenuItem"), dlg => {
                name = Field<Label>(dlg, "lblName").Text;
                Press(dlg, "btnClose");
            });
            // The expected form is the name, a space, then three dot-separated numbers.
            Assert.Matches(@"^Jalvenor [0-9]+\.[0-9]+\.[0-9]+$", name);
            Quit(form);
        }
    }
}
