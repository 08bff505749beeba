/*
 * Chooses the brushes and pens used to paint list rows by their SelectedType. Selected rows get a
 * background fill, focused rows get a different text brush, and the current row gets a frame.
 * Every color starts as a stock system brush or pen and can be replaced through the write-only
 * setters.
 */
using System.Drawing;

namespace Jalvenor.List
{
    class ListColorInfo
    {
        private Brush m_selected_no_focused_bk_brush;
        private Brush m_selected_focused_bk_brush;
        private Brush m_selected_focused_font_brush;
        // 現在行の枠
        private Pen m_cur_no_focused_pen = Pens.DarkGray;
        private Pen m_cur_focused_pen = Pens.Black;

        public ListColorInfo()
        {
            m_selected_no_focused_bk_brush = Brushes.LightGray;
            m_selected_focused_bk_brush = Brushes.CadetBlue;
            m_selected_focused_font_brush = Brushes.White;
        }

        /// <summary>
        /// These setters are write-only, so a color cannot be read back. Each call replaces the
        /// stored brush or pen with a new one built from the color.
        /// </summary>
        internal Color SelectedNoFocusedColor { set { m_selected_no_focused_bk_brush = new SolidBrush(value); } }
        internal Color SelectedFocusedColor { set { m_selected_focused_bk_brush = new SolidBrush(value); } }
        internal Color CurNoFocusedColor { set { m_cur_no_focused_pen = new Pen(value); } }
        internal Color CurFocusedColor { set { m_cur_focused_pen = new Pen(value); } }

        /// <summary>
        /// The fill of a selected row (the current row is selected too); null for NONE.
        /// </summary>
        internal Brush getBkBrush(SelectedType type)
        {
            if (type == SelectedType.NONE) return null;
            // With the defaults, SELECTED_CUR_NO_FOCUSED gets LightGray and SELECTED_FOCUSED gets
            // CadetBlue.
            return isFocused(type) ? m_selected_focused_bk_brush : m_selected_no_focused_bk_brush;
        }

        internal Brush getFontBrush(SelectedType type, Brush normal)
        {
            // NONE and the no-focused types return the caller's normal brush. Only focused rows
            // switch to the selected text brush, which is White by default.
            return isFocused(type) ? m_selected_focused_font_brush : normal;
        }

        /// <summary>
        /// The frame of the current row; null for the other rows.
        /// </summary>
        internal Pen getCurPen(SelectedType type)
        {
            if (type == SelectedType.SELECTED_CUR_FOCUSED) return m_cur_focused_pen;
            if (type == SelectedType.SELECTED_CUR_NO_FOCUSED) return m_cur_no_focused_pen;
            return null;
        }

        static bool isFocused(SelectedType type)
        {
            // Only the two focused types count, whether or not the row is current.
            return type == SelectedType.SELECTED_CUR_FOCUSED || type == SelectedType.SELECTED_FOCUSED;
        }
    }
}
