using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Jalvenor.Bar;
using Jalvenor.List;

namespace Jalvenor.Export
{
    /// <summary>
    /// File > Export: every list row and the chart from the chosen start to end day, drawn by the
    /// list's and the chart's print code, into one image file.
    /// </summary>
    internal static class Export
    {
        // Kept, so the dialog offers the last range and file name again.
        private static FrmExport m_dlg = null;

        internal static void execute(Form owner, TreeListView list, BarChartView bar, AppConf conf, string title)
        {
            if (m_dlg == null)
            {
                m_dlg = new FrmExport();
            }
            if (!m_dlg.ShowDialog(owner, bar.min_dt, bar.max_dt, bar.get_left_date(), conf))
            {
                return;
            }

            Font font = conf.PrintFont;
            Size item;
            int list_width;
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                item = Cmn.Common.cal_item_size(g, font);
                list_width = list.getColDispableWidth(g, font);
            }
            // The chart scales the column width by its zoom the same way.
            int day_width = Convert.ToInt32(Convert.ToSingle(item.Width) * bar.ZoomValue);
            int days = (m_dlg.End - m_dlg.Start).Days + 1;
            int height = item.Height * (2 + list.items.get_enabled_count());

            // One more pixel each way for the frames' right and bottom lines.
            using (Bitmap image = new Bitmap(list_width + day_width * days + 1, height + 1))
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.White);
                list.print(g, new Rectangle(0, 0, list_width, height), font, item.Width, item.Height, 0, 0);
                bar.print(g, new Rectangle(list_width, 0, day_width * days, height), font, item.Width, item.Height, 0, 0, m_dlg.Start);

                // As FrmExport's file dialog offers them; GDI+ has no WMF encoder and writes PNG data then.
                ImageFormat format = ImageFormat.Bmp;
                if (string.Compare(conf.ExpImageExt, "PNG", true) == 0)
                {
                    format = ImageFormat.Png;
                }
                else if (string.Compare(conf.ExpImageExt, "WMF", true) == 0)
                {
                    format = ImageFormat.Wmf;
                }
                image.Save(m_dlg.Filename, format);
            }
        }
    }
}
