/*
 * Drives the main window's File menu end to end and checks what the files, printer queue and
 * images get. Documents are built and written first (Saved, Planned), then opened; edits go in
 * through Update, as the property dialog's values would, so the save question has something to ask
 * about. Dialogs are answered in the order the clicked command opens them. Printing is checked
 * twice: once by the page count in the PDF the queue writes, and once by preview pages whose
 * magenta runs BarRows counts. Export reads back each written image to check its format and size.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.List;
using Jalvenor.Print;
using Xunit;
using static Jalvenor.Tests.User;

namespace Jalvenor.Tests
{
    // The File menu: New, Save As, Save, Open, the recent files and the save question, Print and
    // Export. Mono prints only with a printer installed: the README's cups-pdf queue.
    public class FileTests
    {
        /// <summary>
        /// Passed as the RESOURCE1 collection of documents whose tasks are given no resource; Saved
        /// and Planned share it.
        /// </summary>
        static readonly ResourceCollection NoResources = new ResourceCollection(ColumnType.RESOURCE1);

        /// <summary>
        /// One top-level task per text, in order, saved with the default columns; returns the path
        /// User.Saved gives.
        /// </summary>
        static string Saved(params string[] texts)
        {
            Task root = new Task();
            foreach (string text in texts) {
                root.Childs.Add(new Task(text));
            }
            return User.Saved(root, Columns(), NoResources, new ResourceCollection(ColumnType.RESOURCE2));
        }

        // The task's values as the property dialog hands them to the list.
        static void Update(TreeListView list, int row, Task task)
        {
            // The list applies what updateitem holds; the assert stops the test if the row refused
            // the values.
            list.items[row].updateitem = task;
            Assert.True(list.UpdateItem(list.items[row]));
        }

        [Fact]
        public void NewGivesEmptyRowsWithTheDefaultColumnsAndEnablesTheMenus()
        {
            // With no document yet, the Edit menu is disabled; New enables it and the Task menu.
            FrmMain form = Start();
            Assert.False(Field<ToolStripMenuItem>(form, "editToolStripMenuItem").Enabled);
            // In a wide window the list and chart's panel still begins below the toolbar.
            form.Width = 1400;
            // Lets the wider window lay out before screen positions are compared.
            Application.DoEvents();
            ToolStrip toolbar = Field<ToolStrip>(form, "toolStrip1");
            Control content = Field<ToolStripContainer>(form, "toolStripContainer1").ContentPanel;
            // The content panel's top, in screen coordinates, may not lie above the toolbar's
            // bottom edge.
            Assert.True(content.PointToScreen(Point.Empty).Y >= toolbar.PointToScreen(new Point(0, toolbar.Height)).Y);

            Click(form, "newToolStripMenuItem");

            TreeListView list = TaskList(form);
            // New fills the list with 100 empty rows and the default 13 columns, the task text in
            // column 2.
            Assert.Equal(100, list.items.Count);
            Assert.Equal(13, list.Columns.Count);
            Assert.Equal(ColumnType.TEXT, list.Columns[2].Type);
            Assert.True(Field<ToolStripMenuItem>(form, "editToolStripMenuItem").Enabled);
            Assert.True(Field<ToolStripMenuItem>(form, "taskToolStripMenuItem").Enabled);
            // The chart opens at today and runs from this month's first day to a year on.
            BarChartView chart = Field<BarChartView>(form, "barChartView1");
            DateTime today = DateTime.Today;
            // A window opened on the 15th of a month runs from that month's 1st to the last day of
            // the month before it, a year on.
            Assert.Equal(new DateTime(today.Year, today.Month, 1), chart.min_dt);
            Assert.Equal(chart.min_dt.AddYears(1).AddDays(-1), chart.max_dt);
            Assert.Equal(today, chart.get_left_date());
            Quit(form);
        }

        [Fact]
        public void ASavedDocumentOpensAgainFromTheRecentFilesWithItsCalendar()
        {
            // The calendar is written beside the document with the .cal extension, as checked
            // after Save As.
            string file = TempFile(".jlv");
            FrmMain form = Start();
            Click(form, "newToolStripMenuItem");
            TreeListView list = TaskList(form);
            Update(list, 0, new Task("Design"));
            // Added before the first save, so it must come back from the .cal file when the
            // document is reopened.
            Field<MyCalender>(form, "m_calender").addHoliday(new DateTime(2026, 12, 23));

            // The file dialog gets the path; after saving, the list is unchanged and the title
            // names the file in brackets.
            Answering(() => Click(form, "saveAsToolStripMenuItem"), FileName(file));
            Assert.False(list.Changed);
            Assert.True(File.Exists(Path.ChangeExtension(file, ".cal")));
            Assert.EndsWith("[" + file + "]", form.Text);

            // Once named, Save writes the same file without asking.
            Task draw = NewTask("Draw", new DateTime(2026, 12, 21), new DateTime(2026, 12, 25), Task.EMPTY_DATE, Task.EMPTY_DATE);
            // A resource made in the window's own RESOURCE1 collection; after reopening, the task
            // must hold the collection's object itself, not a copy.
            draw.Resources1.Add(Field<ResourceCollection>(form, "m_res_items1").fromText("Ann"));
            Update(list, 1, draw);
            list.select_item(list.items[1]);
            // Tab indents the second row under Design: its WBS number becomes 1.1 and Design's
            // plan period widens to end on 25 December.
            Key(list, Keys.Tab);
            Click(form, "saveToolStripMenuItem");
            Assert.False(list.Changed);
            Quit(form);

            form = Start();
            // The recent file is found by its full path as the menu item's text.
            Field<ToolStripMenuItem>(form, "filelistToolStripMenuItem").DropDownItems.Cast<ToolStripItem>()
                .Single(i => i.Text == file).PerformClick();
            list = TaskList(form);
            Assert.Equal(new[] { "Design", "Draw" }, list.items.Cast<Item>().Take(2).Select(i => i.Text));
            Assert.Equal("1.1", list.items[1].WbsNo);
            Assert.Equal(new DateTime(2026, 12, 25), list.items[0].plan_to);
            Assert.Same(Field<ResourceCollection>(form, "m_res_items1")[0], list.items[1].Resources1.Single());
            Assert.True(Field<MyCalender>(form, "m_calender").IsHoliday(new DateTime(2026, 12, 23)));
            // The day count follows the document's calendar: 21, 22, 24 and 25 are workdays.
            Assert.Equal(4, list.items[1].Days);
            Quit(form);
        }

        [Fact]
        public void TheSaveQuestionSavesDiscardsOrStays()
        {
            string file = Saved("Design");
            FrmMain form = Opened(file);
            TreeListView list = TaskList(form);
            // Renamed after opening, so New and Exit ask whether to save.
            Update(list, 0, new Task("Plan"));

            // Cancel on the question stops New and keeps the edit.
            Answering(() => Click(form, "newToolStripMenuItem"), Reply(DialogResult.Cancel));
            Assert.Equal("Plan", list.items[0].Text);
            // A save that fails (a folder has taken the file's name) leaves the window and its edits.
            File.Delete(file);
            Directory.CreateDirectory(file);
            // Yes tries to write a path that is now a folder; the error message is answered OK,
            // and neither New nor Exit goes on.
            Answering(() => Click(form, "newToolStripMenuItem"), Reply(DialogResult.Yes), Reply(DialogResult.OK));
            Answering(() => Click(form, "exitToolStripMenuItem"), Reply(DialogResult.Yes), Reply(DialogResult.OK));
            Assert.False(form.IsDisposed);
            Assert.Equal("Plan", list.items[0].Text);
            Directory.Delete(file);
            // Once the folder is gone, Yes saves; New then empties the list, so row 0 is disabled
            // and the file holds the edited text.
            Answering(() => Click(form, "newToolStripMenuItem"), Reply(DialogResult.Yes));
            Assert.False(list.items[0].Enabled);
            Assert.Contains("Text=\"Plan\"", File.ReadAllText(file));

            Update(list, 0, new Task("Ship"));
            // No discards the edit and the window closes, so no Quit is needed.
            Answering(() => Click(form, "exitToolStripMenuItem"), Reply(DialogResult.No));
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ACancelledSaveAsWritesNothingAndStopsWhatAsked()
        {
            // A document was open before: its calendar file must not take the new one's.
            string file = Saved("Design");
            FrmMain form = Opened(file);
            // New leaves an unnamed document, so saving it must ask for a file name.
            Answering(() => Click(form, "newToolStripMenuItem"), Reply(DialogResult.No));
            TreeListView list = TaskList(form);
            Update(list, 0, new Task("Ship"));

            // File > Save and the toolbar's Save of the new document: the file dialog cancelled.
            Answering(() => Click(form, "saveToolStripMenuItem"), Reply(DialogResult.Cancel));
            Answering(() => Click(form, "toolStripButton3"), Reply(DialogResult.Cancel));
            // Yes on the save question leads to the file dialog; cancelled, New must not go on
            // either.
            Answering(() => Click(form, "newToolStripMenuItem"), Reply(DialogResult.Yes), Reply(DialogResult.Cancel));
            Answering(() => Click(form, "exitToolStripMenuItem"), Reply(DialogResult.Yes), Reply(DialogResult.Cancel));

            Assert.False(form.IsDisposed);
            Assert.Equal("Ship", list.items[0].Text);
            // The earlier document's path: a cancelled Save As must not write the new document's
            // calendar there.
            Assert.False(File.Exists(Path.ChangeExtension(file, ".cal")));
            Quit(form);
        }

        [Fact]
        public void ARefusedOpenLeavesTheOpenDocumentWhole()
        {
            ResourceCollection res1 = new ResourceCollection(ColumnType.RESOURCE1);
            Task root = new Task();
            root.Childs.Add(new Task("Design"));
            root.Childs[0].Resources1.Add(res1.fromText("Ann"));
            string file = User.Saved(root, Columns(), res1, new ResourceCollection(ColumnType.RESOURCE2));
            // Notes saved by mistake as a document, and a document of another program.
            string notes = TempFile(".jlv");
            // Plain text in a document's name, and XML whose root names another product; both must
            // be refused.
            File.WriteAllText(notes, "notes");
            string other = TempFile(".jlv");
            File.WriteAllText(other, "<Projects ProductName=\"Other\"><Task Text=\"x\"/></Projects>");

            FrmMain form = Opened(file);
            foreach (string refused in new[] { notes, other }) {
                // The file dialog gets the refused file, then the message reporting the refusal is
                // answered OK.
                Answering(() => Click(form, "openToolStripMenuItem"), FileName(refused), Reply(DialogResult.OK));
            }
            // Still the first document; saving it and reopening shows its resource survived both
            // refused opens.
            Assert.EndsWith("[" + file + "]", form.Text);
            Click(form, "saveToolStripMenuItem");
            Quit(form);

            form = Opened(file);
            Assert.Equal("Ann", TaskList(form).items[0].Resources1.Single().Text);
            Quit(form);
        }

        // Every task runs from March 2 to May 30, 2026 (the chart prints March 1 to May 31): a
        // magenta bar on every row of every page.
        static FrmMain Planned(int tasks)
        {
            Task root = new Task();
            for (int i = 0; i < tasks; i++) {
                root.Childs.Add(NewTask("Task " + i, new DateTime(2026, 3, 2), new DateTime(2026, 5, 30), Task.EMPTY_DATE, Task.EMPTY_DATE));
            }
            ColumnCollection cols = new ColumnCollection();
            // Only the number and text columns, so the list leaves most of each page to the chart.
            cols.Add(new Column("No", 30, ColumnType.NO));
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            FrmMain form = Opened(User.Saved(root, cols, NoResources, new ResourceCollection(ColumnType.RESOURCE2)));
            Field<BarChartView>(form, "barChartView1").Plan_bar_color = Color.Magenta;
            Field<BarChartView>(form, "barChartView1").ZoomValue = 1f;
            // A fixed print font, so the sizes measured below match the pages printed.
            Field<AppConf>(form, "m_appconf").PrintFont = new Font(FontFamily.GenericSansSerif, 9);
            return form;
        }

        // Rows of pixels with magenta, counted as runs: one run per printed bar row.
        static int BarRows(Bitmap page)
        {
            int runs = 0;
            bool before = false;
            for (int y = 0; y < page.Height; y++) {
                bool bar = false;
                for (int x = 0; x < page.Width && !bar; x++) {
                    bar = page.GetPixel(x, y).ToArgb() == Color.Magenta.ToArgb();
                }
                // A run starts where a row with magenta follows one without: magenta at y 10-14
                // and 20-24 gives 2.
                runs += bar && !before ? 1 : 0;
                before = bar;
            }
            return runs;
        }

        [Fact]
        public void PrintSendsAPageForEachRowAndColumnOfPagesToThePrinter()
        {
            // Enough tasks to need more than one page of rows.
            const int tasks = 100;
            FrmMain form = Planned(tasks);
            TreeListView list = TaskList(form);
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // One second back, so a PDF written as the print starts still counts; older files do
            // not.
            DateTime start = DateTime.Now.AddSeconds(-1);
            bool landscape = false;
            // Landscape, the printer and paper as offered; then the print dialog's OK.
            Action<Form> print = f => {
                // Recorded before it is set, so the second print can show that landscape is kept.
                landscape = Field<RadioButton>(f, "rdoHorizontal").Checked;
                Field<RadioButton>(f, "rdoHorizontal").Checked = true;
                Assert.True(((Button)f.AcceptButton).Enabled, "no printer installed (see README: CUPS with the cups-pdf queue)");
                f.AcceptButton.PerformClick();
            };
            Answering(() => Click(form, "printToolStripMenuItem"), print, f => f.AcceptButton.PerformClick());

            // The print object inside the print dialog form; its Document is printed again into a
            // preview below.
            Print.Print printing = Field<Print.Print>(Field<FrmPrint>(form, "m_fp"), "m_print");
            PrintDocument doc = printing.Document;
            Assert.True(doc.DefaultPageSettings.Landscape);
            // The pages of the page area the program worked out: rows of the print font's height
            // under two header rows, and the days beside the list's columns.
            Rectangle area = Field<Rectangle>(printing, "m_clientrect");
            Size item;
            int list_width;
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b)) {
                g.ScaleTransform(0.5f, 0.5f);
                item = Cmn.Common.cal_item_size(g, Field<AppConf>(form, "m_appconf").PrintFont);
                list_width = list.getColDispableWidth(g, Field<AppConf>(form, "m_appconf").PrintFont);
            }
            // E.g. page area 500 high and rows 20 high: (500 - 40) / 20 = 23 rows a page, so (100
            // + 22) / 23 = 5 rows of pages.
            int rows = (area.Height - 2 * item.Height) / item.Height;
            int row_pages = (tasks + rows - 1) / rows;
            int days = (new DateTime(2026, 5, 31) - new DateTime(2026, 3, 1)).Days;
            // Days a page are the chart width left beside the list over the day width; e.g. (1000
            // - 230) / 20 = 38 days, and 91 days need (91 + 37) / 38 = 3 pages.
            int col_pages = (days + (area.Width - list_width) / item.Width - 1) / ((area.Width - list_width) / item.Width);
            Assert.True(row_pages > 1 && col_pages > 1);

            // The queue's PDF, once written whole (its page count comes last).
            string count = "";
            // Polls every 100 ms for up to a minute; the /Count match stays empty until the PDF is
            // written whole.
            for (int i = 0; i < 600 && count.Length == 0; i++) {
                System.Threading.Thread.Sleep(100);
                foreach (string pdf in Directory.Exists(pdfs) ? Directory.GetFiles(pdfs, "*.pdf") : new string[0]) {
                    count = File.GetLastWriteTime(pdf) > start ? Regex.Match(File.ReadAllText(pdf), "/Count [0-9]+").Value : count;
                }
            }
            // Every row of pages is printed for every column of pages.
            Assert.Equal("/Count " + row_pages * col_pages, count);

            // Printed again, landscape is offered; the pages, previewed, show every row on every
            // chart column of their row of pages, and the screen chart keeps its start.
            DateTime min = Field<BarChartView>(form, "barChartView1").min_dt;
            // The print setup is answered as before, then the print dialog is cancelled, so
            // nothing reaches the queue.
            Answering(() => Click(form, "printToolStripMenuItem"), print, Reply(DialogResult.Cancel));
            Assert.True(landscape);
            PreviewPrintController preview = new PreviewPrintController();
            // The preview controller renders each page to an image without a printer.
            doc.PrintController = preview;
            doc.Print();
            PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
            Assert.Equal(row_pages * col_pages, pages.Length);
            for (int i = 0; i < pages.Length; i++) {
                // Pages run row of pages by row of pages: with 23 rows and 3 column pages, page 12
                // is in row of pages 4, holding 100 - 92 = 8 bars.
                Assert.Equal(Math.Min(rows, tasks - rows * (i / col_pages)), BarRows((Bitmap)pages[i].Image));
            }
            // Printing must leave the screen chart's first date as it was.
            Assert.Equal(min, Field<BarChartView>(form, "barChartView1").min_dt);
            Quit(form);
        }

        // File > Export of first..last; null when OK stays disabled.
        static Image Export(FrmMain form, string ext, DateTime first, DateTime last)
        {
            // Export picks the image format from this setting: PNG, WMF, otherwise BMP.
            Field<AppConf>(form, "m_appconf").ExpImageExt = ext;
            string file = TempFile("." + ext);
            bool ok = false;
            Answering(() => Click(form, "exportToolStripMenuItem"), f => {
                Field<TextBox>(f, "txtPath").Text = file;
                Field<DateTimePicker>(f, "dateTimePicker1").Value = first;
                Field<DateTimePicker>(f, "dateTimePicker2").Value = last;
                // OK is enabled only for a valid range; a last day before the first leaves it
                // disabled, and the dialog is cancelled.
                ok = ((Button)f.AcceptButton).Enabled;
                (ok ? f.AcceptButton : f.CancelButton).PerformClick();
            });
            // Read through a copy of the bytes, so the image does not keep the file open.
            return ok ? Image.FromStream(new MemoryStream(File.ReadAllBytes(file))) : null;
        }

        [Fact]
        public void ExportWritesTheChosenDaysIntoOneImage()
        {
            FrmMain form = Planned(3);
            DateTime min = Field<BarChartView>(form, "barChartView1").min_dt;
            Image one = Export(form, "PNG", new DateTime(2026, 3, 10), new DateTime(2026, 3, 10));
            Image eleven = Export(form, "BMP", new DateTime(2026, 3, 10), new DateTime(2026, 3, 20));
            Image twentyone = Export(form, "PNG", new DateTime(2026, 4, 10), new DateTime(2026, 4, 30));
            // The last day before the first: no image is written.
            Assert.Null(Export(form, "PNG", new DateTime(2026, 3, 20), new DateTime(2026, 3, 10)));

            Assert.True(ImageFormat.Png.Equals(one.RawFormat));
            Assert.True(ImageFormat.Bmp.Equals(eleven.RawFormat));
            // Ten days more, ten day columns wider; the same three rows under the two header rows.
            Assert.True(eleven.Width > one.Width);
            // Width is the list's width plus one day column per day plus one pixel, so ten more
            // days add the same width each time.
            Assert.Equal(eleven.Width - one.Width, twentyone.Width - eleven.Width);
            Assert.Equal(one.Height, twentyone.Height);
            // Height is the row height times two header rows and three task rows, plus one pixel:
            // rows 18 high give 91, and 90 % 5 is 0.
            Assert.Equal(0, (one.Height - 1) % 5);
            // Export draws from the chosen start, not the chart's; the chart's range stays as it
            // was.
            Assert.Equal(min, Field<BarChartView>(form, "barChartView1").min_dt);
            Quit(form);
        }
    }
}
