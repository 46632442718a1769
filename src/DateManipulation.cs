/*
 * Recognises period labels and converts them to month-end dates: full dates, four-digit years, "H1
 * 2021"-style half-years, "Q2 2021"-style quarters and "3Q 2021" labels spanning January to
 * September. Every label has the same layout, a two-character prefix, a space at index 2 and the
 * year at indices 3 to 6, and both the CheckIf validators and the converters read it by position.
 * GetSOPDate, GetLOPDate and MonthsFromPeriod try DateTime.TryParse first and fall back to the
 * label parser. PreviousPeriod and PreviousParallelPeriod build label strings that the list-search
 * methods then match by exact string equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Data_Arranger
{
    public static class DateManipulation
    {
        /// <summary>
        /// Exclusive bounds used by CheckIfYear: a year must be greater than 1700 and less than
        /// 3000, so 1700 and 3000 themselves fail. The fields are public and mutable, so changing
        /// them changes every check routed through CheckIfYear.
        /// </summary>
        public static int minimumPossibleYear = 1700;
        public static int maximumPossibleYear = 3000;

        /// <summary>
        /// Accepts anything whose string form parses as a date under the current culture, or
        /// failing that is a period label. ToString is called directly, so a null argument throws
        /// NullReferenceException.
        /// </summary>
        public static bool CheckIfDate(object objectToCheck)
        {
            bool result = false;

            string strToCheck = objectToCheck.ToString();

            DateTime output;

            if (DateTime.TryParse(strToCheck, out output))
            {
                result = true;
            }
            else
            {
                result = CheckIfPeriod(strToCheck);
            }

            return result;
        }

        /// <summary>
        /// The form is decided by length alone: 4 characters must be a bare year, and 7 characters
        /// must be a label whose last four characters are a year. For example, "Q2 2021" passes
        /// ('Q', '2', space, then "2021" checked), while "Q5 2021", "q2 2021" and "Q2-2021" fail
        /// because each character is compared exactly.
        /// </summary>
        public static bool CheckIfPeriod(string toCheck)
        {
            bool result = false;

            if (toCheck.Length == 4)
            {
                result = CheckIfYear(toCheck);
            }
            else if (toCheck.Length == 7)
            {
                if (toCheck[0].Equals('H'))
                {
                    if (toCheck[1].Equals('1') || toCheck[1].Equals('2'))
                    {
                        if (toCheck[2].Equals(' '))
                            result = CheckIfYear(toCheck.Substring(3, 4));
                    }
                }
                else if (toCheck[0].Equals('Q'))
                {
                    if (toCheck[1].Equals('1') || toCheck[1].Equals('2') || toCheck[1].Equals('3') || toCheck[1].Equals('4'))
                    {
                        if (toCheck[2].Equals(' '))
                            result = CheckIfYear(toCheck.Substring(3, 4));
                    }
                }
                else if (toCheck[0].Equals('3') && toCheck[1].Equals('Q'))
                {
                    if (toCheck[2].Equals(' '))
                        result = CheckIfYear(toCheck.Substring(3, 4));
                }
            }
            return result;
        }

        /// <summary>
        /// Uses the same tests as the quarter branches of CheckIfPeriod, so the "3Q yyyy" label
        /// also counts as a quarter here.
        /// </summary>
        public static bool CheckIfQuarter(string toCheck)
        {
            bool result = false;

            if (toCheck.Length == 7)
            {
                if (toCheck[0].Equals('Q'))
                {
                    if (toCheck[1].Equals('1') || toCheck[1].Equals('2') || toCheck[1].Equals('3') || toCheck[1].Equals('4'))
                    {
                        if (toCheck[2].Equals(' '))
                            result = CheckIfYear(toCheck.Substring(3, 4));
                    }
                }
                else if (toCheck[0].Equals('3') && toCheck[1].Equals('Q'))
                {
                    if (toCheck[2].Equals(' '))
                        result = CheckIfYear(toCheck.Substring(3, 4));
                }
            }
            return result;
        }

        /// <summary>
        /// Matches only "H1 yyyy" or "H2 yyyy" with a valid year.
        /// </summary>
        public static bool CheckIfHalfYear(string toCheck)
        {
            bool result = false;

            if (toCheck.Length == 7)
            {
                if (toCheck[0].Equals('H'))
                {
                    if (toCheck[1].Equals('1') || toCheck[1].Equals('2'))
                    {
                        if (toCheck[2].Equals(' '))
                            result = CheckIfYear(toCheck.Substring(3, 4));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Passes only if the string parses as a 16-bit integer strictly between the two bounds;
        /// "2021" passes, while "1700", "3000" and "abcd" fail.
        /// </summary>
        public static bool CheckIfYear(string toCheck)
        {
            bool result = false;

            short output = 0;

            if (Int16.TryParse(toCheck, out output))
            {
                if (output > minimumPossibleYear && output < maximumPossibleYear)
                    result = true;
            }

            return result;
        }

        /// <summary>
        /// Gives the month-end at the start of a period. A parseable date is moved to the last day
        /// of its own month, and a label goes to the end of its first month, so "Q2 2021" gives 30
        /// April 2021 and "2021" gives 31 January 2021.
        /// </summary>
        public static DateTime GetSOPDate(string date)
        {
            DateTime dateToReturn;
            if (DateTime.TryParse(date, out dateToReturn))
            {
                dateToReturn = new DateTime(dateToReturn.Year, dateToReturn.Month, DateTime.DaysInMonth(dateToReturn.Year, dateToReturn.Month));
            }
            else
            {
                dateToReturn = GetPeriodFirstDate(date);
            }

            return dateToReturn;
        }

        /// <summary>
        /// For length 4 the year is the whole string; for length 7 it is taken from indices 3 to 6
        /// and the prefix picks the first month of the span. An "H" label with any second character
        /// other than '1' is treated as H2. If nothing matches, year and month stay 0 and the
        /// DateTime constructor below throws ArgumentOutOfRangeException.
        /// </summary>
        private static DateTime GetPeriodFirstDate(string date)
        {
            DateTime dateToReturn;

            int year = 0;
            int month = 0;

            if (date.Length == 4)
            {
                int.TryParse(date, out year);
                month = 1;
            }
            else if (date.Length == 7)
            {
                int.TryParse(date.Substring(3, 4), out year);
                if (date[0].Equals('H'))
                {
                    if (date[1].Equals('1'))
                        month = 1;
                    else
                        month = 7;
                }
                else if (date[0].Equals('Q'))
                {
                    if (date[1].Equals('1'))
                        month = 1;
                    else if (date[1].Equals('2'))
                        month = 4;
                    else if (date[1].Equals('3'))
                        month = 7;
                    else if (date[1].Equals('4'))
                        month = 10;
                }
                else if (date[0].Equals('3') && date[1].Equals('Q'))
                    month = 1;
            }

            // This first value only feeds year and month into DaysInMonth; the next line builds
            // the returned last-day-of-month date.
            dateToReturn = new DateTime(year, month, 1);
            dateToReturn = new DateTime(year, month, DateTime.DaysInMonth(dateToReturn.Year, dateToReturn.Month));

            return dateToReturn;
        }


        /// <summary>
        /// Counterpart of GetSOPDate that returns the month-end at the end of the period, so "H1
        /// 2020" gives 30 June 2020 and "3Q 2020" gives 30 September 2020.
        /// </summary>
        public static DateTime GetLOPDate(string date)
        {
            DateTime dateToReturn;

            if (DateTime.TryParse(date, out dateToReturn))
            {
                dateToReturn = new DateTime(dateToReturn.Year, dateToReturn.Month, DateTime.DaysInMonth(dateToReturn.Year, dateToReturn.Month));
            }
            else
            {
                dateToReturn = GetPeriodLastDate(date);
            }

            return dateToReturn;
        }

        /// <summary>
        /// Mirrors GetPeriodFirstDate but picks the last month of each span: 12 for a bare year, 6
        /// or 12 for halves, 3/6/9/12 for quarters and 9 for "3Q". Unrecognised input again leaves
        /// zeros and throws.
        /// </summary>
        private static DateTime GetPeriodLastDate(string date)
        {
            DateTime dateToReturn;

            int year = 0;
            int month = 0;

            if (date.Length == 4)
            {
                int.TryParse(date, out year);
                month = 12;
            }
            else if (date.Length == 7)
            {
                int.TryParse(date.Substring(3, 4), out year);
                if (date[0].Equals('H'))
                {
                    if (date[1].Equals('1'))
                        month = 6;
                    else
                        month = 12;
                }
                else if (date[0].Equals('Q'))
                {
                    if (date[1].Equals('1'))
                        month = 3;
                    else if (date[1].Equals('2'))
                        month = 6;
                    else if (date[1].Equals('3'))
                        month = 9;
                    else if (date[1].Equals('4'))
                        month = 12;
                }
                else if (date[0].Equals('3') && date[1].Equals('Q'))
                    month = 9;
            }

            dateToReturn = new DateTime(year, month, 1);
            dateToReturn = new DateTime(year, month, DateTime.DaysInMonth(dateToReturn.Year, dateToReturn.Month));

            return dateToReturn;
        }

        /// <summary>
        /// Returns the month-end of every month the input covers, in ascending order: one entry for
        /// a parseable date, twelve for a year, six for a half, three for a quarter and nine for
        /// "3Q".
        /// </summary>
        public static List<DateTime> MonthsFromPeriod(string date)
        {
            List<DateTime> result = new List<DateTime>();

            DateTime output;

            if (DateTime.TryParse(date, out output))
            {
                output = new DateTime(output.Year, output.Month, DateTime.DaysInMonth(output.Year, output.Month));
                result.Add(output);
            }
            else
            {
                int year = 0;
                int monthStart = 0;
                int monthEnd = 0;

                if (date.Length == 4)
                {
                    int.TryParse(date, out year);
                    monthStart = 1;
                    monthEnd = 12;
                }
                else if (date.Length == 7)
                {
                    int.TryParse(date.Substring(3, 4), out year);
                    if (date[0].Equals('H'))
                    {
                        if (date[1].Equals('1'))
                        {
                            monthStart = 1;
                            monthEnd = 6;
                        }
                        else
                        {
                            monthStart = 7;
                            monthEnd = 12;
                        }
                    }
                    else if (date[0].Equals('Q'))
                    {
                        if (date[1].Equals('1'))
                        {
                            monthStart = 1;
                            monthEnd = 3;
                        }
                        else if (date[1].Equals('2'))
                        {
                            monthStart = 4;
                            monthEnd = 6;
                        }
                        else if (date[1].Equals('3'))
                        {
                            monthStart = 7;
                            monthEnd = 9;
                        }
                        else if (date[1].Equals('4'))
                        {
                            monthStart = 10;
                            monthEnd = 12;
                        }
                    }
                    else if (date[0].Equals('3') && date[1].Equals('Q'))
                    {
                        monthStart = 1;
                        monthEnd = 9;
                    }
                }

                // For unrecognised input both bounds stay 0, so the loop runs once with month 0
                // and DaysInMonth throws. For "Q1 2024" it yields 31 January, 29 February
                // (DaysInMonth handles the leap year) and 31 March.
                for (int i = monthStart; i <= monthEnd; i++)
                {
                    result.Add(new DateTime(year, i, DateTime.DaysInMonth(year, i)));
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the label of the period just before the given one, or "NP" when CheckIfPeriod
        /// rejects the input, which includes full dates. Examples: "2021" gives "2020", "H1 2021"
        /// gives "H2 2020", "H2 2021" gives "H1 2021", "Q1 2021" gives "Q4 2020", "Q3 2021" gives
        /// "Q2 2021", and "3Q 2021" gives "3Q 2020".
        /// </summary>
        public static string PreviousPeriod(string period)
        {
            string result = "";

            if (CheckIfPeriod(period))
            {
                if (CheckIfYear(period))
                {
                    int year = int.Parse(period);
                    result = (year - 1).ToString();
                }
                else
                {
                    if (period[0].ToString() == "H")
                    {
                        if (period[1].ToString() == "1")
                        {
                            int year = int.Parse(period.Substring(3, 4));
                            result = "H2 " + (year - 1).ToString();
                        }
                        else
                        {
                            result = "H1 " + period.Substring(3, 4);
                        }
                    }
                    else if (period[0].ToString() == "Q")
                    {
                        if (period[1].ToString() == "1")
                        {
                            int year = int.Parse(period.Substring(3, 4));
                            result = "Q4 " + (year - 1).ToString();
                        }
                        else
                        {
                            // Decrements the quarter digit, so "Q4 2021" becomes "Q3 2021"; Q1 is
                            // handled above because it wraps into Q4 of the prior year.
                            int quarter = int.Parse(period.Substring(1, 1));
                            result = "Q" + (quarter - 1).ToString() + " " + period.Substring(3, 4);
                        }
                    }
                    else if (period[0].Equals('3') && period[1].Equals('Q'))
                    {
                        int year = int.Parse(period.Substring(3, 4));
                        result = "3Q " + (year - 1).ToString();
                    }
                    else
                    {
                        result = "NP";
                    }
                }
            }
            else
            {
                result = "NP";
            }
            return result;
        }

        /// <summary>
        /// Returns the same period one year earlier by keeping the first three characters (prefix
        /// and space) and decrementing the year, so "Q3 2021" gives "Q3 2020" and "3Q 2021" gives
        /// "3Q 2020". Bare years drop by one, and non-periods give "NP".
        /// </summary>
        public static string PreviousParallelPeriod(string period)
        {
            string result = "";
            if (CheckIfPeriod(period))
            {
                if (CheckIfYear(period))
                {
                    int year = int.Parse(period);
                    result = (year - 1).ToString();
                }
                else
                {
                    int year = int.Parse(period.Substring(3, 4));
                    result = period.Substring(0, 3) + (year - 1).ToString();
                }
            }
            else
                result = "NP";

            return result;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so list entries must use the same spacing and
        /// prefix form as the generated label. An empty list gives false, and a null list throws
        /// when the loop starts.
        /// </summary>
        public static bool PreviousPeriodExistsInList(string periodToCheck, List<string> periods)
        {
            bool result = false;

            string prevPeriod = DateManipulation.PreviousPeriod(periodToCheck);
            foreach (string period in periods)
            {
                if (period == prevPeriod)
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// The scan keeps going after a match and overwrites result, so duplicates return the last
        /// matching position, and -1 means no match. For "Q2 2021" in ["Q1 2021", "Q2 2021", "Q1
        /// 2021"] the result is 2.
        /// </summary>
        public static int PreviousPeriodIndex(string periodToCheck, List<string> periods)
        {
            int result = -1;
            string prevPeriod = DateManipulation.PreviousPeriod(periodToCheck);
            int index = 0;
            foreach (string period in periods)
            {
                if (period == prevPeriod)
                    result = index;
                index++;
            }
            return result;
        }

        /// <summary>
        /// Same search as PreviousPeriodExistsInList, but the target is the same period one year
        /// earlier.
        /// </summary>
        public static bool PreviousParallelPeriodExistsInList(string periodToCheck, List<string> periods)
        {
            bool result = false;

            string prevPeriod = DateManipulation.PreviousParallelPeriod(periodToCheck);
            foreach (string period in periods)
            {
                if (period == prevPeriod)
                    result = true;
            }
            return result;
        }

        /// <summary>
        /// Like PreviousPeriodIndex, it returns the last matching position or -1, here for the same
        /// period one year earlier.
        /// </summary>
        public static int PreviousParallelPeriodIndex(string periodToCheck, List<string> periods)
        {
            int result = -1;
            string prevPeriod = DateManipulation.PreviousParallelPeriod(periodToCheck);
            int index = 0;
            foreach (string period in periods)
            {
                if (period == prevPeriod)
                    result = index;
                index++;
            }
            return result;
        }

        /// <summary>
        /// Orders two periods by year first, then by the month in which each one ends. Both
        /// arguments must be years or 7-character labels; other strings, such as full dates, reach
        /// Substring(3) or int.Parse and throw.
        /// </summary>
        public static bool CheckIfFirstEarlier(string period1, string period2)
        {
            bool result = false;

            if (CheckIfYear(period1) && CheckIfYear(period2))
            {
                int year1 = int.Parse(period1);
                int year2 = int.Parse(period2);

                if (year1 < year2)
                    result = true;
            }
            else
            {
                if (CheckIfYear(period1))
                {
                    // A year is earlier than a label only when its number is smaller: "2020"
                    // against "Q4 2021" is true, but "2021" against "Q1 2021" is false because the
                    // full year ends later.
                    int year1 = int.Parse(period1);
                    int year2 = int.Parse(period2.Substring(3));
                    if (year1 < year2)
                        result = true;
                }
                else if (CheckIfYear(period2))
                {
                    // A label from the same year as a bare year counts as earlier unless it is Q4
                    // or H2, which end with the year. So "Q3 2021" or "3Q 2021" against "2021" is
                    // true, and "H2 2021" against "2021" is false.
                    int year1 = int.Parse(period1.Substring(3));
                    int year2 = int.Parse(period2);
                    if (year1 < year2)
                        result = true;
                    else if (year1 == year2 && period1.Substring(0, 2) != "Q4" && period1.Substring(0, 2) != "H2")
                        result = true;
                }
                else
                {
                    int year1 = int.Parse(period1.Substring(3));
                    int year2 = int.Parse(period2.Substring(3));
                    if (year1 < year2)
                        result = true;
                    else if (year1 == year2)
                    {
                        // Two labels from the same year are compared by the month of their last
                        // entry from MonthsFromPeriod. "H1 2021" (ends June) against "Q3 2021"
                        // (ends September) is true, while "Q2 2021" against "H1 2021" is false
                        // because both end in June.
                        List<DateTime> monthsFromPeriod1 = MonthsFromPeriod(period1);
                        List<DateTime> monthsFromPeriod2 = MonthsFromPeriod(period2);
                        DateTime lastMonthInPeriod1 = monthsFromPeriod1[monthsFromPeriod1.Count() - 1];
                        DateTime lastMonthInPeriod2 = monthsFromPeriod2[monthsFromPeriod2.Count() - 1];
                        if (lastMonthInPeriod1.Month < lastMonthInPeriod2.Month)
                            result = true;
                    }
                }
            }
            return result;
        }
    }
}
