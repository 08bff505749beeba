using System;

namespace Jalvenor
{
	/// <summary>
	/// Scroll range of a view: Max positions in all, the first shown at Position, RecCnt shown at
	/// once.
	/// </summary>
	public class ScrollEventArgs : EventArgs
	{
		public readonly int Max;
		public readonly int Position;
		public readonly int RecCnt;
		public ScrollEventArgs(int max, int position, int recCnt)
		{
			this.Max = max;
			this.Position = position;
			this.RecCnt = recCnt;
		}
	}
}
