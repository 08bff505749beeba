/*
 * Keeps holiday flags per year and month and stores them in an INI file through the Win32 profile
 * functions. Years live in a Hashtable keyed by year number, and each year holds twelve month
 * objects whose lists hold day-of-month numbers. A new month starts with its Saturdays and
 * Sundays. Each month is saved as a section named by four-digit year and two-digit month, such as
 * 202403, with a key days holding a comma list. load rebuilds the tables from such a file, save
 * writes them back, and load_default picks between the user's file, one beside the program and
 * fresh defaults.
 */
namespace Jalvenor
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Windows.Forms;
	using System.Collections;
	using System.Runtime.InteropServices;
	using Jalvenor.Cmn;
	using System.IO;

	public class MyCalender
	{
		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
		public static extern uint
			GetPrivateProfileString(
			string lpAppName,
			string lpKeyName,
			string lpDefault,
			System.Text.StringBuilder lpReturnedString,
			uint nSize,
			string lpFileName
		);
		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
		public static extern uint
			GetPrivateProfileStringByByteArray(
			string lpAppName,
			string lpKeyName,
			string lpDefault,
			byte[] lpReturnedString,
			uint nSize,
			string lpFileName
		);

		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileSectionNames")]
		public static extern uint
			GetPrivateProfileSectionNames(
			StringBuilder lpReturnedString,
			uint nSize,
			string lpFileName);
		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileSectionNamesA")]
		public static extern uint
			GetPrivateProfileSectionNamesByByteArray(
			byte[] lpReturnedString,
			uint nSize,
			string lpFileName);

		[DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileInt")]
		public static extern uint
			GetPrivateProfileInt(
			string lpAppName, // セクション名
			string lpKeyName, // キー名
			int nDefault, // 既定値
			string lpFileName // INI ファイル名
		);
		[DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString")]
		public static extern uint
			WritePrivateProfileString(
			string lpAppName, // セクション名
			string lpKeyName, // キー名
			string lpString, // 設定する文字列
			string lpFileName // INI ファイル名
		);

		/// <summary>
		/// Keys are boxed int years and values are MyYaerCalender. A missing year reads as null
		/// from the indexer, which callers test for.
		/// </summary>
		private Hashtable m_years = new Hashtable();
		/// <summary>
		/// Set by clear and addHoliday, and reset by save; init and resetHoliday leave it alone.
		/// </summary>
		private bool m_changed;
		public bool Changed
		{
			get
			{
				return m_changed;
			}
			set
			{
				m_changed = value;
			}
		}
		public MyCalender()
		{

		}
		public void clear()
		{
			m_years.Clear();
			m_changed = true;
		}
		/// <summary>
		/// Replaces all years with the range from..to inclusive, each with weekend defaults; for
		/// example, 2024 and 2026 give three years.
		/// </summary>
		public void init(int from, int to)
		{
			m_years.Clear();

			for (int year = from; year < to + 1; year++)
			{
				MyYaerCalender myYearCal = new MyYaerCalender(year);
				m_years.Add(year, myYearCal);
			}
		}
		/// <summary>
		/// Creates the year with defaults if it is missing, then overwrites that month's whole
		/// list.
		/// </summary>
		public void resetHoliday(int year, int month, int[] days)
		{
			MyYaerCalender myYearCal = m_years[year] as MyYaerCalender;
			if (myYearCal == null)
			{
				myYearCal = new MyYaerCalender(year);
				m_years.Add(year, myYearCal);
			}
			myYearCal.resetHoliday(month, days);
		}
		public bool IsHoliday(DateTime dt)
		{
			bool result = false;
			int year = dt.Year;
			int month = dt.Month;
			int day = dt.Day;
			MyYaerCalender myYearCal = m_years[year] as MyYaerCalender;
			if (myYearCal != null)
			{
				// month - 1 because the month list is indexed from 0 for January.
				result = myYearCal.Month[month - 1].Holidays.Contains(day);
			}
			return result;
		}
		public bool Contains(int year)
		{
			MyYaerCalender myYearCal = m_years[year] as MyYaerCalender;
			return (myYearCal != null);
		}
		public void add(int year)
		{
			MyYaerCalender myYearCal = m_years[year] as MyYaerCalender;
			if (myYearCal == null)
			{
				myYearCal = new MyYaerCalender(year);
				m_years.Add(year, myYearCal);
			}
		}
		public void addRange(int from, int to)
		{

			for (int year = from; year < to + 1; year++)
			{
				MyYaerCalender myYearCal = m_years[year] as MyYaerCalender;
				if (myYearCal == null)
				{
					myYearCal = new MyYaerCalender(year);
					m_years.Add(year, myYearCal);
				}
			}
		}
		public void addHoliday(DateTime holiday)
		{
			int year = holiday.Year;
			MyYaerCalender myYearCal = m_years[year] as MyYaerCalender;
			if (myYearCal == null)
			{
				// A year first created here is emptied, so its weekend defaults are dropped and
				// only dates added through this method count as holidays in it.
				myYearCal = new MyYaerCalender(year);
				myYearCal.clear();
				m_years.Add(year, myYearCal);
			}
			myYearCal.addHoliday(holiday);
			m_changed = true;
		}
		/// <summary>
		/// Reads holiday dates from a file without touching any calendar. It returns false with
		/// holidays null when there are no sections, when no month has days, or when any section
		/// name or day fails to parse, since the array is only assigned after every entry has
		/// parsed.
		/// </summary>
		public static bool load(string filename, out DateTime[] holidays)
		{
			bool ret = false;
			holidays = null;
			try
			{
				List<DateTime> result = new List<DateTime>();
				string[] YearMonths = Common.getSections(filename);
				if (YearMonths == null)
				{
					return ret;
				}
				foreach (string YearMonth in YearMonths)
				{
					StringBuilder sb = new StringBuilder(1024);
					// A result of 0 means the days key is missing or empty; such months add
					// nothing.
					uint iResult = GetPrivateProfileString(YearMonth, "days", "", sb, (uint)sb.Capacity, filename);
					if (iResult > 0)
					{
						// Section names are parsed as yyyyMM; a shorter or non-numeric name throws
						// and ends the whole load.
						int year = Convert.ToInt32(YearMonth.Substring(0, 4));
						int month = Convert.ToInt32(YearMonth.Substring(4, 2));
						string[] days = sb.ToString().Split(',');
						for (int i = 0; i < days.Length; i++)
						{
							DateTime dt = new DateTime(year, month, Convert.ToInt32(days[i]));
							result.Add(dt);
						}
					}
				}
				//あったらとりあえずいれる
				if (result.Count > 0)
				{
					holidays = new DateTime[result.Count];
					DateTimeCompare comparer = new DateTimeCompare();
					result.Sort(comparer);
					result.CopyTo(holidays);
					ret = true;
				}
			}
			catch (Exception exp)
			{
				Common.printErr("MyCalender:load {0}", exp.Message);
			}
			return ret;
		}
		public bool load(string filename)
		{
			bool ret = false;
			try
			{
				string[] YearMonths = Common.getSections(filename);
				if (YearMonths == null)
				{
					return ret;
				}
				// The years of the first and last sections bound the range passed to init, which
				// wipes any years held before. An empty section array throws here and the load
				// returns false. Sections outside that range are still added later by
				// resetHoliday.
				int minyear = Convert.ToInt32(YearMonths[0].Substring(0, 4));
				int maxyear = Convert.ToInt32(YearMonths[YearMonths.Length - 1].Substring(0, 4));
				//範囲で取得する
				init(minyear, maxyear);
				foreach (string YearMonth in YearMonths)
				{
					StringBuilder sb = new StringBuilder(1024);
					uint iResult = GetPrivateProfileString(YearMonth, "days", "", sb, (uint)sb.Capacity, filename);
					int Year = Convert.ToInt32(YearMonth.Substring(0, 4));
					int Month = Convert.ToInt32(YearMonth.Substring(4, 2));
					if (iResult > 0)
					{
						string[] days = sb.ToString().Split(',');
						int[] ints = new int[days.Length];
						for (int i = 0; i < ints.Length; i++)
						{
							ints[i] = Convert.ToInt32(days[i]);
						}

						resetHoliday(Year, Month, ints);
					}
					else
					{
						// A month saved with an empty list keeps no holidays.
						resetHoliday(Year, Month, new int[0]);
					}
				}
				ret = true;
			}
			catch (Exception exp)
			{
				Common.printErr("MyCalender:load {0}", exp.Message);
			}
			return ret;
		}
		public bool save(string filename)
		{
			bool result = false;
			try
			{
				// The file is deleted first because WritePrivateProfileString only adds or updates
				// keys. Months no longer in the calendar would otherwise keep their old lists.
				if (File.Exists(filename))
				{
					File.Delete(filename);
				}
				// Hashtable enumeration follows no year order, so sections may be written in any
				// order.
				foreach (DictionaryEntry de in m_years)
				{
					MyYaerCalender myYearCal = de.Value as MyYaerCalender;
					foreach (MyMonthCalender myMonthCal in myYearCal.Month)
					{
						// A month with no holidays is written with an empty list, so that on load it
						// stays empty instead of falling back to weekend defaults.
						int[] days = new int[myMonthCal.Holidays.Count];
						myMonthCal.Holidays.CopyTo(days);
						string[] list = new string[days.Length];
						for (int i = 0; i < days.Length; i++)
						{
							list[i] = days[i].ToString();
						}
						string Hdays = string.Join(",", list);
						// The section name matches what load parses: year as four digits and month
						// as two, so 2024 and 3 give 202403.
						WritePrivateProfileString(myMonthCal.Year.ToString("0000") + myMonthCal.Month.ToString("00"), "days", Hdays, filename);
					}
				}
				m_changed = false;
				result = true;
			}
			catch (Exception exp)
			{
				Common.printErr("MyCalender:load {0}", exp.Message);
			}
			return result;
		}

		public int NormalDays(DateTime from, DateTime to)
		{
			int result = 0;
			// Both end dates are counted: Monday to the following Sunday gives an interval of 7,
			// and 5 with only the weekend defaults. If to is a day or more before from, the loop
			// does not run and 0 is returned. Days in years not held count as working days because
			// IsHoliday returns false for them.
			int interval = to.Subtract(from).Days + 1;
			for (int i = 0; i < interval; i++)
			{
				DateTime dt = from.AddDays(i);
				if (!IsHoliday(dt))
				{
					result++;
				}
			}
			return result;

		}

		/// <summary>
		/// Tries, in order, the user's file, a file in the program folder, and fresh defaults for
		/// this year and the next two. The result is true if a file loaded, or if defaults were
		/// used and either a user file existed or the defaults were saved.
		/// </summary>
		public bool load_default()
		{
			string profilePath = Common.UserAppDataPath + "\\Jalvenor.cal";
			// A user's file that does not load is not saved over: the defaults below are then
			// used without being written to it.
			bool kept = File.Exists(profilePath);
			bool result = kept;
			if (result)
			{
				result = load(profilePath);
			}
			if (!result)
			{
				string programPath = Application.StartupPath + "\\Jalvenor.cal";
				result = File.Exists(programPath);
				if (result)
				{
					result = load(programPath);
					if (result && !kept)
					{
						result = this.save(profilePath);
					}
				}
			}
			if (!result)
			{
				DateTime nowDayime = DateTime.Now;
				int min = nowDayime.Year;
				// init is inclusive, so min..min+2 gives three years.
				int max = min + 2;
				this.init(min, max);
				result = kept || this.save(profilePath);
			}
			return result;
		}
		public bool save_default()
		{
			string profilePath = Common.UserAppDataPath + "\\Jalvenor.cal";
			return this.save(profilePath);
		}
		public DateTime[] Holidays
		{
			get
			{
				// Flattens every held month into dates and sorts them. The result is null, not an
				// empty array, when there are none.
				DateTime[] result = null;
				ArrayList list = new ArrayList();
				foreach (DictionaryEntry de in m_years)
				{
					MyYaerCalender myYearCal = de.Value as MyYaerCalender;
					foreach (MyMonthCalender myMonthCal in myYearCal.Month)
					{
						for (int i = 0; i < myMonthCal.Holidays.Count; i++)
						{
							list.Add(new DateTime(myMonthCal.Year, myMonthCal.Month, myMonthCal.Holidays[i]));
						}
					}
				}
				if (list.Count > 0)
				{
					result = new DateTime[list.Count];
					list.CopyTo(result);
					Array.Sort(result);
				}
				return result;
			}
		}
		public class MyMonthCalender
		{
			private int m_year;
			private int m_month;
			/// <summary>
			/// Day-of-month numbers. They start in ascending order, but addHoliday and resetHoliday
			/// append in the order given.
			/// </summary>
			private List<int> m_holidays = new List<int>();
			public int Year
			{
				get { return m_year; }
			}
			public int Month
			{
				get { return m_month; }
			}
			public List<int> Holidays
			{
				get { return m_holidays; }
			}
			public MyMonthCalender(int year, int month)
			{
				m_year = year;
				m_month = month;

				// The month length is found by stepping to the first of the next month and back
				// one day. For February 2024, this gives 1 March, then 29 February, so days is 29.
				DateTime dt = new DateTime(year, month, 1);
				dt = dt.AddMonths(1);
				dt = dt.AddDays(-1);
				int days = dt.Day;		//月末日を取得
				for (int day = 0; day < days; day++)
				{
					dt = new DateTime(year, month, day + 1);
					if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
					{
						m_holidays.Add(dt.Day);
					}
				}
			}
			/// <summary>
			/// 現在の休日登録を消去し、引数の休日を登録する
			/// </summary>
			/// <param name="days">休日が格納された配列</param>
			public void resetHoliday(int[] days)
			{
				m_holidays.Clear();
				m_holidays.AddRange(days);
			}
			public void clear()
			{
				m_holidays.Clear();
			}
			public void addHoliday(DateTime holiday)
			{
				int day = holiday.Day;
				// Duplicates are skipped, so adding the same date twice keeps one entry.
				if (!m_holidays.Contains(day))
				{
					m_holidays.Add(day);
				}
			}

		}
		public class MyYaerCalender
		{
			/// <summary>
			/// Filled with twelve months by the constructor, index 0 for January; resetHoliday and
			/// addHoliday index it with month - 1.
			/// </summary>
			private List<MyMonthCalender> m_months = new List<MyMonthCalender>();
			private int m_year;
			public List<MyMonthCalender> Month
			{
				get { return m_months; }
			}
			public MyYaerCalender(int year)
			{
				m_year = year;
				m_months.Clear();
				for (int month = 0; month < 12; month++)
				{
					MyMonthCalender myMonthCal = new MyMonthCalender(m_year, month + 1);
					m_months.Add(myMonthCal);
				}
			}
			public void resetHoliday(int month, int[] days)
			{
				MyMonthCalender myMonthCal = m_months[month - 1];
				myMonthCal.resetHoliday(days);
			}
			public void clear()
			{
				for (int i = 0; i < 12; i++)
				{
					m_months[i].clear();
				}
			}
			public void addHoliday(DateTime holiday)
			{
				int month = holiday.Month;
				m_months[month - 1].addHoliday(holiday);
			}

		}
	}
}
