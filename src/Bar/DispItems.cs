/*
 * Keeps the screen rectangles of drawn items in three lists, one each for plan, actual and
 * milestone entries, so an item's drawn entry can be found again or a point can be hit-tested.
 * ItemRect pairs an Item with its main Rectangle and optional extra rectangles. DispItems files
 * ItemRects under IDX_PLAN, IDX_ACTUAL or IDX_MILESTONE. Add, IndexOf and IsIncludeOf throw for
 * any other index, and Clear empties all three lists at once.
 */
using System;
using System.Collections.Generic;

using System.Drawing;

namespace Jalvenor.Bar
{
    /// <summary>
    /// 実績・計画・マイルストーン別表示情報クラス
    /// </summary>
    class ItemRect
    {
        #region プロパティ
        private Item m_item;
        public Item Item
        {
            get { return m_item; }
        }

        private Rectangle m_rect;
        public Rectangle Rectangle
        {
            get { return m_rect; }
        }

        /// <summary>
        /// Extra rectangles beyond Rectangle, empty after the two-argument constructor; the list
        /// itself is returned, so callers share it.
        /// </summary>
        public List<Rectangle> Rectangles
        {
            get { return m_rects; }
        }
        private List<Rectangle> m_rects = new List<Rectangle>();

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ItemRect(Item item, Rectangle rect)
        {
            m_item = item;
            m_rect = rect;

            m_rects.Clear();
        }

        /// <summary>
        /// Copies each element of rects in order; an element that is not a boxed Rectangle makes
        /// the cast throw, and a null rects throws on Count.
        /// </summary>
        public ItemRect(Item item, Rectangle rect, System.Collections.ArrayList rects)
        {
            m_item = item;
            m_rect = rect;

            m_rects.Clear();
            for (int ii = 0; ii < rects.Count; ii++)
            {
                m_rects.Add((Rectangle)rects[ii]);
            }
        }
        #endregion
    }

    /// <summary>
    /// 実績・計画・マイルストーン別表示情報リストクラス
    /// </summary>
    class DispItems
    {
        /// <summary>
        /// These address the three slots created in the constructor; any other value is refused
        /// with an exception.
        /// </summary>
        public static int IDX_PLAN = 0;
        public static int IDX_ACTUAL = 1;
        public static int IDX_MILESTONE = 2;

        #region コンストラクタ
        public DispItems()
        {
            m_disp_items = new List<ItemRect>[3];

            m_disp_items[IDX_PLAN] = new List<ItemRect>();;
            m_disp_items[IDX_ACTUAL] = new List<ItemRect>();;
            m_disp_items[IDX_MILESTONE] = new List<ItemRect>();;
        }
        #endregion
        #region Publicメソッド
        /// <summary>
        /// No duplicate check: the same Item can be stored twice, and IndexOf then returns the
        /// earlier entry.
        /// </summary>
        public void Add( int index, ItemRect itemrect )
        {
            if ( index != IDX_PLAN && 
                 index != IDX_ACTUAL && 
                 index != IDX_MILESTONE )
            {
                throw new Exception(string.Format("指定されたIndexが正しくありません。Index = {0}",
                    index));
            }
            m_disp_items[index].Add( itemrect );
        }
        
        public void Clear()
        {
            m_disp_items[IDX_PLAN].Clear();
            m_disp_items[IDX_ACTUAL].Clear();
            m_disp_items[IDX_MILESTONE].Clear();
        }

        /// <summary>
        /// Finds the first entry whose Item equals itemrect.Item by ==, ignoring both rectangles,
        /// and returns that stored entry or null.
        /// </summary>
        public ItemRect IndexOf( int index, ItemRect itemrect )
        {
            ItemRect ret = null;
            
            if ( index != IDX_PLAN && 
                 index != IDX_ACTUAL && 
                 index != IDX_MILESTONE )
            {
                throw new Exception(string.Format("指定されたIndexが正しくありません。Index = {0}",
                    index));
            }

            for ( int ii=0; ii<m_disp_items[index].Count; ii++ )
            {
                if (m_disp_items[index][ii].Item == itemrect.Item)
                {
                    ret = m_disp_items[index][ii];
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Tests only each entry's main Rectangle, in insertion order, first hit wins. All edges
        /// are inclusive: Rectangle(10, 20, 30, 40) has Right 40 and Bottom 60, so (40, 60) counts
        /// as inside.
        /// </summary>
        public ItemRect IsIncludeOf(int index, Point pnt)
        {
            ItemRect ret = null;

            if (index != IDX_PLAN &&
                 index != IDX_ACTUAL &&
                 index != IDX_MILESTONE)
            {
                throw new Exception(string.Format("指定されたIndexが正しくありません。Index = {0}",
                    index));
            }

            for (int ii = 0; ii < m_disp_items[index].Count; ii++)
            {
                ItemRect itemrect = m_disp_items[index][ii];
                if ( itemrect.Rectangle.Left <= pnt.X &&
                     itemrect.Rectangle.Right >= pnt.X &&
                     itemrect.Rectangle.Top <= pnt.Y &&
                     itemrect.Rectangle.Bottom >= pnt.Y)
                {
                    ret = itemrect;
                    break;
                }
            }
            return ret;
        }

        #endregion 
        private List<ItemRect>[] m_disp_items;

    }
}
