/*
 * Bit flags that select which task fields a label shows; each is a distinct power of two, so they
 * combine with | and are tested with &.
 */
namespace Jalvenor {

	public abstract class TaskLabelVal {
		protected TaskLabelVal() {}
		
		public static ushort DISP_RESOURCE1		=	((ushort)(1<<0));
		public static ushort DISP_RESOURCE2		=	((ushort)(1<<2));
		public static ushort DISP_PROGRESS		=	((ushort)(1<<3));
		public static ushort DISP_FROM			=	((ushort)(1<<4));
		public static ushort DISP_TO			=	((ushort)(1<<5));
		public static ushort DISP_TEXT			=	((ushort)(1<<6));
		public static ushort DISP_DAYS			=	((ushort)(1<<7));
	}
}
