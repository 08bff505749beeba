/*
 * Shows the rows of an ItemCollection as a grid of columns, keeps a current row and a selection,
 * and turns mouse, key and clipboard input into edits on that collection. Tree edits check the
 * ItemAttribute flags from getAttribute before calling the collection, then go through updated,
 * which closes any cell edit, marks the document changed, tops up blank rows and raises
 * OnItemSelected and OnListUpdated before repainting. The scroll position m_top_pos is an index
 * into the displayed rows (DispItem and DispIndex), so loading, folding and resizing pass through
 * fireVScrollChange to clamp it. A cell edit uses one TextBox that is a child control only while
 * it is open, and endEdit writes the typed value back through UpdateItem. Screen painting and
 * printing share drawList, which scales column widths by the row height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Jalvenor.TextCtrl;

namespace Jalvenor.List
{
	/// <summary>
	/// The task list beside the bar chart: a header two rows high (as the chart's month and day
	/// rows) over one line per displayed row of the ItemCollection, starting at top_pos. Tree edits
	/// go through ItemCollection's rules; every change sets Changed and raises OnListUpdated so the
	/// chart redraws the same rows.
	/// </summary>
	public class TreeListView : UserControl
	{
		/// <summary>
		/// Lower bound for a column width after a border drag in OnMouseUp, so a column dragged
		/// past its own left edge keeps 8 pixels.
		/// </summary>
		const int MIN_COLUMN_WIDTH = 8;
		// 数値セルの桁数 (符号と小数点を含む、FrmItemEx と同じ)
		const int NUMBER_SIZE = 15;
		// クリップボードの形式 (中身は選択行の ItemBox)
		static readonly string CLIPBOARD_FORMAT = typeof(ItemBox).FullName;

		/// <summary>
		/// Only setItems hooks this collection's events; a collection assigned any other way would
		/// not drive the scroll bar or updated.
		/// </summary>
		ItemCollection m_items = new ItemCollection(null);
		/// <summary>
		/// Column order here is the drawing order, and hidden columns (Disp false) take no width in
		/// any x computation.
		/// </summary>
		ColumnCollection m_columns = new ColumnCollection();
		/// <summary>
		/// Set by every edit through updated and cleared by setItems, so a freshly loaded list
		/// reads as unchanged.
		/// </summary>
		bool m_changed;
		/// <summary>
		/// Index, among the displayed rows, of the first row drawn under the header;
		/// fireVScrollChange keeps it within 0 to DispCount-1.
		/// </summary>
		int m_top_pos;
		// 新規のときの空行数。書き込みがこの行数の内に来たら、同じ数を足す
		int m_empty_rows = 100;
		/// <summary>
		/// Anchor for Shift selection and the target of cell edits and paste; null until a row is
		/// selected.
		/// </summary>
		Item m_cur_item;
		/// <summary>
		/// Rows in the order they were selected, not list order; selection rebuilds list order by
		/// walking m_items.
		/// </summary>
		List<Item> m_selected = new List<Item>();

		/// <summary>
		/// Screen row height in pixels, which is also the unit for the two-row header, the indent
		/// per depth level and the base that colWidth scales from.
		/// </summary>
		int m_item_height = 20;
		/// <summary>
		/// When false, reDraw skips Invalidate, so many changes can be made without repaints;
		/// setting it back to true repaints once.
		/// </summary>
		bool m_redraw_flag = true;
		bool m_disp_column_line = true;
		/// <summary>
		/// When true, header borders neither change the cursor nor start a width drag.
		/// </summary>
		bool m_column_width_fixed;
		bool m_disp_wbs_no;
		Color m_back_color = Color.WhiteSmoke;
		Color m_grid_line_color = Color.LightGray;
		Color m_header_color = Color.AliceBlue;
		/// <summary>
		/// Supplies the background brush, text brush and current-row pen for each SelectedType, so
		/// every selection colour in drawRow comes from here.
		/// </summary>
		ListColorInfo m_color_info = new ListColorInfo();
		/// <summary>
		/// Follows a border drag from OnMouseDown to OnMouseUp; while IsChanging is true,
		/// OnMouseMove feeds it instead of setting the cursor.
		/// </summary>
		ColumnWidthChangeMng m_width_mng = new ColumnWidthChangeMng();

		// セル内の編集: 最後にクリックされた列と、編集中のセル
		Column m_cur_col;
		/// <summary>
		/// One TextBox reused for every cell edit; beginEdit adds it to Controls and endEdit
		/// removes it.
		/// </summary>
		TextBox m_edit_box = new TextBox();
		/// <summary>
		/// Non-null exactly while an edit is open; ProcessCmdKey and endEdit test this.
		/// </summary>
		Item m_edit_item;
		Column m_edit_col;
		/// <summary>
		/// The text the box started with; endEdit compares against it so an unchanged cell writes
		/// nothing.
		/// </summary>
		string m_edit_text;

		/// <summary>
		/// Carries the displayed row count, the top position and the number of rows that fit, from
		/// which a host can size its scroll bar.
		/// </summary>
		public event EventHandler<ScrollEventArgs> OnvScrollChange;
		public event EventHandler<ListUpdateEvtArgs> OnListUpdated;
		/// <summary>
		/// Tab and Shift+Tab only raise these events; the indent itself is left to the handler.
		/// </summary>
		public event EventHandler OnKeyDownIndent;
		public event EventHandler OnKeyDownOutdent;
		internal event EventHandler<ItemEvtArgs> OnItemProperty;
		internal event EventHandler<ItemSelectedEvtArgs> OnItemSelected;
		/// <summary>
		/// Raised after a right click has moved the current row, with the click point.
		/// </summary>
		internal event EventHandler<ItemSelectedEvtArgs> OnMouseRButtonClicked;

		public TreeListView()
		{
			// Double buffering with user painting avoids flicker, and ResizeRedraw repaints the
			// whole control on every resize.
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			// The edit box's own keys decide between commit and cancel, while losing focus
			// commits, so clicking elsewhere keeps the typed value.
			m_edit_box.KeyDown += editBox_KeyDown;
			m_edit_box.Leave += (sender, e) => endEdit(true);
		}

		#region Properties
		public bool Changed {
			get { return m_changed; }
			set { m_changed = value; }
		}
		internal ItemCollection items {
			get { return m_items; }
		}
		internal ColumnCollection Columns {
			get { return m_columns; }
		}
		// 表示列の幅の合計
		public int colWidths {
			// Measured at the screen row height, where colWidth returns Width unchanged, so this
			// is the plain sum of the shown columns' widths.
			get { return dispWidth(m_item_height); }
		}
		public int top_pos {
			get { return m_top_pos; }
		}
		internal Item draw_top_item {
			get { return m_items.DispItem(m_top_pos); }
		}
		internal Item CurrentItem {
			get { return m_cur_item; }
		}
		// 選択行 (リスト順)
		internal Item[] SelectedItems {
			get { return selection(false); }
		}

		// 選択行。carry なら折りたたまれた行の隠れた子孫も (ItemCollection のインデントと
		// クリップボードは、選択した親に隠れた子が付いて行くものとする)
		Item[] selection(bool carry)
		{
			List<Item> list = new List<Item>();
			bool carried = false;
			foreach (Item item in m_items) {
				// With carry, carried stays true through the hidden rows that follow a selected
				// displayed row and resets at the next displayed row. Example: A (shown,
				// selected), A1 (hidden), B (shown, unselected) gives A and A1, and B sets carried
				// back to false. Without carry, only rows in m_selected are taken, in list order.
				carried = carry && (item.Disp ? m_selected.Contains(item) : carried);
				if (carried || m_selected.Contains(item)) {
					list.Add(item);
				}
			}
			return list.ToArray();
		}
		public int Item_Height {
			// A new height changes how many rows fit, so the scroll bar is refreshed.
			set { m_item_height = value; fireVScrollChange(); }
		}
		public bool redraw_flag {
			get { return m_redraw_flag; }
			set { m_redraw_flag = value; reDraw(); }
		}
		public bool disp_column_line {
			get { return m_disp_column_line; }
			set { m_disp_column_line = value; reDraw(); }
		}
		public bool ColumnWidthFixed {
			set { m_column_width_fixed = value; }
		}
		public bool DispWbsNo {
			set { m_disp_wbs_no = value; reDraw(); }
		}
		public Color Back_Color {
			set { m_back_color = value; reDraw(); }
		}
		public Color GridLineColor {
			set { m_grid_line_color = value; reDraw(); }
		}
		public Color GridFocusedCurColor {
			set { m_color_info.CurFocusedColor = value; reDraw(); }
		}
		public Color GridNoFocusedCurColor {
			set { m_color_info.CurNoFocusedColor = value; reDraw(); }
		}
		public Color GridFocusedSelectedColor {
			set { m_color_info.SelectedFocusedColor = value; reDraw(); }
		}
		public Color GridNoFocusedSelectedColor {
			set { m_color_info.SelectedNoFocusedColor = value; reDraw(); }
		}
		public Color GridHeaderColor {
			set { m_header_color = value; reDraw(); }
		}
		int header_height {
			get { return m_item_height * 2; }
		}
		// 全体が見える行数
		int disp_row_count {
			// Only whole rows count, and a partly visible bottom row is left out. Example: height
			// 250 and rows of 20 give (250-40)/20 = 10. The result is 0 when the control is
			// shorter than the header plus one row.
			get { return Math.Max(0, (ClientSize.Height - header_height) / m_item_height); }
		}
		#endregion

		#region load / export
		public void init()
		{
			Clear();
		}

		public void Clear()
		{
			m_columns = new ColumnCollection();
			setItems(new ItemCollection(null));
		}

		// タスクの木を、深さ付きの平らな行へ
		internal void load(Task root, ColumnCollection columns, MyCalender calender)
		{
			ItemCollection items = new ItemCollection(null);
			addTasks(items, root, 0);
			load(items, columns, calender);
		}

		/// <summary>
		/// Starts a new document with no task rows; load fills it with emptyRows blank rows, and
		/// updated reuses the count for later refills. The result is always true.
		/// </summary>
		internal bool load(ColumnCollection columns, MyCalender calender, int emptyRows)
		{
			m_empty_rows = emptyRows;
			load(new ItemCollection(null), columns, calender);
			return true;
		}

		/// <summary>
		/// The flat rows are turned back into a task tree by ItemCollection.export; the result is
		/// always true.
		/// </summary>
		internal bool export(out Task root)
		{
			m_items.export(out root);
			return true;
		}

		/// <summary>
		/// Walks depth first, so each task's row comes straight after its parent's row with a depth
		/// one greater; the root itself never becomes a row.
		/// </summary>
		static void addTasks(ItemCollection items, Task parent, int depth)
		{
			foreach (Task task in parent.Childs) {
				Item item = new Item(task.Text);
				item.Copy(task);
				item.Depth = depth;
				items.Add(item);
				addTasks(items, task, depth + 1);
			}
		}

		void load(ItemCollection items, ColumnCollection columns, MyCalender calender)
		{
			// The calendar and blank rows are set, and regularization run, before setItems, so the
			// control only ever sees the finished collection.
			m_columns = columns;
			items.Calender = calender;
			items.AddEmptyItems(m_empty_rows, m_empty_rows);
			items.regularization();
			setItems(items);
		}

		void setItems(ItemCollection items)
		{
			// An open edit is dropped without committing, since its row belongs to the collection
			// being replaced.
			endEdit(false);
			m_items = items;
			// The collection's scroll, change and check events drive the scroll bar and updated,
			// which marks the document changed.
			m_items.OnChangeDispCount += (sender, e) => fireVScrollChange();
			m_items.OnItemChanged += (sender, e) => updated();
			m_items.OnItemChecked += (sender, e) => updated();
			// Cleared after the hooks and before selecting, since select never touches m_changed.
			m_changed = false;
			m_top_pos = 0;
			m_cur_item = null;
			m_cur_col = null;
			m_selected.Clear();
			fireVScrollChange();
			// An empty collection leaves no current row, which makes paste and cell editing return
			// early.
			if (m_items.Count > 0) {
				select(m_items[0], Keys.None);
			}
			fireListUpdated();
		}
		#endregion

		#region Tree edits
		internal bool SelectedItemInsert()
		{
			Item[] items = SelectedItems;
			// Inserts as many blank rows as there are selected rows, above the first selected row
			// in list order.
			return insert(items[0], items.Length, m_items.getAttribute(items));
		}

		internal bool ItemInsert(Item item)
		{
			return insert(item, 1, m_items.getAttribute(item));
		}

		// 空行を at の上に count 行入れ、その先頭を現在行にする
		bool insert(Item at, int count, uint attribute)
		{
			// The flag is checked before anything changes, so a refused insert leaves the list as
			// it was and returns false.
			if ((attribute & ItemAttribute.CAN_INSERT) == 0) {
				return false;
			}
			int index = m_items.IndexOf(at);
			Item item = null;
			// Each new row goes in at the same index and pushes the earlier ones down, so item
			// ends as the topmost inserted row. Example: count 3 at index 5 fills 5 to 7, and the
			// last one created sits at 5.
			for (int i = 0; i < count; i++) {
				item = new Item();
				m_items.Insert(index, item);
			}
			// Regularization runs once for the whole batch, before the new row becomes current.
			m_items.regularization();
			select(item, Keys.None);
			updated();
			return true;
		}

		internal bool SelectedItemDelete()
		{
			Item[] items = SelectedItems;
			return delete(items, m_items.getAttribute(items));
		}

		internal bool ItemDelete(Item item)
		{
			return delete(new Item[] { item }, m_items.getAttribute(item));
		}

		// 消した行の位置の行が現在行になる
		bool delete(Item[] items, uint attribute)
		{
			if ((attribute & ItemAttribute.CAN_DELETE) == 0) {
				return false;
			}
			// The display index of the first row is taken before removal. Afterwards the row now
			// at that index becomes current, or the last displayed row if the list is shorter.
			// Example: deleting displayed rows 8 and 9 of 10 leaves indices 0 to 7, and Min(8, 7)
			// selects 7.
			int index = m_items.DispIndex(items[0]);
			foreach (Item item in items) {
				m_items.Remove(item);
			}
			// Cleared before updated, so the fireItemSelected inside it has no current row to
			// report and cannot name a removed row.
			m_cur_item = null;
			m_selected.Clear();
			updated();
			select(m_items.DispItem(Math.Min(index, m_items.DispCount - 1)), Keys.None);
			return true;
		}

		internal bool SelectedItemIndent()
		{
			// selection(true) makes the hidden children of folded selected rows move with them.
			return indent(selection(true), true, ItemAttribute.CAN_INDENT);
		}

		internal bool SelectedItemOutdent()
		{
			return indent(selection(true), false, ItemAttribute.CAN_OUTDENT);
		}

		bool indent(Item[] items, bool value, uint flag)
		{
			if ((m_items.getAttribute(items) & flag) == 0) {
				return false;
			}
			m_items.Indent(items, value);
			updated();
			return true;
		}

		// 子を連れてインデント
		internal bool Indent(Item item)
		{
			return indent(item, true, ItemAttribute.CAN_INDENT);
		}

		internal bool Outdent(Item item)
		{
			return indent(item, false, ItemAttribute.CAN_OUTDENT);
		}

		bool indent(Item item, bool value, uint flag)
		{
			if ((m_items.getAttribute(item) & flag) == 0) {
				return false;
			}
			m_items.Indent(item, value);
			updated();
			return true;
		}

		// プロパティ画面の値 (item.updateitem) を反映
		internal bool UpdateItem(Item item)
		{
			// Returns false without marking the document changed when no property values are
			// pending.
			if (item.updateitem == null) {
				return false;
			}
			m_items.UpdateItem(item);
			updated();
			return true;
		}

		// バーチャートでバーを動かしたとき
		internal void UpdateItemPeriod(Item item, DateTime from, DateTime to)
		{
			// Only this row's dates are written here; regularization then runs over the whole
			// collection before updated.
			item.from = from;
			item.to = to;
			m_items.regularization();
			updated();
		}

		internal void UpdateItemPlan(Item item, DateTime from, DateTime to)
		{
			item.plan_from = from;
			item.plan_to = to;
			m_items.regularization();
			updated();
		}

		internal void Item_Move_Period(Item item, int days, bool plan, bool actual, bool child)
		{
			m_items.movePeriod(item, days, plan, actual, child);
			updated();
		}

		internal void Item_Move_Period(Item[] items, int days, bool plan, bool actual)
		{
			m_items.movePeriod(items, days, plan, actual);
			updated();
		}

		internal void Item_Plan_To_Actual(Item[] items, bool move, bool child)
		{
			m_items.PlantoActual(items, move, child);
			updated();
		}

		internal void Item_Start_Actual(Item[] items, bool child)
		{
			m_items.StartActual(items, child);
			updated();
		}

		internal void Item_Priod_Clear(Item item, bool child)
		{
			m_items.clearPeriod(item, child);
			updated();
		}

		internal void Item_Plan_Clear(Item item, bool child)
		{
			m_items.clearPlan(item, child);
			updated();
		}

		// 休日が変わったので日数を計算し直す
		public void UpdateCalendar()
		{
			m_items.regularization();
			updated();
		}

		// 行か値が変わった後
		void updated()
		{
			// Commits an open cell edit first. When updated is reached from endEdit through
			// UpdateItem, m_edit_item is already null, so this nested call returns at once.
			endEdit(true);
			m_changed = true;
			m_items.AddEmptyItems(m_empty_rows, m_empty_rows);
			fireItemSelected();
			fireListUpdated();
			reDraw();
		}
		#endregion

		#region Cell edit
		// 打ち込める列の値の型 (打ち込めない列は 0)
		static TextType textType(ColumnType type)
		{
			// Returns 0, which is no named TextType, for CHECKED, NO, RESOURCE and DAYS columns;
			// beginEdit and OnKeyPress treat 0 as not typable.
			switch (type) {
			case ColumnType.TEXT:
			case ColumnType.MEMO:
				return TextType.STRING;
			case ColumnType.FROM:
			case ColumnType.TO:
			case ColumnType.PLAN_FROM:
			case ColumnType.PLAN_TO:
				return TextType.DATE;
			case ColumnType.PROGRESS:
			case ColumnType.NUMBER1:
			case ColumnType.NUMBER2:
				return TextType.NUMERIC;
			}
			return 0;
		}

		// 現在行の col のセルの上に TextBox を出す。text は打ち始めの文字 (null ならセルの値)
		void beginEdit(Column col, string text)
		{
			// A null or untypable column stops here, as does a first character the column's paste
			// check rejects, so such a keystroke opens no box.
			TextType type = (col == null) ? 0 : textType(col.Type);
			if (m_cur_item == null || type == 0 || !col.Disp || (text != null && !CheckPaste.checkPaste(type, text))) {
				return;
			}
			// Scrolls first so that the box is placed against the final top_pos.
			ensureVisible(m_cur_item);
			// TEXT 列は深さと +/- の箱の分だけ右から
			int indent = (col.Type == ColumnType.TEXT) ? (m_cur_item.Depth + 1) * m_item_height : 0;
			// left starts at the indent and adds the widths of the shown columns before col.
			// Example: row height 20, depth 1, and a 40-wide NO column before TEXT give an indent
			// of 40, left 80 and a box width of col.Width-40.
			int left = indent;
			foreach (Column c in m_columns) {
				if (c == col) {
					break;
				}
				left += c.Disp ? c.Width : 0;
			}
			m_edit_item = m_cur_item;
			m_edit_col = col;
			// A null cell value counts as empty, so the comparison in endEdit sees an unchanged
			// empty cell as unchanged.
			m_edit_text = editText(m_cur_item, col) ?? "";
			m_edit_box.Font = Font;
			m_edit_box.Text = text ?? m_edit_text;
			// The row's y is the header height plus its display offset from top_pos.
			m_edit_box.Bounds = new Rectangle(left, header_height + (m_items.DispIndex(m_cur_item) - m_top_pos) * m_item_height,
				col.Width - indent, m_item_height);
			// 編集中だけ子にする (隠すだけでは、Mono ではリストへのフォーカスがこの箱へ行く)
			Controls.Add(m_edit_box);
			m_edit_box.Focus();
			// With no typed character the whole value is selected for overwriting; with one, the
			// caret goes after it so typing continues.
			m_edit_box.Select((text == null) ? 0 : m_edit_box.Text.Length, (text == null) ? m_edit_box.Text.Length : 0);
		}

		// 編集を始めるときの値 (日付は yyyy/MM/dd、数値は列の小数桁で)
		string editText(Item item, Column col)
		{
			// Blank rows, text columns and progress start from the displayed text, so the box
			// holds the same form that endEdit parses back.
			if (!item.Enabled || textType(col.Type) == TextType.STRING || col.Type == ColumnType.PROGRESS) {
				return cellText(item, col);
			}
			if (col.Type == ColumnType.NUMBER1 || col.Type == ColumnType.NUMBER2) {
				return ConvertValue.object_to_string((col.Type == ColumnType.NUMBER1) ? item.Number1 : item.Number2,
					TextType.NUMERIC, NUMBER_SIZE, col.Scale);
			}
			// Any other type reaching here is one of the four date columns; an empty date starts
			// as a blank box.
			DateTime dt = (col.Type == ColumnType.FROM) ? item.from : (col.Type == ColumnType.TO) ? item.to
				: (col.Type == ColumnType.PLAN_FROM) ? item.plan_from : item.plan_to;
			return Task.IsEmptyDate(dt) ? "" : ConvertValue.object_to_string(dt, TextType.DATE, 0, 0);
		}

		// Enter と Esc で終わる。打鍵と Ctrl+V の貼り付けは TextCtrl の規則で調べる
		void editBox_KeyDown(object sender, KeyEventArgs e)
		{
			TextType type = textType(m_edit_col.Type);
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape) {
				e.SuppressKeyPress = true;
				endEdit(e.KeyCode == Keys.Enter);
			}
			else if (e.KeyData == (Keys.Control | Keys.V)) {
				// Ctrl+V gets through only when the clipboard text passes the column's paste
				// check; otherwise the key press is suppressed.
				e.SuppressKeyPress = !CheckPaste.checkPaste(type, Clipboard.GetText());
			}
			else {
				e.SuppressKeyPress = CheckKeyDown.check_OnKeyDown(true, type, e);
			}
		}

		// 打ち込んだ値を、プロパティ画面と同じく UpdateItem で行へ (空行は有効になり番号が振られる)。
		// 変わらない値と、変換できない値 (範囲外の進捗も) は捨て、セルは元の値のまま
		void endEdit(bool commit)
		{
			// m_edit_item is cleared before the box is removed, so a re-entrant call, such as from
			// Leave when the focused box goes away, returns at once.
			Item item = m_edit_item;
			if (item == null) {
				return;
			}
			m_edit_item = null;
			// Focus returns to the list only if the box had it, so an edit ended by clicking
			// another control leaves focus there.
			bool focused = m_edit_box.Focused;
			Controls.Remove(m_edit_box);
			if (focused) {
				Focus();
			}
			string text = m_edit_box.Text;
			Column col = m_edit_col;
			TextType type = textType(col.Type);
			// The value for an emptied cell is an empty date, zero, or the text itself for string
			// columns.
			object value = (type == TextType.DATE) ? (object)Task.EMPTY_DATE : (type == TextType.NUMERIC) ? (object)0m : text;
			// A cancel, or text equal to the starting text, ends here with nothing written.
			if (!commit || text == m_edit_text) {
				return;
			}
			// Non-empty, non-string text must pass checkString, and progress is also bounded to 0
			// to 100; failing text is dropped and the cell keeps its old value.
			if (text.Length > 0 && type != TextType.STRING) {
				bool progress = col.Type == ColumnType.PROGRESS;
				if (!CheckString.checkString(text, type, NUMBER_SIZE, col.Scale, progress ? "100" : null, progress ? "0" : null)) {
					return;
				}
				value = ConvertValue.string_to_object(text, type, NUMBER_SIZE, col.Scale);
			}
			// The copy starts from the row's current values, so only this column's field differs.
			Task task = new Task(item);
			switch (col.Type) {
			case ColumnType.TEXT: task.Text = text; break;
			case ColumnType.MEMO: task.Memo = text; break;
			case ColumnType.FROM: task.from = (DateTime)value; break;
			case ColumnType.TO: task.to = (DateTime)value; break;
			case ColumnType.PLAN_FROM: task.plan_from = (DateTime)value; break;
			case ColumnType.PLAN_TO: task.plan_to = (DateTime)value; break;
			// Numeric text converts to decimal, so progress is unboxed as decimal before it is
			// narrowed to int.
			case ColumnType.PROGRESS: task.progress = (int)(decimal)value; break;
			case ColumnType.NUMBER1: task.Number1 = (decimal)value; break;
			case ColumnType.NUMBER2: task.Number2 = (decimal)value; break;
			}
			item.updateitem = task;
			UpdateItem(item);
		}
		#endregion

		#region Clipboard
		// 選択行 (空行は除く) を深さごと ItemBox に入れてクリップボードへ
		internal bool Copy()
		{
			ItemBox box = new ItemBox();
			// selection(true) brings along the hidden children of folded rows, and their depths
			// are kept so that Past can rebuild relative depths.
			foreach (Item item in selection(true)) {
				if (item.Enabled) {
					// コピーした時の値で (Mono のクリップボードは同じオブジェクトを返す)
					box.Items.Add(new ItemBase(item));
				}
			}
			// With nothing enabled to copy, the clipboard is left untouched and the result is
			// false.
			if (box.Items.Count == 0) {
				return false;
			}
			// The second argument keeps the data on the clipboard after the program exits.
			Clipboard.SetDataObject(new DataObject(CLIPBOARD_FORMAT, box), true);
			return true;
		}

		// 削除できる選択だけをコピーして削除
		internal bool Cut()
		{
			Item[] items = selection(true);
			uint attribute = m_items.getAttribute(items);
			// The checks run in order: delete allowed, copy succeeded, then delete. A selection of
			// only blank rows copies nothing and is therefore not deleted.
			return (attribute & ItemAttribute.CAN_DELETE) != 0 && Copy() && delete(items, attribute);
		}

		internal bool IsPastData()
		{
			return Clipboard.ContainsData(CLIPBOARD_FORMAT);
		}

		// 現在行の上へ新しい ID で挿入する。深さは現在行 (空行なら上の行) からの相対で、上の行より
		// 二段以上深くはしない。担当は文字列で文書の一覧から引く (無ければ一覧に足す)
		internal bool Past(ResourceCollection res1, ResourceCollection res2)
		{
			ItemBox box = Clipboard.GetData(CLIPBOARD_FORMAT) as ItemBox;
			if (box == null || box.Items.Count == 0 || m_cur_item == null) {
				return false;
			}
			// max becomes one deeper than the nearest enabled row above, or stays 0 when there is
			// none; it is the deepest a pasted row may go.
			int max = 0;
			for (Item before = m_cur_item.Before; before != null; before = before.Before) {
				if (before.Enabled) {
					max = before.Depth + 1;
					break;
				}
			}
			// min is the shallowest depth on the clipboard, so the pasted block keeps its shape
			// relative to its own top.
			int min = int.MaxValue;
			foreach (ItemBase src in box.Items) {
				min = Math.Min(min, src.Depth);
			}
			// On an enabled row the base is that row's depth; on a blank row it is max-1, the
			// depth of the enabled row above, or 0.
			int depth = m_cur_item.Enabled ? m_cur_item.Depth : Math.Max(0, max - 1);
			int index = m_items.IndexOf(m_cur_item);
			Item first = null;
			foreach (ItemBase src in box.Items) {
				Item item = new Item("");
				item.Copy(src);
				// A fresh Guid per row gives pasted rows identities distinct from the rows they
				// were copied from.
				item.Id = Guid.NewGuid().ToString();
				item.Resources1 = resources(src.Resources1, res1);
				item.Resources2 = resources(src.Resources2, res2);
				// Each row caps the next at its own depth plus one. Example: current row at depth
				// 1, enabled row above at depth 2 (max 3), clipboard depths 2, 3 and 5 (min 2):
				// the rows get 1, then Min(2, 2) = 2, then Min(4, 3) = 3.
				item.Depth = Math.Min(depth + src.Depth - min, max);
				max = item.Depth + 1;
				// index++ keeps clipboard order, with every pasted row above the old current row.
				m_items.Insert(index++, item);
				first = first ?? item;
			}
			m_items.regularization();
			select(first, Keys.None);
			updated();
			return true;
		}

		static List<ResourceItem> resources(List<ResourceItem> list, ResourceCollection res)
		{
			List<ResourceItem> ret = new List<ResourceItem>();
			foreach (ResourceItem item in list) {
				ret.Add(res.fromText(item.Text));
			}
			return ret;
		}
		#endregion

		#region Search / Print
		// 検索画面用: セルに表示している文字列
		internal string getItemValue(Item item, Column col)
		{
			return cellText(item, col);
		}

		// 紙の上の表示列の幅 (行の高さを印刷フォントで測り、画面の行の高さとの比で)
		public int getColDispableWidth(Graphics g, Font font)
		{
			// The print font's row height sets the scale in colWidth, so columns widen in step
			// with the printed rows.
			return dispWidth(Cmn.Common.cal_item_size(g, font).Height);
		}

		// ページ数 (BarChartView.print と同じく、見出し二行を除いた行数で有効な表示行を割る)
		public int get_print_page_count(int pageHeight, int itemHeight)
		{
			int rows = (pageHeight - itemHeight * 2) / itemHeight;
			// Example: page 1000 and row 20 give rows (1000-40)/20 = 48, so 100 enabled rows take
			// (100+47)/48 = 3 pages; no rows still counts as one page.
			return Math.Max(1, (m_items.get_enabled_count() + rows - 1) / rows);
		}

		// 縦 pageY ページ目の行。横のページ (pageX) はどれも同じ行
		public void print(Graphics g, Rectangle clientrect, Font font, int itemWidth, int itemHeight, int pageX, int pageY)
		{
			int rows = (clientrect.Height - itemHeight * 2) / itemHeight;
			// Rows on earlier pages are skipped, and count is clamped to 0 to rows, so the last
			// page's grid stops after its last row.
			int count = Math.Max(0, Math.Min(rows, m_items.get_enabled_count() - rows * pageY));
			drawList(g, font, clientrect.Left, clientrect.Top, itemHeight, clientrect.Top + itemHeight * (2 + count),
				m_items.EbabledDispItem(rows * pageY), true);
		}
		#endregion

		#region Selection / scroll
		internal void select_item(Item item)
		{
			select(item, Keys.None);
		}

		// Shift は現在行からの範囲、Ctrl は選択に足す
		void select(Item item, Keys modifiers)
		{
			// Shift rebuilds the selection as the displayed rows from the current row to item,
			// both ends included, and the current row stays as the anchor.
			if ((modifiers & Keys.Shift) != 0 && m_cur_item != null) {
				int from = m_items.DispIndex(m_cur_item);
				int to = m_items.DispIndex(item);
				m_selected.Clear();
				for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++) {
					m_selected.Add(m_items.DispItem(i));
				}
			}
			else {
				// Without Ctrl the selection becomes just item; with Ctrl, item is added if
				// absent, and Ctrl never removes a row.
				if ((modifiers & Keys.Control) == 0) {
					m_selected.Clear();
				}
				if (!m_selected.Contains(item)) {
					m_selected.Add(item);
				}
				m_cur_item = item;
			}
			ensureVisible(item);
			fireItemSelected();
			reDraw();
		}

		void ensureVisible(Item item)
		{
			int index = m_items.DispIndex(item);
			int top = m_top_pos;
			// Scrolls as little as needed: up to the row when it is above, or so that it is the
			// last whole row shown when it is below. Example: top 0, 10 rows fit, index 15 gives
			// top 6.
			if (index < top) {
				top = index;
			}
			else if (index >= top + Math.Max(1, disp_row_count)) {
				top = index - Math.Max(1, disp_row_count) + 1;
			}
			if (top != m_top_pos) {
				m_top_pos = top;
				fireVScrollChange();
			}
		}

		public void changeVscrollPos(int value)
		{
			// Commits any open edit first, since the box was placed for the old top position.
			endEdit(true);
			m_top_pos = value;
			reDraw();
		}

		// 表示行数か画面の大きさが変わったとき
		void fireVScrollChange()
		{
			int max = m_items.DispCount;
			// Clamped to the last displayed row; with none, max-1 is -1 and Max returns it to 0.
			m_top_pos = Math.Max(0, Math.Min(m_top_pos, max - 1));
			if (OnvScrollChange != null) {
				OnvScrollChange(this, new ScrollEventArgs(max, m_top_pos, disp_row_count));
			}
			reDraw();
		}

		void fireItemSelected()
		{
			if (m_cur_item != null && OnItemSelected != null) {
				OnItemSelected(this, new ItemSelectedEvtArgs(m_cur_item, m_items.getAttribute(m_cur_item)));
			}
		}

		void fireListUpdated()
		{
			if (OnListUpdated != null) {
				OnListUpdated(this, new ListUpdateEvtArgs(ClientRectangle));
			}
		}

		void reDraw()
		{
			if (m_redraw_flag) {
				Invalidate();
			}
		}
		#endregion

		#region Mouse / Key
		Item itemAt(int y)
		{
			// Header points give null; below the header, y maps to a display row. Example: y 95,
			// row 20, header 40, top 3 gives 3 + 55/20 = 5.
			return (y < header_height) ? null : m_items.DispItem(m_top_pos + (y - header_height) / m_item_height);
		}

		// x を含む表示列と、その左端
		Column columnAt(int x, out int left)
		{
			// left returns the found column's left edge; past the last shown column the result is
			// null.
			left = 0;
			foreach (Column col in m_columns) {
				if (col.Disp) {
					if (x < left + col.Width) {
						return col;
					}
					left += col.Width;
				}
			}
			return null;
		}

		// 右の境界線が x の近くにある表示列と、その境界線
		Column borderColumn(int x, out int right)
		{
			// A point within 3 pixels of a right border counts as on it, and the first match in
			// column order wins.
			right = 0;
			foreach (Column col in m_columns) {
				if (col.Disp) {
					right += col.Width;
					if (Math.Abs(x - right) <= 3) {
						return col;
					}
				}
			}
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int x;
			if (e.Y < header_height) {
				Column border = borderColumn(e.X, out x);
				if (e.Button == MouseButtons.Left && border != null && !m_column_width_fixed) {
					m_width_mng.start(this, e.X, e.Y, x, 0, ClientSize.Height, border);
				}
				return;
			}
			Item item = itemAt(e.Y);
			if (item == null) {
				return;
			}
			if (e.Button == MouseButtons.Right) {
				// 選択範囲の中なら範囲はそのままで現在行だけ移す
				select(item, m_selected.Contains(item) ? Keys.Control : Keys.None);
				if (OnMouseRButtonClicked != null) {
					OnMouseRButtonClicked(this, new ItemSelectedEvtArgs(item, m_items.getAttribute(item), e.X, e.Y));
				}
				return;
			}
			if (e.Button != MouseButtons.Left) {
				return;
			}
			// Decided before select moves m_cur_item: a plain single click on the row that is
			// already current opens a cell edit, while a first click only selects.
			bool current = item == m_cur_item && ModifierKeys == Keys.None && e.Clicks == 1;
			select(item, ModifierKeys);

			// チェックボックスと +/- の箱、ほかは現在行のセルならセル内の編集
			Column col = columnAt(e.X, out x);
			if (col == null) {
				return;
			}
			m_cur_col = col;
			if (col.Type == ColumnType.CHECKED) {
				if (item.Enabled) {
					// Toggles between done and not done based on progress being 100; blank rows
					// are left alone.
					item.Check(item.progress != 100);
				}
			}
			else if (col.Type == ColumnType.TEXT && item.Have_Childs && e.X < x + (item.Depth + 1) * m_item_height) {
				item.Expand(!item.Expanded);
				fireListUpdated();
			}
			else if (current) {
				beginEdit(col, null);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int x;
			if (m_width_mng.IsChanging) {
				m_width_mng.doing(this, e.X, e.Y);
			}
			else {
				// The split cursor appears only over a header border when widths are not fixed.
				bool on_border = !m_column_width_fixed && e.Y < header_height && borderColumn(e.X, out x) != null;
				Cursor = on_border ? Cursors.VSplit : Cursors.Default;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (m_width_mng.IsChanging) {
				Point diff = m_width_mng.end(this, e.X, e.Y);
				// The new width is the old width plus the horizontal drag, not below
				// MIN_COLUMN_WIDTH; it bypasses updated, so Changed is untouched.
				m_width_mng.Column.Width = Math.Max(MIN_COLUMN_WIDTH, m_width_mng.Column.Width + diff.X);
				reDraw();
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Item item = itemAt(e.Y);
			if (item != null && e.Button == MouseButtons.Left && OnItemProperty != null) {
				OnItemProperty(this, new ItemEvtArgs(item));
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			// As input keys, Tab and the arrows reach OnKeyDown instead of moving focus to another
			// control.
			return key == Keys.Tab || key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
		}

		// 打ち始めの文字はリストのもの (Mono はこれが無いと、メニューとツールバーのニーモニックに回す)
		protected override bool IsInputChar(char charCode)
		{
			return !char.IsControl(charCode) || base.IsInputChar(charCode);
		}

		// 編集中の Ctrl+C, X, V, A は編集箱のもの (メニューのショートカットに回さない)
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			if (m_edit_item != null && (keyData & Keys.Modifiers) == Keys.Control
				&& (key == Keys.C || key == Keys.X || key == Keys.V || key == Keys.A)) {
				return false;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Tab) {
				EventHandler handler = e.Shift ? OnKeyDownOutdent : OnKeyDownIndent;
				if (handler != null) {
					handler(this, EventArgs.Empty);
				}
			}
			else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && m_cur_item != null) {
				// Moves one displayed row, so hidden rows are skipped; when there is no such row,
				// nothing changes.
				Item item = (e.KeyCode == Keys.Up) ? m_items.BeforeDispItem(m_cur_item) : m_items.NextDispItem(m_cur_item);
				if (item != null) {
					select(item, Keys.None);
				}
			}
		}

		// 文字を打ち始めたら、クリックされた列 (打ち込めない列なら TEXT 列) の編集を始める
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!char.IsControl(e.KeyChar)) {
				bool typable = m_cur_col != null && textType(m_cur_col.Type) != 0;
				beginEdit(typable ? m_cur_col : m_columns.getColumn(ColumnType.TEXT), e.KeyChar.ToString());
				// Marked handled because beginEdit has already put the character into the box.
				e.Handled = true;
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// The number of rows that fit has changed, so the scroll bar and top position are
			// refreshed.
			fireVScrollChange();
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// selectedType picks colours by focus, so gaining or losing focus needs a repaint.
			reDraw();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			reDraw();
		}
		#endregion

		#region Drawing
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(m_back_color);
			drawList(e.Graphics, Font, 0, 0, m_item_height, ClientSize.Height, draw_top_item, false);
		}

		// 見出しと item からの行を bottom まで、罫線付きで。印刷は有効な表示行だけを選択色なしで
		void drawList(Graphics g, Font font, int left, int top, int height, int bottom, Item item, bool print)
		{
			int width = dispWidth(height);
			drawHeader(g, font, left, top, height);
			using (Pen pen = new Pen(m_grid_line_color)) {
				// A grid line is drawn under every slot down to bottom, even past the last row, so
				// the empty area keeps its grid.
				for (int y = top + height * 2; y < bottom; y += height) {
					if (item != null) {
						drawRow(g, font, item, left, y, height, print ? SelectedType.NONE : selectedType(item));
						// Printing walks only enabled displayed rows, matching
						// get_print_page_count and the start row print passes in.
						item = print ? m_items.NextEbabledDispItem(item) : m_items.NextDispItem(item);
					}
					g.DrawLine(pen, left, y + height - 1, left + width, y + height - 1);
				}
				if (m_disp_column_line) {
					int x = left;
					foreach (Column col in m_columns) {
						if (col.Disp) {
							x += colWidth(col, height);
							// x - 1 puts each line on the last pixel of its column.
							g.DrawLine(pen, x - 1, top + height * 2, x - 1, bottom);
						}
					}
				}
			}
		}

		// 列の幅は行の高さに比例させる (画面では Width のまま、印刷では印刷フォントの行の高さに合わせる)
		int colWidth(Column col, int height)
		{
			// Example: width 100, screen row 20, print row 30 gives 150. On screen, height equals
			// m_item_height, so the width is unchanged.
			return col.Width * height / m_item_height;
		}

		int dispWidth(int height)
		{
			int width = 0;
			foreach (Column col in m_columns) {
				width += col.Disp ? colWidth(col, height) : 0;
			}
			return width;
		}

		// 見出しは二行分 (height は一行の高さ)
		void drawHeader(Graphics g, Font font, int left, int top, int height)
		{
			using (Brush brush = new SolidBrush(m_header_color))
			using (Pen pen = new Pen(m_grid_line_color))
			using (StringFormat format = cellFormat(TextAlign.CENTER)) {
				g.FillRectangle(brush, left, top, dispWidth(height), height * 2);
				foreach (Column col in m_columns) {
					if (col.Disp) {
						int width = colWidth(col, height);
						g.DrawString(col.Text, font, SystemBrushes.ControlText, new Rectangle(left, top, width, height * 2), format);
						// width - 1 and height*2 - 1 keep the outline inside the cell.
						g.DrawRectangle(pen, left, top, width - 1, height * 2 - 1);
						left += width;
					}
				}
			}
		}

		void drawRow(Graphics g, Font font, Item item, int left, int top, int height, SelectedType type)
		{
			// A null brush leaves the background already painted.
			Brush brush = m_color_info.getBkBrush(type);
			if (brush != null) {
				g.FillRectangle(brush, left, top, dispWidth(height), height);
			}
			Brush fore = m_color_info.getFontBrush(type, SystemBrushes.WindowText);
			int x = left;
			foreach (Column col in m_columns) {
				if (!col.Disp) {
					continue;
				}
				Rectangle cell = new Rectangle(x, top, colWidth(col, height), height);
				x += cell.Width;
				// Blank rows still advance x but draw nothing, so only the background and grid
				// show.
				if (!item.Enabled) {
					continue;
				}
				if (col.Type == ColumnType.CHECKED) {
					// The box is at most 13 pixels, 4 less than the row, and centred in the cell;
					// it is checked when progress is 100.
					int size = Math.Min(height - 4, 13);
					ControlPaint.DrawCheckBox(g, cell.Left + (cell.Width - size) / 2, top + (height - size) / 2, size, size,
						(item.progress == 100) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
					continue;
				}
				if (col.Type == ColumnType.TEXT) {
					// 深さ分ずらし、子のある行には +/- の箱 (Expanded は折りたたみ中で +)
					int cx = cell.Left + item.Depth * height + height / 2;
					int cy = top + height / 2;
					if (item.Have_Childs) {
						g.DrawRectangle(Pens.Gray, cx - 4, cy - 4, 8, 8);
						g.DrawLine(Pens.Black, cx - 2, cy, cx + 2, cy);
						if (item.Expanded) {
							g.DrawLine(Pens.Black, cx, cy - 2, cx, cy + 2);
						}
					}
					cell = Rectangle.FromLTRB(cx + height / 2, top, cell.Right, cell.Bottom);
				}
				// Leaves two pixels of padding on each side of the text.
				cell.Inflate(-2, 0);
				using (StringFormat format = cellFormat(col.TextAlign)) {
					g.DrawString(cellText(item, col), font, fore, cell, format);
				}
			}
			// The current-row frame is drawn last so that cell text cannot cover it.
			Pen pen = m_color_info.getCurPen(type);
			if (pen != null) {
				g.DrawRectangle(pen, left, top, dispWidth(height) - 1, height - 2);
			}
		}

		SelectedType selectedType(Item item)
		{
			// ContainsFocus is also true while the child edit box has focus, so the current row
			// keeps focused colours during an edit.
			bool focused = ContainsFocus;
			if (item == m_cur_item) {
				return focused ? SelectedType.SELECTED_CUR_FOCUSED : SelectedType.SELECTED_CUR_NO_FOCUSED;
			}
			if (m_selected.Contains(item)) {
				return focused ? SelectedType.SELECTED_FOCUSED : SelectedType.SELECTED_NO_FOCUSED;
			}
			return SelectedType.NONE;
		}

		static StringFormat cellFormat(TextAlign align)
		{
			// NoWrap with ellipsis trimming keeps every cell to one line.
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			// TextAlign の LEFT, CENTER, RIGHT は Near, Center, Far と同じ並び
			format.Alignment = (StringAlignment)align;
			format.LineAlignment = StringAlignment.Center;
			format.Trimming = StringTrimming.EllipsisCharacter;
			return format;
		}

		// セルに表示する文字列 (空行は空)
		string cellText(Item item, Column col)
		{
			if (!item.Enabled) {
				return "";
			}
			switch (col.Type) {
			// Shows the hierarchical number or the plain number, depending on DispWbsNo.
			case ColumnType.NO: return m_disp_wbs_no ? item.WbsNo : item.No.ToString();
			case ColumnType.TEXT: return item.Text;
			case ColumnType.FROM: return dateText(item.from);
			case ColumnType.TO: return dateText(item.to);
			case ColumnType.PLAN_FROM: return dateText(item.plan_from);
			case ColumnType.PLAN_TO: return dateText(item.plan_to);
			case ColumnType.PROGRESS: return item.progress.ToString();
			case ColumnType.RESOURCE1: return item.Res1Text;
			case ColumnType.RESOURCE2: return item.Res2Text;
			case ColumnType.NUMBER1: return numberText(item.Number1, col.NumberFormat);
			case ColumnType.NUMBER2: return numberText(item.Number2, col.NumberFormat);
			// A day count of zero shows as blank.
			case ColumnType.DAYS: return (item.Days == 0) ? "" : item.Days.ToString();
			case ColumnType.MEMO: return item.Memo;
			}
			return "";
		}

		static string dateText(DateTime dt)
		{
			return Task.IsEmptyDate(dt) ? "" : dt.ToShortDateString();
		}

		// Column の書式は、コンストラクタの "{0}" か Scale の "0.00;-0.00;0.00" の形
		static string numberText(decimal value, string format)
		{
			// A format with {0} goes through string.Format; any other is a numeric format for
			// decimal.ToString. Example: "0.00;-0.00;0.00" renders 1.5 as 1.50 and -2 as -2.00.
			return format.Contains("{0}") ? string.Format(format, value) : value.ToString(format);
		}
		#endregion
	}
}
