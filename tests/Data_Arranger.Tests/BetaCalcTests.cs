/*
 * Drives the beta calculator through its named controls, both alone and opened from the
 * cost-of-capital form. It checks that a market or company beta computed there is returned to that
 * form and used by its export, and it checks bad input by the exact messages shown.
 */
using System.Linq;
using Xunit;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class BetaCalcTests
    {
        /// <summary>
        /// Single throws unless the cost-of-capital form owns exactly one BetaCalc after the click.
        /// </summary>
        internal static BetaCalc OpenFrom(CostOfCapitalCalc costOfCapital)
        {
            Click(costOfCapital, "bBetaCalculator");
            return Show(costOfCapital.OwnedForms.OfType<BetaCalc>().Single());
        }

        [Fact]
        public void MarketBetaFromSheetReturnsGoesBackToCostOfCapitalAndItsFullExport()
        {
            Run(sheet =>
            {
                // Column A holds the company's returns and column B the market's. Beta is
                // covariance over market variance: market deviations -0.25, 0.75, -2.25, 1.75
                // against company deviations 0, 1, -4, 3 give 15 / 8.75 = 1.714, shown as 1.71.
                Fill(sheet, 1, 1, "2%", "1%");
                Fill(sheet, 2, 1, "3%", "2%");
                Fill(sheet, 3, 1, "-2%", "-1%");
                Fill(sheet, 4, 1, "5%", "3%");
                CostOfCapitalCalc costOfCapital = Show(new CostOfCapitalCalc());
                BetaCalc beta = OpenFrom(costOfCapital);
                Type(beta, "tbDataRange", "A1:B4");
                Click(beta, "bCalcMarketBeta");
                Assert.Equal("1.71", Text(beta, "tbMarketBeta"));
                Click(beta, "bReturnMarketBeta");

                Assert.Equal("1.71", Text(costOfCapital, "tbBeta"));
                Type(costOfCapital, "tbRiskFreeRate", "3%");
                Type(costOfCapital, "tbEquityPremium", "5%");
                Click(costOfCapital, "bCalculate");
                Check(costOfCapital, "rbFullExport");
                Type(costOfCapital, "tbOutputCell", "D1");
                Click(costOfCapital, "bExport");
                // From D1, the full export puts the period label at G2 and 4, the row count of
                // A1:B4, at H2.
                Assert.Equal("Calculation Periods:", Cell(sheet, 2, 7));
                Assert.Equal(4.0, Cell(sheet, 2, 8));
            });
        }

        [Fact]
        public void CompanyBetaReleversThePeersAverageWithTheCompanysLeverage()
        {
            Run(sheet =>
            {
                CostOfCapitalCalc costOfCapital = Show(new CostOfCapitalCalc());
                Type(costOfCapital, "tbTaxRate", "25%");
                Type(costOfCapital, "tbEquityValue", "600");
                Type(costOfCapital, "tbDebtValue", "400");
                BetaCalc beta = OpenFrom(costOfCapital);
                Assert.Equal("0.6", Text(beta, "tbEquityRatio"));
                Type(beta, "tbPeerBetas", "0.8;1.0;1.2");
                Click(beta, "bCalcCompanyBeta");
                Click(beta, "bReturnCompanyBeta");

                // The peers average 1.0, and 1.0 × (1 + (1 − 0.25) × 400/600) = 1.5. The equity
                // ratio 0.6 is 600/1000, taken from the owner form.
                Assert.Equal("1.50", Text(costOfCapital, "tbBeta"));
                Assert.Equal(3, beta.numberOfPeers);
                Assert.Equal(0.4 / 0.6, beta.companyLeverage, 9);
            });
        }

        [Fact]
        public void BadBetaInputShowsItsMessageAndReturnsNothing()
        {
            Run(sheet =>
            {
                // The third value makes A1:C2 three columns wide. In A1:B2 the market column is 1%
                // twice, so it has no variance.
                Fill(sheet, 1, 1, "2%", "1%", "x");
                Fill(sheet, 2, 1, "3%", "1%");
                BetaCalc form = Show(new BetaCalc("", ""));
                Type(form, "tbDataRange", "A1:C2");
                Assert.Equal(new[] { "Error: Select two columns, the company's returns and the market's returns" }, Messages(() => Click(form, "bCalcMarketBeta")));
                Type(form, "tbDataRange", "A1:B2");
                Assert.Equal(new[] { "Error: Market returns do not vary" }, Messages(() => Click(form, "bCalcMarketBeta")));
                Type(form, "tbPeerBetas", "A1:A2");
                Type(form, "tbTaxRate", "");
                Assert.Equal(new[] { "Error: Tax rate is not a number" }, Messages(() => Click(form, "bCalcCompanyBeta")));
                Type(form, "tbTaxRate", "20%");
                // With the tax rate fixed, an equity ratio of 0 falls outside the allowed range.
                Type(form, "tbEquityRatio", "0");
                Assert.Equal(new[] { "Error: Equity ratio must be more than 0% and at most 100%" }, Messages(() => Click(form, "bCalcCompanyBeta")));
                Assert.Equal(new[] { "Error: Company beta is not calculated" }, Messages(() => Click(form, "bReturnCompanyBeta")));
                Assert.False(form.returnCompanyBeta || form.returnMarketBeta);
            });
        }
    }
}
