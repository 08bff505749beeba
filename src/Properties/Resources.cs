/*
 * Holds the program's fixed Japanese interface text as static read-only strings, grouped by
 * prefix: MID_ for menu captions, MSGID_ for status and dialog messages, RID_ for item and column
 * labels, and SID_ for screen labels. The last field, URL_JALVENOR_VERSION_XML, is a bare relative
 * file name, "version.xml". Callers read the fields through the type name, since the class is
 * abstract and has only static members. Several strings are composite-format templates with {0} or
 * {1} slots that must be filled through string.Format. An ampersand in a caption marks the
 * following letter as its Windows Forms access key.
 */
namespace Jalvenor.Properties
{
   /// <summary>
   /// The fields are static readonly rather than const, so other code reads each value at run time
   /// instead of having the text copied into its own compiled output.
   /// </summary>
   public abstract class Resources
   {
            //----------------------------------
      //定数（メニュー名称）
      //----------------------------------
        public static readonly string MID_ABOUT = "Gannaについて";
        /// <summary>
        /// Captions from here to MID_ZOOMUP are menu item texts, kept in alphabetical order of
        /// their field names rather than in menu order.
        /// </summary>
        public static readonly string MID_CALENDAR = "カレンダー";
        public static readonly string MID_CLEAR_ACTUAL = "実績のクリア";
        public static readonly string MID_CLEAR_PLAN = "予定のクリア";
        public static readonly string MID_CLOSE = "閉じる";
        /// <summary>
        /// The ampersand is not displayed; it underlines C and makes it the item's access key.
        /// </summary>
        public static readonly string MID_COPY = "コピー(&C)";
        public static readonly string MID_COPY_PLAN_TO_ACTUAL = "予定を実績にコピー";
        /// <summary>
        /// T is the access letter here and also in MID_TOOL.
        /// </summary>
        public static readonly string MID_CUT = "切り取り(&T)";
        public static readonly string MID_DELETE = "削除";
        public static readonly string MID_EDIT = "編集(&E)";
        public static readonly string MID_EDIT_TASK_RESOURCE = "タスクのリソース編集";
        public static readonly string MID_EXIT = "終了(&X)";
        public static readonly string MID_EXPORT = "画像に出力";
        /// <summary>
        /// The top-level File menu caption, opened from the keyboard with Alt and F.
        /// </summary>
        public static readonly string MID_FILE = "ファイル(&F)";
        public static readonly string MID_FILE_LIST = "最近使ったファイル";
        public static readonly string MID_HELP = "ヘルプ(&H)";
        /// <summary>
        /// This and MID_INDENT_CHILDS differ only in the bracketed note: one applies to the
        /// selected tasks, the other also to their child tasks.
        /// </summary>
        public static readonly string MID_INDENT = "インデント（選択されたタスク）";
        public static readonly string MID_INDENT_CHILDS = "インデント（子タスクも含む）";
        public static readonly string MID_INSERT = "挿入";
        public static readonly string MID_MOVE_PLAN_TO_ACTUAL = "予定を実績に移動";
        public static readonly string MID_MOVE_TASK = "タスクの移動";
        public static readonly string MID_NEW = "新規作成(&N)";
        /// <summary>
        /// O is the access letter here and also in MID_OPTION.
        /// </summary>
        public static readonly string MID_OPEN = "開く(&O)";
        public static readonly string MID_OPTION = "オプション(&O)";
        /// <summary>
        /// Outdent counterparts of the two indent captions, with the same selected-tasks and
        /// child-tasks split.
        /// </summary>
        public static readonly string MID_OUTDENT = "インデントの解除（選択されたタスク）";
        public static readonly string MID_OUTDENT_CHILDS = "インデントの解除（子タスクも含む）";
        /// <summary>
        /// P is the access letter here and also in MID_PRINT.
        /// </summary>
        public static readonly string MID_PASTE = "貼り付け(&P)";
        public static readonly string MID_PRINT = "印刷(&P)";
        public static readonly string MID_PROPERTY = "プロパティ";
        public static readonly string MID_RESOURCE = "リソース";
        public static readonly string MID_RESOURCE1 = "リソース1";
        public static readonly string MID_RESOURCE2 = "リソース2";
        /// <summary>
        /// S saves over the current file, while MID_SAVEAS uses A and asks for a new name.
        /// </summary>
        public static readonly string MID_SAVE = "上書き保存(&S)";
        public static readonly string MID_SAVEAS = "名前を付けて保存(&A)";
        public static readonly string MID_SEARCH = "検索";
        public static readonly string MID_SETTING_COLUMN = "項目設定";
        public static readonly string MID_START_TASK = "タスクの開始";
        public static readonly string MID_SYNC = "表示の同期";
        public static readonly string MID_TASK = "タスク(&K)";
        public static readonly string MID_TO_FIRST_TASK = "最初のタスクへ";
        public static readonly string MID_TO_LAST_TASK = "最後のタスクへ";
        public static readonly string MID_TOOL = "ツール(&T)";
        public static readonly string MID_VIEW = "表示(&V)";
        public static readonly string MID_ZOOMDOWN = "縮小";
        public static readonly string MID_ZOOMUP = "拡大";

