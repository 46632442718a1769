/*
 * Exercises the growth calculator form from end to end: choosing the input range by typing or by
 * selecting on the sheet grid, loading it with the update button, choosing the calculation, data
 * type and period pairs, and exporting below or beside the input. Expected values come from a
 * yearly sales and costs table and a quarterly sales row. Bad input is checked by its messages,
 * with the sheet left as it was.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class CAGRCalcTests
    {
        /// <summary>
        /// Sales grow 10% a year (100, 110, 121) and costs 20% a year (50, 60, 72) from 2019 to
        /// 2021.
        /// </summary>
        private static void SalesAndCosts(Excel.Worksheet sheet)
        {
            Fill(sheet, 1, 1, "", "2019", "2020", "2021");
            Fill(sheet, 2, 1, "Sales", "100", "110", "121");
            Fill(sheet, 3, 1, "Costs", "50", "60", "72");
        }

        [Fact]
        public void PicksTheRangeOnTheSheetAndExportsChangeToPreviousPeriod()
        {
            Run(sheet =>
            {
                SalesAndCosts(sheet);
                Excel.SheetWindow window = Show(new Excel.SheetWindow(Globals.ThisAddIn.Application));
                CAGRCalc form = Show(new CAGRCalc());
                // The test clicks the range box, selects A1:D3 on the window's grid, raises the
                // grid's selection change and reactivates the form, then expects the absolute
                // address.
                Raise(Find<TextBox>(form, "tbDataRange"), "OnClick");
                DataGridView grid = window.Controls.OfType<DataGridView>().Single();
                grid.ClearSelection();
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 4; c++)
                        grid.Rows[r].Cells[c].Selected = true;
                Raise(grid, "OnSelectionChanged");
                Raise(form, "OnActivated");
                Assert.Equal("$A$1:$D$3", Text(form, "tbDataRange"));

                Click(form, "bUpdateInput");
                // The data ends in row 3, so the suggested output is A5, one blank row below.
                Assert.Equal("A5", Text(form, "tbOutputCell"));
                Click(form, "bCalcAndExport");

                // Previous-period change is the default. The title takes the blank label cell and
                // 2019 has no value; 110/100 − 1 = 0.1 and 72/60 − 1 = 0.2 are written as
                // percentages.
                Assert.Equal("Compared to Previous Period", Cell(sheet, 5, 1));
                Assert.Equal(2020.0, Cell(sheet, 5, 3));
                Assert.Equal("Costs", Cell(sheet, 7, 1));
                Assert.Null(Cell(sheet, 6, 2));
                Assert.Equal(0.1, (double)Cell(sheet, 6, 3), 9);
                Assert.Equal(0.2, (double)Cell(sheet, 7, 4), 9);
                Assert.Equal("0.00%", sheet.Cells[7, 4].NumberFormat);

                Fill(sheet, 10, 1, "", "2019", "Total");
                Type(form, "tbDataRange", "");
                grid.ClearSelection();
                // The window reports the rectangle spanning both cells, A10:C11, and its first row
                // holds Total.
                grid.Rows[9].Cells[0].Selected = grid.Rows[10].Cells[2].Selected = true;
                Raise(grid, "OnSelectionChanged");
                Raise(form, "OnActivated");
                Assert.Equal(new[] { "Error: First row includes non period data" }, Messages(() => Click(form, "bUpdateInput")));
                // The failed update keeps the A1:D3 input, so exporting to A15 still writes the
                // Sales change of 0.1 at C16.
                Type(form, "tbOutputCell", "A15");
                Click(form, "bCalcAndExport");
                Assert.Equal("Sales", Cell(sheet, 16, 1));
                Assert.Equal(0.1, (double)Cell(sheet, 16, 3), 9);
            });
        }
    
        private static void Select(DataGridView grid, int row)
        {
            grid.CurrentCell = grid.Rows[row].Cells[0];
        }

        [Fact]
        public void ExportsCagrOfTheChosenPeriodPairs()
        {
            Run(sheet =>
            {
                SalesAndCosts(sheet);
                CAGRCalc form = Show(new CAGRCalc());
                Check(form, "rbCAGR");
                Type(form, "tbDataRange", "A1:D3");
                Click(form, "bUpdateInput");
                // The data ends in column D, so the output goes to F1, one blank column to the
                // right.
                Assert.Equal("F1", Text(form, "tbOutputCell"));
                Select(Find<DataGridView>(form, "dgFrom"), 0);
                Select(Find<DataGridView>(form, "dgTo"), 2);
                Click(form, "bAddPeriod");
                Click(form, "bCalcAndExport");

                // 2019 to 2021 is two years: (121/100)^(1/2) − 1 = 0.1 and (72/50)^(1/2) − 1 =
                // 0.2.
                Assert.Equal("CAGR", Cell(sheet, 1, 6));
                Assert.Equal("2019-2021", Cell(sheet, 1, 7));
                Assert.Equal("Sales", Cell(sheet, 2, 6));
                Assert.Equal(0.1, (double)Cell(sheet, 2, 7), 9);
                Assert.Equal(0.2, (double)Cell(sheet, 3, 7), 9);
            });
        }

        /// <summary>
        /// Q1 sales are 10 in 2020 and 15 in 2021. The form comes back with A1:F2 loaded and the
        /// given radio buttons checked.
        /// </summary>
        private static CAGRCalc QuarterlySales(Excel.Worksheet sheet, string calculation, string dataType)
        {
            Fill(sheet, 1, 1, "", "Q1 2020", "Q2 2020", "Q3 2020", "Q4 2020", "Q1 2021");
            Fill(sheet, 2, 1, "Sales", "10", "11", "12", "13", "15");
            CAGRCalc form = Show(new CAGRCalc());
            Check(form, calculation);
            Check(form, dataType);
            Type(form, "tbDataRange", "A1:F2");
            Click(form, "bUpdateInput");
            return form;
        }

        [Theory]
        [InlineData("rbAverageRate", "Average Annual Growth Rate")]
        [InlineData("rbCAGR", "CAGR")]
        public void AnnualizesQuartersOfAnIncomeStatementOnBothSides(string calculation, string title)
        {
            Run(sheet =>
            {
                CAGRCalc form = QuarterlySales(sheet, calculation, "rbIncomeStatement");
                Select(Find<DataGridView>(form, "dgFrom"), 0);
                Select(Find<DataGridView>(form, "dgTo"), 4);
                Click(form, "bAddPeriod");
                Click(form, "bCalcAndExport");

                Assert.Equal(title, Cell(sheet, 1, 8));
                // Annualized, Q1 2020 and Q1 2021 give 40 and 60, one year apart. Both the average
                // rate and CAGR are therefore 60/40 − 1 = 0.5, and the output starts at H1, beside
                // column F.
                Assert.Equal(0.5, (double)Cell(sheet, 2, 9), 9);
            });
        }

        [Fact]
        public void ComparesEachQuarterWithTheSameQuarterAYearEarlier()
        {
            Run(sheet =>
            {
                CAGRCalc form = QuarterlySales(sheet, "rbParallelPeriod", "rbBalanceSheet");
                Click(form, "bCalcAndExport");

                // Only Q1 2021 has the same quarter a year earlier, giving 15/10 − 1 = 0.5; Q4
                // 2020 in E5 stays empty.
                Assert.Equal("Compared to Parallel Period", Cell(sheet, 4, 1));
                Assert.Equal("Q1 2021", Cell(sheet, 4, 6));
                Assert.Null(Cell(sheet, 5, 5));
                Assert.Equal(0.5, (double)Cell(sheet, 5, 6), 9);
            });
        }

        [Fact]
        public void BadInputShowsItsMessageAndWritesNothing()
        {
            Run(sheet =>
            {
                CAGRCalc form = Show(new CAGRCalc());
                Assert.Equal(new[] { "Error: No input selected, please select input and press update" }, Messages(() => Click(form, "bCalcAndExport")));
                Type(form, "tbDataRange", "not a range");
                Assert.Equal(new[] { "Error: Selected range is invalid. Please select a valid range." }, Messages(() => Click(form, "bUpdateInput")));
                Fill(sheet, 1, 1, "", "2019", "Total");
                Type(form, "tbDataRange", "A1:C2");
                Assert.Equal(new[] { "Error: First row includes non period data" }, Messages(() => Click(form, "bUpdateInput")));

                // Rewriting the table replaces Total with 2020, so this update succeeds, but CAGR
                // still needs a chosen period pair.
                SalesAndCosts(sheet);
                Check(form, "rbCAGR");
                Type(form, "tbDataRange", "A1:D3");
                Click(form, "bUpdateInput");
                Assert.Equal(new[] { "Error: No periods selected" }, Messages(() => Click(form, "bCalcAndExport")));
                Select(Find<DataGridView>(form, "dgFrom"), 2);
                Select(Find<DataGridView>(form, "dgTo"), 0);
                // 2021 to 2019 runs backwards; this message has no Error prefix.
                Assert.Equal(new[] { "Ending period is earlier than the starting period, please select chronological periods" }, Messages(() => Click(form, "bAddPeriod")));
                Type(form, "tbOutputCell", "1A");
                Assert.Equal(new[] { "Error: Output cell address is invalid. Please select a cell." }, Messages(() => Click(form, "bCalcAndExport")));

                Check(form, "rbPreviousPeriod");
                Type(form, "tbOutputCell", "A3");
                // Output from A3 would overlap the data's Costs row. Declining the prompt leaves
                // A3 and C5 as they were.
                Assert.Equal(new[] { "Output range is not empty, overwrite?" }, Messages(() => Click(form, "bCalcAndExport"), DialogResult.No));
                Assert.Equal("Costs", Cell(sheet, 3, 1));
                Assert.Null(Cell(sheet, 5, 3));
            });
        }
    }
}
