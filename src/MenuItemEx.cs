/*
 * Extends MenuItem so a menu entry can carry an Item and a period index to its click handler.
 */
using System;
using System.Windows.Forms;

namespace Jalvenor
{
    /// <summary>
    /// インスタンスを引き渡すためのメニュー
    /// </summary>
    class MenuItemEx : MenuItem
    {
        private Item m_item;
        internal Item Item
        {
            get { return m_item; }
        }

        private int m_period_index;
        internal int PeriodIndex
        {
            get { return m_period_index; }
        }

        /// <summary>
        /// Fields default to null and -1; -1 marks that no period index was given, which three of
        /// the four constructors leave in place.
        /// </summary>
        public MenuItemEx()
        {
            m_item = null;
            m_period_index = -1;
        }


        public MenuItemEx(string Text)
            : base(Text)
        {
            m_item = null;
            m_period_index = -1;
        }

        public MenuItemEx(string Text, Item item)
            : base(Text)
        {
            m_item = item;
            m_period_index = -1;
        }

        public MenuItemEx( string Text, Item item, int Index)
            : base(Text)
        {
            m_item = item;
            m_period_index = Index; 
        }
    }
}
