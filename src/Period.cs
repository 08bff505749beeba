/*
 * Holds a from/to date range in which a default DateTime marks an end as unset.
 */
using System;

namespace Jalvenor
{
    public class Period
    {
        public DateTime from;
        public DateTime to;

        public Period()
        {
            from = new DateTime();
            to = new DateTime();
        }

        public static bool IsEmptyDate(DateTime dt)
        {
            // Time of day is ignored, so any time on the first day of year 1 counts as empty.
            return dt.Year == 1 && dt.Month == 1 && dt.Day == 1;
        }

        public bool IsEmpty
        {
            get
            {
                // A period with only one end set is not empty.
                return (IsEmptyDate(from) && IsEmptyDate(to));
            }
        }
    }
}
