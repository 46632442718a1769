/*
 * Stand-in for Excel's Range, not the real interop type: a rectangle of cells on a Worksheet,
 * stored in ClosedXML. Only the members the add-in calls are here. Indexes are 1-based and
 * relative to the range, as in Excel; Rows and Columns give the same rectangle counted and
 * indexed by rows or by columns.
 */
using System;
using System.Collections;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public interface Range : IEnumerable
    {
        int Row { get; }
        int Column { get; }
        int Count { get; }
        Range Rows { get; }
        Range Columns { get; }
        Range Cells { get; }
        string Address { get; }
        object Value { get; set; }
        object Value2 { get; }
        object NumberFormat { get; set; }
        dynamic this[object RowIndex, object ColumnIndex] { get; set; }
        dynamic get__Default(object RowIndex, object ColumnIndex);
        void set__Default(object RowIndex, object ColumnIndex, object value);
        dynamic get_Value(object RangeValueDataType);
        Range get_Range(object Cell1, object Cell2 = null);
        RangeByAddress Range { get; }
    }

    /// <summary>What Range.Range[Cell1, Cell2] reads from: a range given by its addresses.</summary>
    public class RangeByAddress
    {
        private readonly Range owner;

        internal RangeByAddress(Range owner) { this.owner = owner; }

        public Range this[object Cell1, object Cell2 = null] => owner.get_Range(Cell1, Cell2);
    }

    public class CellRange : Range
    {
        private enum Unit { Cell, Row, Column }

        private readonly Worksheet sheet;
        private readonly int top, left, bottom, right;
        private readonly Unit unit;

        internal CellRange(Worksheet sheet, int top, int left, int bottom, int right) : this(sheet, top, left, bottom, right, Unit.Cell) { }

        private CellRange(Worksheet sheet, int top, int left, int bottom, int right, Unit unit)
        {
            this.sheet = sheet;
            this.top = top;
            this.left = left;
            this.bottom = bottom;
            this.right = right;
            this.unit = unit;
        }

        public int Row => top;
        public int Column => left;
        public int Count => unit == Unit.Row ? bottom - top + 1 : unit == Unit.Column ? right - left + 1 : (bottom - top + 1) * (right - left + 1);
        public Range Rows => new CellRange(sheet, top, left, bottom, right, Unit.Row);
        public Range Columns => new CellRange(sheet, top, left, bottom, right, Unit.Column);
        public Range Cells => new CellRange(sheet, top, left, bottom, right);
        public RangeByAddress Range => new RangeByAddress(this);

        public string Address
        {
            get
            {
                string first = "$" + ColumnLetters(left) + "$" + top;
                return top == bottom && left == right ? first : first + ":$" + ColumnLetters(right) + "$" + bottom;
            }
        }

        private bool IsSingleCell => top == bottom && left == right;

        public object Value
        {
            get
            {
                if (IsSingleCell)
                    return sheet.GetValue(top, left);
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { bottom - top + 1, right - left + 1 }, new[] { 1, 1 });
                for (int r = top; r <= bottom; r++)
                    for (int c = left; c <= right; c++)
                        values[r - top + 1, c - left + 1] = sheet.GetValue(r, c);
                return values;
            }
            set
            {
                // Setting Value writes the same object into every cell, so an assigned array is
                // not spread across the cells as Excel does.
                for (int r = top; r <= bottom; r++)
                    for (int c = left; c <= right; c++)
                        sheet.SetValue(r, c, value);
            }
        }

        public object Value2
        {
            get
            {
                object value = Value;
                // The date-to-number conversion applies only to a single cell. For a block, date
                // cells stay DateTime in the returned array, whereas Excel gives numbers.
                return value is DateTime date ? date.ToOADate() : value;
            }
        }

        public object NumberFormat
        {
            // Reads only the top-left cell's format. Excel returns null when the cells' formats
            // differ.
            get { return sheet.Cell(top, left).Style.NumberFormat.Format is string format && format != "" ? format : "General"; }
            set
            {
                for (int r = top; r <= bottom; r++)
                    for (int c = left; c <= right; c++)
                        sheet.Cell(r, c).Style.NumberFormat.Format = value.ToString();
                sheet.OnChanged();
            }
        }

        /// <summary>
        /// The argument is ignored and Value is returned, unlike Excel, where this argument selects
        /// other forms of the value.
        /// </summary>
        public dynamic get_Value(object RangeValueDataType) => Value;

        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get { return get__Default(RowIndex, ColumnIndex); }
            set { set__Default(RowIndex, ColumnIndex, value); }
        }

        public dynamic get__Default(object RowIndex, object ColumnIndex)
        {
            int index = Convert.ToInt32(RowIndex);
            if (ColumnIndex == null || ColumnIndex == Type.Missing)
            {
                if (unit == Unit.Row)
                    return new CellRange(sheet, top + index - 1, left, top + index - 1, right);
                if (unit == Unit.Column)
                    return new CellRange(sheet, top, left + index - 1, bottom, left + index - 1);
            }
            return Cell(top + index - 1, left + Convert.ToInt32(ColumnIndex) - 1);
        }

        public void set__Default(object RowIndex, object ColumnIndex, object value)
        {
            Range target = get__Default(RowIndex, ColumnIndex);
            target.Value = value is Range source ? source.Value : value;
        }

        /// <summary>Addresses such as "B2", "$B$2:$D$9" or two corner cells; anything else throws, as Excel does.</summary>
        public Range get_Range(object Cell1, object Cell2 = null)
        {
            IXLRangeAddress first = sheet.Sheet.Range(Cell1.ToString()).RangeAddress;
            IXLRangeAddress last = Cell2 == null || Cell2 == Type.Missing ? first : sheet.Sheet.Range(Cell2.ToString()).RangeAddress;
            return new CellRange(sheet,
                Math.Min(first.FirstAddress.RowNumber, last.FirstAddress.RowNumber),
                Math.Min(first.FirstAddress.ColumnNumber, last.FirstAddress.ColumnNumber),
                Math.Max(first.LastAddress.RowNumber, last.LastAddress.RowNumber),
                Math.Max(first.LastAddress.ColumnNumber, last.LastAddress.ColumnNumber));
        }

        public IEnumerator GetEnumerator()
        {
            for (int r = top; r <= bottom; r++)
                for (int c = left; c <= right; c++)
                    yield return Cell(r, c);
        }

        private CellRange Cell(int row, int column) => new CellRange(sheet, row, column, row, column);

        internal static string ColumnLetters(int column)
        {
            string letters = "";
            for (; column > 0; column = (column - 1) / 26)
                letters = (char)('A' + (column - 1) % 26) + letters;
            return letters;
        }
    }
}
