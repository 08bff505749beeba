using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using static Jalvenor.Tests.Private;

namespace Jalvenor.Tests
{
    // The task dialogs FrmMain opens, run modal as FrmMain runs them; the values are typed into
    // their controls once they are shown.
    public class TaskDialogTests
    {
        // Runs act once the dialog is shown; a dialog that act did not close is closed, not left hanging.
        static void WhenShown(Form f, Action act)
        {
            f.Shown += (s, e) => f.BeginInvoke((Action)(() => {
                act();
                if (f.DialogResult == DialogResult.None) f.Close();
            }));
        }

        // Clicks the button; a warning box it opens is closed, and the result says whether one came.
        static bool ClickWarned(Form f, string button)
        {
            bool warned = false;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) => {
                foreach (Form open in Application.OpenForms) {
                    if (open.Owner == f) {
                        t.Stop(); warned = true; open.Close(); break;
                    }
                }
            };
            t.Start();
            Field<Button>(f, button).PerformClick();
            t.Stop();
            return warned;
        }

        [Fact]
        public void ItemExOkReachesAnEmptyRowThroughUpdateItem()
        {
            ItemCollection items = new ItemCollection(null);
            items.Add(new Item("A"));
            Item empty = new Item();
            items.Add(empty);
            items.regularization();
            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("担当", 60, ColumnType.RESOURCE1));
            Column num = new Column("工数", 60, ColumnType.NUMBER1);
            num.Scale = 1;
            cols.Add(num);
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            res1.fromText("Sato");
            ResourceItem ito = res1.fromText("Ito");
            ResourceCollection res2 = new ResourceCollection(ColumnType.RESOURCE2);
            ResourceItem pc = res2.fromText("PC");

            FrmItemEx dlg = new FrmItemEx();
            string caption = null;
            bool badDateWarned = false, badNumberWarned = false;
            WhenShown(dlg, () => {
                caption = Field<Label>(dlg, "lblRes1").Text;
                Field<TextBox>(dlg, "txtText").Text = "Design";
                Field<TextBox>(dlg, "txtPlanFrom").Text = "2026/3/2";
                Field<TextBox>(dlg, "txtPlanTo").Text = "2026/13/6";
                badDateWarned = ClickWarned(dlg, "btnOk") && dlg.Visible;
                Field<TextBox>(dlg, "txtPlanTo").Text = "2026/3/6";
                Field<TextBox>(dlg, "txtNumber1").Text = "2.55";
                badNumberWarned = ClickWarned(dlg, "btnOk") && dlg.Visible;
                Field<TextBox>(dlg, "txtNumber1").Text = "2.5";
                Field<NumericUpDown>(dlg, "nudProgress").Value = 40;
                Field<CheckBox>(dlg, "chkIndependent").Checked = true;
                Field<CheckedListBox>(dlg, "clbRes1").SetItemChecked(1, true);
                Field<CheckedListBox>(dlg, "clbRes2").SetItemChecked(0, true);
                Field<TextBox>(dlg, "txtMemo").Text = "memo";
                Field<CheckBox>(dlg, "chkMilestone").Checked = true;
                Field<Button>(dlg, "btnOk").PerformClick();
            });
            Item item = empty;
            Assert.True(dlg.ShowDialog(null, ref item, cols, ref res1, ref res2));
            Assert.Equal("担当", caption);
            Assert.True(badDateWarned);
            Assert.True(badNumberWarned);

            items.UpdateItem(item);
            Assert.True(empty.Enabled);
            Assert.Equal(2, empty.No);
            Assert.Equal("Design", empty.Text);
            Assert.True(Task.IsEmptyDate(empty.from));
            Assert.Equal(new DateTime(2026, 3, 2), empty.plan_from);
            Assert.Equal(new DateTime(2026, 3, 6), empty.plan_to);
            Assert.Equal(40, empty.progress);
            Assert.True(empty.Independent_Progress);
            Assert.Equal(new[] { ito }, empty.Resources1);
            Assert.Equal(new[] { pc }, empty.Resources2);
            Assert.Equal(2.5m, empty.Number1);
            Assert.Equal("memo", empty.Memo);
            Assert.True(empty.Milestone);
        }

        [Fact]
        public void TaskPosRefusesAMovePastTheRoom()
        {
            FrmTaskPos frm = new FrmTaskPos();
            bool laterRefused = false, earlierRefused = false;
            string start = null;
            WhenShown(frm, () => {
                TextBox days = Field<TextBox>(frm, "txtDays");
                days.Text = "11";
                laterRefused = ClickWarned(frm, "btnOk") && frm.Visible;
                days.Text = "-6";
                earlierRefused = ClickWarned(frm, "btnOk") && frm.Visible;
                days.Text = "-5";
                start = Field<Label>(frm, "lblStart").Text;
                Field<Button>(frm, "btnOk").PerformClick();
            });
            bool withChildren;
            int delta;
            DialogResult dr = frm.ShowDialog(null, false, new DateTime(2026, 3, 10), 5, 10, out withChildren, out delta);
            Assert.True(laterRefused);
            Assert.True(earlierRefused);
            Assert.Equal(DialogResult.OK, dr);
            Assert.Equal(-5, delta);
            Assert.True(withChildren);
            Assert.EndsWith(new DateTime(2026, 3, 5).ToString("yyyy/MM/dd"), start);
        }

        [Fact]
        public void TaskResourceSetsEachEnabledTarget()
        {
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            ResourceItem sato = res1.fromText("Sato");
            ResourceItem ito = res1.fromText("Ito");
            Item empty = new Item();
            Item a = new Item("A");
            a.Resources1 = new List<ResourceItem> { ito };
            Item b = new Item("B");
            // The list hears of each change through its rows, so the document counts as changed.
            ItemCollection rows = new ItemCollection(null);
            rows.Add(empty); rows.Add(a); rows.Add(b);
            int changed = 0;
            rows.OnItemChanged += (s, e) => changed++;

            FrmTaskResource dlg = new FrmTaskResource();
            object[] prechecked = null;
            WhenShown(dlg, () => {
                CheckedListBox clb = Field<CheckedListBox>(dlg, "clbRes");
                prechecked = new object[clb.CheckedItems.Count];
                clb.CheckedItems.CopyTo(prechecked, 0);
                clb.SetItemChecked(0, true);
                Field<Button>(dlg, "btnOk").PerformClick();
            });
            Assert.Equal(DialogResult.OK, dlg.ShowDialog(null, new[] { empty, a, b }, res1));
            Assert.Equal(new object[] { ito }, prechecked);
            Assert.Equal(new[] { sato, ito }, a.Resources1);
            Assert.Equal(new[] { sato, ito }, b.Resources1);
            Assert.NotSame(a.Resources1, b.Resources1);
            Assert.Empty(empty.Resources1);
            Assert.Equal(2, changed);
        }
    }
}
