using System.Drawing;

namespace Jalvenor.List
{
    class ListColorInfo
    {
        private Brush m_selected_no_focused_bk_brush;
        private Brush m_selected_focused_bk_brush;
        private Brush m_selected_focused_font_brush;

        /// <summary>
        /// Selected rows use light gray without focus, cadet blue with white text when focused.
        /// </summary>
        public ListColorInfo()
        {
            m_selected_no_focused_bk_brush = Brushes.LightGray;
            m_selected_focused_bk_brush = Brushes.CadetBlue;
            m_selected_focused_font_brush = Brushes.White;
        }
    }
}
