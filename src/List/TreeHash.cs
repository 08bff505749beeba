namespace Jalvenor.List
{
	/// <summary>
	/// The latest row seen at each depth while ItemCollection walks its list, and the progress of
	/// the rows at each depth. Index is the depth, so depth must stay below the size.
	/// </summary>
	internal class TreeHash
	{
		Task[] m_items;
		int[] m_progress;
		int[] m_count;

		public TreeHash(int maxDepth)
		{
			m_items = new Task[maxDepth];
			m_progress = new int[maxDepth];
			m_count = new int[maxDepth];
		}

		public Task this[int depth] {
			get { return m_items[depth]; }
		}

		public void Add(int depth, Task item)
		{
			m_items[depth] = item;
		}

		/// <summary>
		/// Forgets the rows at this depth and deeper.
		/// </summary>
		public void removeFrom(int depth)
		{
			for (int i = depth; i < m_items.Length; i++) {
				m_items[i] = null;
			}
		}

		/// <summary>
		/// True when a row above this depth is held, that is a folded ancestor.
		/// </summary>
		public bool Search(int depth)
		{
			for (int i = 0; i < depth && i < m_items.Length; i++) {
				if (m_items[i] != null) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Widens the actual and plan periods of the parents held above the leaf to cover it.
		/// </summary>
		public void AddPeriod(Item leaf)
		{
			for (int i = 0; i < leaf.Depth && i < m_items.Length; i++) {
				Task parent = m_items[i];
				if (parent != null) {
					parent.from = Item.earlier(parent.from, leaf.from);
					parent.to = Item.later(parent.to, leaf.to);
					parent.plan_from = Item.earlier(parent.plan_from, leaf.plan_from);
					parent.plan_to = Item.later(parent.plan_to, leaf.plan_to);
				}
			}
		}

		public void AddProgress(int depth, int progress)
		{
			m_progress[depth] += progress;
			m_count[depth]++;
		}

		/// <summary>
		/// The mean progress of the rows added one level below this depth, which are then
		/// forgotten, since they are the children of the row at this depth.
		/// </summary>
		public int getProgress(int depth)
		{
			int ret = 0;
			int child = depth + 1;
			if (child < m_count.Length && m_count[child] > 0) {
				ret = m_progress[child] / m_count[child];
				m_progress[child] = 0;
				m_count[child] = 0;
			}
			return ret;
		}
	}
}