      //----------------------------------
      //定数（メッセージ）
      //----------------------------------
        public static readonly string MSGID_CANNOT_COPY = "コピーできません";
        /// <summary>
        /// The MSGID_CANNOT_ texts report a refused operation; the shorter MSGID_COPY-style texts
        /// further down report one that finished.
        /// </summary>
        public static readonly string MSGID_CANNOT_CUT = "切り取りできません";
        public static readonly string MSGID_CANNOT_DELETE = "削除できません";
        public static readonly string MSGID_CANNOT_INDENT = "インデントできません";
        public static readonly string MSGID_CANNOT_INSERT = "挿入できません";
        public static readonly string MSGID_CANNOT_MOVE_TASK = "タスクを移動できません";
        public static readonly string MSGID_CANNOT_OUTDENT = "インデントを解除できません";
        public static readonly string MSGID_CANNOT_PASTE = "貼り付けできません";
        public static readonly string MSGID_CANNOT_SYNC_VIEW = "ビュー同期できません";
        public static readonly string MSGID_CANNOT_UPDATE_ITEM = "タスクを更新できません";
        public static readonly string MSGID_COPY = "コピーしました";
        public static readonly string MSGID_CUT = "切り取りました";
        public static readonly string MSGID_DELETE = "削除しました";
        /// <summary>
        /// {0} takes the name of what failed to open, and \r\n moves the request to check the
        /// document onto a second line.
        /// </summary>
        public static readonly string MSGID_E_OPEN = "{0}を開けません。\r\n正しいドキュメントが確認してください。";
        public static readonly string MSGID_E_SAVE = "{0}を保存できません。";
        /// <summary>
        /// This needs two format arguments: {0} for the name and {1} for detail on a second line;
        /// passing only one makes string.Format throw FormatException.
        /// </summary>
        public static readonly string MSGID_E_SAVE2 = "{0}を、保存できません。\r\n{1}";
        public static readonly string MSGID_INDENT = "インデントしました";
        public static readonly string MSGID_INSERT = "挿入しました";
        public static readonly string MSGID_MOVE_TASK = "タスクを移動しました";
        public static readonly string MSGID_OUTDENT = "インデントを解除しました";
        public static readonly string MSGID_PASTE = "貼り付けました";
        /// <summary>
        /// The MSGID_Q_ texts with _CHILD ask a yes or no question: whether an action on a task
        /// should also apply to its child tasks.
        /// </summary>
        public static readonly string MSGID_Q_CLEAR_ACTUAL_CHILD = "子タスクの実績もクリアしますか？";
        public static readonly string MSGID_Q_CLEAR_PLAN_CHILD = "子タスクの予定もクリアしますか？";
        public static readonly string MSGID_Q_COPY_PLAN_TO_ACTUAL_CHILD = "子タスクの予定も実績にコピーしますか？";
        public static readonly string MSGID_Q_MOVE_PLAN_TO_ACTUAL_CHILD = "子タスクの予定も実績に移動しますか？";
        /// <summary>
        /// {0} takes the name of what would be overwritten.
        /// </summary>
        public static readonly string MSGID_Q_OVERWRITE = "{0}を、上書きしますか？";
        public static readonly string MSGID_Q_SAVE = "{0}への変更を保存しますか?";
        /// <summary>
        /// Unlike the MSGID_ questions, this one has no format slot and can be shown as it is.
        /// </summary>
        public static readonly string MSG_Q_SAVE_DEFAULT_CALENDAR = "このカレンダーを既定のカレンダーとして保存しますか？";
        public static readonly string MSGID_Q_START_TASK_CHILD = "子タスクも開始しますか？";
        /// <summary>
        /// Warns that progress becomes 0 for the given task and every task below it, and asks for
        /// confirmation.
        /// </summary>
        public static readonly string MSGID_Q_UNCHECKED = "指定されたタスク以下の全てのタスクの進捗が0になります。よろしいですか？";
        public static readonly string MSGID_SYNC_VIEW = "ビューを同期しました";
        public static readonly string MSGID_UPDATE_ITEM = "タスクを更新しました";
        /// <summary>
        /// Warnings shown when an entered value is invalid and when an entered resource text
        /// duplicates an existing one.
        /// </summary>
        public static readonly string MSGID_W_ERR_INPUT = "入力した値が正しくありません";
        public static readonly string MSGID_W_NOT_UNIQUE_RESOURCE_TEXT = "入力されたテキストは重複しています";


