/*
 * Provides chart helpers: default word targets, a random id, and year labels running from a start
 * year to the current one.
 */
using System;
using System.Collections.Generic;

namespace Core.Common.Helpers
{
    public static class ChartHelper
    {
        public static int NovemberWordTarget = 50000;
        public static int DefaultWordTarget = 20000;

        public static string GetUniqueId()
        {
            // Gives the 32 hex digits of a new GUID in upper case, with the hyphens removed.
            return Guid.NewGuid().ToString().Replace(@"-", string.Empty).ToUpper();
        }

        public static List<string> YearsFrom(int startYear)
        {
            // The start year is always included, even if later than now; with current year Y,
            // YearsFrom(Y-2) gives Y-2, Y-1 and Y.
            var res = new List<string> { startYear.ToString() };

            var year = startYear + 1;
            while (year <= DateTime.Now.Year)
            {
                res.Add(year.ToString());
                year += 1;
            }

            return res;
        }

        
    }
}
