/*
 * Tests the debt margin calculator. It covers the long duration premium from the margin curve, the
 * company margin over benchmark yields, handing the margin to the cost-of-capital form and its
 * full export, saving and reloading the margin and rating tables in the data workbook, and
 * reporting bad input or a damaged file.
 */
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class DebtMarginCalcTests
    {
        private static void Edit(DataGridView grid, int row, int column, string text)
        {
            grid.CurrentCell = grid.Rows[row].Cells[column];
            grid.CurrentCell.Value = text;
        }

        [Fact]
        public void MarginWithLongDurationPremiumGoesBackToCostOfCapital()
        {
            Run(sheet =>
            {
                CostOfCapitalCalc costOfCapital = Show(new CostOfCapitalCalc());
                Click(costOfCapital, "bDMCalculator");
                DebtMarginCalc form = Show(costOfCapital.OwnedForms.OfType<DebtMarginCalc>().Single());
                Type(form, "tb2YMargin", "1%");
                Type(form, "tb5YMargin", "1.5%");
                Type(form, "tb10YMargin", "2%");
                Type(form, "tb20YMargin", "3%");
                Type(form, "tbCompanyDuration", "7");
                Type(form, "tbCompanyYield", "6%");
                Type(form, "tbLBDuration", "5");
                Type(form, "tbLBYield", "3%");
                Type(form, "tbUBDuration", "10");
                Type(form, "tbUBYield", "4%");
                // The expected 1.3% is the 20-year margin of 3% less 1.7%, the 7-year point on the
                // line from 1.5% at 5 years to 2% at 10 years.
                Click(form, "bCalcLongDurationPremium");
                Click(form, "bCalcDebtMargin");
                Assert.Equal("1.3%", Text(form, "tbLongDurationPremium"));
                // The 7-year benchmark lies at 3% + 2/5 × 1% = 3.4%, so the 6% yield gives 2.6%,
                // and adding the 1.3% premium gives 3.9%.
                Assert.Equal("2.6%", Text(form, "tbUnadjustedDebtMargin"));
                Assert.Equal("3.9%", Text(form, "tbDebtMargin"));
                Click(form, "bExport");

                Assert.Equal("3.9%", Text(costOfCapital, "tbDebtMargin"));
                Type(costOfCapital, "tbRiskFreeRate", "3%");
                Type(costOfCapital, "tbBeta", "1");
                Type(costOfCapital, "tbEquityPremium", "5%");
                Check(costOfCapital, "rbFullExport");
                Click(costOfCapital, "bCalculate");
                Type(costOfCapital, "tbOutputCell", "A1");
                Click(costOfCapital, "bExport");
                // From A1, the full export lists the premium at D3, with 0.013 at E3.
                Assert.Equal("Long term duration adjustment:", Cell(sheet, 3, 4));
                Assert.Equal(0.013, (double)Cell(sheet, 3, 5), 9);

                // Returns of 2% and −2% against 1% and −1% give a market beta of 2 for the later
                // recalculation.
                Fill(sheet, 1, 8, "2%", "1%");
                Fill(sheet, 2, 8, "-2%", "-1%");
                BetaCalc beta = BetaCalcTests.OpenFrom(costOfCapital);
                Type(beta, "tbDataRange", "H1:I2");
                Click(beta, "bCalcMarketBeta");
                Click(beta, "bReturnMarketBeta");
                Click(costOfCapital, "bCalculate");
                Type(costOfCapital, "tbOutputCell", "A11");
                // E16 lies inside the full export from A11, so declining the prompt keeps it.
                sheet.Cells[16, 5] = "kept";
                Assert.Equal(new[] { "Output range is not empty, overwrite?" }, Messages(() => Click(costOfCapital, "bExport"), DialogResult.No));
                Assert.Equal("kept", Cell(sheet, 16, 5));
            });
        }

        [Fact]
        public void SavesBothTablesToTheDataFileAndReadsThemBack()
        {
            Run(sheet =>
            {
                DebtMarginCalc form = Show(new DebtMarginCalc());
                // The four margins mix percent, fraction and percent-sign notation; 1.5 is saved
                // as 0.015 at B2 of the LongTermDebtPremium sheet.
                Type(form, "tb2YMargin", "1");
                Type(form, "tb5YMargin", "1.5");
                Type(form, "tb10YMargin", "0.02");
                Type(form, "tb20YMargin", "3%");
                Assert.Equal(new[] { "Data was succesfully saved to the Lantadex Tools Data file" }, Messages(() => Click(form, "bSaveMargins")));
                DataGridView ratios = Find<DataGridView>(form, "dgCRM"), premiums = Find<DataGridView>(form, "dgDPCR");
                // The ratio columns get 20 down to 14 and 1 up to 7; the premiums get 0.5% up to
                // 3.5%.
                for (int row = 0; row < 7; row++)
                {
                    Edit(ratios, row, 1, (20 - row).ToString());
                    Edit(ratios, row, 2, (row + 1).ToString());
                    Edit(premiums, row, 1, (row + 1) * 0.5 + "%");
                }
                Messages(() => Click(form, "bSaveData"));

                using (XLWorkbook book = new XLWorkbook("LantadexToolsData.xlsx"))
                {
                    // The file holds just the two sheets, and the seventh premium, 3.5%, sits in
                    // column D, row 7 of CreditRatingData.
                    Assert.Equal(new[] { "CreditRatingData", "LongTermDebtPremium" }, book.Worksheets.Select(ws => ws.Name).OrderBy(name => name));
                    Assert.Equal(0.015, book.Worksheet("LongTermDebtPremium").Cell(2, 2).GetDouble(), 9);
                    Assert.Equal(0.035, book.Worksheet("CreditRatingData").Cell(7, 4).GetDouble(), 9);
                }
                DebtMarginCalc reopened = Show(new DebtMarginCalc());
                Assert.Equal("3%", Text(reopened, "tb20YMargin"));
                // The new form reads the file back: 14 shows with two decimals, and the premium
                // shows as a percent.
                Assert.Equal("14.00", Find<DataGridView>(reopened, "dgCRM").Rows[6].Cells[1].Value);
                Assert.Equal("3.5%", Find<DataGridView>(reopened, "dgDPCR").Rows[6].Cells[1].Value);
            });
        }

        [Fact]
        public void ShortDurationsReadTheTwoToFiveYearLineAndBadInputIsReported()
        {
            Run(sheet =>
            {
                DebtMarginCalc form = Show(new DebtMarginCalc());
                Assert.Equal(new[] { "Error: Company debt duration is empty" }, Messages(() => Click(form, "bCalcDebtMargin")));
                Assert.Equal(new[] { "Error: Company debt margin is empty" }, Messages(() => Click(form, "bExport")));
                Type(form, "tbCompanyDuration", "3");
                Type(form, "tb10YMargin", "2%");
                Type(form, "tb20YMargin", "3%");
                // The 3-year duration needs the 2- and 5-year margins, which are still empty.
                Assert.Equal(new[] { "Error: Not all margin data exists" }, Messages(() => Click(form, "bCalcLongDurationPremium")));
                Type(form, "tb2YMargin", "1%");
                Type(form, "tb5YMargin", "1.3%");
                Click(form, "bCalcLongDurationPremium");
                // 3 years lies at 1% + 1/3 × 0.3% = 1.1% on the 2-to-5-year line, and 3% − 1.1% =
                // 1.9%.
                Assert.Equal("1.9%", Text(form, "tbLongDurationPremium"));
                // Adjusting to duration 0 makes the premium negative. This message has no Error
                // prefix, and exportData stays false.
                Type(form, "tbAdjustToDuration", "0");
                Assert.Equal(new[] { "Long duration premium is negative, check input" }, Messages(() => Click(form, "bCalcLongDurationPremium")));
                Assert.False(form.exportData);
            });
        }

        [Fact]
        public void CorruptDataFileIsReportedAndTheOtherSheetStillLoads()
        {
            Run(sheet =>
            {
                using (XLWorkbook book = new XLWorkbook())
                {
                    // LongTermDebtPremium holds text where a margin is expected, while
                    // CreditRatingData's B1:D7 holds 0.01 to 0.07 by row.
                    book.Worksheets.Add("LongTermDebtPremium").Cell(1, 2).Value = "n/a";
                    IXLWorksheet ratings = book.Worksheets.Add("CreditRatingData");
                    for (int row = 1; row <= 7; row++)
                        for (int column = 2; column <= 4; column++)
                            ratings.Cell(row, column).Value = 0.01 * row;
                    book.SaveAs("LantadexToolsData.xlsx");
                }
                DebtMarginCalc form = null;
                // Loading reports the damaged premium sheet and leaves the 2-year margin empty,
                // yet the rating grids still load: row 7's 0.07 shows as 7%.
                Assert.Equal(new[] { "Error: Long term debt premium data in LantadexToolsData.xlsx is corrupt" }, Messages(() => form = Show(new DebtMarginCalc())));
                Assert.Equal("", Text(form, "tb2YMargin"));
                Assert.Equal("7%", Find<DataGridView>(form, "dgDPCR").Rows[6].Cells[1].Value);
            });
        }
    }
}
