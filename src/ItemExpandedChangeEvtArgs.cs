using System;

namespace Jalvenor
{
	/// <summary>
	/// Sent after a row folds or unfolds; Item.Expanded holds the new state.
	/// </summary>
	internal class ItemExpandedChangeEvtArgs : EventArgs
	{
		public readonly Item Item;
		public ItemExpandedChangeEvtArgs(Item item) { this.Item = item; }
	}
}