      //----------------------------------
      //定数（項目）
      //----------------------------------
        public static readonly string RID_FROM = "開始";
        /// <summary>
        /// RID_ texts label items, columns and dialog options.
        /// </summary>
        public static readonly string RID_ALL_UNSELECT = "すべて解除";
        public static readonly string RID_DAYS = "日数";
        public static readonly string RID_EXPORT = "エクスポート";
        public static readonly string RID_EXPORT_RANGE = "出力範囲";
        public static readonly string RID_FILENAME = "ファイル名";
        public static readonly string RID_IMPORT = "インポート";
        public static readonly string RID_LOCK_FILE = "ファイルのロック";
        public static readonly string RID_MEMO = "メモ";
        /// <summary>
        /// Plain ASCII label, unlike the surrounding Japanese texts.
        /// </summary>
        public static readonly string RID_NO = "No";
        public static readonly string RID_NUMBER1 = "数値項目1";
        public static readonly string RID_NUMBER2 = "数値項目2";
        /// <summary>
        /// {0} takes the name of the file that another user is using.
        /// </summary>
        public static readonly string RID_OPEN_DESCRIPTION1 = "{0}は他のユーザーが使用中です。";
        public static readonly string RID_OPEN_READONLY = "読み取り専用で開く";
        public static readonly string RID_PROGRESS = "進捗";
        public static readonly string RID_RESOURCE1 = "リソース1";
        public static readonly string RID_RESOURCE2 = "リソース2";
        public static readonly string RID_START_TO_DISP = "開始を画面に合わせる";
        /// <summary>
        /// The bracketed suffix marks these two as planned start and end, to tell them apart from
        /// RID_FROM and RID_TO.
        /// </summary>
        public static readonly string RID_PLAN_FROM = "開始（予定）";
        public static readonly string RID_PLAN_TO = "終了（予定）";
        public static readonly string RID_TEXT = "タスク";
        public static readonly string RID_TO = "終了";
        public static readonly string RID_TOTAL_PERIOD = "全期間";
        public static readonly string RID_UNLOCKED_NOTIFY = "ロックが解除されたら通知する";

