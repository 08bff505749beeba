using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalvenor.List;
using Xunit;
using static Jalvenor.Tests.Private;

namespace Jalvenor.Tests
{
    // The main window as the program starts it, driven through its own menu handlers.
    public class FrmMainTests
    {
        // Settings and the default calendar go under a new folder, not the user's own.
        static FrmMainTests()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
        }

        static void Call(FrmMain form, string name, params object[] args)
        {
            typeof(FrmMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(form, args);
        }

        static FrmMain Shown()
        {
            FrmMain form = new FrmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        static void Close(FrmMain form)
        {
            Field<TreeListView>(form, "treeListView1").Changed = false;
            Field<MyCalender>(form, "m_calender").Changed = false;
            form.Close();
            form.Dispose();
        }

        [Fact]
        public void NewGivesEmptyRowsWithTheDefaultColumnsAndEnablesTheMenus()
        {
            FrmMain form = Shown();
            Assert.False(Field<ToolStripMenuItem>(form, "editToolStripMenuItem").Enabled);

            Field<ToolStripMenuItem>(form, "newToolStripMenuItem").PerformClick();

            TreeListView list = Field<TreeListView>(form, "treeListView1");
            Assert.Equal(100, list.items.Count);
            Assert.Equal(13, list.Columns.Count);
            Assert.Equal(ColumnType.TEXT, list.Columns[2].Type);
            Assert.True(Field<ToolStripMenuItem>(form, "editToolStripMenuItem").Enabled);
            Assert.True(Field<ToolStripMenuItem>(form, "taskToolStripMenuItem").Enabled);
            Close(form);
        }

        [Fact]
        public void SavedTaskOpensAgainWithItsCalendarBeside()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".jlv");
            string cal = Path.ChangeExtension(file, ".cal");
            FrmMain form = Shown();
            Field<ToolStripMenuItem>(form, "newToolStripMenuItem").PerformClick();
            TreeListView list = Field<TreeListView>(form, "treeListView1");
            Item row = list.items[0];
            row.updateitem = new Task("Design");
            row.updateitem.plan_from = new DateTime(2026, 12, 21);
            row.updateitem.plan_to = new DateTime(2026, 12, 25);
            Assert.True(list.UpdateItem(row));
            MyCalender calender = Field<MyCalender>(form, "m_calender");
            calender.addHoliday(new DateTime(2026, 12, 23));

            // A document that has a name is saved by saveDoc, the calendar beside it.
            typeof(FrmMain).GetField("m_filename", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, file);
            typeof(FrmMain).GetField("m_doc_status", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, DocStatus.LOADED);
            calender.Changed = true;
            Field<ToolStripMenuItem>(form, "saveToolStripMenuItem").PerformClick();
            Assert.False(list.Changed);
            Assert.True(File.Exists(cal));
            Close(form);

            form = Shown();
            Call(form, "openDoc", file);
            list = Field<TreeListView>(form, "treeListView1");
            Assert.Equal("Design", list.items[0].Text);
            Assert.Equal(new DateTime(2026, 12, 25), list.items[0].plan_to);
            Assert.True(Field<MyCalender>(form, "m_calender").IsHoliday(new DateTime(2026, 12, 23)));
            // The day count follows the document's calendar: 21, 22, 24 and 25 are workdays.
            Assert.Equal(4, list.items[0].Days);
            Close(form);
            File.Delete(file);
            File.Delete(cal);
        }
    }
}
