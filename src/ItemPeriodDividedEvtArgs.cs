/*
 * Event arguments bundling an Item, a DateTime value and an integer index as public fields.
 */
using System;

namespace Jalvenor
{
    class ItemPeriodDividedEvtArgs : EventArgs
    {
        public Item item;
        public DateTime value;
        public int index;

        public ItemPeriodDividedEvtArgs( Item item, DateTime value, int index)
        {
            this.item = item;
            this.value = value;
            this.index = index;
        }
    }

}
