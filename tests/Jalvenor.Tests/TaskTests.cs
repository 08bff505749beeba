/*
 * Exercises the Task menu on a small saved plan: one parent with two children, a leaf, and the
 * empty row after them. Each test selects rows in the task list, clicks a menu item, and answers
 * the dialogs or questions it raises in order. The input is deliberately invalid at first, so the
 * dialog must stay open behind a message box, and then valid. The tests then read the item's
 * fields directly and check that the list is marked changed.
 */
using System;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.List;
using Xunit;
using static Jalvenor.Tests.User;

namespace Jalvenor.Tests
{
    // The Task menu of the main window: the property dialog, the task's resources, moving the
    // plan, and starting, moving and clearing dates, with the question about the children.
    public class TaskTests
    {
        // Design (Draw planned 2-6 March and done 3-5 March, Check planned 9-13 March), Build
        // planned 16-20 March; Ann and Bo in the first resource list, PC in the second.
        static FrmMain Opened()
        {
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            res1.fromText("Ann");
            res1.fromText("Bo");
            ResourceCollection res2 = new ResourceCollection(ColumnType.RESOURCE2);
            res2.fromText("PC");
            Task root = new Task();
            Task design = new Task("Design");
            // Draw has both plan and actual dates, so copying the plan over the actual dates has
            // something to replace.
            design.Childs.Add(NewTask("Draw", new DateTime(2026, 3, 2), new DateTime(2026, 3, 6), new DateTime(2026, 3, 3), new DateTime(2026, 3, 5)));
            design.Childs.Add(NewTask("Check", new DateTime(2026, 3, 9), new DateTime(2026, 3, 13), Task.EMPTY_DATE, Task.EMPTY_DATE));
            // In the list this gives items 0 Design, 1 Draw, 2 Check and 3 Build; item 4 is the
            // empty row.
            root.Childs.Add(design);
            root.Childs.Add(NewTask("Build", new DateTime(2026, 3, 16), new DateTime(2026, 3, 20), Task.EMPTY_DATE, Task.EMPTY_DATE));
            return User.Opened(Saved(root, Columns(), res1, res2));
        }

        [Fact]
        public void PropertyWritesTheDialogsValuesIntoAnEmptyRowAndWarnsOfWhatItCannotTake()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            Item empty = list.items[4];
            list.select_item(empty);
            string caption = null;
            bool stayed = true;
            Answering(() => Click(form, "propertyToolStripMenuItem"), dlg => {
                // The label takes its caption from the RESOURCE1 column's title in User.Columns.
                caption = Field<Label>(dlg, "lblRes1").Text;
                Field<TextBox>(dlg, "txtText").Text = "Ship";
                Field<TextBox>(dlg, "txtPlanFrom").Text = "2026/3/23";
                // Month 13 cannot be read as a date, so OK should raise a message box and leave
                // the dialog visible.
                Field<TextBox>(dlg, "txtPlanTo").Text = "2026/13/27";
                Field<Button>(dlg, "btnOk").PerformClick();
                stayed &= dlg.Visible;
                Field<TextBox>(dlg, "txtPlanTo").Text = "2026/3/27";
                // Two decimals exceed the Number1 column's Scale of 1, which raises the second
                // message box.
                Field<TextBox>(dlg, "txtNumber1").Text = "2.55";
                Field<Button>(dlg, "btnOk").PerformClick();
                stayed &= dlg.Visible;
                Field<TextBox>(dlg, "txtNumber1").Text = "2.5";
                Field<NumericUpDown>(dlg, "nudProgress").Value = 40;
                Field<CheckBox>(dlg, "chkIndependent").Checked = true;
                // Entry 1 of the first list is Bo, and entry 0 of the second list is PC.
                Field<CheckedListBox>(dlg, "clbRes1").SetItemChecked(1, true);
                Field<CheckedListBox>(dlg, "clbRes2").SetItemChecked(0, true);
                Field<TextBox>(dlg, "txtMemo").Text = "memo";
                Field<CheckBox>(dlg, "chkMilestone").Checked = true;
                Field<Button>(dlg, "btnOk").PerformClick();
            }, Reply(DialogResult.OK), Reply(DialogResult.OK));

            Assert.Equal("Staff", caption);
            Assert.True(stayed);
            Assert.True(empty.Enabled);
            // The new row becomes the third top-level task, after Design and Build.
            Assert.Equal("3", empty.WbsNo);
            Assert.Equal("Ship", empty.Text);
            Assert.Equal(new DateTime(2026, 3, 27), empty.plan_to);
            Assert.Equal(40, empty.progress);
            Assert.True(empty.Independent_Progress);
            Assert.Equal("Bo", Assert.Single(empty.Resources1).Text);
            Assert.Equal("PC", Assert.Single(empty.Resources2).Text);
            Assert.Equal(2.5m, empty.Number1);
            Assert.Equal("memo", empty.Memo);
            Assert.True(empty.Milestone);
            Assert.True(list.Changed);
            Quit(form);
        }

