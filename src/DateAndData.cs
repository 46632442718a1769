/*
 * Bundles a date, a numeric value and an empty flag; all three are set by the constructor and stay
 * writable afterwards.
 */
using System;

namespace Data_Arranger
{
    class DateAndData
    {
        public double data { get; set; }
        public bool empty { get; set; }
        public DateTime date { get; set; }

        public DateAndData(DateTime date, double data, bool empty)
        {
            this.data = data;
            this.date = date;
            this.empty = empty;
        }
    }
}
