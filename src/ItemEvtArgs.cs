/*
 * Carries the Item that Item.Check reports through OnItemChecked.
 */
using System;

namespace Jalvenor
{
	internal class ItemEvtArgs : EventArgs
	{
		public readonly Item Item;
		public ItemEvtArgs(Item item) { this.Item = item; }
	}
}
