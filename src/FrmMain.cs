/*
 * Main window of a task scheduling editor. The task tree list sits on the left of a splitter and
 * the bar chart on the right, and two shared scroll bars and the views' events keep them in step.
 * Menu items, toolbar buttons, keys and a context menu rebuilt on each right click all call the
 * same private commands, and most of these act only when m_doc_status is NEW or LOADED and report
 * their outcome in the status label. A document is a task, a column set and two resource lists,
 * all read from and written to one file name, with its calendar in a sibling .cal file. Before an
 * edited document is replaced or the window closes, the user is asked to save, and choosing Cancel
 * stops the action. Window bounds, zoom and the other settings live in AppConf, which init loads
 * and FormClosing saves.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Jalvenor.Cmn;
using Jalvenor.List;
using Jalvenor.Bar;
using Jalvenor.Print;
using Jalvenor.Export;

namespace Jalvenor
{
	public class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Settings store. It stays null until init loads it, so anything that reads it, such as
		/// cal_item_size, both configure methods and the recent-file loop in the constructor, must
		/// run after init.
		/// </summary>
		AppConf			m_appconf = null;

		/// <summary>
		/// Document lifecycle state. createDoc sets NEW, a successful openDoc sets LOADED, and a
		/// successful saveDocAs turns NEW into LOADED. No method of this class sets it back to
		/// UNLOADED.
		/// </summary>
		DocStatus		m_doc_status = DocStatus.UNLOADED;
		/// <summary>
		/// Path of the document on disk, set by openDoc and by a successful saveDocAs. saveDoc and
		/// saveCalendar write to it and beside it, so it only has meaning in the LOADED state.
		/// </summary>
		string 			m_filename = null;
		/// <summary>
		/// File name part shown in the window title and in the save question, set by setTitle; for
		/// a new document it holds the new-document resource name.
		/// </summary>
		string			m_title = null;
		/// <summary>
		/// Print dialog, created on the first Print and reused by every later print.
		/// </summary>
		FrmPrint		m_fp = null;
		/// <summary>
		/// Working calendar shared with the tree and the chart. Its Changed flag decides whether
		/// the .cal file is written during a save or on close.
		/// </summary>
		MyCalender		m_calender = null;

		/// <summary>
		/// Tick count behind the console timing lines. init resets it, so the later constructor
		/// lines and FrmMain_Shown measure from the start of init, not from the start of the
		/// constructor.
		/// </summary>
		int 	m_t1;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Texts of the context menu entries. PopupMenu_Click finds the clicked entry by comparing
		/// its text with these, so if two resources held the same text, the earlier branch there
		/// would handle both entries.
		/// </summary>
		string MENU_STR_INSERT					= Properties.Resources.MID_INSERT;
		string MENU_STR_DELETE					= Properties.Resources.MID_DELETE;
		string MENU_STR_PROPERTY				= Properties.Resources.MID_PROPERTY;
		string MENU_STR_COPY					= Properties.Resources.MID_COPY;
		string MENU_STR_CUT						= Properties.Resources.MID_CUT;
		string MENU_STR_PASTE					= Properties.Resources.MID_PASTE;
		string MENU_STR_COPY_PLAN_TO_ACTUAL		= Properties.Resources.MID_COPY_PLAN_TO_ACTUAL;
		string MENU_STR_MOVE_PLAN_TO_ACTUAL		= Properties.Resources.MID_MOVE_PLAN_TO_ACTUAL;
		string MENU_STR_CLEAR_ACTUAL			= Properties.Resources.MID_CLEAR_ACTUAL;
		string MENU_STR_CLEAR_PLAN				= Properties.Resources.MID_CLEAR_PLAN;
		string MENU_STR_START_TASK				= Properties.Resources.MID_START_TASK;
		string MENU_STR_EDIT_TASK_RESOURCE		= Properties.Resources.MID_EDIT_TASK_RESOURCE;

		/// <summary>
		/// Context menu that DispPopupMenu clears and fills again on each right click in the tree.
		/// </summary>
		System.Windows.Forms.ContextMenu   m_popupmenu = new System.Windows.Forms.ContextMenu();

		/// <summary>
		/// Resource lists of the open document, one per resource column type. openDoc replaces both
		/// only after the whole load succeeds; saves, paste and the dialogs use whichever instances
		/// are current.
		/// </summary>
		ResourceCollection m_res_items1 = new ResourceCollection(ColumnType.RESOURCE1);
		ResourceCollection m_res_items2 = new ResourceCollection(ColumnType.RESOURCE2);

		//---------------------------------------------------------
		//---------------------------------------------------------
		//---------------------------------------------------------
		#region public: コンストラクタ
		public FrmMain()
		{
			// Starts the timer that the console lines below report against, in milliseconds.
			m_t1 = System.Environment.TickCount;
			// Windows フォーム デザイナ サポートに必要です。
			InitializeComponent();
			System.Console.WriteLine("time0 {0}msec", Environment.TickCount - m_t1);

			Text = Application.ProductName;
			// The zoom shortcuts are assigned here in code as Control and Space combined with the
			// mouse-button key values.
			zoomupToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.LButton;
			zoomdownToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.RButton;
			// The test item stays in the Help menu but is never shown.
			tESTToolStripMenuItem.Visible = false;

			System.Console.WriteLine("time1 {0}msec", Environment.TickCount - m_t1);

			System.Console.WriteLine("time2 {0}msec", Environment.TickCount - m_t1);

			// Wheel input is taken at form level and passed to the shared vertical scroll bar
			// through MouseWheel_Scroll.
			this.MouseWheel += FrmMain_MouseWheel;

			System.Console.WriteLine("time3 {0}msec", Environment.TickCount - m_t1);

			// Lays out the chart panel from the current control sizes alone; it reads no settings,
			// so it can run before init.
			reSize();

			// The calendar must exist before init, because configure_BarChartView passes it to the
			// chart.
			m_calender = new MyCalender();
			m_calender.load_default();

			System.Console.WriteLine("time4 {0}msec", Environment.TickCount - m_t1);

			// Loads the settings and configures both views; the recent-file loop below reads
			// m_appconf and depends on this.
			init();

			System.Console.WriteLine("time5 {0}msec", Environment.TickCount - m_t1);

			System.Console.WriteLine("time6 {0}msec", Environment.TickCount - m_t1);

			// Only paths that still exist get an entry. The "openfile" tag marks these entries,
			// and Option later removes the entries that carry a string tag when the file list has
			// been emptied.
			foreach(string file in m_appconf.Files)
			{
				if( File.Exists(file)){
					ToolStripMenuItem fileItem = new ToolStripMenuItem(file);
					fileItem.Tag = "openfile";
					// A click opens the path held in the entry's own text.
					fileItem.Click += new System.EventHandler(Opened_File_Open_Click);
					filelistToolStripMenuItem.DropDownItems.Add(fileItem);
				}
			}

			System.Console.WriteLine("time7 {0}msec", Environment.TickCount - m_t1);

		}

		private void m_debug_timer_Tick(object sender, EventArgs e)
		{
			// Shows the time and the managed heap size in thousands of bytes; for example
			// 2,500,000 bytes shows as "2500kbyte".
			toolStripStatusLabel1.Text =  System.DateTime.Now.ToShortTimeString() + ":" + System.GC.GetTotalMemory(false)/1000 + "kbyte";
		}

		private void Application_Idle(object sender, EventArgs e)
		{
 			toolStripStatusLabel1.Text =  System.DateTime.Now.ToShortTimeString() + ":" + System.GC.GetTotalMemory(false)/1000 + "kbyte";
		}

		private void MouseWheel_Scroll(int Delta)
		{
			// With no document the wheel is ignored.
			if( m_doc_status != DocStatus.UNLOADED){
				if( Delta < 0){
					// One notch of 120 gives 3. Scrolling down is clamped to Maximum - LargeChange
					// + 1, the largest Value a scroll bar reaches through the user: with Maximum
					// 109, LargeChange 10 and Value 99, the bar moves by only 1.
					int delta2 = System.Math.Abs(Delta) / 40;
					if(vScrollBar1.Value < vScrollBar1.Maximum - vScrollBar1.LargeChange + 1){
						vScrollBar1.Value += System.Math.Min(delta2 , vScrollBar1.Maximum - vScrollBar1.LargeChange + 1 - vScrollBar1.Value);
					}
				}else if( Delta > 0){
					int delta2 = System.Math.Abs(Delta) / 40;
					// Scrolling up is clamped at 0. Changing Value raises ValueChanged, which
					// moves both views.
					if(vScrollBar1.Value > 0){
						vScrollBar1.Value -= System.Math.Min(delta2 , vScrollBar1.Value);
					}
				}
			}
		}

		private void init()
		{


			// Restarts the timer, so the init lines and every later timing line count from here.
			m_t1 = System.Environment.TickCount;

			// Menu and toolbar texts come from resources and replace the designer's placeholder
			// texts.
			init_resString();

			System.Console.WriteLine("init 1:{0}msec", Environment.TickCount - m_t1);

			m_appconf = new AppConf();
			// The settings load is given the form's Font; the list, the chart and cal_item_size
			// then read m_appconf.Font.
			m_appconf.Load(Font);

			System.Console.WriteLine("init 2:{0}msec", Environment.TickCount - m_t1);

			System.Console.WriteLine("init 3:{0}msec", Environment.TickCount - m_t1);

			// The tree is set up first, because init_BarChartView passes the tree to the chart.
			init_TreeListView();

			System.Console.WriteLine("init 4:{0}msec", Environment.TickCount - m_t1);

			init_BarChartView();

			System.Console.WriteLine("init 5:{0}msec", Environment.TickCount - m_t1);

			// Placement comes last, after both views are configured, because it may set the
			// splitter width.
			init_window_pos_size();

			System.Console.WriteLine("init 6:{0}msec", Environment.TickCount - m_t1);
		}

		private void init_window_pos_size()
		{
			Point win_pos = m_appconf.WinPosition;
			Size win_size = m_appconf.WinSize;
			FormWindowState win_state = m_appconf.FormWindowState;
			int spl_width = m_appconf.SplitWidth;
			// Saved bounds are restored only for a Normal state whose position and size are both
			// non-empty and whose rectangle lies wholly inside the primary screen's working area.
			// Point.IsEmpty is true for (0,0), so a window saved at the top-left corner, or one
			// partly off that screen, opens maximized instead.
			if( win_state == FormWindowState.Normal)
			{
				if( !win_pos.IsEmpty && !win_size.IsEmpty)
				{
					System.Drawing.Rectangle rect = new System.Drawing.Rectangle(win_pos.X,win_pos.Y, win_size.Width, win_size.Height);
					if(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Contains(rect)){
						this.WindowState = FormWindowState.Normal;
						// Manual start position stops the form from placing itself, so the Bounds
						// set next take effect.
						this.StartPosition = FormStartPosition.Manual;
						this.Bounds = rect;
						if( spl_width > 0){
							// A width of zero or less means nothing was saved, and the designer's
							// distance stays.
							this.splitContainer1.SplitterDistance = spl_width;
						}
						return;
					}
				}
			}

			// Fallback for every other case, including a saved Minimized or Maximized state: open
			// maximized, still applying any saved splitter width.
			WindowState = FormWindowState.Maximized;
			if( spl_width > 0){
				splitContainer1.SplitterDistance = spl_width;
			}
		}

		private void save_window_pos_size()
		{
			// Writes the same kind of values as FormClosing, but into the PosConf singleton
			// instead of m_appconf.
			PosConf conf = PosConf.Instance;
			conf.Win_ST = WindowState;
			conf.Win_X = Bounds.Left;
			conf.Win_Y = Bounds.Top;
			conf.Win_W = Bounds.Width;
			conf.Win_H = Bounds.Height;
			conf.Win_S = splitContainer1.SplitterDistance;
			PosConf.save();
		}

		private void Clear()
		{
			// Empties the tree list only; the document state, file name and resources are left as
			// they are.
			treeListView1.Clear();
		}

		private void init_resString()
		{
			fileToolStripMenuItem.Text			= Jalvenor.Properties.Resources.MID_FILE;
			openToolStripMenuItem.Text  		= Jalvenor.Properties.Resources.MID_OPEN;
			newToolStripMenuItem.Text 		    = Jalvenor.Properties.Resources.MID_NEW;
			saveToolStripMenuItem.Text 		    = Jalvenor.Properties.Resources.MID_SAVE;
			saveAsToolStripMenuItem.Text 	    = Jalvenor.Properties.Resources.MID_SAVEAS;
			printToolStripMenuItem.Text 	    = Jalvenor.Properties.Resources.MID_PRINT;
			exportToolStripMenuItem.Text        = Jalvenor.Properties.Resources.MID_EXPORT;
			exitToolStripMenuItem.Text          = Jalvenor.Properties.Resources.MID_EXIT;
			filelistToolStripMenuItem.Text      = Jalvenor.Properties.Resources.MID_FILE_LIST;
			// These toolbar buttons display images only, so these texts appear as their tooltips.
			toolStripButton1.Text 	    	    = Jalvenor.Properties.Resources.MID_NEW;
			toolStripButton2.Text 	            = Jalvenor.Properties.Resources.MID_OPEN;
			toolStripButton3.Text 	    	    = Jalvenor.Properties.Resources.MID_SAVE;
			toolStripButton6.Text 	     	    = Jalvenor.Properties.Resources.MID_PRINT;
			editToolStripMenuItem.Text			= Jalvenor.Properties.Resources.MID_EDIT;
			cutToolStripMenuItem.Text			= Jalvenor.Properties.Resources.MID_CUT;
			copyToolStripMenuItem.Text			= Jalvenor.Properties.Resources.MID_COPY;
			pasteToolStripMenuItem.Text			= Jalvenor.Properties.Resources.MID_PASTE;
			indentToolStripMenuItem.Text		= Jalvenor.Properties.Resources.MID_INDENT;
			outdentToolStripMenuItem.Text		= Jalvenor.Properties.Resources.MID_OUTDENT;
			insertToolStripMenuItem.Text		= Jalvenor.Properties.Resources.MID_INSERT;
			deleteToolStripMenuItem.Text		= Jalvenor.Properties.Resources.MID_DELETE;
			searchToolStripMenuItem.Text		= Jalvenor.Properties.Resources.MID_SEARCH;
			taskResourceToolStripMenuItem.Text	= Jalvenor.Properties.Resources.MID_EDIT_TASK_RESOURCE;
			toolStripButton7.Text	            = Jalvenor.Properties.Resources.MID_COPY;
			toolStripButton8.Text	            = Jalvenor.Properties.Resources.MID_PASTE;
			toolStripButton9.Text	            = Jalvenor.Properties.Resources.MID_CUT;
			toolStripButton4.Text	            = Jalvenor.Properties.Resources.MID_OUTDENT;
			toolStripButton5.Text	            = Jalvenor.Properties.Resources.MID_INDENT;
			toolStripButton13.Text	    	    = Jalvenor.Properties.Resources.MID_INSERT;
			toolStripButton14.Text	    	    = Jalvenor.Properties.Resources.MID_DELETE;
			toolStripButton15.Text	    	    = Jalvenor.Properties.Resources.MID_OUTDENT_CHILDS;
			toolStripButton16.Text	    	    = Jalvenor.Properties.Resources.MID_INDENT_CHILDS;
			indent1ToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_INDENT_CHILDS;
			outdent1ToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_OUTDENT_CHILDS;
			// The child-outdent item is given the same text twice, so the value is the same either
			// way.
			outdent1ToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_OUTDENT_CHILDS;
			viewToolStripMenuItem.Text	    	= Jalvenor.Properties.Resources.MID_VIEW;
			columnToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_SETTING_COLUMN;
			resourceToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_RESOURCE;
			editToolStripMenuItem.Text	        = Jalvenor.Properties.Resources.MID_EDIT;
			Res1ToolStripMenuItem.Text          = Jalvenor.Properties.Resources.MID_RESOURCE1;
			Res2ToolStripMenuItem.Text          = Jalvenor.Properties.Resources.MID_RESOURCE2;
			syncToolStripMenuItem.Text	        = Jalvenor.Properties.Resources.MID_SYNC;
			zoomupToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_ZOOMUP;
			zoomdownToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_ZOOMDOWN;
			toolStripButton10.Text	    	    = Jalvenor.Properties.Resources.MID_SYNC;
			toolStripButton12.Text	    	    = Jalvenor.Properties.Resources.MID_ZOOMUP;
			toolStripButton11.Text	    	    = Jalvenor.Properties.Resources.MID_ZOOMDOWN;
			propertyToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_PROPERTY;
			toFirstToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_TO_FIRST_TASK;
			toLastToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_TO_LAST_TASK;
			btnFirst.Text	    	            = Jalvenor.Properties.Resources.MID_TO_FIRST_TASK;
			btnLast.Text	    	            = Jalvenor.Properties.Resources.MID_TO_LAST_TASK;
			btnColumn.Text	    	            = Jalvenor.Properties.Resources.MID_SETTING_COLUMN;
			btnRes1.Text	    	            = Jalvenor.Properties.Resources.MID_RESOURCE1;
			btnRes2.Text	    	            = Jalvenor.Properties.Resources.MID_RESOURCE2;

			// The Task menu items share their texts with the context menu, so both name an action
			// the same way.
			taskToolStripMenuItem.Text	        = Jalvenor.Properties.Resources.MID_TASK;
			planToActualToolStripMenuItem.Text	= Jalvenor.Properties.Resources.MID_MOVE_PLAN_TO_ACTUAL;
			clearActualToolStripMenuItem.Text	= Jalvenor.Properties.Resources.MID_CLEAR_ACTUAL;
			clearPlanToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_CLEAR_PLAN;
			btnTaskProperty.Text	            = Jalvenor.Properties.Resources.MID_PROPERTY;
			btnTaskResource.Text	            = Jalvenor.Properties.Resources.MID_EDIT_TASK_RESOURCE;
			btnStartTask.Text	                = Jalvenor.Properties.Resources.MID_START_TASK;
			startTaskToolStripMenuItem.Text	    = Jalvenor.Properties.Resources.MID_START_TASK;
			moveToolStripMenuItem.Text          = Jalvenor.Properties.Resources.MID_MOVE_TASK;

			toolToolStripMenuItem.Text          = Jalvenor.Properties.Resources.MID_TOOL;
			optionToolStripMenuItem.Text        = Jalvenor.Properties.Resources.MID_OPTION;
			btnOption.Text    	                = Jalvenor.Properties.Resources.MID_OPTION;
			calendarToolStripMenuItem.Text      = Jalvenor.Properties.Resources.MID_CALENDAR;

			helpToolStripMenuItem.Text          = Jalvenor.Properties.Resources.MID_HELP;
			aboutToollStripMenuItem.Text        = Jalvenor.Properties.Resources.MID_ABOUT;
		}
		#endregion

		//---------------------------------------------------------
		//---------------------------------------------------------
		//---------------------------------------------------------
		#region TreeListView
		private void init_TreeListView()
		{

			// Appearance is applied before init; Option calls configure_TreeListView again to
			// apply changed settings.
			configure_TreeListView();

			treeListView1.init();
			// Tree events are wired here: vertical scroll changes drive the shared scroll bar, and
			// key and mouse events come back into the same commands the menus use.
			treeListView1.OnvScrollChange += new System.EventHandler<ScrollEventArgs>(treeListView1_OnvScrollChange);
			treeListView1.OnItemProperty += new System.EventHandler<ItemEvtArgs>(treeListView1_OnItemProperty);
			treeListView1.OnKeyDownIndent +=new System.EventHandler(treeListView1_OnKeyDownIndent);
			treeListView1.OnKeyDownOutdent +=new System.EventHandler(treeListView1_OnKeyDownOutdent);
			treeListView1.OnMouseRButtonClicked +=new System.EventHandler<ItemSelectedEvtArgs>(treeListView1_OnMouseRButtonClicked);
			treeListView1.OnItemSelected +=new System.EventHandler<ItemSelectedEvtArgs>(treeListView1_OnItemSelected);
		}

		private void treeListView1_OnMouseRButtonClicked(object sender, ItemSelectedEvtArgs e)
		{
			// The event carries the clicked item's own attributes and a point in tree coordinates,
			// where DispPopupMenu shows the menu.
			DispPopupMenu( e.Item,e.ItemAttribute,e.X,e.Y);
		}

		private void treeListView1_OnKeyDownOutdent(object sender, EventArgs e)
		{
			// The outdent key follows toolStripButton4's state, which treeListView1_OnItemSelected
			// sets from the selected item's attributes.
			if( toolStripButton4.Enabled){
				Outdent_Selected();
			}
		}

		private void treeListView1_OnKeyDownIndent(object sender, EventArgs e)
		{
			// The indent key likewise follows toolStripButton5's state.
			if( toolStripButton5.Enabled){
				Indent_Selected();
			}
		}

		private void treeListView1_OnKeyDownCtrlX(object sender, EventArgs e)
		{
			// Unlike Cut, Paste and Copy below, these key handlers skip the document-state check
			// and set no status text.
			treeListView1.Cut();
		}

		private void treeListView1_OnKeyDownCtrlV(object sender, EventArgs e)
		{
			treeListView1.Past(m_res_items1,m_res_items2);
		}

		private void treeListView1_OnKeyDownCtrlC(object sender, EventArgs e)
		{
			treeListView1.Copy();
		}

		private void configure_TreeListView()
		{

			int content_h, content_w;
			// Both views take their row height from cal_item_size, so tree rows and chart rows
			// line up.
			cal_item_size(out content_h, out content_w);

			// redraw_flag is cleared while many properties change and set back at the end.
			treeListView1.redraw_flag = false;
			treeListView1.Font = m_appconf.Font;
			treeListView1.Back_Color = m_appconf.Back_Color;
			treeListView1.Item_Height = content_h;
			treeListView1.GridLineColor = m_appconf.TreeList_Grid_Line_Color;
			treeListView1.GridFocusedCurColor = m_appconf.TreeList_Focused_Grid_Cur_Line_Color;
			treeListView1.GridNoFocusedCurColor = m_appconf.TreeList_NoFocused_Grid_Cur_Line_Color;
			treeListView1.GridFocusedSelectedColor = m_appconf.TreeList_Focused_Grid_Selected_Color;
			treeListView1.GridNoFocusedSelectedColor = m_appconf.TreeList_NoFocused_Grid_Selected_Color;
			treeListView1.GridHeaderColor = m_appconf.TreeList_Header_Color;
			treeListView1.ColumnWidthFixed = m_appconf.List_Column_Width_Fixed;
			treeListView1.DispWbsNo = m_appconf.DispWbsNo;
			treeListView1.redraw_flag = true;
		}
		#endregion

		//---------------------------------------------------------
		//---------------------------------------------------------
		//---------------------------------------------------------
		#region BarChartView
		private void init_BarChartView()
		{
			configure_BarChartView();

			// The chart is given the tree, so both show the same items.
			barChartView1.init(treeListView1);
			barChartView1.OnHScrollChange += new System.EventHandler<ScrollEventArgs>(barChartView1_OnHScrollChange);
			barChartView1.OnItemSelected += new System.EventHandler<ItemSelectedEvtArgs>(barChartView1_OnItemSelected);
			barChartView1.OnItemDoubleClicked += new System.EventHandler<ItemSelectedEvtArgs>(barChartView1_OnItemDoubleClicked);
			// Bar drags in the chart come back through OnItemPeriodChanged and are applied by the
			// tree.
			barChartView1.OnItemPeriodChanged += new System.EventHandler<ItemPeriodChangeEvtArgs>(barChartView1_OnItemPeriodChanged);
		}

		/// <summary>
		/// Applies a dragged actual period through the tree, which holds the data; updateItemPlan
		/// below does the same for plan dates.
		/// </summary>
		private void updateItemPeriod(Item item, DateTime from, DateTime to)
		{
			setStatusTextEmpty();
			if( m_doc_status != DocStatus.UNLOADED){
				treeListView1.UpdateItemPeriod(item,from,to);
			}
		}

		private void updateItemPlan(Item item, DateTime from, DateTime to)
		{
			setStatusTextEmpty();
			if( m_doc_status != DocStatus.UNLOADED){
				treeListView1.UpdateItemPlan(item,from,to);
			}
		}


		/// <summary>
		/// Selecting a bar in the chart selects the same item in the tree.
		/// </summary>
		private void barChartView1_OnItemSelected(object sender, ItemSelectedEvtArgs e)
		{
			treeListView1.select_item(e.Item);
		}

		private void configure_BarChartView()
		{
			barChartView1.redraw_flag = false;
			int content_h, content_w;
			// Width is the measured width of two digits and height the row height, the same values
			// the tree uses.
			cal_item_size(out content_h, out content_w);
			barChartView1.DispPlan = m_appconf.Disp_Plan;
			barChartView1.item_height = content_h;
			barChartView1.Item_Width = content_w;
			barChartView1.Font = m_appconf.Font;
			barChartView1.Task_Color_Type = m_appconf.Task_Color_Type;
			barChartView1.Plan_Color_Type = m_appconf.Plan_Color_Type;
			barChartView1.Task_HatchStyle = m_appconf.Task_HatchStyle;
			barChartView1.Plan_HatchStyle = m_appconf.Plan_HatchStyle;
			barChartView1.TaskLayout = m_appconf.TaskLayout;
			// Passes the fixed-period setting with its minimum and maximum dates in one call.
			barChartView1.setInfo(m_appconf.Period_Fixed, m_appconf.Min_Dt, m_appconf.Max_Dt);
			barChartView1.summary_line_color = m_appconf.Summary_Line_Color;
			barChartView1.Plan_summary_line_color = m_appconf.Plan_Summary_Line_Color;
			barChartView1.bar_color = m_appconf.Bar_Color;
			barChartView1.Plan_bar_color = m_appconf.Plan_Bar_Color;
			barChartView1.Disp_WeekEnd = m_appconf.Disp_Holiday;
			barChartView1.WeekEnd_Color = m_appconf.WeekEnd_Color;
			barChartView1.Back_Color = m_appconf.Back_Color;
			// The saved zoom comes back here; ZoomUP and ZoomDown write the current value back
			// into m_appconf.
			barChartView1.ZoomValue = m_appconf.ZoomValue;
			barChartView1.DispBarRecLine = m_appconf.DispBarRecLine;
			barChartView1.BarRecLineType = m_appconf.BarRecLineType;
			barChartView1.BarRecLineColor =  m_appconf.BarRecLineColor;
			barChartView1.Summary_Line_Style = m_appconf.Summary_Line_Style;
			barChartView1.Plan_Summary_Line_Style = m_appconf.Plan_Summary_Line_Style;
			barChartView1.ActualBarType = m_appconf.Actual_Bar_Type;
			barChartView1.ActualBarStyle = m_appconf.Actual_Bar_Style;
			barChartView1.ActualBarWidth = m_appconf.Actual_Bar_Width;
			barChartView1.TaskLabel = m_appconf.TaskLabel;
			barChartView1.MilestoneLabel = m_appconf.MilestoneLabel;
			// The chart shares the one calendar object with the tree, so calendar edits reach
			// both.
			barChartView1.Calender = m_calender;
			barChartView1.PrintHolidayLine = m_appconf.PrintHolidayLine;

			barChartView1.redraw_flag = true;
		}

		private void changeHScrollInfo(int Max,int RecCnt,int Position)
		{
			if( m_doc_status != DocStatus.UNLOADED){
				int s1,e1,i;
				// Makes sure the calendar has an entry for every year the chart spans; a chart
				// covering three years adds whichever of them it lacks.
				s1 = this.barChartView1.min_dt.Year;
				e1 = this.barChartView1.max_dt.Year;
				for( i = s1 ; i <= e1 ; i++){
					if( !m_calender.Contains(i)){
						m_calender.add(i);
					}
				}

				// LargeChange is a quarter of the visible count, and Maximum is chosen so the
				// largest reachable Value equals Max. For example Max 100 and RecCnt 40 give
				// LargeChange 10, Maximum 109, and a top Value of 109 - 10 + 1 = 100.
				hScrollBar1.LargeChange = RecCnt / 4;
				hScrollBar1.Maximum = Max - 1 + hScrollBar1.LargeChange;
				hScrollBar1.Minimum = 0;
				// A Value that differs from the current one raises ValueChanged, which moves the
				// chart through changeHscrollPos.
				hScrollBar1.Value = Position;
				hScrollBar1.SmallChange = 1;
			}
		}
		#endregion

		//---------------------------------------------------------
		//---------------------------------------------------------
		//---------------------------------------------------------
		#region Task Resource
		private void dispTaskResource()
		{
			setStatusTextEmpty();
			if( m_doc_status != DocStatus.UNLOADED){

				// A null selection skips the dialog.
				Item[] targets = treeListView1.SelectedItems;

				if( targets != null)
				{
					FrmTaskResource frmTaskResource = new FrmTaskResource();
					// Only the first resource list is given to this dialog; OK refreshes both
					// views to show the changes.
					System.Windows.Forms.DialogResult dr = frmTaskResource.ShowDialog(this, targets, m_res_items1);
					frmTaskResource.Dispose();

					if( dr == DialogResult.OK)
					{
						treeListView1.Refresh();
						barChartView1.Refresh();
					}
				}
			}
		}
		#endregion

		#region public:
		private void dispItemProperty(Item item)
		{
			setStatusTextEmpty();
			if( m_doc_status != DocStatus.UNLOADED){

				FrmItemEx	dlg = new FrmItemEx();

				// The item and both resource lists are passed by ref, so the dialog can hand back
				// changed or new objects; on OK the tree updates the item and the status shows the
				// outcome.
				if( dlg.ShowDialog(this,
						ref item,
						treeListView1.Columns,
						ref m_res_items1,
						ref m_res_items2))
				{
					bool b = treeListView1.UpdateItem(item);
					setStatusText(b,Jalvenor.Properties.Resources.MSGID_UPDATE_ITEM,Jalvenor.Properties.Resources.MSGID_CANNOT_UPDATE_ITEM);
				}
				
				dlg.Dispose();
			}
		}

		private void moveTask()
		{
			setStatusTextEmpty();
			if( m_doc_status != DocStatus.UNLOADED){

				Item[] targets = treeListView1.SelectedItems;

				Item target = null;
				int s = 0;
				DateTime max = Task.EMPTY_DATE;
				DateTime min = Task.EMPTY_DATE;
				// Only enabled items count. max and min fold over the selection: each call is
				// handed the running value and returns the widened one.
				foreach(Item item in targets)
				{
					if( item.Enabled ){
						s ++;
						target = item;
						max = item.MaxPlanDt(max);
						min = item.MinPlanDt(min); 
					}
				}

				bool moved = false;
				if(s > 0)
				{
					int			max_dt_move = 0;
					int			min_dt_move = 0;

					// Room for the move in days. max_dt_move runs from the latest plan date to the
					// chart's end, and min_dt_move from the chart's start to the earliest plan
					// date. If the chart starts 10 days before the earliest plan date, min_dt_move
					// is 10.
					if(!Task.IsEmptyDate(max) ){
						TimeSpan ts = barChartView1.max_dt.Subtract(max);
						max_dt_move = ts.Days;
					}
					if(!Task.IsEmptyDate(min)){
						TimeSpan ts = min.Subtract(barChartView1.min_dt);
						min_dt_move = ts.Days;
					}

					bool	with_children;
					int		delta;
					FrmTaskPos frm = new FrmTaskPos();
					// The first argument tells the dialog whether several items are selected.
					DialogResult ret = frm.ShowDialog(this, s>1, min, min_dt_move, max_dt_move,out with_children, out delta);
					frm.Dispose();
					moved = ret == DialogResult.OK;
					if( moved)
					{
						// One item can move with or without its children, as chosen in the dialog;
						// several items move through the array overload.
						if( s == 1){
							treeListView1.Item_Move_Period(target, delta, true, false, with_children);
						}else{
							treeListView1.Item_Move_Period(targets, delta, true, false);
						}
					}
				}

				// Also runs when no enabled item was selected, and the status then shows the
				// cannot-move message.
				setStatusText(moved,Jalvenor.Properties.Resources.MSGID_MOVE_TASK,Jalvenor.Properties.Resources.MSGID_CANNOT_MOVE_TASK);
			}
		}

		private void dispItemProperty()
		{
			if( m_doc_status != DocStatus.UNLOADED){
				// Acts on the tree's current item, not on the whole selection.
				Item item = treeListView1.CurrentItem;
				dispItemProperty(item);
			}
		}

		private void Plan_to_Actual(Item[] items, bool move)
		{
			setStatusTextEmpty();

			DialogResult ret = DialogResult.Yes;
			// The question about child tasks is asked only when a single item with children is
			// selected. Cancel aborts, while Yes and No run with or without the children.
			if(items.Length == 1 && items[0].Have_Childs){
				if( move){
					ret = Common.ShowYesNoCancelMsg(this, Properties.Resources.MSGID_Q_MOVE_PLAN_TO_ACTUAL_CHILD);
				}else{
					ret = Common.ShowYesNoCancelMsg(this, Properties.Resources.MSGID_Q_COPY_PLAN_TO_ACTUAL_CHILD);
				}
			}

			if( ret != DialogResult.Cancel){
				// Children are included only after Yes. When no question is asked, ret stays Yes,
				// so with several items selected the children are always included.
				treeListView1.Item_Plan_To_Actual(items,move,ret == DialogResult.Yes);
			}
		}

		private void Disp_first_task_bar()
		{
			if( m_doc_status != DocStatus.UNLOADED){
				ItemCollection items = treeListView1.items;

				// Moves the chart's left edge near the earliest task date; an empty date leaves
				// the view unchanged.
				DateTime first_dt = items.first_dt;

				if( !Task.IsEmptyDate(first_dt)){
					// One day of margin is kept while the chart's start allows it: when first_dt
					// equals min_dt, no day is taken off.
					first_dt = (barChartView1.min_dt<first_dt)?first_dt.AddDays(-1):first_dt;
					barChartView1.set_left_date(first_dt);
				}
			}
		}
		
		private void Disp_last_task_bar()
		{
			if( m_doc_status != DocStatus.UNLOADED){
				ItemCollection items = treeListView1.items;

				DateTime last_dt = items.last_dt;

				if( !Task.IsEmptyDate(last_dt)){
					// The same rule for the last task date, which is put near the left edge of the
					// chart.
					last_dt = (barChartView1.min_dt<last_dt)?last_dt.AddDays(-1):last_dt;
					barChartView1.set_left_date(last_dt);
				}
			}
		}

		private void Start_Actual(Item[] items)
		{
			setStatusTextEmpty();

			DialogResult ret = DialogResult.Yes;
			// The question about children is asked only for a single selected item that has
			// children; Cancel returns before anything changes.
			if(items.Length == 1 && items[0].Have_Childs){
				ret = Common.ShowYesNoCancelMsg(this, Properties.Resources.MSGID_Q_START_TASK_CHILD);
			}
			if( ret == DialogResult.Cancel){
				return;
			}

			treeListView1.Item_Start_Actual(items, ret == DialogResult.Yes);

			Item cur = treeListView1.CurrentItem;
			DateTime ldt = barChartView1.get_left_date();
			// The visible span runs from the left date for as many days as the chart shows items.
			// With 30 shown from day D, a current item ending on D+31 falls outside it, and
			// SyncView scrolls to it.
			DateTime rdt = ldt.AddDays(barChartView1.get_disp_item_cnt());
			if( cur.from < ldt || cur.to > rdt){
				SyncView();
			}
		}

		private void Start_Actual()
		{
			if( m_doc_status != DocStatus.UNLOADED){

				Item[] items = treeListView1.SelectedItems;
				Start_Actual(items);
			}
		}


		private void Plan_to_Actual(bool move)
		{
			if( m_doc_status != DocStatus.UNLOADED){

				Item[] items = treeListView1.SelectedItems;
				Plan_to_Actual(items,move);
			}
		}

		private void clearPeriod(Item item)
		{
			setStatusTextEmpty();

			DialogResult ret = DialogResult.Yes;

			// Only an item with children raises the question; Yes clears the children too and No
			// clears the item alone.
			if( item.Have_Childs){
				ret = Common.ShowYesNoCancelMsg(this, Properties.Resources.MSGID_Q_CLEAR_ACTUAL_CHILD);
			}

			if( ret != DialogResult.Cancel)
			{
				treeListView1.Item_Priod_Clear(item, ret == DialogResult.Yes);
			}
		}

		private void dispCalendar()
		{
			setStatusTextEmpty();

			FrmCalendar		form = new FrmCalendar();
			// The calendar is passed by ref, so the dialog may replace m_calender itself.
			DialogResult dr = form.ShowDialog( this, ref m_calender);
			form.Dispose();

			if( dr == DialogResult.OK){
				// After OK, a second question decides whether the calendar also becomes the
				// default for new documents.
				dr = Common.ShowOkCancelMsg(this, Properties.Resources.MSG_Q_SAVE_DEFAULT_CALENDAR);
				if( dr == DialogResult.OK){
					m_calender.save_default();
				}

				// With a document open, the calendar is marked as changed so the next save writes
				// the .cal file, and both views redraw with its days.
				if( m_doc_status != DocStatus.UNLOADED){
					m_calender.Changed = true;

					treeListView1.UpdateCalendar();
					barChartView1.Refresh();
				}
			}
		}

		private void clearPeriod()
		{
			if( m_doc_status != DocStatus.UNLOADED){
				Item item = treeListView1.CurrentItem;
				clearPeriod(item);
			}
		}

		private void clearPlan(Item item)
		{
			setStatusTextEmpty();

			DialogResult ret = DialogResult.Yes;

			// Same rule as clearPeriod: Yes also clears the children's plan dates.
			if( item.Have_Childs){
				ret = Common.ShowYesNoCancelMsg(this, Properties.Resources.MSGID_Q_CLEAR_PLAN_CHILD);
			}

			if( ret != DialogResult.Cancel)
			{
				treeListView1.Item_Plan_Clear(item, ret == DialogResult.Yes);
			}
		}

		private void clearPlan()
		{
			if( m_doc_status != DocStatus.UNLOADED){
				Item item = treeListView1.CurrentItem;
				clearPlan(item);
			}
		}
		
		#endregion

		//---------------------------------------------------------
		//---------------------------------------------------------
		//---------------------------------------------------------
		#region その他
		private void load(List<Item> items)
		{
			Clear();
		}

		private void reSize()
		{
			System.Drawing.Rectangle r = this.splitContainer1.Panel2.ClientRectangle;
			vScrollBar1.Top = 0;
			// The vertical bar takes the right edge and the horizontal bar the bottom, and the
			// chart fills the rest. A 600x400 panel with 17-pixel bars gives a 583x383 chart, and
			// the 17x17 corner stays empty.
			vScrollBar1.Left = r.Width - vScrollBar1.Width;
			vScrollBar1.Height = r.Height - hScrollBar1.Height;

			hScrollBar1.Top = r.Height - hScrollBar1.Height;
			hScrollBar1.Left = 0;
			hScrollBar1.Width = r.Width - vScrollBar1.Width;

			barChartView1.Top = 0;
			barChartView1.Left = 0;
			barChartView1.Width = r.Width - vScrollBar1.Width;
			barChartView1.Height = r.Height - hScrollBar1.Height;
		}

		private void openDoc()
		{
			setStatusTextEmpty();

			// Unsaved changes are settled before the dialog; a cancelled save question means no
			// file dialog.
			if( !check_open_file()){
				return;
			}

			System.GC.GetTotalMemory(false);

			OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

			openFileDialog1.InitialDirectory = m_appconf.OpenFileDir;
			// The placeholder takes AppConf.FILE_EXT, and FilterIndex 1 selects that document
			// filter rather than All files.
			openFileDialog1.Filter = string.Format("Jalvenor Document|*.{0}|All files|*.*", AppConf.FILE_EXT);
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.Title = Properties.Resources.SID_OPEN;
			DialogResult dr = openFileDialog1.ShowDialog(this);
			if( dr == DialogResult.OK){
				if( !openDoc(openFileDialog1.FileName)){
					// A failed open is reported with its path.
					Common.ShowErrorMsg(this,Properties.Resources.MSGID_E_OPEN,openFileDialog1.FileName);
				}
			}
			openFileDialog1.Dispose();
		}

		/// <summary>
		/// Load order matters: both resource lists are loaded before the task, because Task.Open
		/// resolves references against them. The first failure stops the rest and returns false.
		/// The lists are read into new collections, so a failed open leaves the open document's.
		/// </summary>
		private bool openDoc(string filename)
		{
			setStatusTextEmpty();

			ResourceCollection res_items1 = new ResourceCollection(ColumnType.RESOURCE1);
			ResourceCollection res_items2 = new ResourceCollection(ColumnType.RESOURCE2);

			bool ret = ResourceItem.Load(filename,ref res_items1);

			if(ret)
			{
				ret = ResourceItem.Load(filename,ref res_items2);
			}


			if(ret)
			{
				Task task;
				ret = Task.Open(filename, res_items1, res_items2, out task);

				if(ret)
				{
					ColumnCollection cols;
					ret = Column.Load(filename,out cols);

					if(ret)
					{
						// Commit point: the resource lists, title, path and state change only
						// after all four loads succeed.
						m_res_items1 = res_items1;
						m_res_items2 = res_items2;
						setTitle(filename);
						m_filename = filename;
						m_doc_status = DocStatus.LOADED;

						// Remembers the folder for the next open dialog and adds the path to the
						// stored file list.
						m_appconf.OpenFileDir = Common.FullPath_to_Dir(filename);
						m_appconf.add_file(filename);

						// The calendar lives beside the document as <name>.cal. When that file is
						// missing, the calendar is marked as changed so the next save writes one.
						// It is read before the list, whose day counts follow it.
						string calendar_file = Common.FullPath_to_NonExt(filename);
						calendar_file +=  ".cal";
						if( System.IO.File.Exists(calendar_file)){
							m_calender.load(calendar_file);
						}else{
							m_calender.Changed = true;
						}
						// The tree gets the task, the columns and the calendar; the chart then
						// gets the same calendar.
						treeListView1.load(task, cols, m_calender);
						barChartView1.load( m_calender);
						// Menus and toolbar buttons that start disabled in the designer are
						// enabled once a document exists.
						Menu_Enable();
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns false when the user cancels the save question, or the save it leads to fails. After
		/// Yes, a NEW document goes through Save As, and the calendar is marked as changed so it is
		/// written next to the newly chosen file. The calendar is saved on its own even when only it
		/// has changed.
		/// </summary>
		private bool check_open_file()
		{
			if( m_doc_status != DocStatus.UNLOADED)
			{
				// A change to the calendar alone is enough to raise the save question.
				if( treeListView1.Changed || m_calender.Changed)
				{
					DialogResult dr = Common.ShowYesNoCancelMsg(this,Properties.Resources.MSGID_Q_SAVE,m_title);

					if( dr == DialogResult.Cancel){
						return false;
					}else if(dr == DialogResult.Yes){
						if( treeListView1.Changed){
							if( m_doc_status == DocStatus.LOADED){
								if( !saveDoc()){
									return false;
								}
							}else if( m_doc_status == DocStatus.NEW){
								if( !saveDocAs()){
									return false;
								}
								// After a successful Save As the calendar is forced dirty so that
								// the .cal file is created beside the new path.
								m_calender.Changed = true;
							}
						}
						// Runs also when only the calendar had changed, writing the .cal file for
						// the current path.
						if(m_calender.Changed){
							saveCalendar();
						}
					}
				}
			}
			return true;
		}

		private bool createDoc()
		{
			setStatusTextEmpty();

			bool ret;

			// The previous document's save question comes first; if the user cancels, no new
			// document is created.
			if( !check_open_file()){
				return false;
			}

			ColumnCollection cols = new ColumnCollection();

			// The number column is 80 wide and left-aligned when WBS numbers are shown, otherwise
			// 30 wide and centred; Option applies 80 or 40 when the setting later changes.
			if( m_appconf.DispWbsNo){
				cols.Add(new Column(Properties.Resources.RID_NO,80,ColumnType.NO,TextAlign.LEFT));
			}else{
				cols.Add(new Column(Properties.Resources.RID_NO,30,ColumnType.NO,TextAlign.CENTER));
			}

			cols.Add(new Column(""        ,30 ,ColumnType.CHECKED             ,TextAlign.CENTER));
			cols.Add(new Column(Properties.Resources.RID_TEXT	 ,200 ,ColumnType.TEXT));

			cols.Add(new Column(Properties.Resources.RID_RESOURCE1   ,60 ,ColumnType.RESOURCE1, false));
			cols.Add(new Column(Properties.Resources.RID_PROGRESS    ,50 ,ColumnType.PROGRESS, false));

			cols.Add(new Column(Properties.Resources.RID_FROM ,80 ,ColumnType.FROM, false));
			cols.Add(new Column(Properties.Resources.RID_TO   ,80 ,ColumnType.TO, false));
			cols.Add(new Column(Properties.Resources.RID_RESOURCE2 ,60 ,ColumnType.RESOURCE2, false));

			cols.Add(new Column(Properties.Resources.RID_PLAN_FROM   ,80 ,ColumnType.PLAN_FROM, false));
			cols.Add(new Column(Properties.Resources.RID_PLAN_TO     ,80 ,ColumnType.PLAN_TO, false));

			cols.Add(new Column(Properties.Resources.RID_NUMBER1   ,60 ,ColumnType.NUMBER1,TextAlign.RIGHT, false));
			cols.Add(new Column(Properties.Resources.RID_NUMBER2   ,60 ,ColumnType.NUMBER2,TextAlign.RIGHT, false));
			cols.Add(new Column(Properties.Resources.RID_DAYS 	 ,40 ,ColumnType.DAYS,TextAlign.CENTER, false));

			// The tree is loaded with the default columns and the current calendar.
			ret = treeListView1.load(cols, m_calender, 100);

			if( ret){
				setTitle(Properties.Resources.SID_NEW_DOC_NAME);
				// A new document has no file yet, so the first save goes through saveDocAs.
				m_doc_status = DocStatus.NEW;
				barChartView1.load(m_calender);
				Menu_Enable();
			}
			return ret;
		}

		/// <summary>
		/// Returns whether the document was written: false when the file dialog is cancelled or the
		/// save fails, and then the callers write no calendar and go no further.
		/// </summary>
		private bool saveDocAs()
		{
			setStatusTextEmpty();

			Task task;

			// Exports the tree into a Task first; a failed export skips the dialog and returns
			// false.
			bool ret = treeListView1.export(out task);

			if( ret)
			{
				SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
				// Starts in the user's documents folder. For a LOADED document the folder is
				// cleared and the current path is proposed as the file name instead.
				saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				saveFileDialog.Filter = string.Format("Jalvenor Document|*.{0}|All files|*.*", AppConf.FILE_EXT);
				
				saveFileDialog.FilterIndex = 1 ;
				saveFileDialog.Title = Properties.Resources.SID_SAVEAS; 
				if( m_doc_status == DocStatus.LOADED){
					saveFileDialog.InitialDirectory = null;
					saveFileDialog.FileName = m_filename;
				}

				ret = saveFileDialog.ShowDialog() == DialogResult.OK;

				if( ret)
				{
					this.Cursor = Cursors.WaitCursor;
					// Task, columns and the two resource lists are written in that order to the
					// same file name. The first failure skips the rest, and the && stops the
					// second resource save after the first fails.
					ret = Task.Save(saveFileDialog.FileName, task);

					if(ret)
					{
						ret = Column.Save(saveFileDialog.FileName, treeListView1.Columns);

						if( ret)
						{
							ret = ResourceItem.Save(saveFileDialog.FileName, m_res_items1);
							ret = ret && ResourceItem.Save(saveFileDialog.FileName, m_res_items2);
						}
					}
					// The wait cursor is reset before any message box appears.
					this.Cursor = Cursors.Default;
				
					// On success the new path becomes the document and the edits count as saved;
					// on failure the old path and state remain.
					if( ret){
						setTitle(saveFileDialog.FileName);
						m_filename = saveFileDialog.FileName;
						m_doc_status = DocStatus.LOADED;
						treeListView1.Changed = false;

						m_appconf.OpenFileDir = Common.FullPath_to_Dir(saveFileDialog.FileName);
						m_appconf.add_file(saveFileDialog.FileName);
					}else{
						Common.ShowErrorMsg(this,Properties.Resources.MSGID_E_SAVE,saveFileDialog.FileName);
					}
				}
				saveFileDialog.Dispose();
			}
			return ret;
		}

		/// <summary>
		/// Returns whether the document was written; the save question's callers go no further
		/// when it was not.
		/// </summary>
		private bool saveDoc()
		{
			setStatusTextEmpty();

			Task task;

			// Same write sequence as saveDocAs, but to m_filename with no dialog.
			bool ret = treeListView1.export(out task);

			if( ret)
			{
				this.Cursor = Cursors.WaitCursor;
				ret = Task.Save(m_filename, task);

				if(ret)
				{
					ret = Column.Save(m_filename, treeListView1.Columns);

					if( ret)
					{
						ret = ResourceItem.Save(m_filename, m_res_items1);
						ret = ret && ResourceItem.Save(m_filename, m_res_items2);
					}
				}
				this.Cursor = Cursors.Default;

				// After a failure Changed stays set, so the next close or open asks to save again.
				if( !ret)
				{
					Common.ShowErrorMsg(this,Properties.Resources.MSGID_E_SAVE,m_filename);
				}else{
					treeListView1.Changed = false;
				}
			}
			return ret;
		}

		private void saveCalendar()
		{
			// The .cal name comes from the same Common.FullPath_to_NonExt plus ".cal" rule that
			// openDoc uses to find it.
			string calendar_filename = Common.FullPath_to_NonExt(m_filename);
			calendar_filename +=  ".cal";

			m_calender.save(calendar_filename);
		}

		private void SyncView()
		{
			
			if( m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool ret = false;

				Item item = treeListView1.CurrentItem;

				if( item != null)
				{
					DateTime cur_dt = barChartView1.get_left_date();

					// The chart scrolls to the current item's actual start, or to its plan start
					// when there is no actual start.
					ret = !Task.IsEmptyDate(item.from);

					if(ret){
						cur_dt = item.from;
						barChartView1.set_left_date(cur_dt);
					}else{
						ret = !Task.IsEmptyDate(item.plan_from);
					
						if(ret){
							cur_dt = item.plan_from;
							barChartView1.set_left_date(cur_dt);
						}
					}
				}

				// Only a failure writes a status message; a successful sync leaves the status text
				// as it was.
				if( !ret){
					setStatusText(ret,Properties.Resources.MSGID_SYNC_VIEW,Properties.Resources.MSGID_CANNOT_SYNC_VIEW);
				}
			}
		}

		private void setColumnDisp()
		{
			setStatusTextEmpty();

			ColumnCollection cols = treeListView1.Columns;

			FrmColumn frmColumn = new FrmColumn();
			// The column set is passed by ref, so the dialog may return a different collection.
			bool ret = frmColumn.ShowDialog(this, ref cols);
			frmColumn.Dispose();

			if( ret){
				// After OK, the splitter moves to the total column width, so the list shows every
				// column exactly.
				splitContainer1.SplitterDistance = treeListView1.colWidths;
				treeListView1.Refresh();
				barChartView1.Refresh();
			}
		}

		private void setTitle( string filename)
		{
			string title = null;

			if( filename != null)
			{
				// The title is the part after the last backslash.
				char[] sep = { '\\' };
				// The title is the text after the last backslash: "dir\plan.x" gives "plan.x" and
				// a window text of the product name followed by " [plan.x]". A path without
				// backslashes is used whole, and null leaves only the product name.
				string[] ss = filename.Split(sep);

				title = ss[ss.Length-1];
			}

			m_title = title;
			Text = Application.ProductName + ((title!=null)?(" [" + title + "]"):"");
		}

		private void Print()
		{
			setStatusTextEmpty();

			if(m_doc_status == DocStatus.LOADED || m_doc_status == DocStatus.NEW){
				this.Cursor = Cursors.WaitCursor;
				// The print form is created once and reused, keeping its state between prints.
				if(m_fp == null){
				 m_fp = new FrmPrint();
				}

				this.Cursor = Cursors.Default;
				// The print dialog receives both views, the settings and the title.
				m_fp.ShowDialog(this, treeListView1, barChartView1, m_appconf,m_title);
			}
		}

		private void cal_item_size(out int height, out int width)
		{
			Graphics g = this.CreateGraphics();

			// Width is the measured width of two digits in the settings font.
			SizeF sf = g.MeasureString("99",m_appconf.Font);
			width = System.Convert.ToInt32(sf.Width);
			sf = g.MeasureString("あいうえお",m_appconf.Font);
			// Height is one and a half times the measured text height. Convert.ToInt32 rounds
			// halves to even, so a height of 13 gives 19.5 and then 20.
			height = System.Convert.ToInt32(sf.Height * 1.5f);

			g.Dispose();
		}

		private void ZoomDown()
		{
			setStatusTextEmpty();

			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				this.barChartView1.Zoom_down();
				// The new zoom is copied into the settings, which FormClosing saves, and both zoom
				// buttons follow the chart's limits.
				m_appconf.ZoomValue = this.barChartView1.ZoomValue;
				toolStripButton12.Enabled = this.barChartView1.Can_Zoom_up;
				toolStripButton11.Enabled = this.barChartView1.Can_Zoom_down;
			}
		}

		private void ZoomUP()
		{
			setStatusTextEmpty();

			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				this.barChartView1.Zoom_up();
				m_appconf.ZoomValue = this.barChartView1.ZoomValue;
				toolStripButton12.Enabled = this.barChartView1.Can_Zoom_up;
				toolStripButton11.Enabled = this.barChartView1.Can_Zoom_down;
			}
		}

		private void Copy()
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				// Each edit command below passes the tree's boolean result to setStatusText,
				// choosing between its done and cannot messages.
				bool b = this.treeListView1.Copy();
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_COPY,Jalvenor.Properties.Resources.MSGID_CANNOT_COPY);
			}
		}

		private void Cut()
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool b = this.treeListView1.Cut();
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_CUT,Jalvenor.Properties.Resources.MSGID_CANNOT_CUT);
			}
		}

		private void Paste()
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				// Paste runs only when the tree holds data to paste; otherwise the cannot-paste
				// message shows.
				bool b = this.treeListView1.IsPastData();
				if( b)
				{
					b = this.treeListView1.Past(m_res_items1,m_res_items2);
				}
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_PASTE,Jalvenor.Properties.Resources.MSGID_CANNOT_PASTE);
			}
		}

		private void Insert()
		{

			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				// Inserts at the selection; the overload below inserts at a given item.
				bool b = this.treeListView1.SelectedItemInsert();
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_INSERT,Jalvenor.Properties.Resources.MSGID_CANNOT_INSERT);
			}
		}

		private void Insert(Item item)
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool b = this.treeListView1.ItemInsert(item);
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_INSERT,Jalvenor.Properties.Resources.MSGID_CANNOT_INSERT);
			}
		}

		private void Delete()
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				// Deletes the selection; the overload below deletes a given item.
				bool b = this.treeListView1.SelectedItemDelete();
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_DELETE,Jalvenor.Properties.Resources.MSGID_CANNOT_DELETE);
			}
		}

		private void Delete(Item item)
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool b = this.treeListView1.ItemDelete(item);
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_DELETE,Jalvenor.Properties.Resources.MSGID_CANNOT_DELETE);
			}
		}

		private void Indent_Selected()
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				// Indents every selected item, while Indent_Childs acts on the current item alone.
				bool b =  this.treeListView1.SelectedItemIndent();
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_INDENT,Jalvenor.Properties.Resources.MSGID_CANNOT_INDENT);
			}
		}

		private void Indent_Childs()
		{
			
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool b = this.treeListView1.Indent(this.treeListView1.CurrentItem);
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_INDENT,Jalvenor.Properties.Resources.MSGID_CANNOT_INDENT);
			}
		}

		private void Indent(Item item)
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool b = this.treeListView1.Indent(item);
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_INDENT,Jalvenor.Properties.Resources.MSGID_CANNOT_INDENT);
			}
		}


		private void Outdent_Selected()
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				// Outdents every selected item, while Outdent_Childs acts on the current item
				// alone.
				bool b = this.treeListView1.SelectedItemOutdent();
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_OUTDENT,Jalvenor.Properties.Resources.MSGID_CANNOT_OUTDENT);
			}
		}

		private void Outdent_Childs()
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool b = this.treeListView1.Outdent(this.treeListView1.CurrentItem);
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_OUTDENT,Jalvenor.Properties.Resources.MSGID_CANNOT_OUTDENT);
			}
		}

		private void Outdent(Item item)
		{
			if(m_doc_status == DocStatus.NEW || m_doc_status == DocStatus.LOADED){
				bool b = this.treeListView1.Outdent(item);
				setStatusText(b,Jalvenor.Properties.Resources.MSGID_OUTDENT,Jalvenor.Properties.Resources.MSGID_CANNOT_OUTDENT);
			}
		}

		private void Option()
		{
			setStatusTextEmpty();

			// Keeps the old WBS setting so the number column is resized only when it changes.
			bool b = m_appconf.DispWbsNo;

			FrmConf	dlg = new FrmConf();

			// The settings object is passed by ref, so the dialog may replace m_appconf.
			bool ret = dlg.ShowDialog(this, treeListView1.Columns, ref m_appconf);
			dlg.Dispose();

			if( ret)
			{
				// Turning WBS numbers on makes the number column 80 wide and left-aligned; turning
				// them off makes it 40 wide and centred.
				if( b != m_appconf.DispWbsNo)
				{
					Column column = treeListView1.Columns.getColumn(ColumnType.NO);
					if( m_appconf.DispWbsNo){
						column.Width = 80;
						column.TextAlign = TextAlign.LEFT;
					}else{
						column.Width = 40;
						column.TextAlign = TextAlign.CENTER;
					}
				}
				// Both views take on the new settings.
				configure_TreeListView();
				configure_BarChartView();
				// When the stored file list has been emptied, the recent-file entries are removed
				// from the menu. The entries are collected first and removed after the loop,
				// because a collection cannot change while foreach walks it.
				if( m_appconf.Files.Count == 0){
					System.Collections.Generic.List<ToolStripMenuItem> rm_items = new System.Collections.Generic.List<ToolStripMenuItem>();
					foreach(ToolStripItem tsi in filelistToolStripMenuItem.DropDownItems)
					{
						ToolStripMenuItem item = tsi as ToolStripMenuItem;
						if( item != null){
							string opened_file = item.Tag as string;
							if( opened_file != null){
								// Detaching with a new delegate works because delegates of the
								// same method and target compare equal.
								item.Click -= new System.EventHandler(Opened_File_Open_Click);
								rm_items.Add(item);
							}
						}
					}
					if( rm_items.Count > 0){
						foreach(ToolStripMenuItem item in rm_items){
							filelistToolStripMenuItem.DropDownItems.Remove(item);
						}
					}
				}
			}
		}

		private void DispPopupMenu(Item item, uint Item_Attribute, int X, int Y)
		{

			m_popupmenu.MenuItems.Clear();
			MenuItem mItem = null;

			Item[] items = treeListView1.SelectedItems;
			// Two attribute sets drive the menu: the selection's attributes govern indent, outdent
			// and delete, and the clicked item's attributes govern the child indent, the child
			// outdent and insert.
			uint selected_Item_Attribute = treeListView1.items.getAttribute( items);

			// Each group of entries is added only when at least one of its bits is set, and each
			// group ends with a separator.
			if( (selected_Item_Attribute & (ItemAttribute.CAN_INDENT | ItemAttribute.CAN_OUTDENT)) > 0)
			{
				if((selected_Item_Attribute & ItemAttribute.CAN_INDENT) > 0){
					mItem = new MenuItem(Jalvenor.Properties.Resources.MID_INDENT);
					mItem.Click += new System.EventHandler(PopupMenu_Click); 
					mItem.Tag = item;
					m_popupmenu.MenuItems.Add(mItem); 
				}
				if((selected_Item_Attribute & ItemAttribute.CAN_OUTDENT) > 0){
					mItem = new MenuItem(Jalvenor.Properties.Resources.MID_OUTDENT);
					mItem.Click += new System.EventHandler(PopupMenu_Click); 
					mItem.Tag = item;
					m_popupmenu.MenuItems.Add(mItem); 
				}
				m_popupmenu.MenuItems.Add("-"); 
			}

			if( (Item_Attribute & (ItemAttribute.CAN_INDENT | ItemAttribute.CAN_OUTDENT)) > 0)
			{
				if((Item_Attribute & ItemAttribute.CAN_INDENT) > 0){
					mItem = new MenuItem(Jalvenor.Properties.Resources.MID_INDENT_CHILDS);
					mItem.Click += new System.EventHandler(PopupMenu_Click); 
					mItem.Tag = item;
					m_popupmenu.MenuItems.Add(mItem); 
				}
				if((Item_Attribute & ItemAttribute.CAN_OUTDENT) > 0){
					mItem = new MenuItem(Jalvenor.Properties.Resources.MID_OUTDENT_CHILDS);
					mItem.Click += new System.EventHandler(PopupMenu_Click); 
					mItem.Tag = item;
					m_popupmenu.MenuItems.Add(mItem); 
				}
				m_popupmenu.MenuItems.Add("-"); 
			}

			if( (Item_Attribute & ItemAttribute.CAN_INSERT) > 0 ||
				(selected_Item_Attribute & ItemAttribute.CAN_DELETE) > 0){

				if((Item_Attribute & ItemAttribute.CAN_INSERT) > 0){
					mItem = new MenuItem(MENU_STR_INSERT);
					mItem.Click += new System.EventHandler(PopupMenu_Click); 
					mItem.Tag = item;
					this.m_popupmenu.MenuItems.Add(mItem); 
				}

				if((selected_Item_Attribute & ItemAttribute.CAN_DELETE) > 0){
					mItem = new MenuItem(MENU_STR_DELETE);
					mItem.Click += new System.EventHandler(PopupMenu_Click); 
					mItem.Tag = item;
					m_popupmenu.MenuItems.Add(mItem); 
				}
				m_popupmenu.MenuItems.Add("-"); 
			}

			if( item.Enabled )
			{
				// Start and copy-plan-to-actual are offered only when both plan dates are set.
				if( !Task.IsEmptyDate(item.plan_from) && !Task.IsEmptyDate(item.plan_to) )
				{
					mItem = new MenuItem(MENU_STR_START_TASK);
					mItem.Click += new System.EventHandler(PopupMenu_Click);
					this.m_popupmenu.MenuItems.Add(mItem); 
					mItem.Tag = item;
	
					mItem = new MenuItem(MENU_STR_COPY_PLAN_TO_ACTUAL);
					mItem.Click += new System.EventHandler(PopupMenu_Click);
					this.m_popupmenu.MenuItems.Add(mItem); 
					mItem.Tag = item;
				}

				// Clearing actual and plan dates is offered for every enabled item.
				mItem = new MenuItem(MENU_STR_CLEAR_ACTUAL);
				mItem.Click += new System.EventHandler(PopupMenu_Click);
				this.m_popupmenu.MenuItems.Add(mItem); 
				mItem.Tag = item;

				mItem = new MenuItem(MENU_STR_CLEAR_PLAN);
				mItem.Click += new System.EventHandler(PopupMenu_Click);
				this.m_popupmenu.MenuItems.Add(mItem); 
				mItem.Tag = item;

				m_popupmenu.MenuItems.Add("-"); 
			}

			if( item.Enabled ){
				mItem = new MenuItem(MENU_STR_EDIT_TASK_RESOURCE);
				mItem.Click += new System.EventHandler(PopupMenu_Click);
				this.m_popupmenu.MenuItems.Add(mItem); 
				mItem.Tag = item;
			}

			// Property, copy and cut are always offered.
			mItem = new MenuItem(MENU_STR_PROPERTY);
			mItem.Click += new System.EventHandler(PopupMenu_Click);
			this.m_popupmenu.MenuItems.Add(mItem); 
			mItem.Tag = item;

			m_popupmenu.MenuItems.Add("-"); 

			mItem = new MenuItem(MENU_STR_COPY);
			mItem.Click += new System.EventHandler(PopupMenu_Click);
			mItem.Tag = item;
			m_popupmenu.MenuItems.Add(mItem); 

			mItem = new MenuItem(MENU_STR_CUT);
			mItem.Click += new System.EventHandler(PopupMenu_Click);
			mItem.Tag = item;
			m_popupmenu.MenuItems.Add(mItem); 

			// Paste is offered only when the tree holds data to paste.
			if( treeListView1.IsPastData()){
				mItem = new MenuItem(MENU_STR_PASTE);
				mItem.Click += new System.EventHandler(PopupMenu_Click);
				mItem.Tag = item;
				m_popupmenu.MenuItems.Add(mItem); 
			}
			this.m_popupmenu.MenuItems.Add(mItem); 

			// The menu opens at the click point in tree coordinates.
			m_popupmenu.Show( this.treeListView1,new Point(X,Y));
		}

		private void Menu_Enable()
		{
			editToolStripMenuItem.Enabled = true;
			viewToolStripMenuItem.Enabled = true;
			toolToolStripMenuItem.Enabled = true;

			optionToolStripMenuItem.Enabled = true;

			btnColumn.Enabled = true;
			btnRes1.Enabled = true;
			btnRes2.Enabled = true;
			btnOption.Enabled = true;

			toolStripButton3.Enabled = true;
			toolStripButton6.Enabled = true;
			// The zoom buttons follow the chart's limits instead of being enabled outright.
			toolStripButton12.Enabled = this.barChartView1.Can_Zoom_up;
			toolStripButton11.Enabled = this.barChartView1.Can_Zoom_down;
			toolStripButton15.Enabled = true;
			toolStripButton16.Enabled = true;
			toolStripButton5.Enabled = true;
			toolStripButton4.Enabled = true;
			toolStripButton13.Enabled = true;
			toolStripButton14.Enabled = true;
			toolStripButton7.Enabled = true;
			toolStripButton8.Enabled = true;
			toolStripButton9.Enabled = true;
			toolStripButton10.Enabled = true;

			btnFirst.Enabled = true;
			btnLast.Enabled = true;

			propertyToolStripMenuItem.Enabled = true;
			btnTaskProperty.Enabled = true;
			btnTaskResource.Enabled = true;
			btnStartTask.Enabled = true;
			taskToolStripMenuItem.Enabled = true;
		}

		private void Menu_UnEnable()
		{
		}

		#endregion

		//---------------------------------------------------------
		//---------------------------------------------------------
		//---------------------------------------------------------
		#region ColumnView イベント
		private void barChartView1_OnItemDoubleClicked(object sender, ItemSelectedEvtArgs e)
		{
			// A double-click on a bar opens that item's properties.
			dispItemProperty(e.Item);
		}

		private void barChartView1_OnItemPeriodChanged(object sender, ItemPeriodChangeEvtArgs e)
		{
			// The event tells a plan drag from an actual drag.
			if(e.IsPlan){
				updateItemPlan(e.item, e.From, e.To);
			}else{
				updateItemPeriod(e.item, e.From, e.To);
			}
		}

		private void barChartView1_OnHScrollChange(object sender, ScrollEventArgs e)
		{
			// The chart reports its horizontal range; the scroll bar and the calendar years follow
			// it.
			this.changeHScrollInfo(e.Max, e.RecCnt, e.Position);
		}

		private void PopupMenu_Click(object sender, System.EventArgs e)
		{
			// Every entry acts on the tree's current selection or current item; the entry's Tag is
			// cast but not used by any branch.
			MenuItem menuItem = (MenuItem)sender; 
			Item item = (Item)menuItem.Tag;

			// The four indent texts are checked first, so a MENU_STR value equal to one of them
			// runs the indent branch.
			if( menuItem.Text.CompareTo(Jalvenor.Properties.Resources.MID_INDENT)==0){
				this.Indent_Selected();
			}else if( menuItem.Text.CompareTo(Jalvenor.Properties.Resources.MID_INDENT_CHILDS)==0){
				this.Indent_Childs();
			}else if( menuItem.Text.CompareTo(Jalvenor.Properties.Resources.MID_OUTDENT)==0){
				this.Outdent_Selected();
			}else if( menuItem.Text.CompareTo(Jalvenor.Properties.Resources.MID_OUTDENT_CHILDS)==0){
				this.Outdent_Childs();
			}else if( menuItem.Text.CompareTo(MENU_STR_INSERT)==0){
				Insert();
			}else if( menuItem.Text.CompareTo(MENU_STR_DELETE)==0){
				Delete();
			}else if( menuItem.Text.CompareTo(MENU_STR_PROPERTY)==0){
				this.dispItemProperty();
			}else if( menuItem.Text.CompareTo(MENU_STR_COPY)==0){
				Copy();
			}else if( menuItem.Text.CompareTo(MENU_STR_CUT)==0){
				Cut();
			}else if( menuItem.Text.CompareTo(MENU_STR_PASTE)==0){
				Paste();
			}else if( menuItem.Text.CompareTo(MENU_STR_COPY_PLAN_TO_ACTUAL)==0){
				Plan_to_Actual(false);
			}else if( menuItem.Text.CompareTo(MENU_STR_MOVE_PLAN_TO_ACTUAL)==0){
				Plan_to_Actual(true);
			}else if( menuItem.Text.CompareTo(MENU_STR_CLEAR_ACTUAL)==0){
				clearPeriod();
			}else if( menuItem.Text.CompareTo(MENU_STR_CLEAR_PLAN)==0){
				clearPlan();
			}else if( menuItem.Text.CompareTo(MENU_STR_START_TASK)==0){
				Start_Actual();
			}else if( menuItem.Text.CompareTo(MENU_STR_EDIT_TASK_RESOURCE)==0){
				dispTaskResource();
			}
		}

		private void splitContainer1_DoubleClick(object sender, EventArgs e)
		{
			if( this.m_doc_status != DocStatus.UNLOADED){
				// Double-clicking the splitter fits it to the total column width.
				this.splitContainer1.SplitterDistance = treeListView1.colWidths;
			}
		}

		private void treeListView1_OnItemSelected(object sender, ItemSelectedEvtArgs e)
		{

			// インデント
			if( (e.ItemAttribute & ItemAttribute.CAN_INDENT) > 0)
			{
				// Each toolbar button follows one attribute bit of the newly selected item; the
				// indent and outdent keys check these same states.
				this.toolStripButton5.Enabled = true;
			}
			else{
				this.toolStripButton5.Enabled = false;
			}


			// アンインデント
			if( (e.ItemAttribute & ItemAttribute.CAN_OUTDENT) > 0)
			{
				this.toolStripButton4.Enabled = true;
			}
			else{
				this.toolStripButton4.Enabled = false;
			}

			// 挿入
			if( ( e.ItemAttribute & ItemAttribute.CAN_INSERT) > 0)
			{
				this.toolStripButton13.Enabled = true;
			}
			else{
				this.toolStripButton13.Enabled = false;
			}

			// 削除
			if(( e.ItemAttribute & ItemAttribute.CAN_DELETE) > 0)
			{
				this.toolStripButton14.Enabled = true;
			}
			else{
				this.toolStripButton14.Enabled = false;
			}

			// Copy, paste, cut, sync and the property item become available as soon as any item is
			// selected.
			this.toolStripButton7.Enabled = true;
			this.toolStripButton8.Enabled = true;
			this.toolStripButton9.Enabled = true;
			this.toolStripButton10.Enabled = true;
			propertyToolStripMenuItem.Enabled = true;
		}

		private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			if( m_doc_status == DocStatus.LOADED || m_doc_status == DocStatus.NEW)
			{
				if(treeListView1.Changed || m_calender.Changed)
				{
					// No answer leaves e.Cancel false, so the window closes without saving.
					DialogResult dr = Common.ShowYesNoCancelMsg(this,Properties.Resources.MSGID_Q_SAVE,m_title);

					if( dr == DialogResult.Yes){
						if( treeListView1.Changed){
							if( m_doc_status == DocStatus.LOADED){
								// A failed save, or a cancelled Save As, keeps the window open.
								e.Cancel = !saveDoc();
							}else if( m_doc_status == DocStatus.NEW){
								e.Cancel = !saveDocAs();
								// After Save As the calendar is forced dirty so the .cal file
								// lands beside the new path; the check below skips it if the close
								// was cancelled.
								m_calender.Changed = true;
							}
						}
						if(m_calender.Changed && !e.Cancel){
							saveCalendar();
						}
					}else if(dr == DialogResult.Cancel){
						e.Cancel = true;
					}
				}
			}
			
			if( !e.Cancel)
			{
				// The settings, including the window placement, are saved only when the window
				// really closes.
				m_appconf.WinPosition = this.Location;
				m_appconf.WinSize = this.Size;
				m_appconf.SplitWidth = this.splitContainer1.SplitterDistance;
				m_appconf.FormWindowState = this.WindowState;
				
				m_appconf.Save();
			}
		}

		private void splitContainer1_Panel2_Resize(object sender, EventArgs e)
		{
			// The panel changes whenever the window or the splitter moves, and the chart and
			// scroll bars are laid out again.
			reSize();
		}

		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			// top_pos is read before the tree moves, so the chart receives both the new value and
			// the old top position.
			int top_pos = treeListView1.top_pos;
			treeListView1.changeVscrollPos(vScrollBar1.Value);
			barChartView1.changeVscrollPos(vScrollBar1.Value, top_pos);
		}

		private void hScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			// Horizontal scrolling moves only the chart.
			barChartView1.changeHscrollPos(hScrollBar1.Value);
		}

		private void treeListView1_OnvScrollChange(object sender, ScrollEventArgs e)
		{
			// Same range rule as changeHScrollInfo: the largest reachable Value equals e.Max.
			vScrollBar1.LargeChange = e.RecCnt / 4;
			vScrollBar1.Maximum = e.Max - 1 + vScrollBar1.LargeChange;
			vScrollBar1.Minimum = 0;
			// If Value changes, ValueChanged has already moved both views; the calls below move
			// them again, and also cover the case where Value did not change.
			vScrollBar1.Value = e.Position;
			vScrollBar1.SmallChange = 1;
			int top_pos = treeListView1.top_pos;
			treeListView1.changeVscrollPos(vScrollBar1.Value);
			barChartView1.changeVscrollPos(vScrollBar1.Value, top_pos);
		}

		private void toolStripButton1_Click(object sender, EventArgs e)
		{

		}

		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Only the buttons run a command; another kind of item, such as the numeric field,
			// matches none. An error from a command is shown to the user.
			try{
				ToolStripButton button = e.ClickedItem as ToolStripButton;
				if( button == toolStripButton1){
					createDoc();
				}else if( button == toolStripButton2){
					openDoc();
				}else if( button == toolStripButton3){
					// For a LOADED document the calendar step below runs whatever saveDoc
					// returned.
					if( m_doc_status == DocStatus.LOADED){
						saveDoc();
					}else if( m_doc_status == DocStatus.NEW){
						// For a NEW document, a cancelled or failed Save As ends here before the
						// calendar step.
						if( !saveDocAs()){
							return;
						}
						m_calender.Changed = true;
					}
					if(m_calender.Changed){
						saveCalendar();
					}
				}else if( button == toolStripButton5){
					Indent_Selected();
				}else if( button == toolStripButton6){
					this.Print();
				}else if( button == toolStripButton4){
					Outdent_Selected();
				}else if( button == toolStripButton13){
					Insert();
				}else if( button == toolStripButton14){
					Delete();
				}else if( button == toolStripButton10){
					SyncView();
				}else if( button == toolStripButton11){
					ZoomDown();
				}else if(button == toolStripButton12){
					ZoomUP();
				}else if(button == toolStripButton7){
					Copy();
				}else if(button == toolStripButton8){
					Paste();
				}else if(button == toolStripButton9){
					Cut();
				}else if(button == toolStripButton15){
					Outdent_Childs();
				}else if(button == toolStripButton16){
					Indent_Childs();
				}else if(button == btnFirst){
					Disp_first_task_bar();
				}else if(button == btnLast){
					Disp_last_task_bar();
				}else if(button == btnColumn){
					setColumnDisp();
				}else if(button == btnRes1){
					// The resource handlers receive the tool strip's sender and arguments, which
					// they do not read.
					Res1ToolStripMenuItem_Click(sender,e);
				}else if(button == btnRes2){
					Res2ToolStripMenuItem_Click(sender,e);
				}else if(button == btnOption){
					Option();
				}else if(button == btnTaskProperty){
					dispItemProperty();
				}else if(button == btnTaskResource){
					dispTaskResource();
				}else if(button == btnStartTask){
					Start_Actual();
				}
			}catch(System.Exception ex)
			{
				// The exception message is shown as the text argument of a "{0}" format.
				Common.ShowErrorMsg(this, "{0}", ex.Message);
				return;
			}
		}

		private void Opened_File_Open_Click(object sender, System.EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			// The current document's save question comes first; the entry's text is the path to
			// open.
			if( check_open_file()){
				if( !openDoc(item.Text)){
					Common.ShowErrorMsg(this,Properties.Resources.MSGID_E_OPEN,item.Text);
				}
			}
		}

		private void FrmMain_MouseWheel(Object sender, MouseEventArgs e)
		{
			// Delta is positive when the wheel turns away from the user and negative toward the
			// user.
			MouseWheel_Scroll(e.Delta);
		}
		#endregion

		//---------------------------------------------------------
		//---------------------------------------------------------
		//---------------------------------------------------------
		#region メニュー
		private void MID_OPTION_Click(object sender, System.EventArgs e)
		{
			Option();
		}

		private void MID_OPEN_Click(object sender, System.EventArgs e)
		{
			openDoc();
		}

		private void MID_NEW_Click(object sender, System.EventArgs e)
		{
			createDoc();
		}

		private void MID_SAVEAS_Click(object sender, System.EventArgs e)
		{
			// After a successful Save As the calendar is forced dirty so it is written beside the
			// new path; a cancelled dialog returns before the calendar step.
			if( m_doc_status == DocStatus.LOADED || m_doc_status == DocStatus.NEW){
				if( !saveDocAs()){
					return;
				}
				m_calender.Changed = true;
			}
			if(m_calender.Changed){
				saveCalendar();
			}
		}

		private void MID_SAVE_Click(object sender, System.EventArgs e)
		{
			// Same flow as the toolbar's save button.
			if( m_doc_status == DocStatus.LOADED){
				saveDoc();
			}else if( m_doc_status == DocStatus.NEW){
				if( !saveDocAs()){
					return;
				}
				m_calender.Changed = true;
			}
			if(m_calender.Changed){
				saveCalendar();
			}
		}

		private void MID_EXIT_Click(object sender, System.EventArgs e)
		{
			// Close raises FormClosing, which asks about unsaved changes and may cancel.
			Close();
		}

		private void MID_FILE_DropDownOpening(object sender, System.EventArgs e)
		{
			// Save, Save As, Print and Export are enabled each time the File menu opens, and only
			// while a document exists.
			bool b = this.m_doc_status == DocStatus.NEW || this.m_doc_status == DocStatus.LOADED;
			saveAsToolStripMenuItem.Enabled = b;
			saveToolStripMenuItem.Enabled  = b;
			printToolStripMenuItem.Enabled = b;
			exportToolStripMenuItem.Enabled = b;
		}

		private void MID_SETTING_COLUMN_Click(object sender, System.EventArgs e)
		{
			this.setColumnDisp();
		}

		private void MID_PRINT_Click(object sender, System.EventArgs e)
		{
			this.Print();
		}

		private void MID_ABOUT_Click(object sender, System.EventArgs e)
		{
			setStatusTextEmpty();

			FrmAbout	dlg = new FrmAbout();
			dlg.ShowDialog(this);
			dlg.Dispose();
		}

		private void Res2ToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e)
		{
		}

		private void MID_VIEW_Click(object sender, System.EventArgs e)
		{
		}

		private void MID_VIEW_DropDownOpening(object sender, System.EventArgs e)
		{
			// The resource item texts take the current headers of the two resource columns, and
			// the loop stops once both are found.
			byte c = 0;
			foreach(Column col in this.treeListView1.Columns)
			{
				if( col.Type == ColumnType.RESOURCE1){
					this.Res1ToolStripMenuItem.Text = col.Text;
					c++;
				}else if( col.Type == ColumnType.RESOURCE2){
					this.Res2ToolStripMenuItem.Text = col.Text;
					c++;
				}
				if( c == 2){
					break;
				}
			}

			zoomdownToolStripMenuItem.Enabled = barChartView1.Can_Zoom_down;
			zoomupToolStripMenuItem.Enabled = barChartView1.Can_Zoom_up;

			// The property item mirrors the sync item, which viewToolStripMenuItem_DropDownClosed
			// enables each time the menu closes.
			propertyToolStripMenuItem.Enabled = syncToolStripMenuItem.Enabled;
		}

		private void Res1ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			setStatusTextEmpty();

			ArrayList removeItems;
			FrmResource frmResource = new FrmResource();
			// The dialog edits m_res_items1 directly and returns the resources the user removed;
			// its title is the resource column header.
			if( frmResource.ShowDialog(this, m_res_items1, Res1ToolStripMenuItem.Text, out removeItems))
			{
				// Redraw is held off while the removed resources are taken out of every task that
				// refers to them.
				treeListView1.redraw_flag = false;

				// リソースアイテムを削除する場合は、タスクからも削除する。
				foreach(ResourceItem res_item in removeItems)
				{
					foreach(Item item in treeListView1.items)
					{
						if( item.Resources1.Contains(res_item)){
							item.Resources1.Remove(res_item);
						}
					}
				}

				treeListView1.redraw_flag = true;
				treeListView1.Refresh();
				barChartView1.Refresh();
			}
			frmResource.Dispose();
		}

		private void Res2ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			setStatusTextEmpty();

			ArrayList removeItems;

			FrmResource frmResource = new FrmResource();
			// Same as the first resource list, for the second list and Resources2.
			if( frmResource.ShowDialog(this, m_res_items2, Res2ToolStripMenuItem.Text, out removeItems))
			{
				treeListView1.redraw_flag = false;

				// リソースアイテムを削除する場合は、タスクからも削除する。
				foreach(ResourceItem res_item in removeItems)
				{
					foreach(Item item in treeListView1.items)
					{
						if( item.Resources2.Contains(res_item)){
							item.Resources2.Remove(res_item);
						}
					}
				}

				treeListView1.redraw_flag = true;
				treeListView1.Refresh();
				barChartView1.Refresh();
			}
			frmResource.Dispose();
		}

		private void MID_CUT_Click(object sender, System.EventArgs e)
		{
			Cut();
		}

		private void MID_COPY_Click(object sender, System.EventArgs e)
		{
			Copy();
		}

		private void MID_PASTE_Click(object sender, System.EventArgs e)
		{
			Paste();
		}

		private void MID_INDENT_Click(object sender, System.EventArgs e)
		{
			this.Indent_Selected();
		}

		private void MID_OUTDENT_Click(object sender, System.EventArgs e)
		{
			this.Outdent_Selected();
		}

		private void MID_INDENT_CHILDS_Click(object sender, System.EventArgs e)
		{
			this.Indent_Childs();
		}

		private void MID_OUTDENT_CHILDS_Click(object sender, System.EventArgs e)
		{
			this.Outdent_Childs();
		}

		private void MID_INSERT_Click(object sender, System.EventArgs e)
		{
			Insert();
		}

		private void MID_DELETE_Click(object sender, System.EventArgs e)
		{
			Delete();
		}

		private void MID_SYNC_Click(object sender, System.EventArgs e)
		{
			SyncView();
		}

		private void MID_ZOOMUP_Click(object sender, System.EventArgs e)
		{
			ZoomUP();
		}

		private void MID_ZOOMDOWN_Click(object sender, System.EventArgs e)
		{
			ZoomDown();
		}

		private void MID_EDIT_DropDownOpening(object sender, System.EventArgs e)
		{
			Item[] items = treeListView1.SelectedItems;
			// Attributes of the whole selection and of the current item are read separately, as in
			// DispPopupMenu.
			uint Selected_Item_Attribute = treeListView1.items.getAttribute( items);

			Item item = treeListView1.CurrentItem;
			uint Item_Attribute = treeListView1.items.getAttribute( item);

			this.indentToolStripMenuItem.Enabled = (Selected_Item_Attribute & ItemAttribute.CAN_INDENT) != 0;
			this.outdentToolStripMenuItem.Enabled = (Selected_Item_Attribute & ItemAttribute.CAN_OUTDENT) != 0;
			this.insertToolStripMenuItem.Enabled = (Item_Attribute & ItemAttribute.CAN_INSERT) != 0;
			this.deleteToolStripMenuItem.Enabled = (Selected_Item_Attribute & ItemAttribute.CAN_DELETE) != 0;
			this.indent1ToolStripMenuItem.Enabled = (Item_Attribute & ItemAttribute.CAN_INDENT) != 0;
			this.outdent1ToolStripMenuItem.Enabled = (Item_Attribute & ItemAttribute.CAN_OUTDENT) != 0;

			copyToolStripMenuItem.Enabled = toolStripButton7.Enabled;
			// Paste needs both the toolbar button's state and data in the tree's paste buffer.
			pasteToolStripMenuItem.Enabled = toolStripButton8.Enabled && treeListView1.IsPastData();
			cutToolStripMenuItem.Enabled = toolStripButton9.Enabled;
		}

		private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Writes the new splitter distance to the console.
			System.Console.WriteLine(this.splitContainer1.SplitterDistance.ToString());
		}

		private void propertyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			dispItemProperty();
		}

		private void treeListView1_OnItemProperty(object sender, ItemEvtArgs e)
		{
			dispItemProperty(e.Item);
		}

		private void tESTToolStripMenuItem_Click_1(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("TEST");
		}

		private void barChartView1_Load(object sender, EventArgs e)
		{

		}

		private void viewToolStripMenuItem_DropDownClosed(object sender, System.EventArgs e)
		{
			// While the View menu is closed all its items are enabled, so their shortcut keys
			// still reach the handlers, which make their own checks.
			syncToolStripMenuItem.Enabled = true;
			zoomdownToolStripMenuItem.Enabled = true;
			zoomupToolStripMenuItem.Enabled = true;
		}

		private void editToolStripMenuItem_DropDownClosed(object sender, System.EventArgs e)
		{
			// The same for the Edit menu, whose commands report failure through the status text.
			indentToolStripMenuItem.Enabled = true;
			outdentToolStripMenuItem.Enabled = true;
			insertToolStripMenuItem.Enabled = true;
			deleteToolStripMenuItem.Enabled = true;
			copyToolStripMenuItem.Enabled = true;
			pasteToolStripMenuItem.Enabled = true;
			cutToolStripMenuItem.Enabled = true;
		}

		private void searchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the search dialog on the tree, its columns and its items, without a
			// document-state check.
			FrmSearch frmSearch = new FrmSearch();
			frmSearch.ShowDialog(this, treeListView1, treeListView1.Columns, treeListView1.items);
			frmSearch.Dispose();
		}

		private void FrmMain_Shown(object sender, EventArgs e)
		{
			int t2 = System.Environment.TickCount;
			// Elapsed time from the start of init to the first showing of the window.
			System.Console.WriteLine("time2 {0}msec", (t2 - m_t1));
		}

		private void setStatusText( bool value, string done_text, string cannot_text)
		{
			if ( value){
				toolStripStatusLabel1.Text= done_text;
			}else{
				toolStripStatusLabel1.Text= cannot_text;
			}
		}

		private void setStatusTextEmpty()
		{
			toolStripStatusLabel1.Text = "";
		}

		private void exportToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Export receives both views and the settings, with an empty string as the last
			// argument.
			Jalvenor.Export.Export.execute(this,treeListView1, barChartView1, m_appconf,"");
		}

		private void MID_TO_FIRST_TASK_Click(object sender, System.EventArgs e)
		{
			Disp_first_task_bar();
		}

		private void MID_TO_LAST_TASK_Click(object sender, System.EventArgs e)
		{
			Disp_last_task_bar();
		}

		private void MID_START_TASK_Click(object sender, System.EventArgs e)
		{
			Start_Actual();
		}

		private void MID_CLEAR_ACTUAL_Click(object sender, System.EventArgs e)
		{
			clearPeriod();
		}

		private void MID_CLEAR_PLAN_Click(object sender, System.EventArgs e)
		{
			clearPlan();
		}


		private void MID_MOVE_PLAN_TO_ACTUAL_Click(object sender, System.EventArgs e)
		{
			this.Plan_to_Actual(true);
		}

		private void MID_EDIT_TASK_RESOURCE_Click(object sender, System.EventArgs e)
		{
			dispTaskResource();
		}

		private void MID_MOVE_TASK_Click(object sender, System.EventArgs e)
		{
			this.moveTask();
		}

		private void MID_CALENDAR_Click(object sender, System.EventArgs e)
		{
			this.dispCalendar();
		}

		#endregion

		#region リソース
		#region Dispose
		/// <summary> 
		/// 使用されている全てのリソースをクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's components container; the lazily created print form is not
			// disposed here.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeListView1 = new Jalvenor.List.TreeListView();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			this.barChartView1 = new Jalvenor.Bar.BarChartView();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
			this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.indentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.outdentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.indent1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.outdent1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
			this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.columnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Res1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Res2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.syncToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomdownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toFirstToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toLastToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.taskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.planToActualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearPlanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearActualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.taskResourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startTaskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.propertyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calendarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToollStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tESTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnTaskProperty = new System.Windows.Forms.ToolStripButton();
			this.btnStartTask = new System.Windows.Forms.ToolStripButton();
			this.btnTaskResource = new System.Windows.Forms.ToolStripButton();
			this.toolStripNumeric1 = new ToolStripNumericUpDown();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton13 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton14 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton15 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton16 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnFirst = new System.Windows.Forms.ToolStripButton();
			this.btnLast = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton12 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.btnColumn = new System.Windows.Forms.ToolStripButton();
			this.btnRes1 = new System.Windows.Forms.ToolStripButton();
			this.btnRes2 = new System.Windows.Forms.ToolStripButton();
			this.btnOption = new System.Windows.Forms.ToolStripButton();
			this.filelistToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer1);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(792, 495);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(792, 566);
			this.toolStripContainer1.TabIndex = 0;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3});
			this.statusStrip1.Location = new System.Drawing.Point(0, 0);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(792, 22);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
			// 
			// toolStripStatusLabel3
			// 
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Size = new System.Drawing.Size(0, 17);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeListView1);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.vScrollBar1);
			this.splitContainer1.Panel2.Controls.Add(this.hScrollBar1);
			this.splitContainer1.Panel2.Controls.Add(this.barChartView1);
			this.splitContainer1.Panel2.Resize += new System.EventHandler(this.splitContainer1_Panel2_Resize);
			this.splitContainer1.Size = new System.Drawing.Size(792, 495);
			this.splitContainer1.SplitterDistance = 337;
			this.splitContainer1.TabIndex = 0;
			this.splitContainer1.DoubleClick += new System.EventHandler(this.splitContainer1_DoubleClick);
			this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
			// 
			// treeListView1
			// 
			this.treeListView1.disp_column_line = true;
			this.treeListView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListView1.Location = new System.Drawing.Point(0, 0);
			this.treeListView1.Name = "treeListView1";
			this.treeListView1.redraw_flag = true;
			this.treeListView1.Size = new System.Drawing.Size(335, 493);
			this.treeListView1.TabIndex = 0;
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Location = new System.Drawing.Point(634, 18);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(17, 66);
			this.vScrollBar1.TabIndex = 2;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Location = new System.Drawing.Point(14, 372);
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.Size = new System.Drawing.Size(650, 17);
			this.hScrollBar1.TabIndex = 1;
			this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
			// 
			// barChartView1
			// 
			this.barChartView1.ActualBarStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			this.barChartView1.ActualBarType = BarType.LINE;
			this.barChartView1.ActualBarWidth = 1;
			this.barChartView1.bar_color = System.Drawing.Color.Red;
			this.barChartView1.BarRecLineColor = System.Drawing.Color.LightGray;
			this.barChartView1.BarRecLineType = System.Drawing.Drawing2D.DashStyle.Dash;
			this.barChartView1.DispBarRecLine = true;
			this.barChartView1.DispPlan = true;
			this.barChartView1.item_height = 20;
			this.barChartView1.Item_Width = 0;
			this.barChartView1.Location = new System.Drawing.Point(3, 18);
			this.barChartView1.MilestoneLabel = 0;
			this.barChartView1.Name = "barChartView1";
			this.barChartView1.Plan_bar_color = System.Drawing.Color.Blue;
			this.barChartView1.Plan_Color_Type = TaskColorType.COMMON;
			this.barChartView1.Plan_HatchStyle = System.Drawing.Drawing2D.HatchStyle.DottedDiamond;
			this.barChartView1.Plan_summary_line_color = System.Drawing.Color.Blue;
			this.barChartView1.Plan_Summary_Line_Style = System.Drawing.Drawing2D.DashStyle.Solid;
			this.barChartView1.PrintHolidayLine = true;
			this.barChartView1.redraw_flag = true;
			this.barChartView1.Size = new System.Drawing.Size(628, 324);
			this.barChartView1.summary_line_color = System.Drawing.Color.Red;
			this.barChartView1.Summary_Line_Style = System.Drawing.Drawing2D.DashStyle.Solid;
			this.barChartView1.TabIndex = 0;
			this.barChartView1.Task_Color_Type = TaskColorType.COMMON;
			this.barChartView1.Task_HatchStyle = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
			this.barChartView1.TaskLabel = 0;
			this.barChartView1.TaskLayout = TaskLayout.LAYOUT2;
			this.barChartView1.WeekEnd_Color = System.Drawing.Color.LightSalmon;
			this.barChartView1.ZoomValue = 1F;
			this.barChartView1.Load += new System.EventHandler(this.barChartView1_Load);
			// 
			// menuStrip1
			// 
			this.menuStrip1.AutoSize = false;
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.taskToolStripMenuItem,
            this.toolToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.Size = new System.Drawing.Size(792, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.newToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.printToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.exitToolStripMenuItem,
            this.toolStripSeparator10,
            this.filelistToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
			this.fileToolStripMenuItem.Text = "#FILE";
			this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.MID_FILE_DropDownOpening);
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.openToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.openToolStripMenuItem.Text = "#OPEN";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.MID_OPEN_Click);
			// 
			// newToolStripMenuItem
			// 
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.newToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.newToolStripMenuItem.Text = "#NEW";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.MID_NEW_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.saveAsToolStripMenuItem.Text = "#SAVEAS";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.MID_SAVEAS_Click);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.saveToolStripMenuItem.Text = "#SAVE";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.MID_SAVE_Click);
			// 
			// printToolStripMenuItem
			// 
			this.printToolStripMenuItem.Name = "printToolStripMenuItem";
			this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.printToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.printToolStripMenuItem.Text = "#PRINT";
			this.printToolStripMenuItem.Click += new System.EventHandler(this.MID_PRINT_Click);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.exportToolStripMenuItem.Text = "export";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.exitToolStripMenuItem.Text = "#EXIT";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.MID_EXIT_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripMenuItem5,
            this.searchToolStripMenuItem,
            this.toolStripMenuItem1,
            this.indentToolStripMenuItem,
            this.outdentToolStripMenuItem,
            this.toolStripMenuItem4,
            this.indent1ToolStripMenuItem,
            this.outdent1ToolStripMenuItem,
            this.toolStripMenuItem6,
            this.insertToolStripMenuItem,
            this.deleteToolStripMenuItem});
			this.editToolStripMenuItem.Enabled = false;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.editToolStripMenuItem.Text = "#EDIT";
			this.editToolStripMenuItem.DropDownClosed += new System.EventHandler(this.editToolStripMenuItem_DropDownClosed);
			this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.MID_EDIT_DropDownOpening);
			// 
			// cutToolStripMenuItem
			// 
			this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
			this.cutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.cutToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.cutToolStripMenuItem.Text = "#CUT";
			this.cutToolStripMenuItem.Click += new System.EventHandler(this.MID_CUT_Click);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.copyToolStripMenuItem.Text = "#COPY";
			this.copyToolStripMenuItem.Click += new System.EventHandler(this.MID_COPY_Click);
			// 
			// pasteToolStripMenuItem
			// 
			this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
			this.pasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.pasteToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.pasteToolStripMenuItem.Text = "#PASTE";
			this.pasteToolStripMenuItem.Click += new System.EventHandler(this.MID_PASTE_Click);
			// 
			// toolStripMenuItem5
			// 
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			this.toolStripMenuItem5.Size = new System.Drawing.Size(156, 6);
			// 
			// searchToolStripMenuItem
			// 
			this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
			this.searchToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.searchToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.searchToolStripMenuItem.Text = "#SEARCH";
			this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(156, 6);
			// 
			// indentToolStripMenuItem
			// 
			this.indentToolStripMenuItem.Name = "indentToolStripMenuItem";
			this.indentToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.indentToolStripMenuItem.Text = "#INDENT";
			this.indentToolStripMenuItem.Click += new System.EventHandler(this.MID_INDENT_Click);
			// 
			// outdentToolStripMenuItem
			// 
			this.outdentToolStripMenuItem.Name = "outdentToolStripMenuItem";
			this.outdentToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.outdentToolStripMenuItem.Text = "#OUTDENT";
			this.outdentToolStripMenuItem.Click += new System.EventHandler(this.MID_OUTDENT_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			this.toolStripMenuItem4.Size = new System.Drawing.Size(156, 6);
			// 
			// indent1ToolStripMenuItem
			// 
			this.indent1ToolStripMenuItem.Name = "indent1ToolStripMenuItem";
			this.indent1ToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.indent1ToolStripMenuItem.Text = "#INDENT1";
			this.indent1ToolStripMenuItem.Click += new System.EventHandler(this.MID_INDENT_CHILDS_Click);
			// 
			// outdent1ToolStripMenuItem
			// 
			this.outdent1ToolStripMenuItem.Name = "outdent1ToolStripMenuItem";
			this.outdent1ToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.outdent1ToolStripMenuItem.Text = "#OUTDENT1";
			this.outdent1ToolStripMenuItem.Click += new System.EventHandler(this.MID_OUTDENT_CHILDS_Click);
			// 
			// toolStripMenuItem6
			// 
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			this.toolStripMenuItem6.Size = new System.Drawing.Size(156, 6);
			// 
			// insertToolStripMenuItem
			// 
			this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
			this.insertToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.insertToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.insertToolStripMenuItem.Text = "#INSERT";
			this.insertToolStripMenuItem.Click += new System.EventHandler(this.MID_INSERT_Click);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.ShowShortcutKeys = false;
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.deleteToolStripMenuItem.Text = "#DELETE";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.MID_DELETE_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.columnToolStripMenuItem,
            this.resourceToolStripMenuItem,
            this.toolStripMenuItem2,
            this.syncToolStripMenuItem,
            this.zoomupToolStripMenuItem,
            this.zoomdownToolStripMenuItem,
            this.toFirstToolStripMenuItem,
            this.toLastToolStripMenuItem});
			this.viewToolStripMenuItem.Enabled = false;
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
			this.viewToolStripMenuItem.Text = "#VIEW";
			this.viewToolStripMenuItem.DropDownClosed += new System.EventHandler(this.viewToolStripMenuItem_DropDownClosed);
			this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.MID_VIEW_DropDownOpening);
			this.viewToolStripMenuItem.Click += new System.EventHandler(this.MID_VIEW_Click);
			// 
			// columnToolStripMenuItem
			// 
			this.columnToolStripMenuItem.Name = "columnToolStripMenuItem";
			this.columnToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.columnToolStripMenuItem.Text = "$SETTING_COLUMN";
			this.columnToolStripMenuItem.Click += new System.EventHandler(this.MID_SETTING_COLUMN_Click);
			// 
			// resourceToolStripMenuItem
			// 
			this.resourceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Res1ToolStripMenuItem,
            this.Res2ToolStripMenuItem});
			this.resourceToolStripMenuItem.Name = "resourceToolStripMenuItem";
			this.resourceToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.resourceToolStripMenuItem.Text = "#RESOURCE";
			// 
			// Res1ToolStripMenuItem
			// 
			this.Res1ToolStripMenuItem.Name = "Res1ToolStripMenuItem";
			this.Res1ToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.Res1ToolStripMenuItem.Text = "#RESOURCE1";
			this.Res1ToolStripMenuItem.Click += new System.EventHandler(this.Res1ToolStripMenuItem_Click);
			// 
			// Res2ToolStripMenuItem
			// 
			this.Res2ToolStripMenuItem.Name = "Res2ToolStripMenuItem";
			this.Res2ToolStripMenuItem.Size = new System.Drawing.Size(143, 22);
			this.Res2ToolStripMenuItem.Text = "#RESOURCE2";
			this.Res2ToolStripMenuItem.DropDownOpening += new System.EventHandler(this.Res2ToolStripMenuItem_DropDownOpening);
			this.Res2ToolStripMenuItem.Click += new System.EventHandler(this.Res2ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(171, 6);
			// 
			// syncToolStripMenuItem
			// 
			this.syncToolStripMenuItem.Name = "syncToolStripMenuItem";
			this.syncToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.syncToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.syncToolStripMenuItem.Text = "#SYNC";
			this.syncToolStripMenuItem.Click += new System.EventHandler(this.MID_SYNC_Click);
			// 
			// zoomupToolStripMenuItem
			// 
			this.zoomupToolStripMenuItem.Name = "zoomupToolStripMenuItem";
			this.zoomupToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.zoomupToolStripMenuItem.Text = "#ZOOMUP";
			this.zoomupToolStripMenuItem.Click += new System.EventHandler(this.MID_ZOOMUP_Click);
			// 
			// zoomdownToolStripMenuItem
			// 
			this.zoomdownToolStripMenuItem.Name = "zoomdownToolStripMenuItem";
			this.zoomdownToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.zoomdownToolStripMenuItem.Text = "#ZOOMDOWN";
			this.zoomdownToolStripMenuItem.Click += new System.EventHandler(this.MID_ZOOMDOWN_Click);
			// 
			// toFirstToolStripMenuItem
			// 
			this.toFirstToolStripMenuItem.Name = "toFirstToolStripMenuItem";
			this.toFirstToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.toFirstToolStripMenuItem.Text = "#TO_FIRST";
			this.toFirstToolStripMenuItem.Click += new System.EventHandler(this.MID_TO_FIRST_TASK_Click);
			// 
			// toLastToolStripMenuItem
			// 
			this.toLastToolStripMenuItem.Name = "toLastToolStripMenuItem";
			this.toLastToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
			this.toLastToolStripMenuItem.Text = "#TO_LAST";
			this.toLastToolStripMenuItem.Click += new System.EventHandler(this.MID_TO_LAST_TASK_Click);
			// 
			// taskToolStripMenuItem
			// 
			this.taskToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.planToActualToolStripMenuItem,
            this.clearPlanToolStripMenuItem,
            this.clearActualToolStripMenuItem,
            this.toolStripSeparator9,
            this.taskResourceToolStripMenuItem,
            this.startTaskToolStripMenuItem,
            this.moveToolStripMenuItem,
            this.toolStripMenuItem3,
            this.propertyToolStripMenuItem});
			this.taskToolStripMenuItem.Enabled = false;
			this.taskToolStripMenuItem.Name = "taskToolStripMenuItem";
			this.taskToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.taskToolStripMenuItem.Text = "#TASK";
			// 
			// planToActualToolStripMenuItem
			// 
			this.planToActualToolStripMenuItem.Name = "planToActualToolStripMenuItem";
			this.planToActualToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.planToActualToolStripMenuItem.Text = "#PLAN TO ACTUAL";
			this.planToActualToolStripMenuItem.Click += new System.EventHandler(this.MID_MOVE_PLAN_TO_ACTUAL_Click);
			// 
			// clearPlanToolStripMenuItem
			// 
			this.clearPlanToolStripMenuItem.Name = "clearPlanToolStripMenuItem";
			this.clearPlanToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.clearPlanToolStripMenuItem.Text = "# CLEAR PLAN";
			this.clearPlanToolStripMenuItem.Click += new System.EventHandler(this.MID_CLEAR_PLAN_Click);
			// 
			// clearActualToolStripMenuItem
			// 
			this.clearActualToolStripMenuItem.Name = "clearActualToolStripMenuItem";
			this.clearActualToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.clearActualToolStripMenuItem.Text = "#CLEAR ACTUAL";
			this.clearActualToolStripMenuItem.Click += new System.EventHandler(this.MID_CLEAR_ACTUAL_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(205, 6);
			// 
			// taskResourceToolStripMenuItem
			// 
			this.taskResourceToolStripMenuItem.Name = "taskResourceToolStripMenuItem";
			this.taskResourceToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.taskResourceToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.taskResourceToolStripMenuItem.Text = "#TASK RESOURCE";
			this.taskResourceToolStripMenuItem.Click += new System.EventHandler(this.MID_EDIT_TASK_RESOURCE_Click);
			// 
			// startTaskToolStripMenuItem
			// 
			this.startTaskToolStripMenuItem.Name = "startTaskToolStripMenuItem";
			this.startTaskToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
			this.startTaskToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.startTaskToolStripMenuItem.Text = "#START TASK";
			this.startTaskToolStripMenuItem.Click += new System.EventHandler(this.MID_START_TASK_Click);
			// 
			// moveToolStripMenuItem
			// 
			this.moveToolStripMenuItem.Name = "moveToolStripMenuItem";
			this.moveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
			this.moveToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.moveToolStripMenuItem.Text = "#MOVE TASK";
			this.moveToolStripMenuItem.Click += new System.EventHandler(this.MID_MOVE_TASK_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			this.toolStripMenuItem3.Size = new System.Drawing.Size(205, 6);
			// 
			// propertyToolStripMenuItem
			// 
			this.propertyToolStripMenuItem.Name = "propertyToolStripMenuItem";
			this.propertyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.propertyToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
			this.propertyToolStripMenuItem.Text = "#PROPERTY";
			this.propertyToolStripMenuItem.Click += new System.EventHandler(this.propertyToolStripMenuItem_Click);
			// 
			// toolToolStripMenuItem
			// 
			this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionToolStripMenuItem,
            this.calendarToolStripMenuItem});
			this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
			this.toolToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.toolToolStripMenuItem.Text = "#TOOL";
			// 
			// optionToolStripMenuItem
			// 
			this.optionToolStripMenuItem.Enabled = false;
			this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
			this.optionToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.optionToolStripMenuItem.Text = "#OPTION";
			this.optionToolStripMenuItem.Click += new System.EventHandler(this.MID_OPTION_Click);
			// 
			// calendarToolStripMenuItem
			// 
			this.calendarToolStripMenuItem.Name = "calendarToolStripMenuItem";
			this.calendarToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
			this.calendarToolStripMenuItem.Text = "#CALENDAR";
			this.calendarToolStripMenuItem.Click += new System.EventHandler(this.MID_CALENDAR_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToollStripMenuItem,
            this.tESTToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
			this.helpToolStripMenuItem.Text = "#HELP";
			// 
			// aboutToollStripMenuItem
			// 
			this.aboutToollStripMenuItem.Name = "aboutToollStripMenuItem";
			this.aboutToollStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.aboutToollStripMenuItem.Text = "#ABOUT";
			this.aboutToollStripMenuItem.Click += new System.EventHandler(this.MID_ABOUT_Click);
			// 
			// tESTToolStripMenuItem
			// 
			this.tESTToolStripMenuItem.Name = "tESTToolStripMenuItem";
			this.tESTToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
			this.tESTToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
			this.tESTToolStripMenuItem.Text = "TEST";
			this.tESTToolStripMenuItem.Click += new System.EventHandler(this.tESTToolStripMenuItem_Click_1);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton6,
            this.toolStripSeparator1,
            this.btnTaskProperty,
            this.btnStartTask,
            this.btnTaskResource,
            this.toolStripNumeric1,
            this.toolStripSeparator8,
            this.toolStripButton13,
            this.toolStripButton14,
            this.toolStripSeparator5,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripSeparator6,
            this.toolStripButton15,
            this.toolStripButton16,
            this.toolStripSeparator2,
            this.btnFirst,
            this.btnLast,
            this.toolStripSeparator4,
            this.toolStripButton7,
            this.toolStripButton8,
            this.toolStripButton9,
            this.toolStripSeparator3,
            this.toolStripButton10,
            this.toolStripButton12,
            this.toolStripButton11,
            this.toolStripSeparator7,
            this.btnColumn,
            this.btnRes1,
            this.btnRes2,
            this.btnOption});
			this.toolStrip1.Location = new System.Drawing.Point(3, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(665, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "新規作成";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton2.Text = "開く";
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Enabled = false;
			this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton3.Text = "保存";
			// 
			// toolStripButton6
			// 
			this.toolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton6.Enabled = false;
			this.toolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton6.Image")));
			this.toolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton6.Name = "toolStripButton6";
			this.toolStripButton6.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton6.Text = "印刷";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// btnTaskProperty
			// 
			this.btnTaskProperty.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTaskProperty.Enabled = false;
			this.btnTaskProperty.Image = ((System.Drawing.Image)(resources.GetObject("btnTaskProperty.Image")));
			this.btnTaskProperty.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTaskProperty.Name = "btnTaskProperty";
			this.btnTaskProperty.Size = new System.Drawing.Size(23, 22);
			this.btnTaskProperty.Text = "toolStripButton17";
			// 
			// btnStartTask
			// 
			this.btnStartTask.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnStartTask.Enabled = false;
			this.btnStartTask.Image = ((System.Drawing.Image)(resources.GetObject("btnStartTask.Image")));
			this.btnStartTask.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnStartTask.Name = "btnStartTask";
			this.btnStartTask.Size = new System.Drawing.Size(23, 22);
			this.btnStartTask.Text = "toolStripButton17";
			// 
			// btnTaskResource
			// 
			this.btnTaskResource.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTaskResource.Enabled = false;
			this.btnTaskResource.Image = ((System.Drawing.Image)(resources.GetObject("btnTaskResource.Image")));
			this.btnTaskResource.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTaskResource.Name = "btnTaskResource";
			this.btnTaskResource.Size = new System.Drawing.Size(23, 22);
			this.btnTaskResource.Text = "toolStripButton18";
			// 
			// toolStripNumeric1
			// 
			this.toolStripNumeric1.Enabled = false;
			this.toolStripNumeric1.Name = "toolStripNumeric1";
			this.toolStripNumeric1.Size = new System.Drawing.Size(39, 22);
			this.toolStripNumeric1.Text = "9";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton13
			// 
			this.toolStripButton13.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton13.Enabled = false;
			this.toolStripButton13.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton13.Image")));
			this.toolStripButton13.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton13.Name = "toolStripButton13";
			this.toolStripButton13.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton13.Text = "挿入";
			// 
			// toolStripButton14
			// 
			this.toolStripButton14.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton14.Enabled = false;
			this.toolStripButton14.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton14.Image")));
			this.toolStripButton14.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton14.Name = "toolStripButton14";
			this.toolStripButton14.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton14.Text = "削除";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton4.Enabled = false;
			this.toolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton4.Image")));
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton4.Text = "インデントの解除";
			// 
			// toolStripButton5
			// 
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton5.Enabled = false;
			this.toolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton5.Image")));
			this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton5.Text = "インデント";
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton15
			// 
			this.toolStripButton15.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton15.Enabled = false;
			this.toolStripButton15.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton15.Image")));
			this.toolStripButton15.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton15.Name = "toolStripButton15";
			this.toolStripButton15.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton15.Text = "toolStripButton15";
			// 
			// toolStripButton16
			// 
			this.toolStripButton16.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton16.Enabled = false;
			this.toolStripButton16.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton16.Image")));
			this.toolStripButton16.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton16.Name = "toolStripButton16";
			this.toolStripButton16.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton16.Text = "toolStripButton16";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// btnFirst
			// 
			this.btnFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnFirst.Enabled = false;
			this.btnFirst.Image = ((System.Drawing.Image)(resources.GetObject("btnFirst.Image")));
			this.btnFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnFirst.Name = "btnFirst";
			this.btnFirst.Size = new System.Drawing.Size(23, 22);
			this.btnFirst.Text = "toolStripButton17";
			// 
			// btnLast
			// 
			this.btnLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnLast.Enabled = false;
			this.btnLast.Image = ((System.Drawing.Image)(resources.GetObject("btnLast.Image")));
			this.btnLast.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnLast.Name = "btnLast";
			this.btnLast.Size = new System.Drawing.Size(23, 22);
			this.btnLast.Text = "toolStripButton18";
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton7
			// 
			this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton7.Enabled = false;
			this.toolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton7.Image")));
			this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton7.Name = "toolStripButton7";
			this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton7.Text = "コピー";
			// 
			// toolStripButton8
			// 
			this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton8.Enabled = false;
			this.toolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton8.Image")));
			this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton8.Name = "toolStripButton8";
			this.toolStripButton8.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton8.Text = "貼り付け";
			// 
			// toolStripButton9
			// 
			this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton9.Enabled = false;
			this.toolStripButton9.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton9.Image")));
			this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton9.Name = "toolStripButton9";
			this.toolStripButton9.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton9.Text = "カット";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton10
			// 
			this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton10.Enabled = false;
			this.toolStripButton10.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton10.Image")));
			this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton10.Name = "toolStripButton10";
			this.toolStripButton10.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton10.Text = "同期";
			// 
			// toolStripButton12
			// 
			this.toolStripButton12.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton12.Enabled = false;
			this.toolStripButton12.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton12.Image")));
			this.toolStripButton12.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton12.Name = "toolStripButton12";
			this.toolStripButton12.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton12.Text = "拡大";
			// 
			// toolStripButton11
			// 
			this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton11.Enabled = false;
			this.toolStripButton11.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton11.Image")));
			this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton11.Name = "toolStripButton11";
			this.toolStripButton11.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton11.Text = "縮小";
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// btnColumn
			// 
			this.btnColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnColumn.Enabled = false;
			this.btnColumn.Image = ((System.Drawing.Image)(resources.GetObject("btnColumn.Image")));
			this.btnColumn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnColumn.Name = "btnColumn";
			this.btnColumn.Size = new System.Drawing.Size(23, 22);
			this.btnColumn.Text = "toolStripButton20";
			// 
			// btnRes1
			// 
			this.btnRes1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRes1.Enabled = false;
			this.btnRes1.Image = ((System.Drawing.Image)(resources.GetObject("btnRes1.Image")));
			this.btnRes1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRes1.Name = "btnRes1";
			this.btnRes1.Size = new System.Drawing.Size(23, 22);
			this.btnRes1.Text = "toolStripButton18";
			// 
			// btnRes2
			// 
			this.btnRes2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRes2.Enabled = false;
			this.btnRes2.Image = ((System.Drawing.Image)(resources.GetObject("btnRes2.Image")));
			this.btnRes2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRes2.Name = "btnRes2";
			this.btnRes2.Size = new System.Drawing.Size(23, 22);
			this.btnRes2.Text = "toolStripButton19";
			// 
			// btnOption
			// 
			this.btnOption.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnOption.Enabled = false;
			this.btnOption.Image = ((System.Drawing.Image)(resources.GetObject("btnOption.Image")));
			this.btnOption.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnOption.Name = "btnOption";
			this.btnOption.Size = new System.Drawing.Size(23, 22);
			this.btnOption.Text = "toolStripButton17";
			// 
			// filelistToolStripMenuItem
			// 
			this.filelistToolStripMenuItem.Name = "filelistToolStripMenuItem";
			this.filelistToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
			this.filelistToolStripMenuItem.Text = "#FILELIST";
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(156, 6);
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this.toolStripContainer1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FrmMain";
			this.Text = "#";
			this.Shown += new System.EventHandler(this.FrmMain_Shown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// The tree list that holds the document's data; the chart receives it in
		/// init_BarChartView.
		/// </summary>
		Jalvenor.List.TreeListView treeListView1;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.ToolStripButton toolStripButton3;
		private System.Windows.Forms.ToolStripButton toolStripButton4;
		private Jalvenor.Bar.BarChartView barChartView1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton5;
		private System.Windows.Forms.ToolStripButton toolStripButton6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButton7;
		private System.Windows.Forms.ToolStripButton toolStripButton8;
		private System.Windows.Forms.ToolStripButton toolStripButton9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolStripButton10;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton12;
		private System.Windows.Forms.ToolStripButton toolStripButton11;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem columnToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToollStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButton13;
		private System.Windows.Forms.ToolStripButton toolStripButton14;
		private System.Windows.Forms.ToolStripMenuItem resourceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem Res1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem Res2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem indentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem outdentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem syncToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zoomdownToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem propertyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tESTToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem indent1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem outdent1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton toolStripButton15;
		private System.Windows.Forms.ToolStripButton toolStripButton16;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton btnFirst;
		private System.Windows.Forms.ToolStripButton btnLast;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem toFirstToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toLastToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton btnOption;
		private System.Windows.Forms.ToolStripButton btnRes1;
		private System.Windows.Forms.ToolStripButton btnRes2;
		private System.Windows.Forms.ToolStripButton btnColumn;
		private System.Windows.Forms.ToolStripButton btnTaskProperty;
		private System.Windows.Forms.ToolStripButton btnTaskResource;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem taskResourceToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton btnStartTask;
		private System.Windows.Forms.ToolStripMenuItem startTaskToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem taskToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem planToActualToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearPlanToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearActualToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveToolStripMenuItem;
		/// <summary>
		/// A numeric field on the toolbar, disabled in the designer; since it is not a
		/// ToolStripButton, toolStrip1_ItemClicked runs no command for it.
		/// </summary>
		private ToolStripNumericUpDown toolStripNumeric1;
		private System.Windows.Forms.ToolStripMenuItem calendarToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem filelistToolStripMenuItem;
	}
}
