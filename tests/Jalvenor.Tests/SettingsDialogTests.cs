using System;
using System.Collections;
using System.Windows.Forms;
using Jalvenor.Cmn;
using Xunit;
using static Jalvenor.Tests.Private;

namespace Jalvenor.Tests
{
    // FrmColumn and FrmResource as FrmMain opens them, driven through their own controls.
    public class SettingsDialogTests
    {
        static void Click(Form dlg, string name)
        {
            Field<Button>(dlg, name).PerformClick();
        }

        // Runs act while a timer closes any other form (the warning box); returns how many it closed.
        static int ClosingMessageBoxes(Form dlg, Action act)
        {
            int closed = 0;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms) {
                    if (f != dlg) { f.Close(); closed++; break; }
                }
            };
            t.Start();
            act();
            t.Stop();
            return closed;
        }

        static ColumnCollection Columns()
        {
            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("No", 30, ColumnType.NO));
            cols.Add(new Column("", 30, ColumnType.CHECKED));
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            return cols;
        }

        static void EditTaskColumn(FrmColumn dlg)
        {
            Field<CheckedListBox>(dlg, "checkedListBox1").SetItemChecked(2, false);
            Field<CheckedListBox>(dlg, "checkedListBox1").SelectedIndex = 2;
            Field<TextBox>(dlg, "txtText").Text = "Name";
            Field<NumericUpDown>(dlg, "numWidth").Value = 120;
        }

        [Fact]
        public void ColumnHiddenRenamedAndResizedOnOk()
        {
            ColumnCollection cols = Columns();
            Column task = cols[2];
            FrmColumn dlg = new FrmColumn();
            dlg.Shown += (s, e) => { EditTaskColumn(dlg); Click(dlg, "btnOK"); };

            Assert.True(dlg.ShowDialog(null, ref cols));
            Assert.Same(task, cols[2]);
            Assert.False(task.Disp);
            Assert.Equal("Name", task.Text);
            Assert.Equal(120, task.Width);
            Assert.Equal(2, cols.DispCount);
            Assert.Equal("No", cols[0].Text);
        }

        [Fact]
        public void ColumnCancelChangesNothing()
        {
            ColumnCollection cols = Columns();
            FrmColumn dlg = new FrmColumn();
            dlg.Shown += (s, e) => { EditTaskColumn(dlg); Click(dlg, "btnCancel"); };

            Assert.False(dlg.ShowDialog(null, ref cols));
            Assert.True(cols[2].Disp);
            Assert.Equal("Task", cols[2].Text);
            Assert.Equal(200, cols[2].Width);
        }

        static ResourceCollection Resources(out ResourceItem a, out ResourceItem b)
        {
            ResourceCollection res = new ResourceCollection(ColumnType.RESOURCE1);
            a = res.fromText("A");
            b = res.fromText("B");
            return res;
        }

        [Fact]
        public void ResourceDuplicateRefusedDeletedReportedOnOk()
        {
            ResourceItem a, b;
            ResourceCollection res = Resources(out a, out b);
            FrmResource dlg = new FrmResource();
            ColorListBox list = Field<ColorListBox>(dlg, "colorListBox1");
            TextBox text = Field<TextBox>(dlg, "txtText");
            int warned = 0, count = 0;
            dlg.Shown += (s, e) => {
                list.SelectedIndex = 0;
                text.Text = " B ";
                warned += ClosingMessageBoxes(dlg, () => Click(dlg, "btnAdd"));
                warned += ClosingMessageBoxes(dlg, () => Click(dlg, "btnUpdate"));
                count = list.Items.Count;

                text.Text = "A2";
                Click(dlg, "btnUpdate");
                list.SelectedIndex = 1;
                Click(dlg, "btnDelete");
                text.Text = "C";
                Click(dlg, "btnAdd");
                Click(dlg, "btnOK");
            };

            ArrayList removed;
            Assert.True(dlg.ShowDialog(null, res, "Res", out removed));
            Assert.Equal(2, warned);
            Assert.Equal(2, count);
            Assert.Equal(new object[] { b }, removed.ToArray());
            Assert.Equal(2, res.Count);
            Assert.Same(a, res[0]);
            Assert.Equal("A2", a.Text);
            Assert.Equal("C", res[1].Text);
        }

        [Fact]
        public void ResourceCancelChangesNothing()
        {
            ResourceItem a, b;
            ResourceCollection res = Resources(out a, out b);
            FrmResource dlg = new FrmResource();
            dlg.Shown += (s, e) => {
                Field<ColorListBox>(dlg, "colorListBox1").SelectedIndex = 0;
                Click(dlg, "btnDelete");
                Click(dlg, "btnCancel");
            };

            ArrayList removed;
            Assert.False(dlg.ShowDialog(null, res, "Res", out removed));
            Assert.Empty(removed);
            Assert.Equal(2, res.Count);
        }
    }
}
