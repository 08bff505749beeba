/*
 * Tracks a mouse drag of a column border, drawing a reversible gray guide line and returning the
 * horizontal distance moved. Call start first, then doing on each mouse move, then end. Mouse
 * capture is held between start and end, so moves outside the control still arrive.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Jalvenor.List
{
	internal class ColumnWidthChangeMng
	{
        private Line m_line = new Line();

		public bool IsChanging { get { return m_changing; } }
		private bool m_changing;
		private Point m_bese_pos;
		private Point m_end_pos;
		private Point m_start_line_pos;
		private Column m_column;
		public Column Column { get { return m_column; } }

		public void start( Control ctrl, int mousex, int mousey, int x,
				int y, int height, Column column )
		{
			m_column = column; 
			ctrl.Capture = true;
			m_changing = true;

            m_bese_pos = new Point(mousex,mousey);
			m_line = new Line( x , y ,  x , y + height );
			m_start_line_pos = new Point(x,y);
			ControlPaint.DrawReversibleLine( 
					ctrl.PointToScreen( m_line.Start ), 
					ctrl.PointToScreen( m_line.End ), 
					Color.Gray );
		}

        // マウスが移動中
		public void doing( Control ctrl, int mousex, int mousey )
		{
			if ( m_changing )
			{
				// Drawing the same reversible line again erases it, so the old line is cleared
				// before the shifted one is drawn.
				ControlPaint.DrawReversibleLine( 
						ctrl.PointToScreen( m_line.Start ),
						ctrl.PointToScreen( m_line.End ), 
						Color.Gray );
				int dis_x = mousex - m_bese_pos.X;
				m_line.Start = new Point( 
						m_start_line_pos.X + dis_x , m_line.Start.Y );
				m_line.End = new Point( 
						m_start_line_pos.X + dis_x , m_line.End.Y );

				ControlPaint.DrawReversibleLine( 
						ctrl.PointToScreen( m_line.Start ), 
						ctrl.PointToScreen( m_line.End), 
						Color.Gray );
			}
		}

		public Point end( Control ctrl, int mousex, int mousey )
		{
			// Stays (-1,-1) when no drag is active; otherwise X is the drag distance and Y the
			// line's starting y, not a mouse delta.
			Point diff = new Point( -1, -1 );
			if ( m_changing )
			{

				ControlPaint.DrawReversibleLine( 
					ctrl.PointToScreen( m_line.Start ) , 
					ctrl.PointToScreen( m_line.End), 
					Color.Gray );
				m_end_pos = new Point( mousex, mousey );
				ctrl.Capture = false;
				m_changing = false;
				diff.X = mousex - m_bese_pos.X;
				diff.Y = m_start_line_pos.Y;
			}
			return diff;
		}
	} 

	/// <summary>
	/// The guide line drawn while a column border is dragged.
	/// </summary>
	internal class Line
	{
		public Point Start { get; set; }
		public Point End { get; set; }

		public Line()
		{
		}

		public Line(int x1, int y1, int x2, int y2)
		{
			Start = new Point(x1, y1);
			End = new Point(x2, y2);
		}
	}
}
