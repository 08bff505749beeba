using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.List;
using Jalvenor.Print;
using Xunit;
using static Jalvenor.Tests.Private;

namespace Jalvenor.Tests
{
    // File > Print and File > Export over the list and the chart joined as FrmMain joins them.
    // Mono's printing needs an installed printer even for a preview: the README's cups-pdf queue.
    public class PrintExportTests
    {
        // Every task runs from March 2 to May 30, 2026 (the chart prints March 1 to May 31): a magenta
        // bar on every row of every page.
        static Form Joined(int tasks, out TreeListView list, out BarChartView bar)
        {
            Form form = new Form();
            form.ClientSize = new Size(900, 300);
            list = new TreeListView();
            list.Dock = DockStyle.Left;
            list.Width = 300;
            bar = new BarChartView();
            bar.Dock = DockStyle.Fill;
            form.Controls.Add(bar);
            form.Controls.Add(list);
            MyCalender cal = new MyCalender();
            list.Item_Height = 20;
            list.init();
            bar.item_height = 20;
            bar.Item_Width = 20;
            bar.DispPlan = true;
            bar.Plan_bar_color = Color.Magenta;
            bar.Calender = cal;
            bar.setInfo(false, new DateTime(1970, 1, 1), new DateTime(2099, 12, 31));
            bar.init(list);
            Task root = new Task();
            for (int i = 0; i < tasks; i++) {
                Task task = new Task("Task " + i);
                task.plan_from = new DateTime(2026, 3, 2);
                task.plan_to = new DateTime(2026, 5, 30);
                root.Childs.Add(task);
            }
            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("No", 30, ColumnType.NO));
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            list.load(root, cols, cal);
            bar.load(cal);
            form.Show();
            return form;
        }

        static AppConf Conf(string ext)
        {
            AppConf conf = new AppConf();
            conf.PrintFont = new Font(FontFamily.GenericSansSerif, 9);
            conf.ExpImageExt = ext;
            return conf;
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
                runs += bar && !before ? 1 : 0;
                before = bar;
            }
            return runs;
        }

        [Fact]
        public void PrintPagesCoverEveryRowAndEveryChartColumn()
        {
            const int tasks = 100;
            TreeListView list;
            BarChartView bar;
            using (Joined(tasks, out list, out bar)) {
                DateTime min = bar.min_dt;
                AppConf conf = Conf("PNG");
                FrmPrint dlg = new FrmPrint();
                bool printable = false;
                Timer t = new Timer();
                t.Interval = 100;
                t.Tick += (s, e) => {
                    foreach (Form f in Application.OpenForms) {
                        if (f == dlg) {
                            // Landscape; the printer and paper as offered.
                            Field<RadioButton>(dlg, "rdoHorizontal").Checked = true;
                            printable = dlg.AcceptButton is Button && ((Button)dlg.AcceptButton).Enabled;
                            (printable ? dlg.AcceptButton : dlg.CancelButton).PerformClick();
                            break;
                        }
                        if (f.Modal) {
                            // Mono's print dialog: cancelled here, the pages go to a preview below.
                            f.CancelButton.PerformClick();
                            break;
                        }
                    }
                };
                t.Start();
                dlg.ShowDialog(list.FindForm(), list, bar, conf, "Plan");
                t.Stop();
                Assert.True(printable, "no printer installed (see README: CUPS with the cups-pdf queue)");

                PrintDocument doc = Field<Print.Print>(dlg, "m_print").Document;
                Assert.True(doc.DefaultPageSettings.Landscape);
                Assert.Equal("Plan", doc.DocumentName);
                PreviewPrintController preview = new PreviewPrintController();
                doc.PrintController = preview;
                doc.Print();
                PreviewPageInfo[] pages = preview.GetPreviewPageInfo();

                // The stand-in printer's A4 page in the print's half-scale units: 1654 x 2338.
                int h, w, list_width;
                using (Bitmap b = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(b)) {
                    g.ScaleTransform(0.5f, 0.5f);
                    Size item = Cmn.Common.cal_item_size(g, conf.PrintFont);
                    h = item.Height;
                    w = item.Width;
                    list_width = list.getColDispableWidth(g, conf.PrintFont);
                }
                int rows = (2338 - 2 * h) / h;
                int row_pages = (tasks + rows - 1) / rows;
                int days = (new DateTime(2026, 5, 31) - new DateTime(2026, 3, 1)).Days;
                int col_pages = (days + (1654 - list_width) / w - 1) / ((1654 - list_width) / w);
                Assert.True(row_pages > 1 && col_pages > 1);
                Assert.Equal(row_pages * col_pages, pages.Length);
                // Row by row: each row of pages shows its rows on every one of its chart columns.
                for (int i = 0; i < pages.Length; i++) {
                    int page_y = i / col_pages;
                    Assert.Equal(Math.Min(rows, tasks - rows * page_y), BarRows((Bitmap)pages[i].Image));
                }
                // The screen chart keeps its start (SLIPS 10).
                Assert.Equal(min, bar.min_dt);
            }
        }

        // Exports first..last through the dialog; null when OK stays disabled.
        static Image Export(TreeListView list, BarChartView bar, AppConf conf, DateTime first, DateTime last)
        {
            string file = Path.GetTempFileName();
            bool ok = false;
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms) {
                    if (f.Modal) {
                        t.Stop();
                        Field<TextBox>(f, "txtPath").Text = file;
                        Field<DateTimePicker>(f, "dateTimePicker1").Value = first;
                        Field<DateTimePicker>(f, "dateTimePicker2").Value = last;
                        ok = f.AcceptButton is Button && ((Button)f.AcceptButton).Enabled;
                        (ok ? f.AcceptButton : f.CancelButton).PerformClick();
                        break;
                    }
                }
            };
            t.Start();
            Jalvenor.Export.Export.execute(list.FindForm(), list, bar, conf, "");
            t.Stop();
            Image image = ok ? Image.FromStream(new MemoryStream(File.ReadAllBytes(file))) : null;
            File.Delete(file);
            return image;
        }

        [Fact]
        public void ExportWritesTheChosenDaysIntoOneImage()
        {
            TreeListView list;
            BarChartView bar;
            using (Joined(3, out list, out bar)) {
                DateTime min = bar.min_dt;
                Image one = Export(list, bar, Conf("PNG"), new DateTime(2026, 3, 10), new DateTime(2026, 3, 10));
                Image eleven = Export(list, bar, Conf("BMP"), new DateTime(2026, 3, 10), new DateTime(2026, 3, 20));
                Image twentyone = Export(list, bar, Conf("PNG"), new DateTime(2026, 4, 10), new DateTime(2026, 4, 30));
                Assert.Null(Export(list, bar, Conf("PNG"), new DateTime(2026, 3, 20), new DateTime(2026, 3, 10)));

                Assert.True(ImageFormat.Png.Equals(one.RawFormat));
                Assert.True(ImageFormat.Bmp.Equals(eleven.RawFormat));
                // Ten days more, ten day columns wider; the same three rows under the two header rows.
                Assert.True(eleven.Width > one.Width);
                Assert.Equal(eleven.Width - one.Width, twentyone.Width - eleven.Width);
                Assert.Equal(one.Height, twentyone.Height);
                Assert.Equal(0, (one.Height - 1) % 5);
                Assert.Equal(min, bar.min_dt);
            }
        }
    }
}
