/*
 * Keeps an ordered list of Item rows that form an outline tree through their Depth values. It
 * mirrors the list order in each item's Before/Next links, so walks can step from item to item.
 * Add and Insert route each item's expand, change and check events back into the collection.
 * Expand changes update visibility incrementally. Most edits end with regularization, which
 * relinks the items, renumbers them, derives parent flags, WBS numbers, dates and progress, and
 * recounts displayed rows. Items with Enabled false do not end most subtree scans, take no number
 * and are always displayed. Display-index helpers translate between visible row positions and list
 * positions, and the attribute methods report which edits an item or selection allows.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Jalvenor.List;

namespace Jalvenor
{
	/// <summary>
	/// ItemCollection の概要の説明です。
	/// </summary>
	internal class ItemCollection : System.Collections.CollectionBase
	{
		/// <summary>
		/// Capacity given to every TreeHash and the length of the wbs counter array in
		/// regularization, so an enabled depth of 100 or more would index past that array.
		/// </summary>
		const int MAX_DEPTH = 100;

		/// <summary>
		/// Used only to compute Days in regularization; while it is null, Days stays 0 for every
		/// item.
		/// </summary>
		MyCalender m_calender = null;

		/// <summary>
		/// Assigned to the Parent of every item that Add or Insert receives.
		/// </summary>
		Item m_parent;

		/// <summary>
		/// Number of items with Disp set. It is adjusted incrementally by expand changes, Insert
		/// and AddEmptyItems, and recomputed from scratch at the end of regularization.
		/// </summary>
		int m_disp_count;

		public MyCalender Calender {
			set { m_calender = value; }
		}

		/// <summary>
		/// When false, FireOnChangeDispCount stays silent, but m_disp_count is still kept up to
		/// date.
		/// </summary>
		internal bool Is_Change_Disp_Count {
			get { return m_is_change_disp_count; }
			set { m_is_change_disp_count = value; }
		}
		bool m_is_change_disp_count = true;

		/// <summary>
		/// Earliest and latest dates over enabled leaf items, taking actual and plan dates
		/// together. Both are reset to Task.EMPTY_DATE at the start of each regularization.
		/// </summary>
		DateTime m_first_dt = Task.EMPTY_DATE;
		DateTime m_last_dt = Task.EMPTY_DATE;
		internal DateTime first_dt {
			get { return m_first_dt; }
		}
		internal DateTime last_dt {
			get { return m_last_dt; }
		}
		internal int DispCount {
			get { return m_disp_count; }
		}

		internal event EventHandler OnChangeDispCount = null;
		internal event EventHandler OnItemChanged = null;
		public event EventHandler<ItemEvtArgs> OnItemChecked = null;

		public ItemCollection(Item parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// Returns null for an out-of-range index instead of throwing.
		/// </summary>
		internal Item this[int index] {
			get {
				if (index >= List.Count || index < 0) {
					return null;
				}
				return (Item)this.List[index];
			}
		}

		private void FireOnChangeDispCount()
		{
			if (OnChangeDispCount != null && m_is_change_disp_count) {
				OnChangeDispCount(this, new EventArgs());
			}
		}

		#region + Object method
		/// <summary>
		/// Links the new item after the current last one and subscribes to its events. It does not
		/// touch m_disp_count, so callers either adjust the count themselves (as AddEmptyItems
		/// does) or rely on a later regularization.
		/// </summary>
		public int Add(Item value)
		{
			value.Parent = m_parent;
			value.Before = null;
			value.Next = null;
			if (List.Count > 0) {
				Item item = (Item)List[List.Count - 1];
				item.Next = value;
				value.Before = item;
			}
			value.OnExpandedChange += value_OnExpandedChange;
			value.OnItemChanged += value_OnItemChanged;
			value.OnItemChecked += value_OnItemChecked;
			return List.Add(value);
		}

		/// <summary>
		/// Pushes the checked item's progress down to its descendants, then lets regularization
		/// recompute parent progress, before forwarding the event.
		/// </summary>
		void value_OnItemChecked(object sender, ItemEvtArgs e)
		{
			this.regularizationCheck(e.Item);
			this.regularization();
			if (OnItemChecked != null) {
				OnItemChecked(sender, e);
			}
		}

		void value_OnItemChanged(object sender, EventArgs e)
		{
			if (OnItemChanged != null) {
				OnItemChanged(sender, e);
			}
		}

		/// <summary>
		/// Recomputes visibility only for the toggled item's subtree. The scan stops at the first
		/// enabled item at the same or a shallower depth, so disabled items inside or after the
		/// subtree are visited too. The event fires only if the net count changed.
		/// </summary>
		void value_OnExpandedChange(object sender, ItemExpandedChangeEvtArgs e)
		{
			int tmp_disp_count = m_disp_count;
			TreeHash tree = new TreeHash(MAX_DEPTH);
			Item item;

			// A newly expanded item is entered at its own depth before the scan, so its
			// descendants are checked against it.
			if (e.Item.Expanded == true) {
				tree.Add(e.Item.Depth, e.Item);
			}
			this.IndexOf(e.Item);
			for (int i = this.IndexOf(e.Item) + 1; i < List.Count; i++) {
				item = (Item)List[i];

				if (item.Enabled
					&& item.Depth <= e.Item.Depth) {
					break;
				}

				// Display
				bool disp_bk = item.Disp;
				bool is_search = tree.Search(item.Depth);

				// The item is shown exactly when tree.Search on its depth returns false. Only a
				// shown item resets the entries from its depth down and, if it is itself expanded,
				// registers itself for its own children.
				item.Disp = !is_search;

				if (disp_bk != item.Disp) {
					if (item.Disp) {
						m_disp_count++;
					} else {
						m_disp_count--;
					}
				}

				if (item.Disp) {
					tree.removeFrom(item.Depth);
					if (item.Expanded) {
						tree.Add(item.Depth, item);
					}
				}
			}

			if (m_disp_count != tmp_disp_count) {
				FireOnChangeDispCount();
			}
		}

		public int IndexOf(Item value)
		{
			return List.IndexOf(value);
		}

		#region TraceNavi の印刷ができるように対応
		/// <summary>
		/// Adds count new items only when the list has at most min items, or when at least one of
		/// the last min items is enabled. For example, with min 3 and 10 items whose last three are
		/// all disabled, nothing is added and false is returned.
		/// </summary>
		public bool AddEmptyItems(int min, int count)
		{
			bool is_exec = false;
			if (List.Count > min) {
				Item item = (Item)List[List.Count - 1];
				for (int i = 0; i < min && item != null; item = item.Before, i++) {
					if (item.Enabled) {
						is_exec = true;
						break;
					}
				}
			}
			else {
				is_exec = true;
			}

			if (is_exec) {
				for (int i = 0; i < count; i++) {
					Item item = new Item();
					this.Add(item);
					// Each new item is counted as displayed here, because Add itself leaves the
					// count alone.
					m_disp_count++;
				}
				FireOnChangeDispCount();
			}
			return is_exec;
		}
		#endregion

		/// <summary>
		/// Events are subscribed before insertion. After List.Insert the neighbours sit at index-1
		/// and index+1, so both links are patched around the new position.
		/// </summary>
		public void Insert(int index, Item value)
		{
			value.OnExpandedChange += value_OnExpandedChange;
			value.OnItemChanged += value_OnItemChanged;
			value.OnItemChecked += value_OnItemChecked;
			value.Parent = m_parent;
			value.Before = null;
			value.Next = null;
			this.List.Insert(index, value);
			if (index > 0) {
				Item item = (Item)List[index - 1];
				item.Next = value;
				value.Before = item;
			}
			// List.Count already includes the new item, so this test is true only when an item
			// follows it.
			if (index < List.Count - 1) {
				Item item = (Item)List[index + 1];
				item.Before = value;
				value.Next = item;
			}
			if (value.Disp) {
				m_disp_count++;
				FireOnChangeDispCount();
			}
		}

		/// <summary>
		/// Unlinks the item from its neighbours and unsubscribes before removal. regularization
		/// then relinks everything, recounts and raises the count event. A displayed item raises
		/// the event once more afterwards.
		/// </summary>
		public void Remove(Item value)
		{
			if (value != null) {
				value.OnExpandedChange -= value_OnExpandedChange;
				value.OnItemChanged -= value_OnItemChanged;
				value.OnItemChecked -= value_OnItemChecked;
				Item before = value.Before;
				Item next = value.Next;

				if (before != null) {
					before.Next = next;
				}
				if (next != null) {
					next.Before = before;
				}

				List.Remove(value);
				this.regularization();
				if (value.Disp) {
					FireOnChangeDispCount();
				}
			}
		}

		public bool Contains(Item value)
		{
			return List.Contains(value);
		}
		protected override void OnInsert(int index, Object value)
		{
			// Insert additional code to be run only when inserting values.
		}
		protected override void OnRemove(int index, Object value)
		{
			// Insert additional code to be run only when removing values.
		}
		protected override void OnSet(int index, Object oldValue, Object newValue)
		{
			// Insert additional code to be run only when setting values.
		}
		/// <summary>
		/// The check compares the exact runtime type, so subclasses of Item are rejected as well.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			if (value.GetType() != typeof(Item)) {
				throw new ArgumentException("value must be of type Int16.", "value");
			}
		}
		#endregion

		// 書き込みが確定した項目のみ、番号を振る
		public void regularization()
		{
			// First pass: relinks Before/Next from list order and numbers enabled items from 1.
			// Each enabled item decides whether the previous enabled item has children. With
			// enabled depths 0,1,1,0, the first gets Have_Childs true and loses Milestone, while
			// the others get false and are collapsed.
			m_first_dt = Task.EMPTY_DATE;
			m_last_dt = Task.EMPTY_DATE;

			if (List.Count > 0) {
				TreeHash tree = new TreeHash(MAX_DEPTH);

				Item pre_item = null;
				Item pre_any_item = null;
				int no = 1;
				// Number 執行

				for (int i = 0; i < List.Count; i++) {
					Item item = (Item)List[i];
					item.Before = item.Next = null;
					item.Before = pre_any_item;
					if (pre_any_item != null) {
						pre_any_item.Next = item;
					}

					if (item.Enabled == true) {
						item.No = no;
						no++;

						// column タスクがあるか どうか

						if (pre_item != null) {
							if (pre_item.Depth < item.Depth) {
								pre_item.Have_Childs = true;
								pre_item.Milestone = false;
							}
							else {
								pre_item.Have_Childs = false;
								pre_item.Expand(false);
							}
						}

						// Displayed
						bool is_search = tree.Search(item.Depth);
						item.Disp = !is_search;
						if (item.Disp) {
							tree.removeFrom(item.Depth);
							if (item.Expanded) {
								tree.Add(item.Depth, item);
							}
						}
						pre_item = item;
					}
					else {
						// Disabled items are always shown and change neither the numbering nor any
						// Have_Childs flag.
						item.Disp = true;
					}

					pre_any_item = item;
				}

				// The last enabled item can have no following child, so it is always made a
				// collapsed leaf.
				if (pre_item != null) {
					pre_item.Have_Childs = false;
					pre_item.Expand(false);
				}

				// 下位の進捗の管理は行っていない
				// 親(tree) の 工数の算出
				// from と to は 直下の子階層
				// progress は直近の子階層 から
				TreeHash p_tree = new TreeHash(MAX_DEPTH);

				// Second pass: wbs[d] counts siblings at depth d. With depths 0,1,1,0,1 the WBS
				// numbers come out as 1, 1.1, 1.2, 2, 2.1. If the first enabled item is not at
				// depth 0, the missing levels print as 0, for example 0.0.1 for depth 2.
				int pre_depth = -1;
				int[] wbs = new int[MAX_DEPTH];
				Array.Clear(wbs, 0, wbs.Length);

				// From Top to Bottom
				for (int i = 0; i < List.Count; i++) {
					Item item = (Item)List[i];

					if (item.Enabled) {
						if (pre_depth == -1) {
							pre_depth = item.Depth;
							wbs[pre_depth]++;
						}
						else {
							if (pre_depth > item.Depth) {
								pre_depth = item.Depth;
								// Moving to a shallower depth clears every deeper counter, so the
								// next child starts again from 1.
								Array.Clear(wbs, pre_depth + 1, wbs.Length - pre_depth - 1);
								wbs[pre_depth]++;
							}
							else {
								pre_depth = item.Depth;
								wbs[pre_depth]++;
							}
						}
						// WBS No
						item.WbsNo = "";
						for (int j = 0; j < pre_depth + 1; j++) {
							item.WbsNo = item.WbsNo + wbs[j].ToString() + ".";
						}
						// Removes the trailing dot left by the loop above.
						item.WbsNo = item.WbsNo.Substring(0, item.WbsNo.Length - 1);

						item.Days = 0;
						// Parent dates are cleared and the parent takes over p_tree's entry at its
						// depth. Leaves that are not milestones are then fed to p_tree.AddPeriod.
						// Milestone leaves still widen m_first_dt and m_last_dt.
						if (item.Have_Childs) {
							item.from = Task.EMPTY_DATE;
							item.to = Task.EMPTY_DATE;
							item.plan_from = Task.EMPTY_DATE;
							item.plan_to = Task.EMPTY_DATE;
							p_tree.removeFrom(item.Depth);
							p_tree.Add(item.Depth, item);
						}
						else {
							if (!item.Milestone) {
								p_tree.AddPeriod(item);
							}

							// 終了日時
							m_first_dt = min_dt(m_first_dt, item.from, item.plan_from);
							m_last_dt = max_dt(m_last_dt, item.to, item.plan_to);

							if (!Task.IsEmptyDate(item.plan_from)
								&& !Task.IsEmptyDate(item.plan_to)
								&& m_calender != null) {
									item.Days = m_calender.NormalDays(item.plan_from, item.plan_to);
							}
						}
					}
				}

				// From Bottom to Top
				TreeHash progress_tree = new TreeHash(MAX_DEPTH);
				// Third pass runs from the bottom, so every child adds its progress to
				// progress_tree before its parent reads getProgress at the parent's depth.
				// Milestones neither take nor contribute progress.
				for (int i = 0; i < List.Count; i++) {
					Item item = (Item)List[List.Count - i - 1];
					if (item.Enabled) {
						if (item.Have_Childs) {
							int tmp = progress_tree.getProgress(item.Depth);
							if (!item.Milestone) {
								item.progress = tmp;
							}
						}
						// 子階層のプログレス
						if (!item.Milestone) {
							progress_tree.AddProgress(item.Depth, item.progress);
						}
					}
				}

			}

			// The count is rebuilt from the Disp flags, and the event is raised even when the
			// count has not changed.
			m_disp_count = getDispCount();
			FireOnChangeDispCount();
		}

		/// <summary>
		/// Copies item.progress to every later item that is deeper than item, disabled ones
		/// included. The walk stops at the first enabled item at the same or a shallower depth.
		/// </summary>
		public void regularizationCheck(Item item)
		{
			int depth = item.Depth;

			for (Item next = item.Next; next != null; next = next.Next) {
				if (next.Enabled && next.Depth <= depth) {
					break;
				}
				if (item.Depth < next.Depth) {
					next.progress = item.progress;
				}
			}
		}

		#region + List method

		/// <summary>
		/// Forces the first item to depth 0 and pulls any item that is more than one level deeper
		/// than its predecessor up to predecessor + 1. For example, depths 0,3,5 become 0,1,2.
		/// Enabled is ignored and regularization is not called.
		/// </summary>
		public void regularizationDepth()
		{
			if (List.Count > 0) {
				Item pre = null;
				for (int i = 0; i < List.Count; i++) {
					Item item = (Item)List[i];
					if (pre == null) {
						item.Depth = 0;
					}
					else {
						if (pre.Depth + 1 < item.Depth) {
							item.Depth = pre.Depth + 1;
						}
					}
					pre = item;
				}
			}
		}

		/// <summary>
		/// Returns the index-th displayed item, counting from 0, or null when fewer items are
		/// displayed.
		/// </summary>
		public Item DispItem(int index)
		{
			Item disp_item = null;
			int cnt = 0;
			foreach (Item item in List) {
				if (item.Disp && index == cnt) {
					disp_item = item;
					break;
				}
				cnt += (item.Disp == true) ? 1 : 0;
			}

			return disp_item;
		}


		/// <summary>
		/// Returns the first item whose Id is equal under string.CompareTo, which is
		/// culture-sensitive, or null if none matches.
		/// </summary>
		public Item searchByID(string ID)
		{
			Item ret = null;
			foreach (Item item in List)
			{
				if (item.Id.CompareTo(ID) == 0)
				{
					ret = item;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Counts displayed items that come before item in the list. If item is absent, this equals
		/// the total displayed count.
		/// </summary>
		public int DispIndex(Item item)
		{
			int cnt = 0;
			foreach (Item ind in List) {
				if (ind == item) {
					break;
				}
				cnt += (ind.Disp == true) ? 1 : 0;
			}
			return cnt;
		}


		/// <summary>
		/// Same as DispItem, except that it counts and returns only items that are both enabled and
		/// displayed.
		/// </summary>
		public Item EbabledDispItem(int index)
		{
			Item ret_item = null;
			int cnt = 0;

			foreach (Item item in List) {
				if (item.Enabled && item.Disp && index == cnt) {
					ret_item = item;
					break;
				}
				cnt += (item.Disp && item.Enabled) ? 1 : 0;
			}
			return ret_item;
		}

		/// <summary>
		/// Follows Next links to the nearest displayed item; returns null for a null item or at the
		/// end of the list.
		/// </summary>
		public Item NextDispItem(Item item)
		{
			Item result = null;
			if (item == null) {
				return result;
			}
			for (Item next = item.Next; next != null; next = next.Next) {
				if (next.Disp) {
					result = next;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Follows Before links to the nearest displayed item above; returns null for a null item
		/// or at the top.
		/// </summary>
		public Item BeforeDispItem(Item item)
		{
			Item result = null;
			if (item == null) {
				return result;
			}
			for (Item before = item.Before; before != null; before = before.Before) {
				if (before.Disp) {
					result = before;
					break;
				}
			}
			return result;
		}

		public Item NextEbabledDispItem(Item item)
		{
			Item result = null;
			if (item == null) {
				return result;
			}
			for (Item next = item.Next; next != null; next = next.Next) {
				if (next.Disp && next.Enabled) {
					result = next;
					break;
				}
			}
			return result;
		}

		public int getDispCount()
		{
			int cnt = 0;
			foreach (Item item in List) {
				cnt += (item.Disp == true) ? 1 : 0;
			}
			return cnt;
		}

		// 操作が可能 かどうかの情報を返す
		internal UInt32 getAttribute(Item item)
		{
			// Insert is always allowed. Indent, outdent and delete are added only for enabled
			// items, and delete also requires that the item has no children.
			UInt32 ret = ItemAttribute.CAN_INSERT;
			if (can_indent(item)) {
				ret |= ItemAttribute.CAN_INDENT;
			}
			if (can_outdent(item)) {
				ret |= ItemAttribute.CAN_OUTDENT;
			}
			if (can_delete(item)) {
				ret |= ItemAttribute.CAN_DELETE;
			}
			return ret;
		}

		bool can_delete(Item item)
		{
			if (item.Enabled == false) {
				return false;
			}
			if (item.Have_Childs == true) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Indent is allowed only if, walking upward, an enabled item at the same depth is met
		/// before any enabled shallower one. Deeper and disabled items are skipped. With depths
		/// 0,1,2,1, the last item can indent, but the item at index 1 cannot.
		/// </summary>
		bool can_indent(Item item)
		{
			bool ret = false;
			if (item.Enabled == false) {
				return false;
			}
			Item before = item.Before;
			int depth = item.Depth;

			for (; before != null; before = before.Before) {
				if (before.Enabled && before.Depth == item.Depth) {
					ret = true;
					break;
				}
				else if (before.Enabled && before.Depth < item.Depth) {
					ret = false;
					break;
				}
			}
			return ret;
		}

		bool can_outdent(Item item)
		{
			bool ret = true;
			if (item.Enabled == false) {
				return false;
			}
			if (item.Depth == 0) {
				ret = false;
			}
			return ret;
		}

		// キー入力に対応させるために、可能　または不可　のみを返すメソッドをオーバーロードした
		internal uint getAttribute(Item[] items)
		{
			// A selection with no enabled items returns insert and delete at once. Because an
			// empty array also leaves any_enabled false, items[0] is read only for a non-empty
			// array.
			UInt32 ret = ItemAttribute.CAN_INSERT;

			// 削除可能かどうか
			bool any_enabled = false;
			foreach (Item item in items) {
				any_enabled = item.Enabled;
				if (any_enabled) {
					break;	// 一つだけ 削除可能なアイテムがあれば良い
				}
			}
			if (any_enabled == false) {
				ret |= ItemAttribute.CAN_DELETE;
				return ret;
			}
			
			// before and after are the nearest enabled items outside the selection, or null if
			// none exists on that side.
			Item before = null;
			before = items[0].Before;
			for (; before != null; before = before.Before) {
				if (before.Enabled) {
					break;
				}
			}

			Item after = null;
			after = items[items.Length - 1].Next;
			for (; after != null; after = after.Next) {
				if (after.Enabled) {
					break;
				}
			}

			if (can_delete (items, before, after)) {
				ret |= ItemAttribute.CAN_DELETE;
			}
			if (can_indent(items, before, after)) {
				ret |= ItemAttribute.CAN_INDENT;
			}
			if (can_outdent(items, before, after)) {
				ret |= ItemAttribute.CAN_OUTDENT;
			}
			return ret;
		}

		/// <summary>
		/// Deletion is allowed when nothing enabled follows, or the follower is at depth 0.
		/// Otherwise it requires that the follower is at most one level deeper than the preceding
		/// item. For example, with before at depth 1, an after at depth 2 passes and an after at
		/// depth 3 fails.
		/// </summary>
		bool can_delete(Item[] items, Item before_item, Item after_item)
		{
			if (after_item == null) {
				return true;
			}
			if (after_item.Depth == 0) {
				return true;
			}
			if (before_item == null) {
				return false;
			}
			// 下位 が いれば
			if (after_item.Depth - 1 <= before_item.Depth) {
				return true;
			}
			return false;
		}

		bool can_indent(Item[] items, Item before_item, Item after_item)
		{
			// Only the first selected item is tested.
			if (can_indent(items[0])) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Needs an enabled item above the selection and an outdentable first item. If an enabled
		/// item follows, the nearest enabled item above it at the same or a shallower depth must be
		/// at the same depth; the selected items themselves are part of that upward scan.
		/// </summary>
		bool can_outdent(Item[] items, Item before_item, Item after_item)
		{
			if (before_item == null) {
				return false;
			}

			if (can_outdent(items[0])) {
				if (after_item == null) {
					return true;
				}
				for (Item before = after_item.Before; before != null; before = before.Before) {
					if (before.Enabled) {
						if (before.Depth < after_item.Depth)
						{
							break;
						}
						else if (before.Depth == after_item.Depth)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Shifts item and every enabled deeper follower by one level, until the next enabled item
		/// at the same or a shallower depth. Disabled items keep their depth. Item's own depth
		/// changes only after the loop, because the loop uses it as the subtree bound.
		/// </summary>
		public void Indent(Item item, bool value)
		{
			// false は 左へのインデント
			if (value) {
				for (Item next = item.Next; next != null; next = next.Next) {
					if (next.Enabled && next.Depth <= item.Depth) {
						break;
					}
					if (next.Enabled && next.Depth > item.Depth) {
						next.Depth++;
					}
				}
				item.Depth++;
				regularization();
			}
			else {
				for (Item next = item.Next; next != null; next = next.Next) {
					if (next.Enabled && next.Depth <= item.Depth) {
						break;
					}
					if (next.Enabled && next.Depth > item.Depth) {
						next.Depth--;
					}
				}
				item.Depth--;
				regularization();
			}
		}

		/// <summary>
		/// Shifts each selected item by one level. For the last item only, when it is expanded and
		/// has children, hidden deeper items that follow it move with it. The scan stops at the
		/// first displayed item or the first item at the same or a shallower depth.
		/// </summary>
		public void Indent(Item[] items, bool value)
		{
			for (int i = 0; i < items.Length; i++) {
				Item item = items[i];

				// 子要素が、折りたたみの場合、子要素をインデントの左右に合わせて
				// インデントする
				if (i == items.Length - 1) {
					if (item.Expanded && item.Have_Childs && item.Next != null) {
						for (Item next = item.Next; next != null; next = next.Next) {
							if (next.Disp || next.Depth <= item.Depth) {
								break;
							}
							next.Depth += (value ? 1 : -1);
						}
					}
				}
				item.Depth += (value ? 1 : -1);
			}
			regularization();
		}
		#endregion

		// フォームで編集したものを、DisplayData へ 反映させ UpdateVersion_No も更新
		public void UpdateItem(Item item)
		{
			// Does nothing unless an edit is pending in updateitem. A disabled item becomes
			// enabled and takes the depth of the nearest displayed item above it, or keeps its
			// depth if there is none.
			if (item.updateitem != null) {
				if (item.Enabled == false) {
					Item before_item = BeforeDispItem(item);
					// 一番上は 存在しない
					if (before_item != null) {
						item.Depth = before_item.Depth;
					}
					item.Enabled = true;
				}
				// Change events are switched off while the fields are copied one by one and
				// switched back on afterwards. updateitem is cleared so the same edit is not
				// applied twice.
				item.is_fire_change_event = false;
				item.Text = item.updateitem.Text;
				item.from = item.updateitem.from;
				item.to = item.updateitem.to;
				item.plan_from = item.updateitem.plan_from;
				item.plan_to = item.updateitem.plan_to;
				item.Independent_Progress = item.updateitem.Independent_Progress;
				item.progress = item.updateitem.progress;
				item.Resources1 = item.updateitem.Resources1;
				item.Resources2 = item.updateitem.Resources2;
				item.Number1 = item.updateitem.Number1;
				item.Number2 = item.updateitem.Number2;
				item.Memo = item.updateitem.Memo;
				item.Milestone = item.updateitem.Milestone;

				item.updateitem = null;
				item.is_fire_change_event = true;

				this.regularization();
			}
		}

		#region + Gantt Summary API
		// 画面表示用の Task を ドキュメント日報表示用のTask へ変換
		// ツリー構造に変更する
		#region export
		public void export(out Task root)
		{
			// Rebuilds the enabled items as a Task tree under a new root. Each task is attached to
			// the task recorded one level above it, and is then recorded at its own depth for
			// later children. A task whose parent lookup returns null is attached nowhere, but is
			// still recorded.
			root = new Task();

			TreeHash tree = new TreeHash (MAX_DEPTH);

			for (int i = 0; i < List.Count; i++) {
				Item item = (Item)List[i];

				Task new_item = new Task(item);

				if (item.Enabled) {
					if (item.Depth == 0) {
						root.Childs.Add(new_item);
					}
					else {
						Task parent =  tree[item.Depth - 1];
						if (parent != null) {
							parent.Childs.Add(new_item);
						}
					}
					// エントリ追加
					tree.removeFrom(item.Depth);
					tree.Add(item.Depth, new_item);
				}
			}
		}
		#endregion

		/// <summary>
		/// Ignores empty dates, so min_dt(empty, Jan 5, Jan 3) gives Jan 3. The result stays empty
		/// only when all three inputs are empty.
		/// </summary>
		DateTime min_dt(DateTime dt1, DateTime dt2, DateTime dt3)
		{
			DateTime ret = dt1;
			if (!Task.IsEmptyDate(dt2)) {
				if (!Task.IsEmptyDate(ret)) {
					ret = ret > dt2 ? dt2 : ret;
				}
				else {
					ret = dt2;
				}
			}
			if (!Task.IsEmptyDate(dt3)) {
				if (!Task.IsEmptyDate(ret)) {
					ret = ret > dt3 ? dt3 : ret;
				}
				else {
					ret = dt3;
				}
			}
			return ret;
		}

		/// <summary>
		/// Mirror of min_dt that keeps the latest non-empty date.
		/// </summary>
		DateTime max_dt(DateTime dt1, DateTime dt2, DateTime dt3)
		{
			DateTime ret = dt1;
			if (!Task.IsEmptyDate(dt2)) {
				if (!Task.IsEmptyDate(ret)) {
					ret = ret < dt2 ? dt2 : ret;
				}
				else {
					ret = dt2;
				}
			}
			if (!Task.IsEmptyDate(dt3)) {
				if (!Task.IsEmptyDate(ret)) {
					ret = ret < dt3 ? dt3 : ret;
				}
				else {
					ret = dt3;
				}
			}
			return ret;
		}
		
		#region + File Export
		/// <summary>
		/// Counts items that are both enabled and displayed.
		/// </summary>
		public int get_enabled_count()
		{
			int ret = 0;
			for (int i = 0; i < List.Count; i++) {
				Item item = (Item)List[i];
				if (item.Enabled && item.Disp)
				{
					ret++;
				}
			}
			return ret;
		}

		/// <summary>
		/// Scans from the end, skipping everything after the last enabled displayed item. From
		/// there it counts enabled displayed items and every disabled item. For [shown, disabled,
		/// hidden, shown, disabled, disabled] the result is 3.
		/// </summary>
		public int get_enabled_count2()
		{
			bool is_counting = false;
			int ret = 0;

			for (int i = 0; i < List.Count; i++) {
				Item item = (Item)List[List.Count - i -1];
				if (item.Enabled && item.Disp && is_counting == false) {
					is_counting = true;
				}
				if (is_counting) {
					if ((item.Enabled && item.Disp) || item.Enabled == false) {
						ret++;
					}
				}
			}
			return ret;
		}
		#endregion

		// from から to まで の Task
		#region DispItems
		internal ArrayList DispItems(int from, int to)
		{
			// Starts at the from-th displayed item and collects until to-from+1 displayed items
			// are in the list. Hidden items between them, and those right after the last one, are
			// included. An empty list is returned when from is past the end.
			ArrayList list = new ArrayList();
			int cnt = 0;

			for (Item item = DispItem(from); item != null; item = item.Next) {
				if (item.Disp && cnt >= (to - from + 1)) {
					break;
				}
				list.Add(item);
				if (item.Disp) {
					cnt++;
				}
			}
			return list;
		}
		#endregion

		#region AllItems
		internal ArrayList AllItems(int from, int to)
		{
			ArrayList list = new ArrayList();

			// Collects everything from the from-th displayed item up to, but not including, the
			// (to+1)-th. If that item does not exist, to_item is null and the walk runs to the end
			// of the list.
			Item from_item = DispItem(from);
			Item to_item = DispItem(to + 1);

			for (Item item = from_item; item != to_item; item = item.Next) {
				list.Add(item);
			}

			return list;
		}
		#endregion

		#region LastDispEnableItem
		internal Item LastDispEnableItem()
		{
			// Scans backwards for the last item that is both enabled and displayed, or returns
			// null.
			Item ret = null;
			int max = List.Count;
			for (int i = 0; i < max; i++) {
				Item item = (Item)List[max - i - 1];
				if (item.Enabled && item.Disp) {
					ret = item;
					break;
				}
			}
			return ret;
		}
		#endregion

		//　画面に表示されているindex から 実際の index へ変換
		#region DispIndex_to_TotalIndex
		internal int DispIndex_to_TotalIndex(int dispIndex)
		{
			// An out-of-range display index gives a null item, and IndexOf then returns -1.
			Item dispItem = this.DispItem(dispIndex);
			return this.IndexOf(dispItem);
		}
		#endregion
		#endregion

		#region + Api

		#region PlantoActual
		/// <summary>
		/// Copies the plan dates into the actual dates unless the item is a milestone. With move
		/// set, it also clears the plan dates, even on a milestone. With child set, it applies the
		/// same change to enabled descendants that are not milestones.
		/// </summary>
		private void PlantoActual(Item item, bool move, bool child)
		{
			Item next = item.Next;

			if (!item.Milestone) {
				item.from = item.plan_from;
				item.to = item.plan_to;
			}

			if (move) {
				item.plan_from = Task.EMPTY_DATE;
				item.plan_to = Task.EMPTY_DATE;
			}

			while (next != null && child == true) {
				if (next.Enabled && next.Depth <= item.Depth) {
					break;
				}

				if (next.Enabled && next.Depth > item.Depth && !next.Milestone) {
					next.from = next.plan_from;
					next.to = next.plan_to;

					if (move) {
						next.plan_from = Task.EMPTY_DATE;
						next.plan_to = Task.EMPTY_DATE;
					}
				}

				next = next.Next;
			}
		}

		/// <summary>
		/// Applies the change to every selected item, then calls regularization once.
		/// </summary>
		public void PlantoActual(Item[] items, bool move, bool child)
		{
			foreach (Item item in items) {
				this.PlantoActual(item, move, child);
			}
			regularization();
		}

		#endregion


		#region StartActual
		/// <summary>
		/// Fills missing actual dates only: from and to both become plan_from, a single-day actual
		/// at the planned start. Items that already have both actual dates are left alone, as are
		/// milestones.
		/// </summary>
		private void StartActual(Item item, bool child)
		{
			// 階層 plan は上書き
			Item next = item.Next;

			if (item.Milestone == true || (!Task.IsEmptyDate(item.from) && !Task.IsEmptyDate(item.to))) {
				// 何もしない
			}
			else {
				item.from = item.plan_from;
				item.to = item.plan_from;
			}

			// 子階層は 存在する分のみ
			while (next != null && child == true) {
				if (next.Enabled && next.Depth <= item.Depth) {
					break;
				}

				if (next.Enabled && next.Depth > item.Depth && !next.Milestone) {
					// 存在しない場合について
					if (Task.IsEmptyDate(next.from) || Task.IsEmptyDate(next.to)) {
						next.from = next.plan_from;
						next.to = next.plan_from;
					}
				}

				next = next.Next;
			}
		}

		/// <summary>
		/// Applies the change to every selected item, then calls regularization once.
		/// </summary>
		public void StartActual(Item[] items, bool child)
		{
			foreach (Item item in items) {
				this.StartActual(item, child);
			}
			regularization();
		}
		#endregion

		#region clearPlan
		/// <summary>
		/// Clears the plan dates of item and, when child is set, of every enabled descendant,
		/// milestones included.
		/// </summary>
		public void clearPlan(Item item, bool child)
		{
			Item next = item.Next;
			item.plan_from = Task.EMPTY_DATE;
			item.plan_to = Task.EMPTY_DATE;

			while (next != null && child != false) {
				if (next.Enabled && next.Depth <= item.Depth) {
					break;
				}
				if (next.Enabled && next.Depth > item.Depth) {
					next.plan_from = Task.EMPTY_DATE;
					next.plan_to = Task.EMPTY_DATE;
				}
				next = next.Next;
			}
			regularization();
		}
		#endregion

		#region movePeriod
		// プラン計画の一斉移動
		public void movePeriod(Item[] items, int days, bool plan, bool actual)
		{
			// Shifts only enabled leaves, and only the date pairs whose two ends are both set.
			// Parents are skipped because regularization resets their dates.
			foreach (Item item in items) {
				if (item.Enabled && !item.Have_Childs) {
					if (plan && !Task.IsEmptyDate(item.plan_from) && !Task.IsEmptyDate(item.plan_to)) {
						item.plan_from = item.plan_from.AddDays(days);
						item.plan_to = item.plan_to.AddDays(days);
					}
					if (actual && !Task.IsEmptyDate(item.from) && !Task.IsEmptyDate(item.to)) {
						item.from = item.from.AddDays(days);
						item.to = item.to.AddDays(days);
					}
				}
			}
			regularization();
		}

		// プラン計画の一斉移動
		public void movePeriod(Item item, int days, bool plan, bool actual, bool child)
		{
			// Applies the same leaf-only shift to item and, when child is set, to its enabled leaf
			// descendants.
			Item next = item.Next;

			if (item.Enabled && !item.Have_Childs) {
				if (plan && !Task.IsEmptyDate(item.plan_from) && !Task.IsEmptyDate(item.plan_to)) {
					item.plan_from = item.plan_from.AddDays(days);
					item.plan_to = item.plan_to.AddDays(days);
				}
				if (actual && !Task.IsEmptyDate(item.from) && !Task.IsEmptyDate(item.to)) {
					item.from = item.from.AddDays(days);
					item.to = item.to.AddDays(days);
				}
			}

			while (next != null && child == true) {
				if (next.Enabled && next.Depth <= item.Depth) {
					break;
				}

				if (next.Enabled && next.Depth > item.Depth && !next.Have_Childs) {
					if (plan && !Task.IsEmptyDate(next.plan_from) && !Task.IsEmptyDate(next.plan_to)) {
						next.plan_from = next.plan_from.AddDays(days);
						next.plan_to = next.plan_to.AddDays(days);
					}
					if (actual && !Task.IsEmptyDate(next.from) && !Task.IsEmptyDate(next.to)) {
						next.from = next.from.AddDays(days);
						next.to = next.to.AddDays(days);
					}
				}

				next = next.Next;
			}

			regularization();
		}

		#endregion

		#region clearPeriod
		/// <summary>
		/// Clears the actual dates of item and, when child is set, of enabled descendants;
		/// milestones keep theirs.
		/// </summary>
		public void clearPeriod(Item item, bool child)
		{
			Item next = item.Next;

			if (!item.Milestone) {
				item.from = Task.EMPTY_DATE;
				item.to = Task.EMPTY_DATE;
			}

			while (next != null && child != false) {
				if (next.Enabled && next.Depth <= item.Depth) {
					break;
				}
				if (next.Enabled && next.Depth > item.Depth && !next.Milestone) {
					next.from = Task.EMPTY_DATE;
					next.to = Task.EMPTY_DATE;
				}

				next = next.Next;
			}
			regularization();
		}
		#endregion
		#endregion

	}
}
