/*
 * Carries an item, an unsigned attribute value and optional X/Y coordinates as EventArgs data.
 */
using System;
using System.Windows.Forms;

namespace Jalvenor
{
    class ItemSelectedEvtArgs : EventArgs
    {
        public Item Item;
        public uint ItemAttribute;
        public int X, Y;

        /// <summary>
        /// X and Y stay 0 when this constructor is used.
        /// </summary>
        public ItemSelectedEvtArgs(Item item, uint ItemAttribute)
        {
            this.Item = item;
            this.ItemAttribute = ItemAttribute;

        }
        public ItemSelectedEvtArgs(Item item, uint ItemAttribute, int X, int Y)
        {
            this.Item = item;
            this.ItemAttribute = ItemAttribute;
            this.X = X;
            this.Y = Y;
        }
    }
}
