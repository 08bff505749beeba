/*
 * Holds one open planning document: its task rows, columns, two resource lists and calendar,
 * together with the file stream kept open while it is editable. Create builds an empty document
 * and Open reads one file stream several times, once for each section. Both swap in a fresh item
 * collection and subscribe to its events. Proc applies each editing command, raises change events,
 * and records a whole-state snapshot in a short undo history that Undo restores from. While a file
 * is open for writing it stays locked exclusively, and a hidden read-only copy is kept beside it
 * so other instances can open that copy for reading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Jalvenor.Cmn;

namespace Jalvenor {
	/// <summary>
	/// Owns the document state and the exclusive file lock; its item-collection events are
	/// re-raised through its own internal events, so listeners keep their subscriptions when
	/// m_items is replaced.
	/// </summary>
	public class Doc {
		/// <summary>
		/// Full copy of the editable state plus the view positions, taken by clone(); Description
		/// names the operation that an undo to this entry reverses.
		/// </summary>
		class DocClone {
			public DateTime dt;
			public MyCalender calender;
			public ResourceCollection res1;
			public ResourceCollection res2;
			public ColumnCollection cols;
			public ItemCollection items;
			public int TopPos;
			public int LastIndex;
			public int FirstIndex;
			public int CurIndex;
			public int InitIndex;
			public int Left_Pos;
			public System.DateTime Left_Dt;
			public float Item_Rate;
			public string Description;

			public DocClone() {
				dt = DateTime.Now;
			}
		}

		event EventHandler m_OnChangeDispCount;
		event EventHandler m_OnItemChanged;
		event EventHandler<ItemEvtArgs> m_OnItemChecked;
		event EventHandler<DocChangedEvtArgs> m_OnDocChanged;
		event EventHandler<DocChangedEvtArgs> m_OnDocChangedNotify;

		Form m_parent;

		internal event EventHandler OnChangeDispCount {
			add { m_OnChangeDispCount += value; }
			remove { m_OnChangeDispCount -= value; }
		}
		internal event EventHandler OnItemChanged {
			add { m_OnItemChanged += value; }
			remove { m_OnItemChanged -= value; }
		}
		internal event EventHandler<ItemEvtArgs> OnItemChecked {
			add { m_OnItemChecked += value; }
			remove { m_OnItemChecked -= value; }
		}
		internal event EventHandler<DocChangedEvtArgs> OnDocChanged {
			add { m_OnDocChanged += value; }
			remove { m_OnDocChanged -= value; }
		}
		internal event EventHandler<DocChangedEvtArgs> OnDocChangedNotify {
			add { m_OnDocChangedNotify += value; }
			remove { m_OnDocChangedNotify -= value; }
		}

		/// <summary>
		/// Set by Proc when a command changes data and cleared by Create, Open and a successful
		/// save; Changed also reports calendar changes on top of this.
		/// </summary>
		bool m_changed = false;
		/// <summary>
		/// Holds the notify flag returned from the open dialog when the file was locked and the
		/// document was opened from its copy.
		/// </summary>
		bool m_is_notify = false;
		DocStatus m_doc_status = DocStatus.NONE;
		string m_filename = null;
		/// <summary>
		/// Non-null only while the document is open for writing; holding it with FileShare.None
		/// keeps the file locked until closeFile runs.
		/// </summary>
		FileStream m_fs = null;
		string m_title = null;

		bool m_calendar_load_from_xml = false;
		MyCalender m_calender = null;
		ResourceCollection m_res_items1 = new ResourceCollection(ColumnType.RESOURCE1);
		ResourceCollection m_res_items2 = new ResourceCollection(ColumnType.RESOURCE2);
		ItemCollection m_items = new ItemCollection(null);
		ColumnCollection m_columns = new ColumnCollection();

		int m_top_pos = 0;
		int m_last_index = 0;
		int m_first_index = 0;
		int m_cur_index = -1;
		int m_init_index = -1;
		int m_left_pos = 0;
		DateTime m_left_dt = System.DateTime.MinValue;
		float m_item_rate = 0;

		/// <summary>
		/// Newest snapshot first, at most 5 entries; index 0 always mirrors the current state once
		/// init_clone has run.
		/// </summary>
		List<DocClone> m_history = new List<DocClone>();

		/// <summary>
		/// 変更があったか
		/// </summary>
		public bool Changed {
			// ORs in the calendar's own flag, so a calendar that was loaded from defaults when
			// opening still counts as unsaved.
			get { return m_changed || m_calender.Changed; }
		}
		public bool IsNotify {
			get { return m_is_notify; }
		}
		/// <summary>
		/// ドキュメントのステータス
		/// </summary>
		public DocStatus DocStatus {
			get { return m_doc_status; }
		}
		/// <summary>
		/// ファイル名 フルパス
		/// </summary>
		public string Filename {
			get { return m_filename; }
		}
		/// <summary>
		/// タイトルバー表示用
		/// </summary>
		public string Title {
			get { return m_title; }
		}
		/// <summary>
		/// 資源１
		/// </summary>
		public ResourceCollection ResItem1 {
			get { return m_res_items1; }
			set { m_res_items1 = value; }
		}
		/// <summary>
		/// 資源２
		/// </summary>
		public ResourceCollection ResItem2 {
			get { return m_res_items2; }
			set { m_res_items2 = value; }
		}
		/// <summary>
		/// カレンダー
		/// </summary>
		public MyCalender Calender {
			get { return m_calender; }
		}
		/// <summary>
		/// 項目
		/// </summary>
		public ItemCollection Items {
			get { return m_items; }
		}
		/// <summary>
		/// 列幅
		/// </summary>
		public ColumnCollection Columns {
			get { return m_columns; }
		}
		public int Top_Pos {
			get { return m_top_pos; }
			set { m_top_pos = value; }
		}
		public int LastIndex {
			get { return m_last_index; }
			set { m_last_index = value; }
		}
		public int FirstIndex {
			get { return m_first_index; }
			set { m_first_index = value; }
		}
		public int CurIndex {
			get { return m_cur_index; }
			set { m_cur_index = value; }
		}
		public int InitIndex {
			get { return m_init_index; }
			set { m_init_index = value; }
		}
		public int Left_Pos {
			get { return m_left_pos; }
			set { m_left_pos = value; }
		}
		public DateTime Left_Dt {
			get { return m_left_dt; }
			set { m_left_dt = value; }
		}
		public float Item_Rate {
			get { return m_item_rate; }
			set { m_item_rate = value; }
		}
		/// <summary>
		/// Read-only opens (OPEN_FOR_READ) and the NONE state are not editable.
		/// </summary>
		public bool IsEditable {
			get {
				return m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.OPEN_FOR_WRITE;
			}
		}

		/// <summary>
		/// Returns null rather than an empty array when there is no history; entries are ordered
		/// newest first, matching the Index that Undo accepts.
		/// </summary>
		public string[] History {
			get {
				if (m_history.Count <= 0) {
					return null;
				}
				int i = 0;
				string[] history = new String[m_history.Count];
				foreach (DocClone doc in m_history) {
					history[i++] = doc.Description;
				}
				return history;
			}
		}

		/// <summary>
		/// 親フォームを指定する
		/// </summary>
		/// <param name="form">親フォーム</param>
		public Doc(Form form) {
			// A default calendar is loaded here so Changed and Calender work before Create or Open
			// is called.
			m_parent = form;
			m_calendar_load_from_xml = false;
			m_calender = new MyCalender();
			m_calender.load_default();
		}
		/// <summary>
		/// 　「すべて表示/すべて非表示」を呼び出した場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Items_OnChangeDispCount(object sender, EventArgs e) {
			if (m_OnChangeDispCount != null) {
				m_OnChangeDispCount(sender, e);
			}
		}


		void Items_OnItemChecked(object sender, ItemEvtArgs e) {
			if (m_OnItemChecked != null) {
				m_OnItemChecked(sender, e);
			}
		}

		void Items_OnItemChanged(object sender, EventArgs e) {
			if (m_OnItemChanged != null) {
				m_OnItemChanged(sender, e);
			}
		}

		/// <summary>
		/// Detaches the forwarders from the current m_items; it must run before m_items is replaced
		/// or refilled, otherwise a later re-subscribe forwards each event twice.
		/// </summary>
		void clear() {
			try {
				if (m_items != null) {
					m_items.OnChangeDispCount -= new EventHandler(Items_OnChangeDispCount);
					m_items.OnItemChanged -= new EventHandler(Items_OnItemChanged);
					m_items.OnItemChecked -= new EventHandler<ItemEvtArgs>(Items_OnItemChecked);
				}
			}
			catch (Exception ex) {
				Common.PrintErr("Doc:clear {0}", ex.Message);
			}
		}
		/// <summary>
		/// 新規作成
		/// </summary>
		/// <param name="appconf">アプリケーション設定</param>
		public void Create(AppConf appconf) {
			// Releases any previously locked file and deletes its copies before the new empty
			// document replaces it.
			closeFile();

			clear();

			ItemCollection items = new ItemCollection(null);
			// A new document starts with 100 blank rows, while Open pads a loaded file with 50.
			for (int i = 0; i < 100; i++) {
				items.Add(new Item());
			}
			m_items = items;

			ColumnCollection cols = new ColumnCollection();
			// With DispWbsNo on, the number column is 80 wide and left-aligned so longer numbers
			// fit; otherwise it is 30 wide and centered.
			if (appconf.DispWbsNo) {
				cols.Add(new Column(Properties.Resources.RID_NO, 80, ColumnType.NO, TextAlign.LEFT));
			}
			else {
				cols.Add(new Column(Properties.Resources.RID_NO, 30, ColumnType.NO, TextAlign.CENTER));
			}
			cols.Add(new Column("", 30, ColumnType.CHECKED, TextAlign.CENTER));
			cols.Add(new Column(Properties.Resources.RID_TEXT, 200, ColumnType.TEXT));
			cols.Add(new Column(Properties.Resources.RID_RESOURCE1, 60, ColumnType.RESOURCE1, false));
			cols.Add(new Column(Properties.Resources.RID_PROGRESS, 50, ColumnType.PROGRESS, false));
			cols.Add(new Column(Properties.Resources.RID_FROM, 80, ColumnType.FROM, false));
			cols.Add(new Column(Properties.Resources.RID_TO, 80, ColumnType.TO, false));
			cols.Add(new Column(Properties.Resources.RID_RESOURCE2, 60, ColumnType.RESOURCE2, false));
			cols.Add(new Column(Properties.Resources.RID_PLAN_FROM, 80, ColumnType.PLAN_FROM, false));
			cols.Add(new Column(Properties.Resources.RID_PLAN_TO, 80, ColumnType.PLAN_TO, false));
			cols.Add(new Column(Properties.Resources.RID_NUMBER1, 60, ColumnType.NUMBER1, TextAlign.RIGHT, false));
			cols.Add(new Column(Properties.Resources.RID_NUMBER2, 60, ColumnType.NUMBER2, TextAlign.RIGHT, false));
			cols.Add(new Column(Properties.Resources.RID_DAYS, 40, ColumnType.DAYS, TextAlign.CENTER, false));
			m_columns = cols;

			// The calendar must be attached before regularization, which runs against the
			// collection's calendar.
			m_items.Calender = m_calender;
			m_items.regularization();

			m_doc_status = DocStatus.NEW;
			setTitle(Properties.Resources.SID_NEW_DOC_NAME);

			// Subscriptions are added only after the collection is fully built, so building it
			// raises nothing through the Doc.
			m_items.OnChangeDispCount += new EventHandler(Items_OnChangeDispCount);
			m_items.OnItemChanged += new EventHandler(Items_OnItemChanged);
			m_items.OnItemChecked += new EventHandler<ItemEvtArgs>(Items_OnItemChecked);

			m_changed = false;
		}
		/// <summary>
		/// ドキュメントを開く
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <param name="cancel">中止したか</param>
		/// <returns>成功か失敗か</returns>
		public bool Open(string filename, out bool cancel) {
			bool isRead;
			// fs can be a new exclusive read/write stream, the already-held m_fs, a read-only
			// stream on the copy, or null when opening failed or was cancelled.
			FileStream fs = openFile(filename, out cancel, out isRead);
			bool success = (fs != null);
			if (success) {
				// 資源１
				ResourceCollection resitems1 = new ResourceCollection(ColumnType.RESOURCE1);
				// 資源２
				ResourceCollection resitems2 = new ResourceCollection(ColumnType.RESOURCE2);
				// The same stream is parsed once per section, and each loader reads from the
				// current position, hence the rewinds to 0. Resources are loaded first because
				// Task.Open needs both lists to build the tasks.
				success = ResourceItem.Load(fs, ref resitems1);
				if (!success) {
					m_parent.Cursor = Cursors.Default;
					fs.Close();
					return success;
				}
				fs.Position = 0;
				success = ResourceItem.Load(fs, ref resitems2);
				if (!success) {
					m_parent.Cursor = Cursors.Default;
					fs.Close();
					return success;
				}

				fs.Position = 0;
				Task root;
				success = Task.Open(fs, resitems1, resitems2, out root);
				if (!success) {
					m_parent.Cursor = Cursors.Default;
					fs.Close();
					return success;
				}

				fs.Position = 0;
				ColumnCollection columns;
				success = Column.Load(fs, out columns);
				if (!success) {
					m_parent.Cursor = Cursors.Default;
					fs.Close();
					return success;
				}

				m_is_notify = isRead;
				m_columns = columns;
				m_res_items1 = resitems1;
				m_res_items2 = resitems2;
				// Only a stream from openFileForRead lacks write access, so that is the one case
				// that gives OPEN_FOR_READ.
				m_doc_status = fs.CanWrite ? DocStatus.OPEN_FOR_WRITE : DocStatus.OPEN_FOR_READ;

				string calenderfilename = Common.FullPath_to_CalenderFilename(filename);
				MyCalender calender;

				fs.Position = 0;
				calender = new MyCalender();
				// The calendar is looked for inside the document first. If it is not there, the
				// separate calendar file is used, read from its copy when the document was opened
				// read-only. If that file is also missing, defaults are loaded and marked Changed.
				bool success2 = calender.LoadFromXML(fs);
				if (!success2) {
					if (m_doc_status == DocStatus.OPEN_FOR_READ) {
						calenderfilename = Common.FullPath_to_WorkFilename(calenderfilename);
					}
					if (File.Exists(calenderfilename)) {
						success2 = calender.load(calenderfilename);
					}
					else {
						success = calender.load_default();
						calender.Changed = true;
					}
				}

				//ここだけ注意
				if (m_fs != fs) {
					closeFile();
				}

				clear();

				m_calender = calender;
				m_filename = filename;
				// A read-only stream is not kept, while a writable one is kept open to hold the
				// lock for later Save calls.
				if (m_doc_status == DocStatus.OPEN_FOR_READ) {
					fs.Close();
				}
				else {
					m_fs = fs;
				}

				// The existing collection object is reused and refilled: each top-level task in
				// root is converted into display rows starting at depth 0.
				m_items.Clear();
				for (int i = 0; i < root.Childs.Count; ++i) {
					Item item = new Item(root.Childs[i]);
					item.convert_to_disp_collection(m_items, 0);
				}

				for (int i = 0, n = 50; i < n; ++i) {
					m_items.Add(new Item());
				}
				m_items.Calender = m_calender;
				m_items.regularization();

				setTitle(m_filename);

				m_items.OnChangeDispCount += new EventHandler(Items_OnChangeDispCount);
				m_items.OnItemChanged += new EventHandler(Items_OnItemChanged);
				m_items.OnItemChecked += new EventHandler<ItemEvtArgs>(Items_OnItemChecked);

				m_changed = false;
			}
			m_parent.Cursor = Cursors.Default;
			return success;
		}
		/// <summary>
		/// ファイルを開く
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>ファイルストリーム</returns>
		FileStream openFile(string filename, out bool cancel, out bool notify) {
			// First tries an exclusive read/write open and takes a copy of the file. On an
			// IOException, such as a sharing violation, it reuses m_fs if this document already
			// has the same file open for writing. Otherwise it asks the user and, on OK, opens the
			// read-only copy. Other failures return null with cancel false.
			notify = false;
			cancel = false;
			bool IOExceptionError = false;
			FileStream fs = openFileForWrite(filename, ref IOExceptionError);
			if (fs != null) {
				bool success = createSnapshot(filename, fs);
				if (!success) {
					fs.Close();
					return null;
				}
			}
			else {
				if (IOExceptionError) {
					// The path comparison is exact and case-sensitive, so the same file named with
					// different casing takes the dialog path.
					if (m_doc_status == DocStatus.OPEN_FOR_WRITE && filename.CompareTo(m_filename) == 0) {
						fs = m_fs;
						fs.Position = 0;
					}
					else {
						m_parent.Cursor = Cursors.Default;
						FrmAskOpen dlg = new FrmAskOpen();
						DialogResult result = dlg.ShowDialog(m_parent, filename, out notify);
						// The wait cursor is restored after the dialog because Open resets the
						// cursor to Default on every exit path.
						m_parent.Cursor = Cursors.WaitCursor;
						if (result == DialogResult.OK) {
							fs = openFileForRead(filename);
						}
						cancel = result != DialogResult.OK;
					}
				}
			}
			return fs;
		}
		/// <summary>
		/// Makes at most two attempts. An IOException, which includes file-not-found and
		/// directory-not-found, stops at once and sets IOExceptionError. Any other exception is
		/// logged and retried once after 50 ms.
		/// </summary>
		FileStream openFileForWrite(string filename, ref bool IOExceptionError) {
			FileStream fs = null;
			IOExceptionError = false;
			for (int i = 0; i < 2 && fs == null; i++) {
				try {
					fs = File.Open(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
					break;
				}
				catch (IOException ioex) {
					fs = null;
					IOExceptionError = true;
					Common.PrintInfo("FrmMain:openFileForWrite {0}", ioex.Message);
					break;
				}
				catch (Exception ex) {
					fs = null;
					Common.PrintInfo("FrmMain:openFileForWrite {0}", ex.Message);
				}
				System.Threading.Thread.Sleep(50);
			}
			return fs;
		}
		/// <summary>
		/// Opens the copy rather than the named file, because the original is held exclusively by
		/// whoever has it open; FileShare.ReadWrite lets that owner keep rewriting the copy.
		/// </summary>
		FileStream openFileForRead(string filename) {
			FileStream snapshotFile = null;
			filename = Common.FullPath_to_WorkFilename(filename);
			for (int i = 0; i < 2 && snapshotFile == null; i++) {
				try {
					snapshotFile = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					break;
				}
				catch (Exception ex) {
					snapshotFile = null;
					Common.PrintInfo("FrmMain:openFileForRead {0}", ex.Message);
				}
				System.Threading.Thread.Sleep(50);
			}
			return snapshotFile;
		}
		/// <summary>
		/// ファイルを作成する
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>ファイルストリーム</returns>
		FileStream createFile(string filename) {
			FileStream fs = null;
			try {
				// FileMode.Create truncates an existing file or creates a new one, and the stream
				// is returned locked with FileShare.None.
				fs = File.Open(filename, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
			}
			catch (Exception ex) {
				fs = null;
				Common.PrintInfo("FrmMain:createFile {0}", ex.Message);
				return fs;
			}
			return fs;
		}
		/// <summary>
		/// ファイルストリームを閉じる
		/// </summary>
		void closeFile() {
			try {
				if (m_fs != null) {
					m_fs.Close();
					deleteSnapshot(m_filename);
				}
			}
			catch (Exception ex) {
				m_fs = null;
				Common.PrintInfo("FrmMain:closeFile {0}", ex.Message);
			}
			// m_fs is cleared on every path, even when Close or the copy deletion throws.
			m_fs = null;
		}
		/// <summary>
		/// ファイルの保存ができるかチェックする
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>保存できるか</returns>
		bool checkSaveFile(string filename) {
			// A file that does not exist counts as saveable. For an existing file, a read-only
			// attribute fails with a message, and otherwise a brief exclusive open checks that
			// nobody holds it.
			bool success = false;
			try {
				success = !File.Exists(filename);
				if (!success) {
					FileAttributes attr = File.GetAttributes(filename);
					if ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) {
						Common.ShowErrorMsg(m_parent, Properties.Resources.MSGID_CANNOT_SAVE_FOR_READONLY, filename);
						return success;
					}
					FileStream fs = File.Open(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
					fs.Close();
					success = true;
				}
			}
			catch (IOException ioex) {
				Common.ShowErrorMsg(m_parent, Properties.Resources.MSGID_CANNOT_SAVE_FOR_EXCEPTION, filename, ioex.Message);
				success = false;
				Common.PrintInfo("FrmMain:checkSaveFile {0}", ioex.Message);
			}
			catch (Exception ex) {
				Common.ShowErrorMsg(m_parent, Properties.Resources.MSGID_CANNOT_SAVE_FOR_EXCEPTION, filename, ex.Message);
				success = false;
				Common.PrintInfo("FrmMain:checkSaveFile {0}", ex.Message);
			}
			return success;
		}
		/// <summary>
		/// Copies the document from fs to the path derived by FullPath_to_WorkFilename. If that
		/// succeeds, it also copies the separate calendar file when one exists, and marks each copy
		/// Hidden and then ReadOnly. A missing calendar file leaves success true.
		/// </summary>
		bool createSnapshot(string filename, FileStream fs) {
			string snapshotFullPath = Common.FullPath_to_WorkFilename(filename);
			bool success = Common.CopyFile(fs, snapshotFullPath);
			if (success) {
				File.SetAttributes(snapshotFullPath, File.GetAttributes(snapshotFullPath) | FileAttributes.Hidden);
				File.SetAttributes(snapshotFullPath, File.GetAttributes(snapshotFullPath) | FileAttributes.ReadOnly);
				string calenderfilename = Common.FullPath_to_CalenderFilename(filename);
				snapshotFullPath = Common.FullPath_to_WorkFilename(calenderfilename);
				if (File.Exists(calenderfilename)) {
					success = Common.CopyFile(calenderfilename, snapshotFullPath);
					if (success) {
						File.SetAttributes(snapshotFullPath, File.GetAttributes(snapshotFullPath) | FileAttributes.Hidden);
						File.SetAttributes(snapshotFullPath, File.GetAttributes(snapshotFullPath) | FileAttributes.ReadOnly);
					}
				}
			}
			return success;
		}
		/// <summary>
		/// Removes the document copy and the calendar copy; failures are only logged, so closing
		/// never throws from here.
		/// </summary>
		void deleteSnapshot(string filename) {
			try {
				string backupFullPath = Common.FullPath_to_WorkFilename(filename);
				Common.DeleteFile(backupFullPath);
				string calenderfilename = Common.FullPath_to_CalenderFilename(filename);
				backupFullPath = Common.FullPath_to_WorkFilename(calenderfilename);
				Common.DeleteFile(backupFullPath);
			}
			catch (Exception ex) {
				Common.PrintErr(ex.Message);
			}
		}
		/// <summary>
		/// 名前を付けて保存する
		/// </summary>
		/// <param name="filename">ファイル名</param>
		/// <returns>成功か失敗か</returns>
		public bool Save(string filename) {
			bool success = checkSaveFile(filename);
			if (!success) {
				return success;
			}

			Task root;
			// The XML is assembled in a fixed order: tasks create the document, then columns, both
			// resource lists and the calendar are added; the first failure returns false with
			// nothing written.
			m_items.export(out root);

			XmlDocument xmldoc = null;
			
			success = Task.Save(root, out xmldoc);
			if (!success) {
				return success;
			}

			success = Column.Save(m_columns, ref xmldoc);
			if (!success) {
				return success;
			}
			success = ResourceItem.Save(m_res_items1, ref xmldoc);
			if (!success) {
				return success;
			}
			success = ResourceItem.Save(m_res_items2, ref xmldoc);
			if (!success) {
				return success;
			}
			success = m_calender.SaveToXML(ref xmldoc);
			if (!success) {
				return success;
			}

			FileStream fs = null;
			try {
				// Writes to a newly created file, not to m_fs, so saving under a new name leaves
				// the old file untouched until this succeeds.
				fs = createFile(filename);
				success = (fs != null);
				if (success) {
					XmlTextWriter xmlTW = new XmlTextWriter(fs, System.Text.Encoding.Default);
					xmlTW.Formatting = Formatting.Indented;
					xmlTW.Indentation = 4;
					xmldoc.Save(fs);

					success = createSnapshot(filename, fs);
					if (success) {
						// closeFile releases the previous file and deletes that file's copies
						// while m_filename still holds the old name; the new stream then becomes
						// the held lock.
						closeFile();
						m_fs = fs;
						m_doc_status = DocStatus.OPEN_FOR_WRITE;
					}
				}
			}
			catch (Exception ex) {
				Common.PrintErr("Doc::Save {0}", ex.Message);
				success = false;
			}
			// On failure the new stream is closed and the current document, its name and its lock
			// stay as they were.
			if (!success && fs != null) {
				fs.Close();
			}

			if (success) {
				m_changed = false;
				m_filename = filename;
				m_doc_status = DocStatus.OPEN_FOR_WRITE;
				setTitle(m_filename);
			}
			return success;
		}
		/// <summary>
		/// 上書き保存する
		/// </summary>
		/// <returns>成功か失敗か</returns>
		public bool Save() {
			// Overwrites the held stream, so it only works while m_fs is set; otherwise the
			// NullReferenceException is caught below and false is returned.
			Task root;
			m_items.export(out root);

			XmlDocument xmldoc = null;
			bool success = Task.Save(root, out xmldoc);
			if (!success) {
				return success;
			}

			success = Column.Save(m_columns, ref xmldoc);
			if (!success) {
				return success;
			}
			success = ResourceItem.Save(m_res_items1, ref xmldoc);
			if (!success) {
				return success;
			}
			success = ResourceItem.Save(m_res_items2, ref xmldoc);
			if (!success) {
				return success;
			}
			success = m_calender.SaveToXML(ref xmldoc);
			if (!success) {
				return success;
			}
			try {
				// Truncates first so that a shorter document does not leave bytes from the
				// previous content at the end.
				m_fs.SetLength(0);
				XmlTextWriter xmlTW = new XmlTextWriter(m_fs, System.Text.Encoding.Default);
				xmlTW.Formatting = Formatting.Indented;
				xmlTW.Indentation = 4;
				xmldoc.Save(m_fs);
				m_fs.Flush();
				m_changed = false;
				// The copy is refreshed from the same stream, so readers of the copy see the saved
				// content.
				success = createSnapshot(m_filename, m_fs);
			}
			catch (Exception ex) {
				Common.PrintErr("FrmMain::saveDoc {0}", ex.Message);
				success = false;
			}
			return success;
		}
		/// <summary>
		/// Keeps the text after the last backslash; for example "dir\\plan.xml" gives "plan.xml",
		/// and a null name gives a null title.
		/// </summary>
		void setTitle(string filename) {
			string title = null;
			if (filename != null) {
				char[] chArray = new char[] { '\\' };
				string[] strArray = filename.Split(chArray);
				title = strArray[strArray.Length - 1];
			}
			m_title = title;
		}
		/// <summary>
		/// ドキュメントを終了する
		/// </summary>
		public void Term() {
			closeFile();
		}
		/// <summary>
		/// Runs one editing command with arguments whose positions and types depend on the
		/// function. It sets changed and history per command, raises OnDocChanged only when
		/// raisedOnDocChanged is true and OnDocChangedNotify whenever changed is true, and then
		/// snapshots the new state. ret is non-null only for ADD_EMPTY_ITEMS and REMOVE_ITEMS.
		/// </summary>
		public object Proc(Function function, bool raisedOnDocChanged, params object[] args) {
			object ret = null;
			bool changed = false, history = false;
			string description = null;
			switch (function) {
				case Function.UPDATE_ITEM:
					description = "タスクの編集";
					m_items.UpdateItem(args[0] as Item);
					history = true;
					changed = true;
					break;
				case Function.UPDATE_ITEMS:
					description = "タスクの編集";
					m_items.UpdateItems(args[0] as Item[]);
					history = true;
					changed = true;
					break;
				case Function.ADD_EMPTY_ITEMS:
					// Adding blank rows may mark the document changed, but it never records an
					// undo entry.
					ret = m_items.AddEmptyItems((int)args[0], (int)args[1]);
					changed = (bool)ret;
					break;
				case Function.INSERT_ITEM:
					description = "挿入";
					m_items.Insert((int)args[0], args[1] as Item);
					history = true;
					changed = true;
					break;
				case Function.INSERT_ITEMS:
					description = "挿入";
					m_items.Insert((int)args[0], args[1] as Item[]);
					history = true;
					changed = true;
					break;
				case Function.INSERT_EMPTY_ITEMS:
					description = "挿入";
					m_items.InsertEmpty((int)args[0], (int)args[1]);
					history = true;
					changed = true;
					break;
				case Function.REMOVE_ITEM:
					description = "削除";
					m_items.Remove(args[0] as Item);
					history = true;
					changed = true;
					break;
				case Function.REMOVE_ITEMS:
					description = "削除";
					// Each params argument is one item; an argument that is not an Item becomes a
					// null element, and history is recorded only when Remove reports true.
					Item[] itm = new Item[args.Length];
					for (int i = 0; i < args.Length; i++) {
						itm[i] = args[i] as Item;
					}
					ret = m_items.Remove(itm);
					history = (bool)ret;
					changed = (bool)ret;
					break;
				case Function.INSERT_REMOVE_ITEMS:
					description = "貼り付け";
					m_items.InsertRemove((int)args[0], args[1] as Item[], args[2] as Item[]);
					history = true;
					changed = true;
					break;
				case Function.INDENT_ITEM:
					description = "インデント";
					// The runtime type of args[0] chooses between the overload for several items
					// and the overload for one item.
					if (args[0].GetType() == typeof(Item[])) {
						m_items.Indent(args[0] as Item[], (bool)args[1]);
					}
					else {
						m_items.Indent(args[0] as Item, (bool)args[1]);
					}
					history = true;
					changed = true;
					break;
				// The regularization commands only recompute, so they neither mark the document
				// changed nor record history.
				case Function.REGULARIZATION:
					m_items.regularization();
					break;
				case Function.REGULARIZATION_DEPTH:
					m_items.regularizationDepth();
					break;
				case Function.START_ACTUAL:
					description = "タスクの開始";
					m_items.StartActual(args[0] as Item[], (bool)args[1]);
					history = true;
					changed = true;
					break;
				case Function.PLAN_TO_ACTUAL:
					description = "予定を実績に反映";
					m_items.PlantoActual(args[0] as Item[], (bool)args[1], (bool)args[2]);
					history = true;
					changed = true;
					break;
				case Function.CLEAR_PERIOD:
					description = "実績期間をクリア";
					m_items.clearPeriod(args[0] as Item, (bool)args[1]);
					history = true;
					changed = true;
					break;
				case Function.CLEAR_PLAN:
					description = "期間をクリア";
					m_items.clearPlan(args[0] as Item, (bool)args[1]);
					changed = true;
					history = true;
					break;
				case Function.CHANGE_COLUMN_WIDTH: {
						description = "列の幅を変更";
						Column col = args[0] as Column;
						int deltaWidth = (int)args[1];
						// The width is clamped to at least 20; for example 30 with a delta of -15
						// gives 15, which becomes 20.
						col.Width = col.Width + deltaWidth;
						col.Width = Math.Max(col.Width, 20);
						changed = true;
						history = true;
						break;
					}
				case Function.DIVIDE_PERIOD:
					description = "期間を分割";
					m_items.DividePeriod(args[0] as Item, (DateTime)args[1], (int)args[2]);
					history = true;
					changed = true;
					break;
				case Function.UNION_PERIOD:
					description = "期間を結合";
					m_items.UnionPeriod(args[0] as Item, (int)args[1]);
					history = true;
					changed = true;
					break;
				case Function.UNION_ALL_PERIOD:
					description = "期間を全て結合";
					m_items.UnionAllPeriod(args[0] as Item);
					history = true;
					changed = true;
					break;
				case Function.UPDATE_PLAN_PERIOD:
					description = "予定期間を変更";
					m_items.UpdatePlanPeriod(args[0] as Item, (DateTime)args[1], (DateTime)args[2], (int)args[3]);
					history = true;
					changed = true;
					break;
				case Function.UPDATE_ACTUAL_PERIOD:
					description = "実績期間を変更";
					m_items.UpdateActualPeriod(args[0] as Item, (DateTime)args[1], (DateTime)args[2], (int)args[3]);
					history = true;
					changed = true;
					break;
				case Function.MOVE_PERIOD:
					description = "期間を移動";
					m_items.movePeriod(args[0] as Item[], (int)args[1], (bool)args[2], (bool)args[3]);
					history = true;
					changed = true;
					break;
				case Function.MOVE_PERIOD_WITH_CHILD: {
						Item item = args[0] as Item;
						description = string.Format("{0} の期間を移動", item.Text);
						m_items.movePeriod(item, (int)args[1], (bool)args[2], (bool)args[3], (bool)args[4]);
						history = true;
						changed = true;
						break;
					}
				case Function.UPDATE_CALENDAR: {
						description = "カレンダーを更新";
						m_calender = args[0] as MyCalender;
						// Before any document exists (NONE), the calendar is still replaced but
						// nothing is marked changed and no history is recorded.
						if (DocStatus != DocStatus.NONE) {
							m_items.Calender = m_calender;
							m_items.regularization();
							changed = true;
						}
						history = changed;
						break;
					}
				case Function.UPDATE_COLUMNS: {
						ColumnCollection cols = args[0] as ColumnCollection;
						description = "項目を更新";
						m_columns = cols;
						history = true;
						changed = true;
						break;
					}
				case Function.UPDATE_COLUMN: {
						Column col = args[0] as Column;
						description = "項目を更新";
						m_columns.Upate(col);
						history = true;
						changed = true;
						break;
					}
				case Function.UPDATE_RESOURCE: {
						ResourceCollection res = args[0] as ResourceCollection;
						ArrayList addResItems = args[1] as ArrayList;
						ArrayList delResItems = args[2] as ArrayList;
						ResourceItem[] addItm = (ResourceItem[])addResItems.ToArray(typeof(ResourceItem));
						ResourceItem[] delItm = (ResourceItem[])delResItems.ToArray(typeof(ResourceItem));
						// Rows referring to deleted resources are cleared only for the two owned
						// lists. A collection matching neither still gets its additions and
						// removals, but the document is not marked changed.
						if (res == m_res_items1) {
							description = string.Format(Properties.Resources.MSGID_UPDATE, m_columns.getColumn(ColumnType.RESOURCE1).Text);
							m_items.removeResource1(delItm);
							history = true;
							changed = true;
						}
						else if (res == m_res_items2) {
							description = string.Format(Properties.Resources.MSGID_UPDATE, m_columns.getColumn(ColumnType.RESOURCE2).Text);
							m_items.removeResource2(delItm);
							history = true;
							changed = true;
						}
						if (addItm != null) {
							foreach (ResourceItem ri in addItm) {
								res.Add(ri);
							}
						}
						if (delItm != null) {
							foreach (ResourceItem ri in delItm) {
								res.Remove(ri);
							}
						}
					}
					break;
				default:
					break;
			}
			if (changed) {
				m_changed = true;
			}
			DocChangedEvtArgs e = new DocChangedEvtArgs(description);
			if (changed) {
				if (raisedOnDocChanged && m_OnDocChanged != null) {
					m_OnDocChanged(this, e);
				}
			}
			if (changed && m_OnDocChangedNotify != null) {
				m_OnDocChangedNotify(this, e);
			}
			// The snapshot is taken after the change, so history entry 0 always matches the
			// current state.
			if (history) {
				clone(description);
			}
			return ret;
		}
		/// <summary>
		/// Index must be non-negative: 0 restores the current snapshot and 1 restores the state
		/// before the last recorded command. Entries newer than Index are dropped, so the restored
		/// one becomes entry 0. The restored snapshot is cloned again, so later edits never alter
		/// the history.
		/// </summary>
		public bool Undo(int Index) {
			bool success = (Index < m_history.Count);
			if (success) {
				DocClone doc = m_history[Index];

				if (doc.calender != null) {
					m_calender = doc.calender.Clone();
				}
				else {
					m_calender = doc.calender;
				}

				if (doc.res1 != null) {
					m_res_items1 = doc.res1.Clone();
				}
				else {
					m_res_items1 = doc.res1;
				}

				if (doc.res2 != null) {
					m_res_items2 = doc.res2.Clone();
				}
				else {
					m_res_items2 = doc.res2;
				}

				if (doc.cols != null) {
					m_columns = doc.cols.Clone();
				}
				else {
					m_columns = doc.cols;
				}

				if (doc.items != null) {
					// Items are cloned against the newly restored resource lists so restored rows
					// refer to the live collections.
					m_items = doc.items.Clone(m_res_items1, m_res_items2);
				}
				else {
					m_items = doc.items;
				}
				m_items.Calender = m_calender;
				m_items.regularization();
				m_items.OnChangeDispCount += new EventHandler(Items_OnChangeDispCount);
				m_items.OnItemChanged += new EventHandler(Items_OnItemChanged);
				m_items.OnItemChecked += new EventHandler<ItemEvtArgs>(Items_OnItemChecked);

				m_top_pos = doc.TopPos;
				m_last_index = doc.LastIndex;
				m_first_index = doc.FirstIndex;
				m_cur_index = doc.CurIndex;
				m_init_index = doc.InitIndex;
				m_left_pos = doc.Left_Pos;
				m_left_dt = doc.Left_Dt;
				m_item_rate = doc.Item_Rate;

				for (int i = 0; i < Index; i++) {
					m_history.RemoveAt(0);
				}
			}
			return success;
		}
		/// <summary>
		/// Must be called once a document is created or opened, before any recorded Proc command,
		/// because clone(description, ...) reads m_history[0].
		/// </summary>
		public void init_clone() {
			m_history.Clear();
			clone();
		}
		/// <summary>
		/// Labels the previous head with the command now being recorded, so in History each older
		/// entry is named by the operation that undoing to it reverses.
		/// </summary>
		void clone(string description, bool calendar, bool column, bool res1, bool res2, bool items) {
			DocClone prev = m_history[0];
			if (prev != null) {
				prev.Description = description;
			}
			clone(calendar, column, res1, res2, items);
		}
		void clone(string description) {
			clone(description, true, true, true, true, true);
		}
		void clone() {
			clone(true, true, true, true, true);
		}
		/// <summary>
		/// Each flag chooses whether that part is copied into the snapshot. Items are cloned
		/// against the snapshot's own resource copies, which are null when res1 or res2 is false.
		/// The previous head also gets the current view positions, so undoing to it restores the
		/// view as it was just before this change.
		/// </summary>
		void clone(bool calendar, bool column, bool res1, bool res2, bool items) {
			DocClone doc = new DocClone();
			if (calendar) {
				doc.calender = m_calender.Clone();
			}
			if (res1) {
				doc.res1 = m_res_items1.Clone();
			}
			if (res2) {
				doc.res2 = m_res_items2.Clone();
			}
			if (column) {
				doc.cols = m_columns.Clone();
			}
			if (items) {
				doc.items = m_items.Clone(doc.res1, doc.res2);
			}
			doc.TopPos = m_top_pos;
			doc.LastIndex = m_last_index;
			doc.FirstIndex = m_first_index;
			doc.CurIndex = m_cur_index;
			doc.InitIndex = m_init_index;
			if (m_history.Count > 0) {
				m_history[0].TopPos = m_top_pos;
				m_history[0].LastIndex = m_last_index;
				m_history[0].FirstIndex = m_first_index;
				m_history[0].CurIndex = m_cur_index;
				m_history[0].InitIndex = m_init_index;
			}
			doc.Left_Pos = m_left_pos;
			doc.Left_Dt = m_left_dt;
			doc.Item_Rate = m_item_rate;
			if (m_history.Count > 0) {
				m_history[0].Left_Pos = m_left_pos;
				m_history[0].Left_Dt = m_left_dt;
				m_history[0].Item_Rate = m_item_rate;
			}
			m_history.Insert(0, doc);
			// Keeps only the 5 newest snapshots; for example, a sixth insert drops the oldest.
			if (m_history.Count > 5) {
				m_history.RemoveRange(5, m_history.Count - 5);
			}
		}
		/// <summary>
		/// Returns true only when the file can be opened exclusively for read/write, meaning nobody
		/// else holds it; any failure, including a missing file, returns false.
		/// </summary>
		public static bool CheckLockedFile(string filename) {
			FileStream file;
			bool ret = false;
			try {
				file = File.Open(filename, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
				file.Close();
				ret = true;
			}
			catch (Exception ex) {
				ret = false;
				Console.WriteLine(ex.Message);
			}
			return ret;
		}
	}

}
