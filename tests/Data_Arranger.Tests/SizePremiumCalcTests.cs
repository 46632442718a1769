/*
 * Checks the size premium form against a data file in the test's working directory. Deciles are
 * written with ClosedXML, looked up by equity value, exported to the cost of capital form, and
 * saved from the grid without losing the file's other sheets. Equity beyond the table, a German
 * culture and non-numeric equity are also covered.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class SizePremiumCalcTests
    {
        /// <summary>
        /// Decile thresholds from largest to smallest. SaveDeciles pairs each one with a premium of
        /// (row+1)·0.005, so 20000 gets 0.005 and 50 gets 0.05.
        /// </summary>
        private static readonly double[] smallestCompanies = { 20000, 10000, 5000, 2500, 1200, 800, 500, 300, 150, 50 };

        private static void SaveDeciles(string file)
        {
            using (XLWorkbook book = new XLWorkbook())
            {
                IXLWorksheet sheet = book.Worksheets.Add("SizePremium");
                for (int i = 0; i < 10; i++)
                {
                    sheet.Cell(i + 1, 1).Value = smallestCompanies[i];
                    sheet.Cell(i + 1, 2).Value = (i + 1) * 0.005;
                }
                book.SaveAs(file);
            }
        }

        [Fact]
        public void LooksUpThePremiumOfTheEquityValuesDecileForCostOfCapital()
        {
            Run(sheet =>
            {
                // The file name is relative, so the file lands in the fresh directory that Run
                // makes current.
                SaveDeciles("LantadexToolsData.xlsx");
                CostOfCapitalCalc costOfCapital = Show(new CostOfCapitalCalc());
                Type(costOfCapital, "tbEquityValue", "600");
                Click(costOfCapital, "bSPCalc");
                // bSPCalc opens the size premium form as a form owned by the cost of capital form,
                // and passes on its equity value.
                SizePremiumCalc form = Show(costOfCapital.OwnedForms.OfType<SizePremiumCalc>().Single());
                Assert.Equal("600", Text(form, "tbEquityValue"));
                // Row 4 holds the 1200 threshold, shown with a group separator and one decimal.
                Assert.Equal("1,200.0", Find<DataGridView>(form, "dgData").Rows[4].Cells[1].Value);
                Click(form, "bExportSP");

                // 600 is below 800 but not below 500, so it takes the 500 row: (6+1)·0.005 =
                // 0.035, shown as 3.5%.
                Assert.Equal("3.5%", Text(costOfCapital, "tbSizePremium"));
            });
        }

        [Fact]
        public void SavesTheTableIntoTheDataFileKeepingItsOtherSheets()
        {
            Run(sheet =>
            {
                using (XLWorkbook book = new XLWorkbook())
                {
                    // Only this other sheet exists beforehand, and the save must add SizePremium
                    // while keeping it.
                    book.Worksheets.Add("LongTermDebtPremium").Cell(1, 2).Value = 0.01;
                    book.SaveAs("LantadexToolsData.xlsx");
                }
                SizePremiumCalc form = Show(new SizePremiumCalc(""));
                DataGridView grid = Find<DataGridView>(form, "dgData");
                for (int row = 0; row < 10; row++)
                {
                    grid.CurrentCell = grid.Rows[row].Cells[1];
                    grid.CurrentCell.Value = (1000 - row * 100).ToString();
                    grid.CurrentCell = grid.Rows[row].Cells[2];
                    grid.CurrentCell.Value = (row + 1).ToString();
                }
                Messages(() => Click(form, "bSaveData"));

                using (XLWorkbook book = new XLWorkbook("LantadexToolsData.xlsx"))
                {
                    Assert.Equal(0.01, book.Worksheet("LongTermDebtPremium").Cell(1, 2).GetDouble());
                    Assert.Equal(100, book.Worksheet("SizePremium").Cell(10, 1).GetDouble());
                    // The 10 typed into the grid is read back as 0.1, so premiums are stored as
                    // fractions. Row 10 also holds the threshold 100.
                    Assert.Equal(0.1, book.Worksheet("SizePremium").Cell(10, 2).GetDouble(), 9);
                }
            });
        }

        [Fact]
        public void EquityBeyondTheTableTakesTheFirstOrLastDecileAndBadEquityIsReported()
        {
            Run(sheet =>
            {
                SaveDeciles("LantadexToolsData.xlsx");
                SizePremiumCalc large = Show(new SizePremiumCalc("25000"));
                Click(large, "bExportSP");
                // 25000 exceeds the largest threshold, 20000, and takes the first premium, 0.5%.
                // 10 is below the smallest threshold, 50, and takes the last premium, 5%.
                Assert.Equal("0.5%", large.sizePremium);
                SizePremiumCalc small = Show(new SizePremiumCalc("10"));
                Click(small, "bExportSP");
                Assert.Equal("5%", small.sizePremium);
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // Under de-DE the same 3.5% is written with a comma. The culture is restored in
                // finally because every test runs on the one shared UI thread.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                try
                {
                    SizePremiumCalc german = Show(new SizePremiumCalc("600"));
                    Click(german, "bExportSP");
                    Assert.Equal("3,5%", german.sizePremium);
                }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
                SizePremiumCalc bad = Show(new SizePremiumCalc("ten"));
                Assert.Equal(new[] { "Error: Equity value is not a number, cannot compute size premium" }, Messages(() => Click(bad, "bExportSP")));
                // A non-numeric equity value reports an error and leaves the premium empty.
                Assert.Equal("", bad.sizePremium);
            });
        }
    }
}
