using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using Jalvenor.Bar;
using Jalvenor.List;
using System;
using System.Windows.Forms;

namespace Jalvenor.Print
{
    class Print
    {
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(
            IntPtr hDC,
            int    nIndex);
        private PrintDialog m_prtdlg = new PrintDialog();
        private Form m_parent;
        public Print()
        {
            
            m_prtdlg.Document = m_prtdoc;
            m_prtdoc.PrintPage += new PrintPageEventHandler(this.m_prtdoc_PrintPage);
            m_prtdoc.BeginPrint += new PrintEventHandler(this.m_prtdoc_BeginPrint);
        }

        private PrintDocument m_prtdoc = new PrintDocument();

        // FrmPrint sets the printer, paper, orientation and title here.
        internal PrintDocument Document
        {
            get { return m_prtdoc; }
        }

        private Font m_font = null;
        private PrinterSettings m_printersetting = null;
        private bool m_inited = false;

        private TreeListView m_list = null;
        private BarChartView m_bar = null;
        private AppConf m_conf = null;
        private Rectangle m_clientrect;
        private Size m_item_size;
        private int m_page_y_max;
        private int m_page_x_max;
        private int m_page_max;
        private int m_page_y;
        private int m_page_x;
        private int m_page;
        private float m_rate = 0.5f;
        private int m_list_width = 0;
        internal bool Execute(
            Form parent,
            TreeListView list, 
            BarChartView bar, 
            AppConf conf)
        {
            m_parent = parent;
            m_list = list;
            m_bar = bar;
            m_conf = conf;

            // Cleared so that the first PrintPage of each run recomputes the layout.
            m_inited = false;
            // プリンタ設定
            if (m_printersetting == null)
            {
                // The document's own settings, so the printer chosen in the dialog is the one printed to.
                m_printersetting = m_prtdoc.PrinterSettings;
            }

            m_prtdlg.PrinterSettings = m_printersetting;
            if (m_prtdlg.ShowDialog(m_parent) == DialogResult.OK)
            {
                m_prtdoc.Print();
            }
            return true;
        }

        private void init(PrintPageEventArgs e)
        {
            m_font = m_conf.PrintFont;
            m_item_size = Cmn.Common.cal_item_size(e.Graphics, m_font);

            // The HDC must be released before the Graphics is drawn on again.
            IntPtr hDC = e.Graphics.GetHdc();
            int hDCw = GetDeviceCaps(hDC, 8) ;  //印刷可能画素数（幅）
	        int hDCh = GetDeviceCaps(hDC, 10) ; //印刷可能画素数（高さ）
	        int POWx = GetDeviceCaps(hDC, 88) ; //解像度（幅）
	        int POWy = GetDeviceCaps(hDC, 90) ; //解像度（高さ）
	        int PrintOfsX = GetDeviceCaps(hDC, 112);//印刷可能開始位置（X）
	        int PrintOfsY = GetDeviceCaps(hDC, 113);//印刷可能開始位置（Y）
            e.Graphics.ReleaseHdc(hDC);

            // With counts in dots and resolution in dots per inch, this gives hundredths of an
            // inch: 4800 / 600 * 100 = 800.
            int page_w = Convert.ToInt32(Convert.ToDouble(hDCw) / Convert.ToDouble(POWx) * 100);
            int page_h = Convert.ToInt32(Convert.ToDouble(hDCh) / Convert.ToDouble(POWy) * 100);
            int clnt_x = Convert.ToInt32(Convert.ToDouble(PrintOfsX) / Convert.ToDouble(POWx) * 100);
            int clnt_y = Convert.ToInt32(Convert.ToDouble(PrintOfsY) / Convert.ToDouble(POWy) * 100);

            Point[] pts = new Point[2];
            // The page's Graphics starts at the printable corner (PrintDocument.OriginAtMargins is
            // false), and HORZRES and VERTRES are the printable size, the hard margins already left
            // out; so the area is that size from the origin, and the offsets are not added again.
            pts[0] = new Point(0, 0);
            pts[1] = new Point(page_w, page_h);

            // Page-to-World undoes the 0.5 scale, so the area is in scaled units: 800 becomes
            // 1600. pts[1] holds a size, which converts correctly only because the transform is a
            // pure scale.
            // The inverted world transform does it: Mono's libgdiplus leaves Graphics.TransformPoints
            // unimplemented (the points come back unchanged).
            Matrix world = e.Graphics.Transform;
            world.Invert();
            world.TransformPoints(pts);

            m_clientrect = new Rectangle(pts[0].X, pts[0].Y, pts[1].X, pts[1].Y);

            m_list_width = m_list.getColDispableWidth(e.Graphics, m_font);
            m_page_y_max = m_list.get_print_page_count(
                m_clientrect.Height, m_item_size.Height);
            m_page_x_max = m_bar.get_print_page_count(
                m_clientrect.Width - m_list_width, m_item_size.Width);
            // Pages form a grid of list rows times chart columns: 3 rows and 2 columns print 6
            // pages, row by row.
            m_page_max = m_page_y_max * m_page_x_max;
            m_page_y = 0;
            m_page_x = 0;
            m_page = 0;
            m_inited = true;
        }
        private void m_prtdoc_BeginPrint(object sender, PrintEventArgs e)
        {
            Object printAction = e.PrintAction;
        }

        private void m_prtdoc_PrintPage(
            object sender,
            PrintPageEventArgs e)
        {
            // Must run before init, whose Page-to-World conversion relies on this scale. It is
            // applied on every page; Mono hands each page the same Graphics, so the last page's
            // scale and the chart's clip are cleared first.
            e.Graphics.ResetTransform();
            e.Graphics.ResetClip();
            e.Graphics.ScaleTransform(m_rate, m_rate);
            
            if (!m_inited)
            {
                init(e);
            }

            m_list.print(
                e.Graphics,
                m_clientrect,
                m_font,
                m_item_size.Width,
                m_item_size.Height,
                m_page_x,
                m_page_y);

            // ガントチャート描画処理
            Rectangle bar_rect = new Rectangle(
                m_clientrect.Left,
                m_clientrect.Top,
                m_clientrect.Width,
                m_clientrect.Height);
            // The chart gets what is left beside the list, the same width used for the column
            // count.
            bar_rect.X += m_list_width;
            bar_rect.Width -= m_list_width;
            
            m_bar.print(
                e.Graphics,
                bar_rect,
                m_font,
                m_item_size.Width,
                m_item_size.Height,
                m_page_x,
                m_page_y);
           
            // The column advances first and wraps to the next row after the last column.
            if (m_page_x == m_page_x_max - 1)
            {
                m_page_x = 0;
                m_page_y++;
            }
            else
            {
                m_page_x++;
            }

            // m_page is compared before it is incremented, so the last page has index m_page_max -
            // 1.
            if (m_page == m_page_max - 1)
            {
                e.HasMorePages = false;
            }
            else
            {
                e.HasMorePages = true;
            }
            m_page++;
        }
    }
}
