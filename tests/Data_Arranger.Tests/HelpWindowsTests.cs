/*
 * Opens the calculator and histogram forms, clicks every help, links, ratings-scale and beta
 * button, and checks by type name that each expected window is open and has an icon. A second test
 * checks that the CAGR help appears inside its form and that its only button removes it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class HelpWindowsTests
    {
        [Fact]
        public void EveryHelpAndLinksButtonOpensItsWindowWithTheIcon()
        {
            Run(sheet =>
            {
                CostOfCapitalCalc costOfCapital = Show(new CostOfCapitalCalc());
                DebtMarginCalc debtMargin = Show(new DebtMarginCalc());
                SizePremiumCalc sizePremium = Show(new SizePremiumCalc(""));
                Click(costOfCapital, "bHelp");
                Click(costOfCapital, "bLinks");
                Click(debtMargin, "bGeneralHelp");
                Click(debtMargin, "bCreditRatingHelp");
                Click(debtMargin, "bLinks");
                Click(debtMargin, "bRatingsScale");
                Click(sizePremium, "bHelp");
                Click(Show(new HistogramBuilder()), "bHelp");
                Click(costOfCapital, "bBetaCalculator");

                // Names are sorted before comparing, so the click order does not matter. The list
                // also holds the four forms shown directly, and any extra or missing window fails
                // the check.
                Form[] open = Application.OpenForms.Cast<Form>().ToArray();
                Assert.Equal(new[] { "BetaCalc", "CostOfCapitalCalc", "CostOfCapitalHelp", "CostOfCapitalLinks", "CreditRatingsScale", "DebtMarginCalc", "DebtMarginHelp1",
                    "DebtMarginHelp2", "DebtMarginLinks", "HistogramBuilder", "HistogramBuilderHelp", "SizePremiumCalc", "SizePremiumHelp" },
                    open.Select(form => form.GetType().Name).OrderBy(name => name));
                Assert.All(open, form => Assert.NotNull(form.Icon));
                Assert.Equal(22, Find<DataGridView>(open.OfType<CreditRatingsScale>().Single(), "dgData").Rows.Count);
            });
        }

        [Fact]
        public void CagrHelpOpensInsideTheCagrFormAndCloses()
        {
            Run(sheet =>
            {
                CAGRCalc form = Show(new CAGRCalc());
                Click(form, "bHelp");
                // The help is expected as the form's first child control, not as a separate
                // window.
                CAGRCalcHelp help = (CAGRCalcHelp)form.Controls[0];
                Assert.True(help.Visible);
                // Single throws unless the help holds exactly one button.
                help.Controls.OfType<Button>().Single().PerformClick();
                Assert.DoesNotContain(help, form.Controls.Cast<Control>());
            });
        }
    }
}
