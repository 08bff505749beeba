/*
 * Checks that a saved calendar reads back with the same holidays, both into an instance and as a
 * plain date array. It also checks that the default calendar is made on first load and keeps added
 * holidays. A default file with a malformed month is not written over.
 */
using System;
using System.IO;
using Xunit;
using static Jalvenor.Tests.User;

namespace Jalvenor.Tests
{
    // The holiday calendar's files: .cal files through stubs/winapi.c, and the default calendar.
    public class CalendarTests
    {
        /// <summary>
        /// Covers 2026 to 2027 with one added holiday, January 2027 reset to days 1, 2 and 3, and
        /// February 2027 reset to none. The round trip therefore checks added, replaced and emptied
        /// months.
        /// </summary>
        static MyCalender Sample()
        {
            MyCalender cal = new MyCalender();
            cal.init(2026, 2027);
            cal.addHoliday(new DateTime(2026, 5, 4));
            cal.resetHoliday(2027, 1, new int[] { 1, 2, 3 });
            cal.resetHoliday(2027, 2, new int[0]);
            return cal;
        }

        [Fact]
        public void SavedCalendarLoadsBackWithTheSameHolidays()
        {
            MyCalender cal = Sample();
            string file = TempFile(".cal");
            Assert.True(cal.save(file));
            MyCalender back = new MyCalender();
            Assert.True(back.load(file));
            DateTime[] imported;
            Assert.True(MyCalender.load(file, out imported));
            File.Delete(file);

            Assert.Equal(cal.Holidays, back.Holidays);
            Assert.Equal(cal.Holidays, imported);
            // 20 is May 2026's 21 weekdays less the added holiday on Monday 4 May.
            Assert.Equal(20, back.NormalDays(new DateTime(2026, 5, 1), new DateTime(2026, 5, 31)));
            Assert.Equal(cal.NormalDays(new DateTime(2026, 1, 1), new DateTime(2027, 12, 31)),
                back.NormalDays(new DateTime(2026, 1, 1), new DateTime(2027, 12, 31)));
            // The file was deleted above, so load reports false instead of throwing.
            Assert.False(new MyCalender().load(file));
        }

        [Fact]
        public void DefaultCalendarIsMadeThenKeptInTheUsersFolder()
        {
            // Mono's ApplicationData is $XDG_CONFIG_HOME: a temp folder keeps the user's own file out of it.
            string home = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Restored in finally. AssemblyInfo turns off parallel tests, so this process-wide
            // change cannot reach a test running at the same time.
            string old = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            try
            {
                MyCalender cal = new MyCalender();
                Assert.True(cal.load_default());
                Assert.True(File.Exists(Path.Combine(home, "Jalvenor", "Jalvenor.cal")));
                // The default calendar reaches at least the year after next.
                Assert.True(cal.Contains(DateTime.Now.Year + 2));
                DateTime day = new DateTime(DateTime.Now.Year + 1, 3, 2);
                // Steps past existing holidays so that the added day is new, and the reload below
                // proves it was saved.
                while (cal.IsHoliday(day))
                {
                    day = day.AddDays(1);
                }
                cal.addHoliday(day);
                Assert.True(cal.save_default());

                MyCalender back = new MyCalender();
                Assert.True(back.load_default());
                Assert.True(back.IsHoliday(day));

                // A month typed in by hand with a doubled comma: the user's file is not saved over.
                string file = Path.Combine(home, "Jalvenor", "Jalvenor.cal");
                // A month with an empty entry between commas. The next load_default still
                // succeeds, and the file stays exactly as it was.
                File.AppendAllText(file, "[209901]\r\ndays=3,,4\r\n");
                string text = File.ReadAllText(file);
                Assert.True(new MyCalender().load_default());
                Assert.Equal(text, File.ReadAllText(file));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", old);
                // Recursive, since load_default created the Jalvenor folder and its file under
                // home.
                Directory.Delete(home, true);
            }
        }
    }
}
