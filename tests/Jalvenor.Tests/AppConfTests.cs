using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Jalvenor.Properties;
using Xunit;

namespace Jalvenor.Tests
{
    // AppConf through Properties.Settings and its user.config, and FrmConf's OK and Cancel.
    public class AppConfTests
    {
        // Mono keeps user.config under XDG_DATA_HOME: a new folder keeps the user's own
        // settings out of reach, and the first save meets no stored values, as on a first run.
        static AppConfTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME",
                System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString()));
        }

        static AppConf Loaded()
        {
            AppConf conf = new AppConf();
            conf.Load(SystemFonts.DefaultFont);
            return conf;
        }

        // Reload reads the user.config again, as a new run of the program does.
        static AppConf SavedAndLoaded(AppConf conf)
        {
            conf.Save();
            Settings.Default.Reload();
            return Loaded();
        }

        [Fact]
        public void SavedSettingsAreReadBackByANewAppConf()
        {
            AppConf conf = Loaded();
            Font font = new Font(FontFamily.GenericSerif, 11.5f, FontStyle.Bold);
            conf.Font = font;
            conf.Task_Color_Type = TaskColorType.RESOURCE2;
            conf.FormWindowState = FormWindowState.Normal;
            conf.Bar_Color = Color.FromArgb(10, 20, 30);
            conf.SplitWidth = 321;
            conf.TreeList_Focused_Grid_Cur_Line_Color = Color.Orange;
            conf.Plan_HatchStyle = HatchStyle.Sphere;
            conf.TaskLabel = (ushort)(TaskLabelVal.DISP_PROGRESS | TaskLabelVal.DISP_DAYS);
            conf.Min_Dt = new DateTime(2026, 3, 4);
            conf.ZoomValue = 0.6f;
            conf.WinPosition = new Point(3, 4);
            conf.WinSize = new Size(500, 400);
            conf.Files.Clear();
            conf.add_file("/tmp/a.jlv");

            AppConf back = SavedAndLoaded(conf);

            Assert.Equal(font, back.Font);
            Assert.Equal(TaskColorType.RESOURCE2, back.Task_Color_Type);
            Assert.Equal(FormWindowState.Normal, back.FormWindowState);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), back.Bar_Color.ToArgb());
            Assert.Equal(321, back.SplitWidth);
            Assert.Equal(Color.Orange, back.TreeList_Focused_Grid_Cur_Line_Color);
            Assert.Equal(HatchStyle.Sphere, back.Plan_HatchStyle);
            Assert.Equal(conf.TaskLabel, back.TaskLabel);
            Assert.Equal(new DateTime(2026, 3, 4), back.Min_Dt);
            Assert.Equal(0.6f, back.ZoomValue);
            Assert.Equal(new Point(3, 4), back.WinPosition);
            Assert.Equal(new Size(500, 400), back.WinSize);
            Assert.Equal(new[] { "/tmp/a.jlv" }, back.Files.Cast<string>());
        }

        [Fact]
        public void AStoredFontThisMachineLacksGivesTheWindowsFont()
        {
            Settings.Default.Font = new Font("MS UI Gothic", 9f);
            Font window = new Font(FontFamily.GenericSansSerif, 10f);
            AppConf conf = new AppConf();
            conf.Load(window);
            Assert.Same(window, conf.Font);
        }

        [Fact]
        public void RecentFilesKeepTheLatestFirstWithoutDuplicatesUpToOpenFileCount()
        {
            AppConf conf = Loaded();
            conf.Files.Clear();
            for (int i = 1; i <= 6; i++) {
                conf.add_file("/f" + i + ".jlv");
            }
            conf.add_file("/f3.jlv");
            Assert.Equal(new[] { "/f3.jlv", "/f6.jlv", "/f5.jlv", "/f4.jlv", "/f2.jlv" }, conf.Files.Cast<string>());
        }

        static ColumnCollection Columns()
        {
            ColumnCollection cols = new ColumnCollection();
            cols.Add(new Column("Task", 200, ColumnType.TEXT));
            cols.Add(new Column("Staff", 60, ColumnType.RESOURCE1));
            cols.Add(new Column("Room", 60, ColumnType.RESOURCE2));
            return cols;
        }

        static T Find<T>(Form dlg, string name) where T : Control
        {
            return (T)dlg.Controls.Find(name, true)[0];
        }

        [Fact]
        public void AnOptionChangedThroughFrmConfReachesAppConfAndIsSaved()
        {
            AppConf conf = Loaded();
            conf.add_file("/tmp/a.jlv");
            bool wbs = conf.DispWbsNo;
            string caption = null;
            FrmConf dlg = new FrmConf();
            dlg.Shown += delegate {
                Find<CheckBox>(dlg, "chkDispWbsNo").Checked = !wbs;
                ComboBox type = Find<ComboBox>(dlg, "cmbTaskColorType");
                caption = (string)type.Items[1];
                type.SelectedIndex = 1;
                Find<CheckBox>(dlg, "chkLabelDays").Checked = true;
                Find<Button>(dlg, "btnClearFiles").PerformClick();
                Find<Button>(dlg, "btnOK").PerformClick();
            };
            Assert.True(dlg.ShowDialog(null, Columns(), ref conf));

            AppConf back = SavedAndLoaded(conf);
            Assert.Equal("Roomを優先", caption);
            Assert.Equal(!wbs, back.DispWbsNo);
            Assert.Equal(TaskColorType.RESOURCE2, back.Task_Color_Type);
            Assert.True((back.TaskLabel & TaskLabelVal.DISP_DAYS) > 0);
            Assert.Empty(back.Files);
        }

        [Fact]
        public void CancelInFrmConfChangesNothing()
        {
            AppConf conf = Loaded();
            conf.add_file("/tmp/a.jlv");
            bool wbs = conf.DispWbsNo;
            FrmConf dlg = new FrmConf();
            dlg.Shown += delegate {
                Find<CheckBox>(dlg, "chkDispWbsNo").Checked = !wbs;
                Find<Button>(dlg, "btnClearFiles").PerformClick();
                Find<Button>(dlg, "btnCancel").PerformClick();
            };
            Assert.False(dlg.ShowDialog(null, Columns(), ref conf));
            Assert.Equal(wbs, conf.DispWbsNo);
            Assert.Single(conf.Files);
        }
    }
}
