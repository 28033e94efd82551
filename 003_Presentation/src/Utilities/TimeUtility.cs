/*
 * Calendar helpers that supply year and month lists for pickers and compare timestamps at
 * whole-second precision.
 */
using System;
using System.Collections.Generic;

namespace Presentation.Utilities
{
    public static class TimeUtility
    {
        /// <summary>
        /// February has 29 days whenever anno is divisible by 4 (2024 gives 29, 2023 gives 28). Any
        /// month not listed, including 0 or 13, returns 31.
        /// </summary>
        public static int GetGiorniMese(int anno, int mese)
        {
            switch (mese)
            {
                case 2:
                    if (anno % 4 == 0)
                        return 29;
                    else
                        return 28;
                case 4:
                case 6:
                case 9:
                case 11:
                    return 30;
                default:
                    return 31;
            }
        }

        public static List<int> GetAnni()
        {
            var anni = new List<int>();
            // Years from 2016 up to and including the current year, so the list grows by one each
            // year.
            for (int i = 2016; i <= DateTime.Now.Year; i++)
            {
                anni.Add(i);
            }
            return anni;
        }

        public static List<int> GetMesi()
        {
            var mesi = new List<int>();
            for (int i = 1; i <= 12; i++)
            {
                mesi.Add(i);
            }
            return mesi;
        }

        public static int CompareDate(DateTime t1, DateTime t2)
        {
            // Rebuilding from the components drops the sub-second part, so two instants within the
            // same second compare as 0. Kind is not carried over.
            var dt1Copia = new DateTime(t1.Year, t1.Month, t1.Day, t1.Hour, t1.Minute, t1.Second);
            var dt2Copia = new DateTime(t2.Year, t2.Month, t2.Day, t2.Hour, t2.Minute, t2.Second);
            return dt1Copia.CompareTo(dt2Copia);
        }
    }
}
