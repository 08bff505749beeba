using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalvenor.List;
using Xunit;

namespace Jalvenor.Tests
{
    // The main window as Program starts it, and the user's hands on it: its menu items and
    // buttons, the mouse and keys on its controls, and answers to the dialogs it opens.
    static class User
    {
        // Settings and the default calendar go under a new folder, not the user's own.
        static User()
        {
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
        }

        // The forms keep their controls and state in private fields, as the designer writes them.
        internal static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        internal static FrmMain Start()
        {
            FrmMain form = new FrmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        // File > Open, the file named in the file dialog.
        internal static FrmMain Opened(string file)
        {
            FrmMain form = Start();
            Answering(() => Click(form, "openToolStripMenuItem"), FileName(file));
            form.Refresh();
            return form;
        }

        // Closed without the save question.
        internal static void Quit(FrmMain form)
        {
            TaskList(form).Changed = false;
            Field<MyCalender>(form, "m_calender").Changed = false;
            form.Close();
            form.Dispose();
        }

        internal static TreeListView TaskList(FrmMain form)
        {
            return Field<TreeListView>(form, "treeListView1");
        }

        // The middle of a displayed row of the list.
        internal static int RowY(TreeListView list, int row)
        {
            int h = Field<int>(list, "m_item_height");
            return 2 * h + row * h + h / 2;
        }

        // Shift+click on a row of the list (the test cannot hold Shift down).
        internal static void Extend(TreeListView list, Item item)
        {
            typeof(TreeListView).GetMethod("select", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { item, Keys.Shift });
        }

        // A menu item, or a toolbar button: Mono's toolbar reports a click only from the mouse.
        internal static void Click(Form form, string name)
        {
            ToolStripItem item = Field<ToolStripItem>(form, name);
            if (!(item is ToolStripButton)) {
                item.PerformClick();
            }
            else if (item.Enabled) {
                Raise(item.Owner, "OnItemClicked", new ToolStripItemClickedEventArgs(item));
            }
        }

        // A control's own handler of a mouse or key event (OnMouseDown, OnKeyDown ...).
        internal static void Raise(Control c, string handler, EventArgs e)
        {
            c.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(c, new object[] { e });
        }

        internal static void Mouse(Control c, string handler, int x, int y, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            Raise(c, handler, new MouseEventArgs(button, clicks, x, y, 0));
        }

        // The left button pressed at (x, y), moved to (toX, toY) and let go there.
        internal static void Drag(Control c, int x, int y, int toX, int toY)
        {
            Mouse(c, "OnMouseDown", x, y);
            Mouse(c, "OnMouseMove", toX, toY);
            Mouse(c, "OnMouseUp", toX, toY);
        }

        internal static void Key(Control c, Keys key)
        {
            Raise(c, "OnKeyDown", new KeyEventArgs(key));
        }

        // Runs act; each form that opens modal meanwhile gets the next answer once it shows. The
        // answers run after the timer's tick, so an answer may open the next modal form itself.
        internal static void Answering(Action act, params Action<Form>[] answers)
        {
            HashSet<Form> answered = new HashSet<Form>();
            using (Timer timer = new Timer()) {
                timer.Interval = 50;
                timer.Tick += delegate {
                    foreach (Form f in Application.OpenForms) {
                        if (f.Modal && f.Visible && answered.Add(f)) {
                            Action<Form> answer = answered.Count <= answers.Length ? answers[answered.Count - 1] : Reply(DialogResult.Cancel);
                            f.BeginInvoke(answer, f);
                            break;
                        }
                    }
                };
                timer.Start();
                act();
            }
            Assert.Equal(answers.Length, answered.Count);
        }

        // The row's popup menu, opened by a right click at y: the item with that text is clicked,
        // then Escape closes the menu. Mono's menu loop runs no timers, so another thread asks.
        internal static string[] Popup(FrmMain form, int y, string text)
        {
            ContextMenu menu = Field<ContextMenu>(form, "m_popupmenu");
            List<string> texts = new List<string>();
            Action pick = delegate {
                foreach (MenuItem item in menu.MenuItems) {
                    texts.Add(item.Text);
                }
                menu.MenuItems[texts.IndexOf(text)].PerformClick();
                Message esc = Message.Create(IntPtr.Zero, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
                object tracker = typeof(Menu).GetProperty("Tracker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
                tracker.GetType().GetMethod("ProcessKeys").Invoke(tracker, new object[] { esc, Keys.Escape });
            };
            new System.Threading.Thread(() => { System.Threading.Thread.Sleep(200); form.BeginInvoke(pick); }).Start();
            Mouse(TaskList(form), "OnMouseDown", 100, y, MouseButtons.Right);
            return texts.ToArray();
        }

        // A message box answered, or a dialog closed with that result.
        internal static Action<Form> Reply(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        // Mono's file dialog: the name typed into its editable box, then Open or Save.
        internal static Action<Form> FileName(string file)
        {
            return f => {
                foreach (Control c in f.Controls) {
                    ComboBox box = c as ComboBox;
                    if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown) {
                        box.Text = file;
                    }
                }
                f.AcceptButton.PerformClick();
            };
        }

        internal static string TempFile(string ext)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ext);
        }

        // A document written as the program writes one.
        internal static string Saved(Task root, ColumnCollection cols, ResourceCollection res1, ResourceCollection res2)
        {
            string file = TempFile(".jlv");
            Assert.True(Task.Save(file, root) && Column.Save(file, cols) && ResourceItem.Save(file, res1) && ResourceItem.Save(file, res2));
            return file;
        }

        internal static Task NewTask(string text, DateTime plan_from, DateTime plan_to, DateTime from, DateTime to)
        {
            Task task = new Task(text);
            task.plan_from = plan_from;
            task.plan_to = plan_to;
            task.from = from;
            task.to = to;
            return task;
        }

        // No 30, check 30, Task 200, then the dates and Number1 (one decimal): 80 each.
        internal static ColumnCollection Columns()
        {
            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("No", 30, ColumnType.NO));
            cols.Add(new Column("", 30, ColumnType.CHECKED, TextAlign.CENTER));
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            cols.Add(new Column("Plan from", 80, ColumnType.PLAN_FROM));
            cols.Add(new Column("Plan to", 80, ColumnType.PLAN_TO));
            cols.Add(new Column("From", 80, ColumnType.FROM));
            cols.Add(new Column("To", 80, ColumnType.TO));
            Column number = new Column("Number1", 80, ColumnType.NUMBER1);
            number.Scale = 1;
            cols.Add(number);
            cols.Add(new Column("Staff", 80, ColumnType.RESOURCE1));
            cols.Add(new Column("Room", 80, ColumnType.RESOURCE2));
            return cols;
        }
    }
}
