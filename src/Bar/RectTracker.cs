/*
 * Shows grab handles on a parent control around a bar's rectangle and tracks mouse drags that
 * resize or move that bar. Disp stores the item and rectangle and paints the handles. erase
 * invalidates that area so the parent paints over the handles, and Draw repaints them during
 * Paint. The hit-test methods tell whether a point is at the left edge, at the right edge or
 * inside the bar. A drag runs start, then doing for each mouse move, then end, which returns the
 * snapped rectangle without changing m_rect.
 */
namespace Jalvenor.Bar
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using Jalvenor.Cmn;


	internal class RectTracker
	{
		private bool m_is_plan;
		private Control m_control;
		private bool m_disp;
		private int m_unit;
		/// <summary>
		/// Frame last drawn by doing, in control coordinates. It is Empty right after start, so the
		/// first doing has nothing to erase.
		/// </summary>
		private Rectangle m_beforerect;
		/// <summary>
		/// Mouse position passed to start; drag offsets are measured from it.
		/// </summary>
		private Point m_bese_pos;
		/// <summary>
		/// NONE while no drag runs; start sets it and end resets it.
		/// </summary>
		private ChangeReason m_changing;		
		/// <summary>m_parent</summary>
		private Control m_parent;
		private Rectangle m_rect;
		private Item m_item;
		public bool IsPlan
		{
			get{return m_is_plan;}
		}

		internal bool IsChanging
		{
			get{return (m_changing != ChangeReason.NONE);}
        }

        internal Rectangle Rectangle
        {
            get { return m_rect; }
        }

        internal Item Item
        {
            get { return m_item; }
		}

        /// <summary>
		/// RectTracker
		/// コンストラクタ
		/// </summary>
		public RectTracker(Control parent)
		{
			m_rect = Rectangle.Empty;

			//親フォーム
			m_parent = parent;
			//フォームからマウスが外れたときに選択枠を再描画します
			m_parent.MouseLeave += new EventHandler(m_parent_MouseLeave);
		}

		//親フォーム
		//マウスが外れたときに選択枠を再描画します
		private void m_parent_MouseLeave(object sender, EventArgs e)
		{
			if(m_disp){
				erase();
			}
		}
		public bool IsDisp
		{
			get
			{
				return m_disp;
			}
		}
		/// <summary>
		///Disp
		///選択枠を表示する
		/// </summary>
		public void Disp(Item item, Rectangle rect,bool IsPlan)
		{
			if(m_disp){
				erase();
			}
			m_is_plan = IsPlan;
			m_item = item;
			m_rect = rect;
			m_disp = true;
			draw();
		}
		/// <summary>
		/// Erase
		/// 選択枠を消去する
		/// </summary>
		public void Erase()
		{
			if(m_disp){
				erase();
			}
		}
		/// <summary>
		/// Is_MousePos_FromMove
		/// マウスの位置がバーの始まりであるか
		/// 左端設定用カーソル を書く
		/// </summary>
		public bool Is_MousePos_FromMove(int x,int y)
		{
			
			// Left-edge zone runs from 10 pixels left of Left up to Left+10, or up to Left+Width/3
			// for short bars. For example, Left=100 and Width=24 give x in 90..108. y must lie in
			// Top..Bottom inclusive.
			return ((m_rect.Left - 10 <= x) && (Math.Min(m_rect.Left+10,m_rect.Left + m_rect.Width/3) >= x) && (m_rect.Top <= y) && !(m_rect.Bottom < y));

		}
		/// <summary>
		/// Is_MousePos_ToMove
		/// マウスの位置がバーの終わりであるか
		/// 右端設定用カーソル を書く
		/// </summary>
		public bool Is_MousePos_ToMove(int x,int y)
		{
			// Mirror of the left zone: from Right+10 down to Right-10, or down to Right-Width/3
			// when that is nearer the edge.
			return ((m_rect.Right + 10>= x) && (Math.Max(m_rect.Right -10,m_rect.Right- m_rect.Width/3) <= x) && (m_rect.Top <= y) && !(m_rect.Bottom < y));
		}
		/// <summary>
		/// Isinclude
		/// マウスの位置がバーの中か
		/// 中を変更
		/// </summary>
		public bool Isinclude(int x,int y)
		{
			 return ((m_rect.Left <= x) && (m_rect.Right >= x) && (m_rect.Top <= y) && !(m_rect.Bottom < y));
		}

		/// <summary>
		/// draw
		/// 再描画
		/// </summary>		
		private void draw()
		{
			Graphics g =m_parent.CreateGraphics();
			draw(g);
			g.Dispose();
		}
		/// <summary>
		/// draw
		/// 再描画
		/// </summary>		
		private void draw(Graphics g)
		{
			Point[] points= Common.RectangleToPoints(m_rect);
			for(int i=0;i< points.Length;i++)
			{
				// Each handle is 6x6 and centred on its point, so it reaches 3 pixels outside the
				// rectangle.
				Rectangle dr = new Rectangle(points[i].X - 3,points[i].Y - 3,6,6);
				ControlPaint.DrawGrabHandle(g,dr,true,true);
			}
		}
		//Paint
		public void Draw(Graphics g)
		{
			if(m_disp){
				draw(g);
			}
		}		
		/// <summary>
		/// erase
		/// 選択枠の範囲のフォームを再描画
		/// </summary>
		private void erase()
		{
			m_disp = false;			
			// Grown by 3 on each side to cover the handles that stick out. Update then repaints at
			// once instead of at the next idle paint.
			Rectangle rect = new Rectangle(m_rect.Left - 3,m_rect.Top - 3,m_rect.Width + 6,m_rect.Height + 6);		
			m_parent.Invalidate(rect);
			m_parent.Update();
		}

		/// <summary>
		/// StartChange
		/// Graphcにて設定
		/// バーの変更を行う
		/// </summary>
		public void start(Control control, ChangeReason change,int x,int y, int Unit)
		{
			m_control = control;
			// Capturing the mouse keeps move events coming to this control when the pointer leaves
			// it mid-drag.
			m_control.Capture = true;
			// Unit is the snap step in pixels and must not be zero, since doing divides by it.
			m_unit = Unit;
			m_changing = change;
			m_bese_pos = new Point(x,y);
			m_beforerect = Rectangle.Empty;
		}
		public Rectangle doing(int x,int y)
		{
			Rectangle r = Rectangle.Empty;
			if(m_changing != ChangeReason.NONE){
				if(!m_beforerect.IsEmpty){
					// DrawReversibleFrame inverts screen pixels, so drawing the same frame again
					// removes it. The previous frame is therefore erased before a new one is
					// drawn.
					ControlPaint.DrawReversibleFrame(m_control.RectangleToScreen(m_beforerect),Color.Black,FrameStyle.Thick);
				}
				//rectTrackerとかわらない
				m_beforerect = m_rect;

				// Snaps the horizontal offset to the nearest whole unit. With unit 10, an offset
				// of 17 gives 1 remainder 7, and 7 > 5 rounds it to 2, so add is 20; -17 gives
				// -20. A remainder of exactly half rounds toward zero.
				int iMove = (x-m_bese_pos.X) / m_unit;
				int imod = (x-m_bese_pos.X) % m_unit;
				if(Math.Abs(imod) > m_unit / 2){
					iMove += imod / Math.Abs(imod);
				}
				int add = iMove * m_unit;
				if(m_changing == ChangeReason.FROM)
				{
					add = m_rect.Left + add;
					// The left edge may not reach the right edge; it stops one unit short, so the
					// width stays at least one unit.
					if(add >= m_rect.Right){
						add = m_rect.Right - m_unit;
					}
					m_beforerect.X = add;
					m_beforerect.Width = m_rect.Right - add;
					m_control.Cursor = Cursors.SizeWE;
				}else if(m_changing == ChangeReason.TO)
				{
					add = m_rect.Right + add;
					// Likewise the right edge stops one unit past the left edge.
					if(add <= m_rect.Left){
						add = m_rect.Left + m_unit;
					}
					m_beforerect.Width = add - m_beforerect.Left;
					m_control.Cursor = Cursors.SizeWE;
				}else if(m_changing == ChangeReason.MOVE)
				{
					// A move keeps the width and shifts only X; Y never changes in any mode.
					m_beforerect.X = m_beforerect.X + add;
					m_control.Cursor = Cursors.SizeAll;
				}

				ControlPaint.DrawReversibleFrame(m_control.RectangleToScreen(m_beforerect),Color.Black,FrameStyle.Thick);
				r = m_beforerect;
				Console.WriteLine("{0},{1},{2}",add,m_rect.Left,m_rect.Right);
			}

			return r;
		}

		/// <summary>
		/// EndChange
		/// Graphcにて設定
		/// バーの変更を終了する
		/// </summary>
		/// <returns></returns>
		public Rectangle end()
		{
			Rectangle r = Rectangle.Empty;
			if(m_changing != ChangeReason.NONE){
				// Removes the last frame. m_rect itself is not updated, so the caller must apply
				// the returned rectangle; it is Empty if no doing ran after start.
				if(!m_beforerect.IsEmpty){
					ControlPaint.DrawReversibleFrame(m_control.RectangleToScreen(m_beforerect),Color.Black,FrameStyle.Thick);
				}
				m_changing = ChangeReason.NONE;
				m_control.Cursor = Cursors.Default;
				r = m_beforerect;
				
			}
			return r;
		}

	}
}
