using System;

namespace Jalvenor
{
	/// <summary>
	/// One row of the tree list: a task with its place in the list (Before/Next) and the events
	/// ItemCollection listens to. Expanded true means the row is folded and its children hidden.
	/// </summary>
	[Serializable]
	internal class Item : ItemBase
	{
		[NonSerialized] Item m_before;
		[NonSerialized] Item m_next;
		[NonSerialized] Item m_parent;

		public Item Before {
			get { return m_before; }
			set { m_before = value; }
		}

		public Item Next {
			get { return m_next; }
			set { m_next = value; }
		}

		public Item Parent {
			set { m_parent = value; }
		}

		/// <summary>
		/// The values taken from the property dialog, applied by ItemCollection.UpdateItem.
		/// </summary>
		public Task updateitem = null;

		/// <summary>
		/// False while ItemCollection.UpdateItem writes the values, so no change is reported for
		/// each of them.
		/// </summary>
		public bool is_fire_change_event = true;

		[field: NonSerialized]
		public event EventHandler<ItemExpandedChangeEvtArgs> OnExpandedChange;
		[field: NonSerialized]
		public event EventHandler OnItemChanged;
		[field: NonSerialized]
		public event EventHandler<ItemEvtArgs> OnItemChecked;

		public Item()
		{
		}

		public Item(string text) : base(text)
		{
		}

		public void Expand(bool value)
		{
			if (m_expanded != value) {
				m_expanded = value;
				if (OnExpandedChange != null) {
					OnExpandedChange(this, new ItemExpandedChangeEvtArgs(this));
				}
			}
		}

		/// <summary>
		/// The check box of the list: checked is 100% done, unchecked 0%.
		/// </summary>
		public void Check(bool value)
		{
			progress = value ? 100 : 0;
			if (OnItemChecked != null) {
				OnItemChecked(this, new ItemEvtArgs(this));
			}
		}

		public void FireItemChanged()
		{
			if (is_fire_change_event && OnItemChanged != null) {
				OnItemChanged(this, EventArgs.Empty);
			}
		}

		public DateTime MaxPlanDt(DateTime dt)
		{
			return later(dt, plan_to);
		}

		public DateTime MinPlanDt(DateTime dt)
		{
			return earlier(dt, plan_from);
		}

		/// <summary>
		/// The earlier of two dates, an empty date counting as none.
		/// </summary>
		internal static DateTime earlier(DateTime dt1, DateTime dt2)
		{
			return (Task.IsEmptyDate(dt1) || (!Task.IsEmptyDate(dt2) && dt2 < dt1)) ? dt2 : dt1;
		}

		internal static DateTime later(DateTime dt1, DateTime dt2)
		{
			return (Task.IsEmptyDate(dt1) || (!Task.IsEmptyDate(dt2) && dt2 > dt1)) ? dt2 : dt1;
		}
	}
}
