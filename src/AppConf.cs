/*
 * Holds one property per user setting, filled from Settings.Default by Load and written back by
 * Save, which then persists them. Load must run before anything reads the properties or calls
 * add_file, because Files and both fonts stay null until it does. Task_Color_Type and
 * FormWindowState travel through the settings as their member names and are parsed back; every
 * other value keeps its own type. Some setting names differ from the property names (Bar_color,
 * TreeList_Grid_Cur_Line_Color, Split_Width), so Load and Save have to pair them the same way.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Jalvenor.Properties;

namespace Jalvenor
{
    /// <summary>
    /// The program's settings between runs. Load copies them from Properties.Settings, Save writes
    /// them back; the properties in between are plain values that the views and dialogs read and
    /// FrmConf changes.
    /// </summary>
    internal class AppConf
    {
        /// <summary>Extension of the document files the Open and Save dialogs filter on.</summary>
        public const string FILE_EXT = "jlv";

        /// <summary>
        /// Upper bound on the length of Files, enforced by add_file. Load reads it from
        /// OpenFileCount, Save does not write it back, and nothing here changes it.
        /// </summary>
        private int m_open_file_count;

        public Font Font { get; set; }
        public Font PrintFont { get; set; }
        public bool Disp_Plan { get; set; }
        /// <summary>
        /// FrmConf maps this to a combo box index and back, so the order of TaskColorType's members
        /// must match the order of that box's items.
        /// </summary>
        public TaskColorType Task_Color_Type { get; set; }
        public TaskColorType Plan_Color_Type { get; set; }
        public HatchStyle Task_HatchStyle { get; set; }
        public HatchStyle Plan_HatchStyle { get; set; }
        public TaskLayout TaskLayout { get; set; }
        public bool Period_Fixed { get; set; }
        /// <summary>
        /// FrmConf stores Min_Dt and Max_Dt with the time of day removed.
        /// </summary>
        public DateTime Min_Dt { get; set; }
        public DateTime Max_Dt { get; set; }
        public Color Summary_Line_Color { get; set; }
        public Color Plan_Summary_Line_Color { get; set; }
        public Color Bar_Color { get; set; }
        public Color Plan_Bar_Color { get; set; }
        public bool Disp_Holiday { get; set; }
        public Color WeekEnd_Color { get; set; }
        public Color Back_Color { get; set; }
        public bool DispBarRecLine { get; set; }
        public DashStyle BarRecLineType { get; set; }
        public Color BarRecLineColor { get; set; }
        public DashStyle Summary_Line_Style { get; set; }
        public DashStyle Plan_Summary_Line_Style { get; set; }
        public BarType Actual_Bar_Type { get; set; }
        public DashStyle Actual_Bar_Style { get; set; }
        public int Actual_Bar_Width { get; set; }
        /// <summary>TaskLabelVal flags.</summary>
        public ushort TaskLabel { get; set; }
        /// <summary>
        /// Uses the same flag scheme as TaskLabel; FrmConf sets only DISP_TEXT and DISP_TO here.
        /// </summary>
        public ushort MilestoneLabel { get; set; }
        public bool PrintHolidayLine { get; set; }
        public Color TreeList_Grid_Line_Color { get; set; }
        public Color TreeList_Focused_Grid_Cur_Line_Color { get; set; }
        public Color TreeList_NoFocused_Grid_Cur_Line_Color { get; set; }
        public Color TreeList_Focused_Grid_Selected_Color { get; set; }
        public Color TreeList_NoFocused_Grid_Selected_Color { get; set; }
        public Color TreeList_Header_Color { get; set; }
        public bool List_Column_Width_Fixed { get; set; }
        public bool DispWbsNo { get; set; }
        /// <summary>"PNG", "WMF" or "BMP".</summary>
        public string ExpImageExt { get; set; }
        /// <summary>Recent files, the most recent first.</summary>
        public StringCollection Files { get; set; }
        public string OpenFileDir { get; set; }
        public Point WinPosition { get; set; }
        public Size WinSize { get; set; }
        public FormWindowState FormWindowState { get; set; }
        public int SplitWidth { get; set; }
        /// <summary>
        /// Export multiplies the item width by this to get a day column's pixel width; e.g. width
        /// 20 at zoom 1.5 gives 30.
        /// </summary>
        public float ZoomValue { get; set; }

        /// <summary>
        /// defaultFont (the window's) stands in for a stored font this machine does not have.
        /// </summary>
        public void Load(Font defaultFont)
        {
            Settings s = Settings.Default;
            // When the stored family came back under another name, installed() puts the window's
            // font in its place.
            Font = installed(s.Font, defaultFont);
            PrintFont = installed(s.PrintFont, defaultFont);
            Disp_Plan = s.Disp_Plan;
            // If the stored string matches no member name and is not a number, Enum.Parse throws
            // ArgumentException, and the properties after this line stay unset.
            Task_Color_Type = (TaskColorType)Enum.Parse(typeof(TaskColorType), s.Task_Color_Type);
            Plan_Color_Type = s.Plan_Color_Type;
            Task_HatchStyle = s.Task_HatchStyle;
            Plan_HatchStyle = s.Plan_HatchStyle;
            TaskLayout = s.TaskLayout;
            Period_Fixed = s.Period_Fixed;
            Min_Dt = s.Min_Dt;
            Max_Dt = s.Max_Dt;
            Summary_Line_Color = s.Summary_Line_Color;
            Plan_Summary_Line_Color = s.Plan_Summary_Line_Color;
            Bar_Color = s.Bar_color;
            Plan_Bar_Color = s.Plan_Bar_Color;
            Disp_Holiday = s.Disp_Holiday;
            WeekEnd_Color = s.WeekEnd_Color;
            Back_Color = s.Back_Color;
            DispBarRecLine = s.DispBarRecLine;
            BarRecLineType = s.BarRecLineType;
            BarRecLineColor = s.BarRecLineColor;
            Summary_Line_Style = s.Summary_Line_Style;
            Plan_Summary_Line_Style = s.Plan_Summary_Line_Style;
            Actual_Bar_Type = s.Actual_Bar_Type;
            Actual_Bar_Style = s.Actual_Bar_Style;
            Actual_Bar_Width = s.Actual_Bar_Width;
            TaskLabel = s.TaskLabel;
            MilestoneLabel = s.MilestoneLabel;
            PrintHolidayLine = s.PrintHolidayLine;
            TreeList_Grid_Line_Color = s.TreeList_Grid_Line_Color;
            // The focused current-line colour lives under the setting named without "Focused".
            TreeList_Focused_Grid_Cur_Line_Color = s.TreeList_Grid_Cur_Line_Color;
            TreeList_NoFocused_Grid_Cur_Line_Color = s.TreeList_NoFocused_Grid_Cur_Line_Color;
            TreeList_Focused_Grid_Selected_Color = s.TreeList_Focused_Grid_Selected_Color;
            TreeList_NoFocused_Grid_Selected_Color = s.TreeList_NoFocused_Grid_Selected_Color;
            TreeList_Header_Color = s.TreeList_Header_Color;
            List_Column_Width_Fixed = s.List_Column_Width_Fixed;
            DispWbsNo = s.DispWbsNo;
            ExpImageExt = s.ExpImageExt;
            // add_file and FrmConf change this collection in place rather than replacing it.
            Files = s.Files;
            m_open_file_count = s.OpenFileCount;
            OpenFileDir = s.OpenFileDir;
            WinPosition = s.WinPosition;
            WinSize = s.WinSize;
            FormWindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), s.FormWindowState);
            SplitWidth = s.Split_Width;
            ZoomValue = s.ZoomValue;
        }

        public void Save()
        {
            Settings s = Settings.Default;
            s.Font = Font;
            s.PrintFont = PrintFont;
            s.Disp_Plan = Disp_Plan;
            // ToString gives the member name, which is the form Load's Enum.Parse reads back.
            s.Task_Color_Type = Task_Color_Type.ToString();
            s.Plan_Color_Type = Plan_Color_Type;
            s.Task_HatchStyle = Task_HatchStyle;
            s.Plan_HatchStyle = Plan_HatchStyle;
            s.TaskLayout = TaskLayout;
            s.Period_Fixed = Period_Fixed;
            s.Min_Dt = Min_Dt;
            s.Max_Dt = Max_Dt;
            s.Summary_Line_Color = Summary_Line_Color;
            s.Plan_Summary_Line_Color = Plan_Summary_Line_Color;
            s.Bar_color = Bar_Color;
            s.Plan_Bar_Color = Plan_Bar_Color;
            s.Disp_Holiday = Disp_Holiday;
            s.WeekEnd_Color = WeekEnd_Color;
            s.Back_Color = Back_Color;
            s.DispBarRecLine = DispBarRecLine;
            s.BarRecLineType = BarRecLineType;
            s.BarRecLineColor = BarRecLineColor;
            s.Summary_Line_Style = Summary_Line_Style;
            s.Plan_Summary_Line_Style = Plan_Summary_Line_Style;
            s.Actual_Bar_Type = Actual_Bar_Type;
            s.Actual_Bar_Style = Actual_Bar_Style;
            s.Actual_Bar_Width = Actual_Bar_Width;
            s.TaskLabel = TaskLabel;
            s.MilestoneLabel = MilestoneLabel;
            s.PrintHolidayLine = PrintHolidayLine;
            s.TreeList_Grid_Line_Color = TreeList_Grid_Line_Color;
            s.TreeList_Grid_Cur_Line_Color = TreeList_Focused_Grid_Cur_Line_Color;
            s.TreeList_NoFocused_Grid_Cur_Line_Color = TreeList_NoFocused_Grid_Cur_Line_Color;
            s.TreeList_Focused_Grid_Selected_Color = TreeList_Focused_Grid_Selected_Color;
            s.TreeList_NoFocused_Grid_Selected_Color = TreeList_NoFocused_Grid_Selected_Color;
            s.TreeList_Header_Color = TreeList_Header_Color;
            s.List_Column_Width_Fixed = List_Column_Width_Fixed;
            s.DispWbsNo = DispWbsNo;
            s.ExpImageExt = ExpImageExt;
            // Assigned even when it is the same collection: Mono writes a setting only once it
            // has been set, so changes made inside the list would otherwise be lost.
            s.Files = Files;
            s.OpenFileDir = OpenFileDir;
            s.WinPosition = WinPosition;
            s.WinSize = WinSize;
            s.FormWindowState = FormWindowState.ToString();
            s.Split_Width = SplitWidth;
            s.ZoomValue = ZoomValue;
            // Each assignment above changes only in-memory values; nothing reaches the user's
            // settings store until this call.
            s.Save();
        }

        /// <summary>
        /// Puts filename first in the recent files, dropping an older entry of it and the
        /// entries past OpenFileCount.
        /// </summary>
        public void add_file(string filename)
        {
            // StringCollection.Remove drops the first entry equal to filename, compared ordinally
            // with case included, and does nothing if the name is absent. A path that differs only
            // in case therefore stays as a separate entry.
            Files.Remove(filename);
            Files.Insert(0, filename);
            // With a count of 4 and files e,c,a,b, adding d gives d,e,c,a,b and the loop drops b.
            // Adding a instead first removes it, giving a,e,c,b, and nothing is dropped. A count
            // of 0 leaves the list empty.
            while (Files.Count > m_open_file_count)
            {
                Files.RemoveAt(Files.Count - 1);
            }
        }

        /// <summary>
        /// A font whose family is missing comes back under another name than the one asked for.
        /// </summary>
        private static Font installed(Font font, Font defaultFont)
        {
            // Returns one of its two arguments unchanged. A name that differs in any way, case
            // included, selects defaultFont.
            return font.Name == font.OriginalFontName ? font : defaultFont;
        }
    }
}
