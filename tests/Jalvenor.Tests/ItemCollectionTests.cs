/*
 * Builds flat row lists at given depths and checks what regularization derives from them. It
 * covers WBS and row numbers, a parent's flag, dates and progress taken from its children, and
 * which rows a folded parent hides.
 */
using System;
using Xunit;

namespace Jalvenor.Tests
{
    // ItemCollection's rules as they run through Item and TreeHash.
    public class ItemCollectionTests
    {
        // depths of enabled rows; one disabled row at the end, as the list keeps empty rows.
        static ItemCollection Rows(params int[] depths)
        {
            // No owner is needed for these rules to run.
            ItemCollection items = new ItemCollection(null);
            for (int i = 0; i < depths.Length; i++) {
                Item item = new Item("T" + i);
                item.Depth = depths[i];
                items.Add(item);
            }
            // A trailing disabled row; regularization then numbers the rows once before the test
            // reads them.
            items.Add(new Item());
            items.regularization();
            return items;
        }

        [Fact]
        public void RowsAreNumberedWithWbsNumbers()
        {
            ItemCollection items = Rows(0, 1, 1, 0, 1);
            // A depth 0 row starts the next top number and a depth 1 row counts under the last
            // depth 0 row. Depths 0, 1, 1, 0, 1 give 1, 1.1, 1.2, 2, 2.1.
            Assert.Equal(new[] { "1", "1.1", "1.2", "2", "2.1" },
                new[] { items[0].WbsNo, items[1].WbsNo, items[2].WbsNo, items[3].WbsNo, items[4].WbsNo });
            Assert.Equal(5, items[4].No);
            Assert.True(items[0].Have_Childs);
            Assert.False(items[1].Have_Childs);
            // Only enabled rows are numbered, 1 to 5; the disabled trailing row keeps 0.
            Assert.Equal(0, items[5].No);
        }

        [Fact]
        public void ParentTakesPeriodAndProgressFromChildren()
        {
            ItemCollection items = Rows(0, 1, 1);
            items[1].from = new DateTime(2026, 1, 5); items[1].to = new DateTime(2026, 1, 9);
            items[2].from = new DateTime(2026, 1, 7); items[2].to = new DateTime(2026, 1, 20);
            items[2].plan_from = new DateTime(2026, 1, 1); items[2].plan_to = new DateTime(2026, 1, 3);
            items[1].progress = 100;
            items[2].progress = 50;
            // Run again so the parent takes the children's new values.
            items.regularization();

            // The actual span runs from the earliest child start, 5 Jan, to the latest end, 20
            // Jan. The plan span comes only from item 2, the only child with plan dates. 75 is the
            // plain mean of 100 and 50. first_dt and last_dt span plan and actual dates alike.
            Assert.Equal(new DateTime(2026, 1, 5), items[0].from);
            Assert.Equal(new DateTime(2026, 1, 20), items[0].to);
            Assert.Equal(new DateTime(2026, 1, 1), items[0].plan_from);
            Assert.Equal(new DateTime(2026, 1, 3), items[0].plan_to);
            Assert.Equal(75, items[0].progress);
            Assert.Equal(new DateTime(2026, 1, 1), items.first_dt);
            Assert.Equal(new DateTime(2026, 1, 20), items.last_dt);
        }

        [Fact]
        public void FoldedParentHidesItsChildren()
        {
            ItemCollection items = Rows(0, 1, 2, 0);
            // Four tasks plus the empty trailing row.
            Assert.Equal(5, items.DispCount);
            // Here Expand(true) hides both descendants, depth 1 and depth 2, leaving T0, T3 and
            // the empty row shown.
            items[0].Expand(true);
            Assert.False(items[1].Disp);
            Assert.False(items[2].Disp);
            Assert.True(items[3].Disp);
            Assert.Equal(3, items.DispCount);
            items[0].Expand(false);
            Assert.Equal(5, items.DispCount);
            Assert.True(items[2].Disp);
        }
    }
}
