namespace Jalvenor.List {

	/// <summary>
	/// Bit flags telling which edits a row or a selection allows; combine them with bitwise OR.
	/// </summary>
	public abstract class ItemAttribute {
		protected ItemAttribute() {}

		public const uint CAN_INSERT	=	(1<<0);
		public const uint CAN_INDENT	=	(1<<1);
		public const uint CAN_OUTDENT	=	(1<<2);
		public const uint CAN_DELETE	=	(1<<3);
	}
}
