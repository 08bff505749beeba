/*
 * Draws a month calendar in three bands: a header with the year/month title and previous/next
 * images, a row of weekday labels, and a grid of days that starts on the Sunday on or before the
 * 1st of the month in m_cur_date. Arrow keys, mouse clicks and Space move m_cur_date or toggle it
 * in the sorted m_selected list, and then invalidate the control. A move within one month records
 * the old and new dates in m_drawdt and clears redraw, so the next OnPaint repaints only those
 * cells. OnPaint then sets redraw back and empties m_drawdt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Jalvenor.Cmn
{
    public class CalendarView : UserControl
    {
        /// <summary>
        /// Win32 message and virtual-key codes, compared against raw messages in PreProcessMessage.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int VK_SHIFT = 0x10;
        private const int VK_LEFT = 0x25;
        private const int VK_UP = 0x26;
        private const int VK_RIGHT = 0x27;
        private const int VK_DOWN = 0x28;

        /// <summary>
        /// When true OnPaint repaints every cell; when false only the dates held in m_drawdt are
        /// repainted.
        /// </summary>
        private bool redraw = true;

        /// <summary>
        /// The focused date, starting as today with no time part. Its year and month also decide
        /// which month the grid shows.
        /// </summary>
        private DateTime m_cur_date = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day);
        /// <summary>
        /// Holds the dates to repaint on a partial draw, old then new for each move, the first being
        /// the date last painted; it is cleared after each paint.
        /// </summary>
        private List<DateTime> m_drawdt = new List<DateTime>();
        /// <summary>
        /// Kept in ascending order by DateTimeCompare, because drawField and changeSelected look
        /// dates up with BinarySearch, which needs sorted input.
        /// </summary>
        private List<DateTime> m_selected = new List<DateTime>();

        /// <summary>
        /// Inclusive bounds checked by keyboard moves, clicked dates and selection toggles. Month
        /// navigation checks only the bound on the side it moves toward.
        /// </summary>
        private DateTime m_min = new DateTime(1900, 1, 1);
        private DateTime m_max = new DateTime(2099, 12, 11);

        /// <summary>
        /// Hit areas for the previous/next images. drawHeaders sets them, so they stay empty until
        /// the first paint.
        /// </summary>
        private Rectangle m_next_rect;
        private Rectangle m_before_rect;
        private Image m_next_img;
        private Image m_before_img;

        private IContainer components = null;

        /// <summary>
        /// Reads the Shift key state. When the key is down the high bit is set, so the returned
        /// short is negative.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern short GetKeyState(int nVirtKey);

        /// <summary>
        /// The setter stores the given list without sorting it. Call reDraw afterwards so the list
        /// is sorted before BinarySearch relies on it.
        /// </summary>
        public List<DateTime> SelectedDateTimes
        {
            get { return m_selected; }
            set { m_selected = value; }
        }

        public DateTime Min
        {
            get { return m_min; }
            set { m_min = value; }
        }

        public DateTime Max
        {
            get { return m_max; }
            set { m_max = value; }
        }

        public CalendarView()
        {
            InitializeComponent();

            Assembly myAssembly = Assembly.GetExecutingAssembly();

            // Both header images are embedded resources loaded once here. drawHeaders uses their
            // sizes to place them and to size the hit rectangles.
            m_next_img = Image.FromStream(myAssembly.GetManifestResourceStream("Jalvenor.Resources.next.png"));
            m_before_img = Image.FromStream(myAssembly.GetManifestResourceStream("Jalvenor.Resources.before.png"));

            m_next_rect = new Rectangle();
            m_before_rect = new Rectangle();
        }

        /// <summary>
        /// Nothing erases the background, so on a partial paint every cell outside m_drawdt keeps
        /// what was last drawn there.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //背景を描画しない。フリッカーが無くなる。
        }

        /// <summary>
        /// Splits the client area into 7 equal columns and 8 equal rows; for example, 294x240 gives
        /// 42x30 cells. Row 0 is the header, row 1 holds the weekday labels, and the day grid
        /// starts at row 2. The header and label bands are always repainted, and only the day grid
        /// follows the partial-redraw flag.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            int width = this.ClientRectangle.Width / 7;
            int height = this.ClientRectangle.Height / 8;

            //Calendar作成
            //ヘッダ
            Rectangle rect1 = new Rectangle(this.ClientRectangle.Left,this.ClientRectangle.Top,this.ClientRectangle.Width + 1,height);
            drawHeaders(e.Graphics, rect1, width, height);
            //各曜日ラベル
            Rectangle rect2 = new Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top + height, this.ClientRectangle.Width + 1, height);
            drawColumns(e.Graphics, rect2, width, height);
            //各値フィールド
            Rectangle rect3 = new Rectangle(this.ClientRectangle.Left, this.ClientRectangle.Top+(height*2), this.ClientRectangle.Width,this.ClientRectangle.Height-(height*2));
            drawFields(e.Graphics, rect3, width, height);

            // After this reset, a later invalidation from outside repaints everything unless a
            // move clears redraw again. It also keeps the dates just drawn out of the next partial
            // paint.
            redraw = true;
            m_drawdt.Clear();
        }

        private void drawHeaders(Graphics g, Rectangle rect, int w , int h )
        {
            using (SolidBrush backbrush = new SolidBrush(this.BackColor))
            {
                g.FillRectangle(backbrush, rect);
            }

            // The title is a four-digit year, a slash and a two-digit month, centered across the
            // full header width.
            string str = String.Format("{0}/{1}",m_cur_date.Year.ToString("0000"),m_cur_date.Month.ToString("00"));
            SizeF size = g.MeasureString(str, this.Font);

            int posx = rect.Left + (rect.Width - (int)size.Width) / 2;
            int posy = rect.Top + (rect.Height - (int)size.Height) / 2;

            SolidBrush fontbrush = new SolidBrush(this.ForeColor);
            g.DrawString(str, this.Font, fontbrush, posx, posy);
            fontbrush.Dispose();

            // The previous image is centered in the left third of the header and the next image in
            // the right third, both at the same height. Their rectangles are kept for
            // CalendarView_MouseDown.
            posy = rect.Top + (rect.Height-m_before_img.Height)/2;
            posx = rect.Left + ((rect.Width/3)-m_before_img.Width)/2;

            m_before_rect = new Rectangle(posx,posy,m_before_img.Width,m_before_img.Height);

            g.DrawImage(m_before_img, posx, posy);

            posx = rect.Left + ((rect.Width / 3)*2) + ((rect.Width / 3) - m_next_img.Width) / 2;
            m_next_rect = new Rectangle(posx, posy, m_next_img.Width, m_next_img.Height);

            g.DrawImage(m_next_img, posx, posy);
        }

        private void drawColumns(Graphics g,Rectangle rect,int w , int h )
        {
            // The light blue fill covers the whole row. Each of the seven columns then gets its
            // weekday label centered, Sunday first.
            g.FillRectangle(Brushes.LightBlue, rect);

            for (int i = 0; i < 7; i++)
            {
                Rectangle rect1 = new Rectangle(rect.Left +( w * i), rect.Top, w, h);
                drawColumn(g, i, rect1, w, h);
            }
        }

        private void drawColumn(Graphics g,int index , Rectangle rect,int w , int h)
        {
            String str = Week_index_to_string(index);

            //よっしゃ文字列のサイズを測ってよこせー
            SizeF size = g.MeasureString(str, this.Font);

            //文字がセンタリングされるようなｘｙをもとめる
            int posx = rect.Left + (rect.Width - (int)size.Width) / 2;
            int posy = rect.Top + (rect.Height - (int)size.Height) / 2;

            SolidBrush fontbrush = new SolidBrush(this.ForeColor);
            g.DrawString(str, this.Font, fontbrush, posx, posy);
            fontbrush.Dispose();
        }

        /// <summary>
        /// Walks 7 weeks of 7 days from the Sunday on or before the 1st. If the 1st is a Wednesday,
        /// index is 3 and d1 is three days earlier, so the cell at row 0, column 3 holds the 1st.
        /// The cell in row x and column y is d1 plus x*7+y days, the same arithmetic
        /// CalendarView_MouseDown uses.
        /// </summary>
        private void drawFields(Graphics g,Rectangle rect,int w,int h)
        {
            SolidBrush fontbrush = new SolidBrush(this.ForeColor);
            SolidBrush gerayBrush = new SolidBrush(Color.Gray);

            //今月1日のとき
            DateTime date1 = new DateTime(m_cur_date.Year, m_cur_date.Month, 1);
            //その日の曜日のインデックスを算出する
            int index = Day_to_Week_index(date1);
            //1日発見用のDateTime
            DateTime d1 = date1.AddDays(-index);
            //for文で回して、月、日の順でDateTimeをポインタする
            for (int x = 0; x < 7; x++)
			{
                for (int y = 0; y < 7; y++)
			    {
                    DateTime dt = d1.AddDays(x * 7 + y);

                    // On a partial paint, every date not recorded in m_drawdt is skipped, and its
                    // cell keeps its previous drawing.
                    if( ! redraw)
                    {
                        //前月との兼ね合いを見て書くのを取りやめるかどうか決める
                        if (!m_drawdt.Contains(dt))
                        {
                            continue;
                        }
                    }

                    //どの場所に描画するのか
                    Rectangle rect1 = new Rectangle(rect.Left + w * y, rect.Top + h * x, w, h);

                    //今月以外の日のときはフォントカラーを代える
                    Brush brush = fontbrush;
                    // Dates from the neighbouring months get the gray brush.
                    if (m_cur_date.Year != dt.Year || m_cur_date.Month != dt.Month)
                    {
                        brush = gerayBrush;
                    }

                    //ﾃﾞﾛｳ
                    drawField(g, rect1, dt, brush);
			    }
			}
            fontbrush.Dispose();
            gerayBrush.Dispose();
        }
        /// <summary>
        /// Paints one cell: a white fill, a sunken 3D border when the date is selected and in the
        /// shown month, the day number only for dates in the shown month, and a focus rectangle on
        /// m_cur_date. Cells from other months therefore end up blank white.
        /// </summary>
        private void drawField(Graphics g, Rectangle rect,DateTime cur,Brush brush)
        {
            DateTime date1 = new DateTime(m_cur_date.Year, m_cur_date.Month, 1);
            //描画する文字
            string str = cur.Day.ToString();

            //枠を書く
            g.FillRectangle(Brushes.White,rect);

            //選択リストにある物で現在日付月のカレンダーならFocus外でも罫線を書くようにしてみた
            //Linuxﾊﾞﾘﾊﾞﾘで世間からは白目剥かれてるけど、なんとなくｺﾚぐらいはやったほうがほんの少しは見栄えがいいので。
            DateTimeCompare dtc = new DateTimeCompare();
            // Gives a non-negative index only when the sorted m_selected contains this date.
            int s_index = m_selected.BinarySearch(cur, dtc);
            if (s_index >= 0)
            {
                if (m_cur_date.Year == cur.Year && m_cur_date.Month == cur.Month)
                {
                    ControlPaint.DrawBorder3D(g, rect, Border3DStyle.Sunken);
                }
            }

            //よっしゃ文字列のサイズを測ってよこせー
            SizeF size = g.MeasureString(str, this.Font);

            //文字がセンタリングされるようなｘｙをもとめる
            int x = rect.Left + (rect.Width - (int)size.Width) / 2;
            int y = rect.Top + (rect.Height - (int)size.Height) / 2;

            //文字を書く
            if (m_cur_date.Year == cur.Year && m_cur_date.Month == cur.Month)
            {
                g.DrawString(str, this.Font, brush, x, y);
            }

            //今日の場合
            if (m_cur_date.Year == cur.Year && m_cur_date.Month == cur.Month && m_cur_date.Day == cur.Day)
            {
                //RectangleはStructなのでそのまま渡してもいい感じにならない
                //今日の時だけ罫線を書く
                rect.X += 2;
                rect.Y += 2;
                rect.Width -= 4;
                rect.Height -= 4;

                // The focus rectangle is inset 2 pixels on every side, so a 42x30 cell gets a
                // 38x26 rectangle.
                ControlPaint.DrawFocusRectangle(g, rect);
            }
        }

        /// <summary>
        /// Arrow-key moves, all through changeCur: one day left or right, one week up or down.
        /// </summary>
        private void toLeft()
        {
            changeCur(-1);
        }
        private void toRight()
        {
            changeCur(1);
        }

        private void toUp()
        {
            changeCur(-7);
        }
        private void toDown()
        {
            changeCur(7);
        }
        /// <summary>
        /// Moves m_cur_date by val days only when the result stays within m_min and m_max,
        /// recording the old date and then the new one. m_drawdt[0] is the first date recorded
        /// since the last paint. Several moves before one paint are therefore all compared against
        /// the month still on screen, and every recorded cell is repainted.
        /// </summary>
        private void changeCur(int val)
        {
            DateTime dt = m_cur_date.AddDays(val);
            if (dt >= m_min && dt <= m_max)
            {
                m_drawdt.Add(m_cur_date);
                m_cur_date = m_cur_date.AddDays(val);
                m_drawdt.Add(m_cur_date);
    
                // Partial redraw only when the new date shares the month of the date last painted;
                // a move into another month sets redraw back to true so the whole grid is rebuilt.
                redraw = m_drawdt[0].Year != m_cur_date.Year || m_drawdt[0].Month != m_cur_date.Month;
                // Queues a paint without invalidating child controls. Unlike changeSelected, it
                // does not force an immediate Update.
                this.Invalidate(false);
            }
        }


        /// <summary>
        /// Maps Sunday to 0 through Saturday to 6, the column order used by the grid and by
        /// Week_index_to_string.
        /// </summary>
        private int Day_to_Week_index(DateTime dt)
        {
            int index = 0;
            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    index = 0;
                    break;
                case DayOfWeek.Monday:
                    index = 1;
                    break;
                case DayOfWeek.Tuesday:
                    index = 2;
                    break;
                case DayOfWeek.Wednesday:
                    index = 3;
                    break;
                case DayOfWeek.Thursday:
                    index = 4;
                    break;
                case DayOfWeek.Friday:
                    index = 5;
                    break;
                case DayOfWeek.Saturday:
                    index = 6;
                    break;
            }
            return index;
        }

        /// <summary>
        /// Returns the one-character Japanese weekday name for a column index. Any index outside 0
        /// to 6 gives an empty string.
        /// </summary>
        private string Week_index_to_string(int index)
        {
            string retstr = "";
            switch (index)
            {
                case 0://日
                    retstr = "日";
                    break;
                case 1://月
                    retstr = "月";
                    break;
                case 2://火
                    retstr = "火";
                    break;
                case 3://水
                    retstr = "水";
                    break;
                case 4://木
                    retstr = "木";
                    break;
                case 5://金
                    retstr = "金";
                    break;
                case 6://土
                    retstr = "土";
                    break;
            }
            return retstr;
        }
        
        /// <summary>
        /// Catches the arrow keys before normal key handling so that they move the date instead of
        /// moving focus to another control. Returning true marks the message as handled. With Shift
        /// held (s negative), the key goes on to the base handler.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            //十字キーを渡してくれーいね

            if (msg.Msg == WM_KEYDOWN)
            {
                // For WM_KEYDOWN, WParam holds the virtual-key code.
                int keycode = msg.WParam.ToInt32();

                short s = GetKeyState(VK_SHIFT);

                switch (keycode)
                {
                    case VK_LEFT:
                        if (s >= 0)
                        {
                            toLeft();
                            return true;
                        }
                        break;
                    case VK_RIGHT:
                        if (s >= 0)
                        {
                            toRight();
                            return true;
                        }
                        break;
                    case VK_UP:
                        if (s >= 0)
                        {
                            toUp();
                            return true;
                        }
                        break;
                    case VK_DOWN:
                        if (s >= 0)
                        {
                            toDown();
                            return true;
                        }
                        break;
                }
            }
            return base.PreProcessMessage(ref msg);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            //control.KeyDownが受け取れない？(こっち使えば飯が食えるのか)
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Space toggles the selection of the focused date.
        /// </summary>
        private void CalendarView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                changeSelected(m_cur_date);
            }
        }

        /// <summary>
        /// When dt is within the bounds, toggles it in m_selected: a found date is removed, and any
        /// other date is appended and the list re-sorted so later binary searches still work. dt is
        /// added twice to m_drawdt, which fills both slots of an old/new pair, so the partial paint
        /// redraws its cell. Update makes the paint happen before the method returns.
        /// </summary>
        private void changeSelected(DateTime dt)
        {
            if (dt >= m_min && dt <= m_max)
            {
                DateTimeCompare dtc = new DateTimeCompare();

                int index = m_selected.BinarySearch(dt, dtc);
                if (index >= 0)
                {
                    m_selected.RemoveAt(index);
                    //描画用情報更新
                    m_drawdt.Add(dt);
                    m_drawdt.Add(dt);
                    
                    //フォーカス
                    redraw = m_drawdt[0].Year != dt.Year || m_drawdt[0].Month != dt.Month;
                    this.Invalidate(false);
                    this.Update();
                    return;
                }
                else
                {
                    m_selected.Add(dt);
                    m_selected.Sort(dtc);
                    //描画用情報更新
                    m_drawdt.Add(dt);
                    m_drawdt.Add(dt);
                    
                    //フォーカス
                    redraw = m_drawdt[0].Year != dt.Year || m_drawdt[0].Month != dt.Month;
                    this.Invalidate(false);
                    this.Update();
                    return;
                }
            }
        }

        /// <summary>
        /// Turns the click into grid cells: x is the column and y the row, with days in rows 2 and
        /// up. With 42x30 cells, a click at (100, 75) gives column 2 and row 2, the first day row,
        /// so the date is d1 plus 2 days.
        /// </summary>
        private void CalendarView_MouseDown(object sender, MouseEventArgs e)
        {
            int width = this.ClientRectangle.Width / 7;
            int height = this.ClientRectangle.Height / 8;
            int x = e.X / width;
            int y = e.Y / height;

            //カレンダー内の物をクリックしていたら
            if (x >= 0 && x < 7 && (y > 1 && y <= 8))
            {
                //カレンダーの種 月初めの1日DateTime
                DateTime basedt = new DateTime(m_cur_date.Year, m_cur_date.Month, 1);
                //曜日インデックス
                int index = Day_to_Week_index(basedt);
                //カレンダーの種 月初めの1日所属週の日曜日
                DateTime d1 = basedt.AddDays(-index);
                //マウスクリック位置にある日付
                DateTime newdt = d1.AddDays((y - 2)*7 + x);

                //月が変わらない範囲であれば、日付変更
                if (newdt.Year == m_cur_date.Year && newdt.Month == m_cur_date.Month && newdt >= m_min && newdt <= m_max)
                {
                    //元の日付を保持
                    DateTime old_dt = new DateTime(m_cur_date.Year, m_cur_date.Month, m_cur_date.Day);
                    //日付更新
                    m_cur_date = newdt;
                    //描画用リストに追加
                    m_drawdt.Add(old_dt);

                    // Only a click on a date in the shown month and within the bounds gets here.
                    // The old date was queued above, and changeSelected adds the new one and
                    // toggles its selection, so one click both focuses a date and toggles it.
                    changeSelected(m_cur_date);
                }
            }
            else
            {
                //移動ｷｰ
                if (m_before_rect.Contains(e.X,e.Y)) //左
                {
                    // Moves by one calendar month, so AddMonths clamps the day; for example, the
                    // 31st moving into a 30-day month becomes the 30th. m_drawdt and redraw are
                    // left as they are, and the whole grid is redrawn because the last paint set
                    // redraw to true.
                    DateTime dt = m_cur_date.AddMonths(-1);
                    if (dt >= m_min)
                    {
                        m_cur_date = dt;

                        this.Invalidate(false);
                        this.Update();
                        return;
                    }
                }
                else if (m_next_rect.Contains(e.X, e.Y)) //右
                {
                    DateTime dt = m_cur_date.AddMonths(1);
                    if (dt <= m_max)
                    {
                        m_cur_date = dt;

                        this.Invalidate(false);
                        this.Update();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Shrinks the control to whole cells. For example, a 300x250 client area gives a Size of
        /// 294x240, so no unused strip is left at the right or bottom edge.
        /// </summary>
        private void CalendarView_Resize(object sender, EventArgs e)
        {
            //親からのResizeされたときに余白がこれ以上でないようにする
            int width = this.ClientRectangle.Width / 7;
            int height = this.ClientRectangle.Height / 8;

            this.Size = new Size(width * 7, height * 8);
        }

        /// <summary>
        /// Full repaint for callers: drops pending partial-draw dates, re-sorts m_selected (needed
        /// after SelectedDateTimes is replaced or edited from outside) and paints at once.
        /// </summary>
        public void reDraw()
        {
            m_drawdt.Clear();
            redraw = true;
            DateTimeCompare dtc = new DateTimeCompare();
            m_selected.Sort(dtc);

            this.Invalidate(false);
            this.Update();
        }

        /// <summary>
        /// Disposes the designer component container when disposing, then hands on to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: white background, font-based scaling, and the MouseDown, Resize and
        /// KeyDown handlers this control depends on.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CalendarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "CalendarView";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CalendarView_MouseDown);
            this.Resize += new System.EventHandler(this.CalendarView_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CalendarView_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