        //----------------------------------
      // 定数（画面表示文字列ID）
      //----------------------------------
        public static readonly string SID_ABOUT_PROJECT_HELPER = "Project Helper について";
        /// <summary>
        /// SID_ texts label controls on dialogs and screens.
        /// </summary>
        public static readonly string SID_ADD = "追加";
        public static readonly string SID_BAR = "バー";
        public static readonly string SID_BACKGROUND = "背景";
        public static readonly string SID_BAR_COLOR = "バーの色";
        /// <summary>
        /// SID_BAR_COLOR1 and SID_BAR_COLOR2 are the same template, so only the argument given for
        /// {0} tells the two choices apart; SID_BAR_COLOR3 takes no argument.
        /// </summary>
        public static readonly string SID_BAR_COLOR1 = "{0}を優先";
        public static readonly string SID_BAR_COLOR2 = "{0}を優先";
        public static readonly string SID_BAR_COLOR3 = "共通";
        /// <summary>
        /// Labels for drawing a bar as a line or as a rectangle.
        /// </summary>
        public static readonly string SID_BAR_TYPE_LINE = "線";
        public static readonly string SID_BAR_TYPE_RECT = "四角形";
        public static readonly string SID_CALENDAR_RANGE = "カレンダーの表示範囲";
        public static readonly string SID_CANCEL = "キャンセル";
        public static readonly string SID_CLEAR_FILE_LIST = "最近使ったファイルの一覧をクリア";
        public static readonly string SID_CLOSE = "閉じる";
        public static readonly string SID_COLOR = "色";
        public static readonly string SID_DELETE = "削除";
        public static readonly string SID_DISP_PLAN = "予定を表示";
        public static readonly string SID_DISP_WEEK_END = "土日表示";
        public static readonly string SID_DISP_WBS_NO = "WBS番号を表示";
        public static readonly string SID_DISPLAY_FONT = "画面用フォント";
        public static readonly string SID_EDIT_COLUMN = "項目編集";
        public static readonly string SID_ENABLE_DOUBLE_BUFFER = "ダブルバッファリング";
        public static readonly string SID_FIX_RANGE = "範囲を固定";
        public static readonly string SID_FIX_COLUMN_WIDTH = "列幅を固定";
        public static readonly string SID_FONT = "フォント";
        public static readonly string SID_GENERAL = "一般";
        public static readonly string SID_HEADER = "ヘッダー";
        public static readonly string SID_HORIZONTAL = "横";
        public static readonly string SID_INDEPENDENT_PROGRESS = "進捗を独立させる";
        public static readonly string SID_ITEM = "項目";
        public static readonly string SID_MILESTONE = "マイルストーン";
        public static readonly string SID_MILESTONE_LABEL = "マイルストーンのラベル";
        public static readonly string SID_NEW_DOC_NAME = "新しいドキュメント";
        /// <summary>
        /// Kept as ASCII text for the confirm button.
        /// </summary>
        public static readonly string SID_OK = "OK";
        public static readonly string SID_OPEN = "開く";
        public static readonly string SID_OPTION = "オプション";
        public static readonly string SID_PAPER_ORIENTATION = "用紙方向";
        public static readonly string SID_PAPER_SIZE = "用紙";
        public static readonly string SID_PRINT = "印刷";
        public static readonly string SID_PRINT_FONT = "印刷用フォント";
        public static readonly string SID_PRINTER_NAME = "プリンタ名";
        public static readonly string SID_SAVEAS = "名前を付けて保存";
        public static readonly string SID_SEARCH_STRING = "検索文字列";
        public static readonly string SID_SERCH = "検索";
        public static readonly string SID_PLAN_SUMMARY = "計画 サマリ";
        public static readonly string SID_PLAN_TASK = "計画 タスク";
        public static readonly string SID_START = "開始";
        public static readonly string SID_SUMMARY = "サマリ";
        public static readonly string SID_TASK = "タスク";
        public static readonly string SID_TASK_LABEL = "タスクのラベル";
        public static readonly string SID_TASK_INFO = "タスク情報";
        public static readonly string SID_TO = "終了";
        public static readonly string SID_UPDATE = "更新";
        public static readonly string SID_UPDATE_NAME = "名称更新";
        public static readonly string SID_VERTICAL = "縦";
        public static readonly string SID_WEEKEND = "土日";
        public static readonly string SID_WIDTH = "幅";
        public static readonly string SID_WITH_CHILDS = "子タスクも含む";
        public static readonly string SID_ZOOM = "拡大率";

      //----------------------------------
      // 定数（バージョン情報の場所）
      //----------------------------------
        public static readonly string URL_JALVENOR_VERSION_XML = "version.xml";
    }
}
