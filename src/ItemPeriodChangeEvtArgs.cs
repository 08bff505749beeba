/*
 * Event data holding an item, a From and To date range and the IsPlan flag, all set by the
 * constructor.
 */
using System;

namespace Jalvenor
{
    internal class ItemPeriodChangeEvtArgs : EventArgs
	{
		public Item item;
		public DateTime From;
		public DateTime To;
		public Boolean IsPlan;

        public ItemPeriodChangeEvtArgs(Item item, DateTime from, DateTime to, Boolean IsPlan)
		{
			this.item = item;
			this.From = from;
			this.To = to;
			this.IsPlan = IsPlan;
		}
	}
}
