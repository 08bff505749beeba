/*
 * Keeps two off-screen drawing buffers sized to a control's client area, each allocated from its
 * own BufferedGraphicsContext. init must run before the Graphics and BufferedGraphics properties
 * are used, because the buffers are null until then. resize rebuilds both buffers only when the
 * control grows past the stored size, so the buffers never shrink. Render copies buffer 1 into
 * buffer 2 and then buffer 2 onto the caller's Graphics.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvenor
{
	/// <summary>
	/// virtualDC holds Graphics
	/// </summary>
	class virtualDC
	{
		public System.Drawing.Rectangle	PaintedRect
		{
			get
			{
				return m_paintedRect;
			}
			set
			{
				m_paintedRect = value;
			}
		}
		public System.Drawing.BufferedGraphics BufferedGraphics1
		{
			get
			{
				return m_buffer1;
			}
		}
		public System.Drawing.Graphics Graphics1
		{
			get
			{
				return m_buffer1.Graphics;
			}
		}
		public System.Drawing.BufferedGraphics BufferedGraphics2
		{
			get
			{
				return m_buffer2;
			}
		}
		public System.Drawing.Graphics Graphics2
		{
			get
			{
				return m_buffer2.Graphics;
			}
		}
		public System.Drawing.Rectangle Buffer_rect
		{
			get
			{
				return m_buffer_rect;
			}
		}
		public bool Inited
		{
			get
			{
				return m_inited;
			}
		}

		#region Variables
			protected System.Drawing.BufferedGraphicsContext		m_currentContext1;
			protected System.Drawing.BufferedGraphics m_buffer1;
			protected System.Drawing.BufferedGraphicsContext		m_currentContext2;
			protected System.Drawing.BufferedGraphics m_buffer2;
			protected System.Drawing.Rectangle	          	m_buffer_rect ;
			protected System.Windows.Forms.Control		m_ctrl;
			protected System.Drawing.Rectangle	          	m_paintedRect = Rectangle.Empty ;
			private bool	m_inited;
		#endregion

		public virtualDC( System.Windows.Forms.Control ctrl)
		{
			m_ctrl=ctrl;
		}

		/// <summary>
		/// Sets PaintedRect back to empty and allocates both buffers at the control's current
		/// client size.
		/// </summary>
		public void init()
		{
			m_paintedRect = Rectangle.Empty;

			m_buffer_rect = m_ctrl.ClientRectangle;
			m_currentContext1 = new BufferedGraphicsContext();
			m_currentContext2 = new BufferedGraphicsContext();
			using (Graphics g = m_ctrl.CreateGraphics())
			{
				m_buffer1 = m_currentContext1.Allocate(g, m_buffer_rect);
				m_buffer2 = m_currentContext2.Allocate(g, m_buffer_rect);
			}

			//Set initialized
			m_inited = true;

		}

		/// <summary>
		/// Returns true when the buffers were rebuilt. Otherwise it returns whether the current
		/// client area still contains PaintedRect. With a 100x100 buffer, a 120x80 client rebuilds
		/// because the width grew, while a 90x90 client keeps the larger buffers.
		/// </summary>
		public bool resize()
		{
			bool flagres = false;
			System.Drawing.Rectangle rect = m_ctrl.ClientRectangle;
			flagres = (m_inited &&
				  (m_buffer_rect.Width < rect.Width ||
				m_buffer_rect.Height < rect.Height) );
			if(  flagres )
			{
				m_buffer1.Dispose();
				m_buffer2.Dispose();
				m_currentContext1.Invalidate();
				m_currentContext2.Invalidate();
				m_currentContext1.Dispose();
				m_currentContext2.Dispose();
				m_buffer1 = null ;
				m_buffer2 = null;
				m_currentContext1 = null;
				m_currentContext2 = null;

				m_buffer_rect = m_ctrl.ClientRectangle;

				m_currentContext1 = new BufferedGraphicsContext();
				m_currentContext2 = new BufferedGraphicsContext();
				using (Graphics g = m_ctrl.CreateGraphics())
				{
					m_buffer1 = m_currentContext1.Allocate(g, m_buffer_rect);

					m_buffer2 = m_currentContext2.Allocate(g, m_buffer_rect);
				}
			}
			else
			{
				// This branch also runs before init, because flagres is false when m_inited is
				// false.
				flagres = rect.Contains(m_paintedRect);
			}
			return flagres;
		}

		public void Render(System.Drawing.Graphics graphics)
		{
			if( m_inited )
			{
				// Buffer 1 is drawn over buffer 2 before buffer 2 reaches the screen.
				m_buffer1.Render(m_buffer2.Graphics);
				m_buffer2.Render(graphics);
			}
		}
	}
}
