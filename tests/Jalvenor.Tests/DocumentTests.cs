using System;
using System.IO;
using Xunit;

namespace Jalvenor.Tests
{
    // The document file as FrmMain's saveDoc and openDoc write and read it.
    public class DocumentTests
    {
        static string TempFile()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".jlv");
        }

        [Fact]
        public void SaveThenOpenGivesBackTasksResourcesAndColumns()
        {
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            ResourceCollection res2 = new ResourceCollection(ColumnType.RESOURCE2);
            ResourceItem alice = res1.fromText("Alice");
            alice.Color = System.Drawing.Color.Green;
            ResourceItem room = res2.fromText("Room");

            Task root = new Task();
            Task parent = new Task("Design");
            Task child = new Task("Draw");
            child.from = new DateTime(2026, 3, 2);
            child.to = new DateTime(2026, 3, 6);
            child.plan_from = new DateTime(2026, 3, 1);
            child.plan_to = new DateTime(2026, 3, 5);
            child.progress = 40;
            child.Resources1.Add(alice);
            child.Resources2.Add(room);
            parent.Childs.Add(child);
            root.Childs.Add(parent);

            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("No", 30, ColumnType.NO));
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            cols.Add(new Column("Days", 40, ColumnType.DAYS, TextAlign.CENTER, false));

            string file = TempFile();
            Assert.True(Task.Save(file, root));
            Assert.True(Column.Save(file, cols));
            Assert.True(ResourceItem.Save(file, res1));
            Assert.True(ResourceItem.Save(file, res2));

            ResourceCollection in1 = new ResourceCollection(ColumnType.RESOURCE1);
            ResourceCollection in2 = new ResourceCollection(ColumnType.RESOURCE2);
            Assert.True(ResourceItem.Load(file, ref in1));
            Assert.True(ResourceItem.Load(file, ref in2));
            Task opened;
            Assert.True(Task.Open(file, in1, in2, out opened));
            ColumnCollection inCols;
            Assert.True(Column.Load(file, out inCols));
            File.Delete(file);

            Assert.Single(in1);
            Assert.Equal(System.Drawing.Color.Green.ToArgb(), in1[0].Color.ToArgb());
            Assert.Single(in2);
            Task design = Assert.Single(opened.Childs);
            Assert.Equal("Design", design.Text);
            Task draw = Assert.Single(design.Childs);
            Assert.Equal("Draw", draw.Text);
            Assert.Equal(new DateTime(2026, 3, 2), draw.from);
            Assert.Equal(new DateTime(2026, 3, 5), draw.plan_to);
            Assert.Equal(40, draw.progress);
            Assert.Same(in1[0], Assert.Single(draw.Resources1));
            Assert.Equal("Room", Assert.Single(draw.Resources2).Text);
            Assert.Equal(3, inCols.Count);
            Assert.Equal(ColumnType.TEXT, inCols[1].Type);
            Assert.False(inCols[2].Disp);
        }

        [Fact]
        public void FileOfAnotherProductIsRefused()
        {
            string file = TempFile();
            File.WriteAllText(file, "<Projects ProductName=\"Other\"><Task Text=\"x\"/></Projects>");
            Task root;
            bool ret = Task.Open(file, new ResourceCollection(ColumnType.RESOURCE1), new ResourceCollection(ColumnType.RESOURCE2), out root);
            File.Delete(file);
            Assert.False(ret);
            Assert.Empty(root.Childs);
        }
    }
}
