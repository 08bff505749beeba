namespace Jalvenor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MS UI Gothic, 9pt")]
        public global::System.Drawing.Font Font {
            get {
                return ((global::System.Drawing.Font)(this["Font"]));
            }
            set {
                this["Font"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MS UI Gothic, 9pt")]
        public global::System.Drawing.Font PrintFont {
            get {
                return ((global::System.Drawing.Font)(this["PrintFont"]));
            }
            set {
                this["PrintFont"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Disp_Snapshot {
            get {
                return ((bool)(this["Disp_Snapshot"]));
            }
            set {
                this["Disp_Snapshot"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Period_Fixed {
            get {
                return ((bool)(this["Period_Fixed"]));
            }
            set {
                this["Period_Fixed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2099-12-31")]
        public global::System.DateTime Max_Dt {
            get {
                return ((global::System.DateTime)(this["Max_Dt"]));
            }
            set {
                this["Max_Dt"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1970-01-01")]
        public global::System.DateTime Min_Dt {
            get {
                return ((global::System.DateTime)(this["Min_Dt"]));
            }
            set {
                this["Min_Dt"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color Summary_Line_Color {
            get {
                return ((global::System.Drawing.Color)(this["Summary_Line_Color"]));
            }
            set {
                this["Summary_Line_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color Snapshot_Summary_Line_Color {
            get {
                return ((global::System.Drawing.Color)(this["Snapshot_Summary_Line_Color"]));
            }
            set {
                this["Snapshot_Summary_Line_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color Bar_color {
            get {
                return ((global::System.Drawing.Color)(this["Bar_color"]));
            }
            set {
                this["Bar_color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color Snapshot_Bar_Color {
            get {
                return ((global::System.Drawing.Color)(this["Snapshot_Bar_Color"]));
            }
            set {
                this["Snapshot_Bar_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightPink")]
        public global::System.Drawing.Color WeekEnd_Color {
            get {
                return ((global::System.Drawing.Color)(this["WeekEnd_Color"]));
            }
            set {
                this["WeekEnd_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WhiteSmoke")]
        public global::System.Drawing.Color Back_Color {
            get {
                return ((global::System.Drawing.Color)(this["Back_Color"]));
            }
            set {
                this["Back_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Disp_Holiday {
            get {
                return ((bool)(this["Disp_Holiday"]));
            }
            set {
                this["Disp_Holiday"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Use_Double_Buffer {
            get {
                return ((bool)(this["Use_Double_Buffer"]));
            }
            set {
                this["Use_Double_Buffer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int OpenFileCount {
            get {
                return ((int)(this["OpenFileCount"]));
            }
            set {
                this["OpenFileCount"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("C:\\Documents and Settings\\someuser.EXAMPLE-HOST\\My Documents\\project")]
        public string OpenFileDir {
            get {
                return ((string)(this["OpenFileDir"]));
            }
            set {
                this["OpenFileDir"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color TreeList_Grid_Line_Color {
            get {
                return ((global::System.Drawing.Color)(this["TreeList_Grid_Line_Color"]));
            }
            set {
                this["TreeList_Grid_Line_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::System.Drawing.Color TreeList_Grid_Cur_Line_Color {
            get {
                return ((global::System.Drawing.Color)(this["TreeList_Grid_Cur_Line_Color"]));
            }
            set {
                this["TreeList_Grid_Cur_Line_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DarkGray")]
        public global::System.Drawing.Color TreeList_NoFocused_Grid_Cur_Line_Color {
            get {
                return ((global::System.Drawing.Color)(this["TreeList_NoFocused_Grid_Cur_Line_Color"]));
            }
            set {
                this["TreeList_NoFocused_Grid_Cur_Line_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Green")]
        public global::System.Drawing.Color TreeList_Focused_Grid_Selected_Color {
            get {
                return ((global::System.Drawing.Color)(this["TreeList_Focused_Grid_Selected_Color"]));
            }
            set {
                this["TreeList_Focused_Grid_Selected_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color TreeList_NoFocused_Grid_Selected_Color {
            get {
                return ((global::System.Drawing.Color)(this["TreeList_NoFocused_Grid_Selected_Color"]));
            }
            set {
                this["TreeList_NoFocused_Grid_Selected_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("AliceBlue")]
        public global::System.Drawing.Color TreeList_Header_Color {
            get {
                return ((global::System.Drawing.Color)(this["TreeList_Header_Color"]));
            }
            set {
                this["TreeList_Header_Color"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3." +
            "org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection Files {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["Files"]));
            }
            set {
                this["Files"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RESOURCE1")]
        public string Task_Color_Type {
            get {
                return ((string)(this["Task_Color_Type"]));
            }
            set {
                this["Task_Color_Type"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Split_Width {
            get {
                return ((int)(this["Split_Width"]));
            }
            set {
                this["Split_Width"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Maximized")]
        public string FormWindowState {
            get {
                return ((string)(this["FormWindowState"]));
            }
            set {
                this["FormWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point WinPosition {
            get {
                return ((global::System.Drawing.Point)(this["WinPosition"]));
            }
            set {
                this["WinPosition"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size WinSize {
            get {
                return ((global::System.Drawing.Size)(this["WinSize"]));
            }
            set {
                this["WinSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public float ZoomValue {
            get {
                return ((float)(this["ZoomValue"]));
            }
            set {
                this["ZoomValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RESOURCE1")]
        public string Snapshot_Color_Type {
            get {
                return ((string)(this["Snapshot_Color_Type"]));
            }
            set {
                this["Snapshot_Color_Type"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Disp_Plan {
            get {
                return ((bool)(this["Disp_Plan"]));
            }
            set {
                this["Disp_Plan"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COMMON")]
        public global::Jalvenor.TaskColorType Plan_Color_Type {
            get {
                return ((global::Jalvenor.TaskColorType)(this["Plan_Color_Type"]));
            }
            set {
                this["Plan_Color_Type"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BackwardDiagonal")]
        public global::System.Drawing.Drawing2D.HatchStyle Task_HatchStyle {
            get {
                return ((global::System.Drawing.Drawing2D.HatchStyle)(this["Task_HatchStyle"]));
            }
            set {
                this["Task_HatchStyle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("DottedDiamond")]
        public global::System.Drawing.Drawing2D.HatchStyle Plan_HatchStyle {
            get {
                return ((global::System.Drawing.Drawing2D.HatchStyle)(this["Plan_HatchStyle"]));
            }
            set {
                this["Plan_HatchStyle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LAYOUT2")]
        public global::Jalvenor.TaskLayout TaskLayout {
            get {
                return ((global::Jalvenor.TaskLayout)(this["TaskLayout"]));
            }
            set {
                this["TaskLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color Plan_Summary_Line_Color {
            get {
                return ((global::System.Drawing.Color)(this["Plan_Summary_Line_Color"]));
            }
            set {
                this["Plan_Summary_Line_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color Plan_Bar_Color {
            get {
                return ((global::System.Drawing.Color)(this["Plan_Bar_Color"]));
            }
            set {
                this["Plan_Bar_Color"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DispBarRecLine {
            get {
                return ((bool)(this["DispBarRecLine"]));
            }
            set {
                this["DispBarRecLine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Dash")]
        public global::System.Drawing.Drawing2D.DashStyle BarRecLineType {
            get {
                return ((global::System.Drawing.Drawing2D.DashStyle)(this["BarRecLineType"]));
            }
            set {
                this["BarRecLineType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightGray")]
        public global::System.Drawing.Color BarRecLineColor {
            get {
                return ((global::System.Drawing.Color)(this["BarRecLineColor"]));
            }
            set {
                this["BarRecLineColor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Solid")]
        public global::System.Drawing.Drawing2D.DashStyle Summary_Line_Style {
            get {
                return ((global::System.Drawing.Drawing2D.DashStyle)(this["Summary_Line_Style"]));
            }
            set {
                this["Summary_Line_Style"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Solid")]
        public global::System.Drawing.Drawing2D.DashStyle Plan_Summary_Line_Style {
            get {
                return ((global::System.Drawing.Drawing2D.DashStyle)(this["Plan_Summary_Line_Style"]));
            }
            set {
                this["Plan_Summary_Line_Style"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LINE")]
        public global::Jalvenor.BarType Actual_Bar_Type {
            get {
                return ((global::Jalvenor.BarType)(this["Actual_Bar_Type"]));
            }
            set {
                this["Actual_Bar_Type"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Solid")]
        public global::System.Drawing.Drawing2D.DashStyle Actual_Bar_Style {
            get {
                return ((global::System.Drawing.Drawing2D.DashStyle)(this["Actual_Bar_Style"]));
            }
            set {
                this["Actual_Bar_Style"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int Actual_Bar_Width {
            get {
                return ((int)(this["Actual_Bar_Width"]));
            }
            set {
                this["Actual_Bar_Width"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public ushort TaskLabel {
            get {
                return ((ushort)(this["TaskLabel"]));
            }
            set {
                this["TaskLabel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public ushort MilestoneLabel {
            get {
                return ((ushort)(this["MilestoneLabel"]));
            }
            set {
                this["MilestoneLabel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool PrintHolidayLine {
            get {
                return ((bool)(this["PrintHolidayLine"]));
            }
            set {
                this["PrintHolidayLine"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool List_Column_Width_Fixed {
            get {
                return ((bool)(this["List_Column_Width_Fixed"]));
            }
            set {
                this["List_Column_Width_Fixed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DispWbsNo {
            get {
                return ((bool)(this["DispWbsNo"]));
            }
            set {
                this["DispWbsNo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PNG")]
        public string ExpImageExt {
            get {
                return ((string)(this["ExpImageExt"]));
            }
            set {
                this["ExpImageExt"] = value;
            }
        }
    }
}