        [Fact]
        public void TaskResourceSetsEachSelectedTask()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            Item draw = list.items[1], check = list.items[2];
            list.select_item(draw);
            // Draw is selected, then the selection is Shift-extended to Check, so the dialog
            // applies to both.
            Extend(list, check);

            Answering(() => Click(form, "taskResourceToolStripMenuItem"), dlg => {
                Field<CheckedListBox>(dlg, "clbRes").SetItemChecked(1, true);
                Field<Button>(dlg, "btnOk").PerformClick();
            });
            Assert.Equal("Bo", Assert.Single(draw.Resources1).Text);
            Assert.Equal("Bo", Assert.Single(check.Resources1).Text);
            // Each task gets its own collection, not one list shared between them.
            Assert.NotSame(draw.Resources1, check.Resources1);
            Assert.True(list.Changed);
            Quit(form);
        }

        [Fact]
        public void MoveTaskShiftsThePlanWithinTheChartsDays()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            BarChartView chart = Field<BarChartView>(form, "barChartView1");
            Item build = list.items[3];
            list.select_item(build);
            // The margins, in days, between Build's plan and the chart's first and last days; a
            // move past either margin is refused.
            int before = (build.plan_from - chart.min_dt).Days, after = (chart.max_dt - build.plan_to).Days;
            string start = null;
            Answering(() => Click(form, "moveToolStripMenuItem"), dlg => {
                TextBox days = Field<TextBox>(dlg, "txtDays");
                // One day past the chart's end, then one day before its start: both raise a
                // message box, answered by the two Reply(OK)s, and keep the dialog open.
                days.Text = (after + 1).ToString();
                Field<Button>(dlg, "btnOk").PerformClick();
                days.Text = (-before - 1).ToString();
                Field<Button>(dlg, "btnOk").PerformClick();
                days.Text = "-5";
                // The label already shows the start for -5: 16 March minus 5 days is 11 March.
                start = Field<Label>(dlg, "lblStart").Text;
                Field<Button>(dlg, "btnOk").PerformClick();
            }, Reply(DialogResult.OK), Reply(DialogResult.OK));

            Assert.EndsWith("2026/03/11", start);
            Assert.Equal(new DateTime(2026, 3, 11), build.plan_from);
            Assert.Equal(new DateTime(2026, 3, 15), build.plan_to);
            Assert.True(list.Changed);
            Quit(form);
        }

        [Fact]
        public void TheTaskMenuMovesStartsAndClearsDatesAskingAboutTheChildren()
        {
            FrmMain form = Opened();
            TreeListView list = TaskList(form);
            Item design = list.items[0], draw = list.items[1], check = list.items[2], build = list.items[3];

            // Cancel leaves the dates; Yes moves the children's plans to their actual dates.
            list.select_item(design);
            // Cancel on the question about the children leaves Draw's actual start of 3 March.
            Answering(() => Click(form, "planToActualToolStripMenuItem"), Reply(DialogResult.Cancel));
            Assert.Equal(new DateTime(2026, 3, 3), draw.from);
            Answering(() => Click(form, "planToActualToolStripMenuItem"), Reply(DialogResult.Yes));
            Assert.Equal(new DateTime(2026, 3, 2), draw.from);
            Assert.Equal(new DateTime(2026, 3, 13), check.to);
            Assert.True(Task.IsEmptyDate(draw.plan_from));
            Assert.True(Task.IsEmptyDate(check.plan_to));

            // Started, a task has done its first planned day; a leaf is not asked about children.
            list.select_item(build);
            // Build has no children, so no question opens, and Click needs no Answering.
            Click(form, "startTaskToolStripMenuItem");
            Assert.Equal(new[] { new DateTime(2026, 3, 16), new DateTime(2026, 3, 16) }, new[] { build.from, build.to });
            Click(form, "clearPlanToolStripMenuItem");
            Assert.True(Task.IsEmptyDate(build.plan_to));

            list.select_item(design);
            // Clearing Design with Yes reaches its children only; Build, not selected, keeps its
            // start.
            Answering(() => Click(form, "clearActualToolStripMenuItem"), Reply(DialogResult.Yes));
            Assert.True(Task.IsEmptyDate(draw.from));
            Assert.True(Task.IsEmptyDate(check.to));
            Assert.Equal(new DateTime(2026, 3, 16), build.from);
            Assert.True(list.Changed);
            Quit(form);
        }
    }
}
