/*
 * Checks the cost-of-capital form's calculation and its short, main and full export layouts. The
 * tests start from one filled-in form and vary its inputs to check rate notation, empty optional
 * inputs, formula links in the exported block, the overwrite prompt and the error messages.
 */
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class CostOfCapitalCalcTests
    {
        /// <summary>
        /// Cost of equity is 3% + 1.2 × 5% + 1% = 10%. WACC is 0.6 × 10% + 0.4 × (3% + 2%) × (1 −
        /// 0.25) = 7.5%, so the debt cost is the risk-free rate plus the margin.
        /// </summary>
        private static CostOfCapitalCalc Calculated()
        {
            CostOfCapitalCalc form = Show(new CostOfCapitalCalc());
            Type(form, "tbRiskFreeRate", "3%");
            Type(form, "tbBeta", "1.2");
            Type(form, "tbEquityPremium", "5");
            Type(form, "tbSizePremium", "1%");
            Type(form, "tbTaxRate", "0.25");
            Type(form, "tbEquityValue", "600");
            Type(form, "tbDebtValue", "400");
            Type(form, "tbDebtMargin", "2%");
            Click(form, "bCalculate");
            return form;
        }

        [Fact]
        public void CalculatesCostOfEquityAndWaccAndExportsThem()
        {
            Run(sheet =>
            {
                CostOfCapitalCalc form = Calculated();
                Assert.Equal("10%", Text(form, "tbCostOfEquity"));
                Assert.Equal("7.5%", Text(form, "tbWACC"));
                // The short layout is the default and writes two label and value rows starting at
                // the output cell.
                Assert.True(Find<RadioButton>(form, "rbShortExport").Checked);
                Type(form, "tbOutputCell", "B2");
                Click(form, "bExport");

                Assert.Equal("Cost of Equity:", Cell(sheet, 2, 2));
                Assert.Equal(0.1, (double)Cell(sheet, 2, 3), 9);
                Assert.Equal("WACC:", Cell(sheet, 3, 2));
                Assert.Equal(0.075, (double)Cell(sheet, 3, 3), 9);
            });
        }

        [Fact]
        public void MainExportLinksTheFormulasToTheWrittenInputs()
        {
            Run(sheet =>
            {
                CostOfCapitalCalc form = Calculated();
                Check(form, "rbMediumExport");
                Type(form, "tbOutputCell", "A1");
                Click(form, "bExport");

                Assert.Equal("Size Premium:", Cell(sheet, 6, 1));
                Assert.Equal("Debt Value:", Cell(sheet, 10, 1));
                Assert.Equal(0.1, (double)Cell(sheet, 1, 2), 9);
                Assert.Equal(0.075, (double)Cell(sheet, 2, 2), 9);
                // Only B4 holding beta fits the new 9%: 3% + 1 × 5% + 1%. The exported cost of
                // equity is therefore a formula on the written inputs.
                sheet.Cells[4, 2] = "1";
                Assert.Equal(0.09, (double)Cell(sheet, 1, 2), 9);
            });
        }

        [Fact]
        public void MainAndFullExportsAskBeforeOverwritingTheDebtRow()
        {
            Run(sheet =>
            {
                CostOfCapitalCalc form = Calculated();
                Type(form, "tbOutputCell", "A1");
                // Both layouts started at A1 reach B10, the debt value cell. Declining the prompt
                // keeps B10 and writes nothing at A1.
                sheet.Cells[10, 2] = "kept";
                foreach (string layout in new[] { "rbMediumExport", "rbFullExport" })
                {
                    Check(form, layout);
                    Assert.Equal(new[] { "Output range is not empty, overwrite?" }, Messages(() => Click(form, "bExport"), DialogResult.No));
                    Assert.Equal("kept", Cell(sheet, 10, 2));
                    Assert.Null(Cell(sheet, 1, 1));
                }
            });
        }

        [Fact]
        public void RatesReadAsPercentOrFractionAndWaccNeedsEveryCapitalInput()
        {
            Run(sheet =>
            {
                CostOfCapitalCalc form = Calculated();
                // 0.03, 0.05 and 25 give the same results as 3%, 5 and 0.25, so a rate may be
                // written as a fraction or as a percent.
                Type(form, "tbRiskFreeRate", "0.03");
                Type(form, "tbEquityPremium", "0.05");
                Type(form, "tbTaxRate", "25");
                Click(form, "bCalculate");
                Assert.Equal("10%", Text(form, "tbCostOfEquity"));
                Assert.Equal("7.5%", Text(form, "tbWACC"));

                // An empty size premium counts as zero: the cost of equity becomes 9%, and WACC is
                // 0.6 × 9% + 0.4 × 5% × 0.75 = 6.9%.
                Type(form, "tbSizePremium", "");
                Click(form, "bCalculate");
                Assert.Equal("9%", Text(form, "tbCostOfEquity"));
                Assert.Equal("6.9%", Text(form, "tbWACC"));

                // Without a debt margin, WACC is blank and the short export writes no WACC row at
                // A2.
                Type(form, "tbDebtMargin", "");
                Click(form, "bCalculate");
                Assert.Equal("9%", Text(form, "tbCostOfEquity"));
                Assert.Equal("", Text(form, "tbWACC"));
                Type(form, "tbOutputCell", "A1");
                Click(form, "bExport");
                Assert.Null(Cell(sheet, 2, 1));

                // The rejected tax rate also clears the cost of equity, so the export that follows
                // fails on it.
                Type(form, "tbTaxRate", "150%");
                Assert.Equal(new[] { "Error: Tax rate cannot be more than 100%" }, Messages(() => Click(form, "bCalculate")));
                Assert.Equal("", Text(form, "tbCostOfEquity"));
                Assert.Equal(new[] { "Error: Cost of Equity cell is empty" }, Messages(() => Click(form, "bExport")));
                Type(form, "tbRiskFreeRate", "");
                Assert.Equal(new[] { "Error: Risk free rate is empty" }, Messages(() => Click(form, "bCalculate")));
            });
        }
    }
}
