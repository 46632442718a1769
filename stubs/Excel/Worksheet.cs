/*
 * Stand-in for Excel's Worksheet and its embedded charts, not the real interop types. Cells are
 * ClosedXML cells. A value is stored as Excel stores what is typed: "=…" as a formula, numbers,
 * percentages and dates as such, other text as text. Charts are only recorded (no renderer).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Worksheet
    {
        internal readonly IXLWorksheet Sheet;
        internal readonly List<ChartObject> Charts = new List<ChartObject>();

        /// <summary>Raised after any change made through this object, so that a view can redraw.</summary>
        internal event Action Changed;

        internal Worksheet(IXLWorksheet sheet) { Sheet = sheet; }

        public string Name
        {
            get { return Sheet.Name; }
            set { Sheet.Name = value; }
        }

        public Range Cells => new CellRange(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber);

        public object ChartObjects() => new ChartObjects(this);

        internal IXLCell Cell(int row, int column) => Sheet.Cell(row, column);

        internal void OnChanged() => Changed?.Invoke();

        internal object GetValue(int row, int column)
        {
            XLCellValue value = Cell(row, column).Value;
            switch (value.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Number: return value.GetNumber();
                case XLDataType.Boolean: return value.GetBoolean();
                case XLDataType.DateTime: return value.GetDateTime();
                case XLDataType.TimeSpan: return value.GetTimeSpan().TotalDays;
                default: return value.ToString();
            }
        }

        internal void SetValue(int row, int column, object value)
        {
            IXLCell cell = Cell(row, column);
            cell.Clear(XLClearOptions.Contents);
            if (value is string text)
                SetText(cell, text);
            else if (value is bool flag)
                cell.Value = flag;
            else if (value is DateTime date)
                cell.Value = date;
            else if (value != null && !(value is DBNull))
                cell.Value = Convert.ToDouble(value, CultureInfo.CurrentCulture);
            OnChanged();
        }

        private static void SetText(IXLCell cell, string text)
        {
            double number;
            DateTime date;
            if (text.Length > 1 && text[0] == '=')
                cell.FormulaA1 = text.Substring(1);
            else if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
                cell.Value = number;
            else if (text.EndsWith("%") && double.TryParse(text.Substring(0, text.Length - 1), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out number))
            {
                cell.Value = number / 100;
                cell.Style.NumberFormat.Format = "0.00%";
            }
            else if (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                cell.Value = date;
            else if (text != "")
                cell.Value = text;
        }
    }

    public enum XlChartType
    {
        xlLine = 4,
        xlColumnClustered = 51
    }

    public class ChartObjects
    {
        private readonly Worksheet sheet;

        internal ChartObjects(Worksheet sheet) { this.sheet = sheet; }

        /// <summary>
        /// Left, Top, Width and Height are ignored in this stub, unlike Excel, which places and
        /// sizes the new chart by them; here the chart is only added to the sheet's list.
        /// </summary>
        public ChartObject Add(double Left, double Top, double Width, double Height)
        {
            ChartObject chartObject = new ChartObject(sheet);
            sheet.Charts.Add(chartObject);
            sheet.OnChanged();
            return chartObject;
        }
    }

    public class ChartObject
    {
        internal ChartObject(Worksheet sheet) { Chart = new Chart(sheet); }

        public Chart Chart { get; }
    }

    /// <summary>
    /// This stub only records the chart type and source range and raises the sheet's change event;
    /// unlike Excel, it draws no chart.
    /// </summary>
    public class Chart
    {
        private readonly Worksheet sheet;
        private XlChartType chartType;

        internal Chart(Worksheet sheet) { this.sheet = sheet; }

        public XlChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; sheet.OnChanged(); }
        }

        internal Range Source { get; private set; }

        public void SetSourceData(Range Source)
        {
            this.Source = Source;
            sheet.OnChanged();
        }
    }
}
