using System.Drawing;
using System.Windows.Forms;

namespace Jalvenor.Bar
{
	/// <summary>
	/// The small window that shows the dates of a bar while it is dragged. It opens under the bar
	/// and follows the mouse sideways; Close only hides it, so it is used again.
	/// </summary>
	internal class InfoWin : Form
	{
		private Control m_owner;
		private Label m_label = new Label();

		public InfoWin(Control owner)
		{
			m_owner = owner;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			BackColor = SystemColors.Info;
			m_label.AutoSize = true;
			m_label.Location = new Point(2, 2);
			Controls.Add(m_label);
		}

		protected override bool ShowWithoutActivation {
			get { return true; }
		}

		public void Show(string text, Rectangle rect, int x, int y)
		{
			Location = m_owner.PointToScreen(new Point(x, rect.Bottom + 2));
			Show(text);
		}

		public void Show(string text)
		{
			m_label.Text = text;
			ClientSize = new Size(m_label.PreferredWidth + 4, m_label.PreferredHeight + 4);
			Left = Control.MousePosition.X;
			if (!Visible) {
				Owner = m_owner.FindForm();
				Show();
			}
		}

		// Mono does not honour ShowWithoutActivation, so the window takes the keyboard when shown:
		// it goes back to the control the window was shown over
		public new void Close()
		{
			Hide();
			m_owner.Focus();
		}
	}
}
