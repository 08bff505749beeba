/*
 * Event data carrying one rectangle, set by the constructor and readonly afterwards.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Jalvenor.List;

namespace Jalvenor
{
	public class ListUpdateEvtArgs : EventArgs
	{
		public readonly Rectangle rect;
		public ListUpdateEvtArgs( Rectangle rect ) { this.rect = rect; }
	}
}
