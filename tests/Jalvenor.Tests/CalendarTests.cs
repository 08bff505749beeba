using System;
using System.IO;
using System.Windows.Forms;
using Jalvenor.Cmn;
using Xunit;

namespace Jalvenor.Tests
{
    // The holiday calendar: .cal files through stubs/winapi.c, and the Calendar dialog.
    public class CalendarTests
    {
        static string TempCal()
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".cal");
        }

        static MyCalender Sample()
        {
            MyCalender cal = new MyCalender();
            cal.init(2026, 2027);
            cal.addHoliday(new DateTime(2026, 5, 4));
            cal.resetHoliday(2027, 1, new int[] { 1, 2, 3 });
            return cal;
        }

        [Fact]
        public void SavedCalendarLoadsBackWithTheSameHolidays()
        {
            MyCalender cal = Sample();
            string file = TempCal();
            Assert.True(cal.save(file));
            MyCalender back = new MyCalender();
            Assert.True(back.load(file));
            DateTime[] imported;
            Assert.True(MyCalender.load(file, out imported));
            File.Delete(file);

            Assert.Equal(cal.Holidays, back.Holidays);
            Assert.Equal(cal.Holidays, imported);
            Assert.Equal(20, back.NormalDays(new DateTime(2026, 5, 1), new DateTime(2026, 5, 31)));
            Assert.Equal(cal.NormalDays(new DateTime(2026, 1, 1), new DateTime(2027, 12, 31)),
                back.NormalDays(new DateTime(2026, 1, 1), new DateTime(2027, 12, 31)));
            Assert.False(new MyCalender().load(file));
        }

        [Fact]
        public void DefaultCalendarIsMadeThenKeptInTheUsersFolder()
        {
            // Mono's ApplicationData is $XDG_CONFIG_HOME: a temp folder keeps the user's own file out of it.
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            try
            {
                MyCalender cal = new MyCalender();
                Assert.True(cal.load_default());
                Assert.True(File.Exists(Path.Combine(home, "Jalvenor", "Jalvenor.cal")));
                Assert.True(cal.Contains(DateTime.Now.Year + 2));
                DateTime day = new DateTime(DateTime.Now.Year + 1, 3, 2);
                while (cal.IsHoliday(day))
                {
                    day = day.AddDays(1);
                }
                cal.addHoliday(day);
                Assert.True(cal.save_default());

                MyCalender back = new MyCalender();
                Assert.True(back.load_default());
                Assert.True(back.IsHoliday(day));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                Directory.Delete(home, true);
            }
        }

        static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T t = c as T;
                if (t != null && match(t))
                {
                    return t;
                }
            }
            return null;
        }

        [Fact]
        public void DialogKeepsAndExportsTheDaysPickedInTheView()
        {
            MyCalender cal = Sample();
            string file = TempCal();
            DateTime picked = new DateTime(2026, 6, 3);
            DialogResult result;
            using (FrmCalendar dlg = new FrmCalendar())
            using (Timer timer = new Timer())
            {
                CalendarView view = Find<CalendarView>(dlg, v => true);
                bool started = false, exported = false;
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    Form save = null;
                    foreach (Form f in Application.OpenForms)
                    {
                        save = f != dlg ? f : save;
                    }
                    if (save != null)
                    {
                        // Mono's Save As dialog: its editable combo box is the file name.
                        Find<ComboBox>(save, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        save.AcceptButton.PerformClick();
                    }
                    else if (!started)
                    {
                        started = true;
                        view.SelectedDateTimes.Add(picked);
                        // Invoked, not clicked here: this timer does not tick again inside its own handler.
                        dlg.BeginInvoke((MethodInvoker)delegate
                        {
                            Find<Button>(dlg, b => b.Text == Properties.Resources.RID_EXPORT).PerformClick();
                            exported = true;
                        });
                    }
                    else if (exported)
                    {
                        timer.Stop();
                        dlg.AcceptButton.PerformClick();
                    }
                };
                timer.Start();
                result = dlg.ShowDialog(null, ref cal);
            }
            Assert.Equal(DialogResult.OK, result);
            Assert.True(cal.IsHoliday(picked));
            Assert.True(cal.IsHoliday(new DateTime(2026, 5, 4)));

            MyCalender export = new MyCalender();
            Assert.True(export.load(file));
            File.Delete(file);
            Assert.Equal(cal.Holidays, export.Holidays);
        }

        class KeyView : CalendarView
        {
            public void Key(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }
        }

        [Fact]
        public void ArrowMovesTheDayAndSpacePicksIt()
        {
            // Shift is up on the test's X display, so the arrow is the view's own (GetKeyState).
            using (KeyView view = new KeyView())
            {
                Message right = Message.Create(view.Handle, 0x0100, (IntPtr)0x27, IntPtr.Zero);
                Assert.True(view.PreProcessMessage(ref right));
                view.Key(Keys.Space);
                Assert.Equal(new[] { DateTime.Today.AddDays(1) }, view.SelectedDateTimes);
            }
        }
    }
}
