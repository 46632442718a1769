/*
 * Turns the analyst's typed market and company inputs into a cost of equity and, when the
 * capital-structure inputs are complete, a WACC, then writes them to the worksheet as live
 * formulas. Calculate parses each text box into a fraction or number and keeps the result in a
 * field. Export reads only those fields, not the text boxes, so a successful Calculate must run
 * first. The beta, size premium and debt margin helper windows pass their results back through
 * Closing handlers, which fill text boxes and record source details. Full export later prints
 * those details. Picking the output cell goes through shared static flags on refEditSolution,
 * which are set on click and read back when this form is activated again.
 */
using System;
using System.Windows.Forms;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace Data_Arranger
{
    /// <summary>
    /// Modeless form that owns the parsed inputs between Calculate and Export. Every rate field is
    /// kept as a fraction, so 0.05 means 5%.
    /// </summary>
    public class CostOfCapitalCalc : Form
    {
        // data from BetaCalc & DebtMarginCalc
        private int marketBetaCalculationDataLength;

        /// <summary>
        /// True only while the beta box holds a value returned from the market-regression path of
        /// BetaCalc. Any later edit of the beta box clears it.
        /// </summary>
        private bool useMarketBeta;
        private bool useCompanyBeta;
        /// <summary>
        /// Set by Calculate from the tax box, and also overwritten from BetaCalc when a company
        /// beta is returned. The value held is whichever of the two wrote last.
        /// </summary>
        private double taxRate;
        private double companyLeverage;
        private double industryUnleveredBeta;
        private int numberOfPeers;
        /// <summary>
        /// Filled from DebtMarginCalc and printed only by the full export. A zero long-term premium
        /// hides the whole debt source block.
        /// </summary>
        private double unadjustedDebtPremium;
        private double longTermDebtPremium;

        // constituents of WACC
        private double rfRate;

        private double beta;
        private double equityPremium;
        private double sizePremium;
        private double specificPremium;
        /// <summary>
        /// Equity and debt values are used only as weights, so their units do not matter as long as
        /// they match. For example, 600 and 400 give weights of 0.6 and 0.4.
        /// </summary>
        private double equityValue;
        private double debtValue;
        private double debtMargin;
        /// <summary>
        /// Cost of equity from the last successful Calculate. Short export rebuilds it from the
        /// component fields rather than reading this value.
        /// </summary>
        private double coe;

        // excel stuff
        private Worksheet activeworksheet;

        private Label lbRiskFreeRate;
        private TextBox tbRiskFreeRate;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TextBox tbDebtValue;
        private Label lbDebtValue;
        private TextBox tbEquityValue;
        private Label lbEquityValue;
        private TextBox tbSpecificPremium;
        private Label label6;
        private Button bSPCalc;
        private TextBox tbSizePremium;
        private Label label5;
        private Button bBetaCalculator;
        private TextBox tbBeta;
        private Label label4;
        private TextBox tbTaxRate;
        private Label lbTaxRate;
        private Button bDMCalculator;
        private TextBox tbDebtMargin;
        private Label label8;
        private Label label9;
        private Button bCalculate;
        private Label label10;
        private TextBox tbCostOfEquity;
        private TextBox tbWACC;
        private Label label11;
        /// <summary>
        /// Holds an A1-style address typed by the user or returned by the cell-picking flow. Export
        /// passes it to get_Range, and an address it cannot resolve stops the export.
        /// </summary>
        private TextBox tbOutputCell;
        private Button bExport;
        private GroupBox groupBox4;

        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTip1;
        private TextBox tbEquityPremium;
        private Label label1;
        private Button bLinks;
        private Button bHelp;
        /// <summary>
        /// The three radio buttons choose the export layout. With none checked, Export writes
        /// nothing.
        /// </summary>
        private RadioButton rbFullExport;
        private RadioButton rbMediumExport;
        private RadioButton rbShortExport;

        /// <summary>
        /// Captures the active sheet once, when the form is built. Later exports go to that sheet
        /// even if the user has switched sheets in between. All cached inputs start at zero until
        /// Calculate or a helper window fills them.
        /// </summary>
        public CostOfCapitalCalc()
        {
            InitializeComponent();
            // get excel objects
            this.activeworksheet = Globals.ThisAddIn.Application.ActiveSheet as Worksheet;

            // initiate beta data variables
            this.marketBetaCalculationDataLength = 0;
            this.useMarketBeta = false;
            this.useCompanyBeta = false;
            this.taxRate = 0;
            this.companyLeverage = 0;
            this.industryUnleveredBeta = 0;
            this.numberOfPeers = 0;

            this.unadjustedDebtPremium = 0;
            this.longTermDebtPremium = 0;
            this.rbShortExport.Select();

            // initiate constituents of WACC
            this.rfRate = 0;

            this.beta = 0;
            this.equityPremium = 0;
            this.sizePremium = 0;
            this.specificPremium = 0;
            this.equityValue = 0;
            this.debtValue = 0;
            this.debtMargin = 0;
            this.coe = 0;
        }

        /// <summary>
        /// An empty output box raises the shared getOutputCell flag. The code outside this form
        /// then knows the next cell selection should be sent back here.
        /// </summary>
        private void tbOutputCell_TextChanged(object sender, EventArgs e)
        {
            if (this.tbOutputCell.Text == "")
            {
                refEditSolution.getOutputCell = 1;
            }
        }

        /// <summary>
        /// Clicking into an empty output box raises the same flag as clearing it. A box that
        /// already has text is left alone.
        /// </summary>
        private void tbOutputCell_Click(object sender, EventArgs e)
        {
            if (this.tbOutputCell.Text == "")
            {
                refEditSolution.getOutputCell = 1;
            }
        }

        /// <summary>
        /// Runs each time the form regains focus. When the shared flags report that a cell was
        /// picked, the address is copied into the output box and both flags are reset so the same
        /// pick is not applied twice.
        /// </summary>
        private void CostOfCapitalCalc_Activated(object sender, EventArgs e)
        {
            // if returned from cell selection event
            if (refEditSolution.outputCellSelectionPassed == 1)
            {
                // Setting the text here fires TextChanged, but the box is not empty, so
                // getOutputCell is not raised again before it is cleared on the next line.
                this.tbOutputCell.Text = refEditSolution.globalOutputCell;
                refEditSolution.getOutputCell = 0;
                refEditSolution.outputCellSelectionPassed = 0;
            }
        }

        /// <summary>
        /// Parses and checks the inputs in a fixed order, stopping at the first hard error. The
        /// risk-free rate, beta and market premium are required. An empty tax rate, equity value,
        /// debt value or debt margin does not fail; it only suppresses WACC. Each percentage-style
        /// box accepts "5%", "5" or "0.05", and the first two both become 0.05.
        /// </summary>
        private void bCalculate_Click(object sender, EventArgs e)
        {
            // Clears both outputs first, so any failed run leaves cost of equity empty. Export
            // refuses to run while it is empty, which keeps it from writing fields left
            // half-updated by a failed parse.
            this.tbCostOfEquity.Text = "";
            this.tbWACC.Text = "";
            // check input inputs
            // rf rate
            if (this.tbRiskFreeRate.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Error: Risk free rate is empty");
                return;
            }
            else
            {
                string r = this.tbRiskFreeRate.Text;
                bool pcnt = false;
                // The box was checked for empty just above, so r has at least one character here.
                // A trailing percent sign is stripped and remembered.
                if (r.Substring(r.Length - 1) == "%")
                {
                    r = r.Substring(0, r.Length - 1);
                    pcnt = true;
                }
                if (!double.TryParse(r, out rfRate))
                {
                    System.Windows.Forms.MessageBox.Show("Error: Risk free rate is not a number");
                    return;
                }
                else
                {
                    // Numbers above 1 are read as whole percentages. For example, "3" becomes 0.03
                    // while "0.03" is kept. A value of exactly 1 stays at 100%.
                    if (pcnt || rfRate > 1)
                        rfRate /= 100;
                }
            }
            // Collects every reason WACC cannot be computed. Cost of equity is still produced when
            // this is set.
            bool incompleteData = false;
            // tax rate
            if (this.tbTaxRate.Text == "")
                incompleteData = true;
            else
            {

                string r = this.tbTaxRate.Text;
                bool pcnt = false;
                if (r.Substring(r.Length - 1) == "%")
                {
                    r = r.Substring(0, r.Length - 1);
                    pcnt = true;
                }
                if (!double.TryParse(r, out taxRate))
                {
                    System.Windows.Forms.MessageBox.Show("Error: Tax rate is not a number");
                    return;
                }
                else
                {
                    // The tax rate is scaled before the range checks, so "150" or "150%" becomes
                    // 1.5 and is then rejected as over 100%.
                    if (pcnt || this.taxRate > 1)
                        this.taxRate /= 100;
                }
                // Negative and above-100% tax rates both stop the whole calculation, not just
                // WACC.
                if (this.taxRate < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Error: Tax rate is negative");
                    return;
                }
                if (this.taxRate > 1)
                {
                    System.Windows.Forms.MessageBox.Show("Error: Tax rate cannot be more than 100%");
                    return;
                }
            }

            // equity value
            if (this.tbEquityValue.Text == "")
                incompleteData = true;
            else
            {
                string r = this.tbEquityValue.Text;
                // Equity and debt values are plain numbers with no percent handling. Zero is
                // allowed, and only negatives are rejected.
                if (!double.TryParse(r, out equityValue))
                {
                    System.Windows.Forms.MessageBox.Show("Error: Equity value is not a number");
                    return;
                }
                else
                {
                    if (equityValue < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Error: Equity value is negative");
                        return;
                    }
                }
            }

            // debt value
            if (this.tbDebtValue.Text == "")
                incompleteData = true;
            else
            {
                string r = this.tbDebtValue.Text;
                if (!double.TryParse(r, out debtValue))
                {
                    System.Windows.Forms.MessageBox.Show("Error: Debt value is not a number");
                    return;
                }
                else
                {
                    if (debtValue < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Error: Debt value is negative");
                        return;
                    }
                }
            }

            // beta
            if (!double.TryParse(this.tbBeta.Text, out this.beta))
            {
                // The beta and market-premium errors do not return; the nested else-branches alone
                // keep the calculation from running.
                System.Windows.Forms.MessageBox.Show("Error: Beta is not a number");
            }
            else if (this.beta < 0)
            {
                System.Windows.Forms.MessageBox.Show("Error: Beta is negative");
            }
            else
            {
                // A beta above 5 is only a warning. The calculation continues after the message
                // box is dismissed.
                if (this.beta > 5)
                {
                    System.Windows.Forms.MessageBox.Show("Attention: Company beta is higher than 5 which is very rare");
                }
                // equity premium
                if (this.tbEquityPremium.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Error: Market risk premium is empty");
                }
                else
                {
                    string r = this.tbEquityPremium.Text;
                    bool pcnt = false;
                    if (r.Substring(r.Length - 1) == "%")
                    {
                        r = r.Substring(0, r.Length - 1);
                        pcnt = true;
                    }
                    if (!double.TryParse(r, out equityPremium))
                    {
                        System.Windows.Forms.MessageBox.Show("Error: Market risk premium is not a number");
                    }
                    else
                    {
                        // The market premium uses the same percent rule as the risk-free rate, but
                        // it is checked for negativity only after scaling.
                        if (pcnt || this.equityPremium > 1)
                            this.equityPremium /= 100;
                        if (this.equityPremium < 0)
                        {
                            System.Windows.Forms.MessageBox.Show("Error: Market risk premium is negative");
                        }
                        else
                        {
                            // size premium
                            // Size and specific premiums are optional. An empty box counts as
                            // zero, so a cleared premium drops out of the cost of equity.
                            this.sizePremium = 0;
                            this.specificPremium = 0;
                            if (this.tbSizePremium.Text != "")
                            {
                                string r1 = this.tbSizePremium.Text;
                                bool pcnt1 = false;
                                if (r1.Substring(r1.Length - 1) == "%")
                                {
                                    r1 = r1.Substring(0, r1.Length - 1);
                                    pcnt1 = true;
                                }
                                if (!double.TryParse(r1, out sizePremium))
                                {
                                    System.Windows.Forms.MessageBox.Show("Error: Size premium is not a number");
                                    return;
                                }
                                else
                                {
                                    // No sign check is made here, so a negative size or specific
                                    // premium is accepted and lowers the cost of equity.
                                    if (pcnt1 || this.sizePremium > 1)
                                        this.sizePremium /= 100;
                                }
                            }
                            // specific premium
                            if (this.tbSpecificPremium.Text != "")
                            {
                                string r2 = this.tbSpecificPremium.Text;
                                bool pcnt2 = false;
                                if (r2.Substring(r2.Length - 1) == "%")
                                {
                                    r2 = r2.Substring(0, r2.Length - 1);
                                    pcnt2 = true;
                                }
                                if (!double.TryParse(r2, out specificPremium))
                                {
                                    System.Windows.Forms.MessageBox.Show("Error: Specific company risk premium is not a number");
                                    return;
                                }
                                else
                                {
                                    if (pcnt2 || this.specificPremium > 1)
                                        this.specificPremium /= 100;
                                }
                            }
                            // debt margin
                            if (this.tbDebtMargin.Text == "")
                                incompleteData = true;
                            else
                            {
                                // An empty debt margin only marks the data incomplete. A present
                                // but unparsable or negative one aborts the run.
                                string r3 = this.tbDebtMargin.Text;
                                bool pcnt3 = false;
                                if (r3.Substring(r3.Length - 1) == "%")
                                {
                                    r3 = r3.Substring(0, r3.Length - 1);
                                    pcnt3 = true;
                                }
                                if (!double.TryParse(r3, out debtMargin))
                                {
                                    System.Windows.Forms.MessageBox.Show("Error: Debt margin is not a number");
                                    return;
                                }
                                else
                                {
                                    // Scaled like the other rates. For example, "2" or "2%"
                                    // becomes 0.02.
                                    if (pcnt3 || this.debtMargin > 1)
                                        this.debtMargin /= 100;
                                }
                                // The sign check runs after scaling; dividing by 100 cannot change
                                // the sign, so the order makes no difference to the result.
                                if (this.debtMargin < 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("Error: Debt margin is negative");
                                    return;
                                }
                            }
                            // main calculation
                            this.coe = rfRate + beta * equityPremium + sizePremium + specificPremium;
                            // Worked example: rf 0.03, beta 1.2, premium 0.05, size 0.01 and
                            // specific 0 give 0.03 + 0.06 + 0.01 = 0.10, shown as "10%".
                            this.tbCostOfEquity.Text = this.coe.ToString("0.##%");
                            // WACC is shown only when all four capital-structure inputs were
                            // present and the values do not both equal zero. Its empty box later
                            // tells Export to leave out the WACC rows.
                            if (!incompleteData && this.equityValue + this.debtValue != 0)
                            {
                                // Equity-weighted cost of equity plus the after-tax cost of debt,
                                // where debt cost is rf plus margin. Example: E 600, D 400, margin
                                // 0.02, tax 0.25 gives 0.10·0.6 + 0.05·0.75·0.4 = 0.075, shown as
                                // "7.5%".
                                var wacc = (this.coe * this.equityValue) / (this.equityValue + this.debtValue) + (this.rfRate + this.debtMargin) * (1 - this.taxRate) * this.debtValue / (this.equityValue + this.debtValue);
                                this.tbWACC.Text = wacc.ToString("0.##%");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the links window as an owned, modeless child. Nothing is read back from it.
        /// </summary>
        private void bLinks_Click(object sender, EventArgs e)
        {
            CostOfCapitalLinks ccl = new CostOfCapitalLinks();
            ccl.Owner = this;
            ccl.Show();
        }

        /// <summary>
        /// Passes the raw tax text and, when both values parse, the equity weight E/(E+D) to
        /// BetaCalc. For example, 600 and 400 pass "0.6". If either value fails to parse, an empty
        /// string is passed instead.
        /// </summary>
        private void bBetaCalculator_Click(object sender, EventArgs e)
        {
            double eqV, dbtV;
            double eqR = 0;
            if (double.TryParse(this.tbEquityValue.Text, out eqV) && double.TryParse(this.tbDebtValue.Text, out dbtV))
            {
                // The value boxes are parsed again here, independently of Calculate, so the
                // current box contents are used even before Calculate has run.
                eqR = eqV / (eqV + dbtV);
                BetaCalc bc = new BetaCalc(this.tbTaxRate.Text, eqR.ToString());
                // Results are collected when the child closes rather than returned, because the
                // child is shown modelessly and this method returns at once.
                bc.Closing += (child, hargs) => betaCalc_Closing(child, hargs);
                // Registered after the result handler, so the child is detached from this owner
                // only after its values have been copied.
                bc.Closing += (child, hargs) => { bc.Owner = null; };
                bc.Owner = this;
                bc.Show();
            }
            else
            {
                BetaCalc bc = new BetaCalc(this.tbTaxRate.Text, "");
                bc.Closing += (child, hargs) => betaCalc_Closing(child, hargs);
                bc.Closing += (child, hargs) => { bc.Owner = null; };
                bc.Owner = this;
                bc.Show();
            }
        }

        /// <summary>
        /// Copies the chosen beta into the beta box and records where it came from for the full
        /// export. Market beta takes priority if both flags are set on the child. If neither flag
        /// is set, nothing changes.
        /// </summary>
        private void betaCalc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var bc = sender as BetaCalc;
            if (bc.returnMarketBeta)
            {
                var Beta = bc.marketBeta;
                // The text is set before the source flag because tbBeta_TextChanged clears both
                // flags. In the reverse order the flag would be wiped at once.
                this.tbBeta.Text = Beta.ToString("0.00");
                this.useMarketBeta = true;
                this.marketBetaCalculationDataLength = bc.marketBetaCalculationDataLength;
            }
            else if (bc.returnCompanyBeta)
            {
                var Beta = bc.companyBeta;
                this.tbBeta.Text = Beta.ToString("0.00");
                this.useCompanyBeta = true;
                // A company beta also replaces the cached tax rate and the peer details. The next
                // Calculate re-parses the tax box over this value whenever that box is not empty.
                this.taxRate = bc.taxRate;
                this.companyLeverage = bc.companyLeverage;
                this.industryUnleveredBeta = bc.industryUnleveredBeta;
                this.numberOfPeers = bc.numberOfPeers;
            }
        }

        /// <summary>
        /// Any change to the beta box, including typing by the user, forgets the beta's source.
        /// After that, the full export no longer prints beta details that may not match the value.
        /// </summary>
        private void tbBeta_TextChanged(object sender, EventArgs e)
        {
            if (this.useMarketBeta)
                this.useMarketBeta = false;
            if (this.useCompanyBeta)
                this.useCompanyBeta = false;
        }

        /// <summary>
        /// Opens the debt margin helper modelessly. Its results are applied in dmCalc_Closing, and
        /// it is detached from this form afterward.
        /// </summary>
        private void bDMCalculator_Click(object sender, EventArgs e)
        {
            DebtMarginCalc dmCalc = new DebtMarginCalc();
            dmCalc.Closing += (child, hargs) => dmCalc_Closing(child, hargs);
            dmCalc.Closing += (child, hargs) => { dmCalc.Owner = null; };
            dmCalc.Owner = this;
            dmCalc.Show();
        }

        /// <summary>
        /// Applies the helper's results only when it produced a margin and asked to export. The
        /// margin text goes into the box as is, and Calculate parses it later.
        /// </summary>
        private void dmCalc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var dm = sender as DebtMarginCalc;
            if (dm.debtMargin != "" && dm.exportData)
            {
                this.tbDebtMargin.Text = dm.debtMargin;
                if (dm.inputDurationMargin != "")
                {
                    // Drops the last character, expected to be a percent sign, and converts to a
                    // fraction. For example, "1.25%" becomes 0.0125. double.Parse throws on text
                    // it cannot read.
                    string s = dm.inputDurationMargin.Substring(0, dm.inputDurationMargin.Length - 1);
                    this.unadjustedDebtPremium = double.Parse(s) / 100;
                }
                if (dm.longDurationPremium != "")
                {
                    string d = dm.longDurationPremium.Substring(0, dm.longDurationPremium.Length - 1);
                    this.longTermDebtPremium = double.Parse(d) / 100;
                }
            }
        }

        /// <summary>
        /// Converts a 1-based column number to Excel letters in bijective base 26. For example, 28
        /// gives modulo 1 ('B'), then dividend 1 gives 'A', for "AB". Zero or a negative number
        /// returns an empty string.
        /// </summary>
        private string GetExcelColumnName(int columnNumber)
        {
            int dividend = columnNumber;
            string columnName = String.Empty;
            int modulo;

            while (dividend > 0)
            {
                // Subtracting 1 first maps 1..26 to 'A'..'Z', because this numbering has no zero
                // digit. Multiples of 26 then come out as 'Z' instead of rolling over.
                modulo = (dividend - 1) % 26;
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                // Removing the digit before dividing leaves an exact multiple of 26. For example,
                // 52 gives modulo 25 ('Z') and dividend 1, for "AZ".
                dividend = (dividend - modulo) / 26;
            }

            return columnName;
        }

        /// <summary>
        /// Hands the equity value text to the size premium helper only when it parses as a number,
        /// and an empty string otherwise.
        /// </summary>
        private void bSPCalc_Click(object sender, EventArgs e)
        {
            double eqV;
            if (double.TryParse(this.tbEquityValue.Text, out eqV))
            {
                // The original text is passed on, not the parsed eqV, so the helper gets exactly
                // what the user typed.
                SizePremiumCalc spCalc = new SizePremiumCalc(this.tbEquityValue.Text);
                spCalc.Closing += (child, hargs) => spCalc_Closing(child, hargs);
                spCalc.Closing += (child, hargs) => { spCalc.Owner = null; };
                spCalc.Owner = this;
                spCalc.Show();
            }
            else
            {
                SizePremiumCalc spCalc = new SizePremiumCalc("");
                spCalc.Closing += (child, hargs) => spCalc_Closing(child, hargs);
                spCalc.Closing += (child, hargs) => { spCalc.Owner = null; };
                spCalc.Owner = this;
                spCalc.Show();
            }
        }

        /// <summary>
        /// Copies any non-empty size premium from the helper into the box as text. It is parsed and
        /// scaled only on the next Calculate.
        /// </summary>
        private void spCalc_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var sp = sender as SizePremiumCalc;
            if (sp.sizePremium != "")
            {
                this.tbSizePremium.Text = sp.sizePremium;
            }
        }

        /// <summary>
        /// Opens the help window as an owned, modeless child.
        /// </summary>
        private void bHelp_Click(object sender, EventArgs e)
        {
            CostOfCapitalHelp cch = new CostOfCapitalHelp();
            cch.Owner = this;
            cch.Show();
        }

        /// <summary>
        /// Writes the last calculated results at the chosen cell in one of three layouts. Every
        /// layout puts labels in the output column and values one column to the right. Each layout
        /// checks the target cells first and asks before overwriting. All values come from the
        /// fields set by the last successful Calculate.
        /// </summary>
        private void bExport_Click(object sender, EventArgs e)
        {
            // A non-empty cost of equity proves a Calculate finished, because Calculate clears it
            // on entry and any failure returns before it is refilled.
            if (this.tbCostOfEquity.Text != "" && this.tbOutputCell.Text != "")
            {
                // The address is resolved against the captured sheet's Cells. Excel throws on text
                // it cannot read as a range, and the catch turns that into a message.
                Range activeRange = activeworksheet.Cells;
                Range outputRange;
                try
                {
                    // Only the top-left cell of the resolved range is used, so a multi-cell
                    // address still anchors the output at its first cell.
                    outputRange = activeRange.get_Range(this.tbOutputCell.Text);
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Error: Output cell address is invalid. Please select a cell.");
                    return;
                }
                // All later writes are offsets from this row and column.
                int row = outputRange.Row, col = outputRange.Column;
                if (this.rbShortExport.Checked)
                {
                    // logic to check existing data in cells                
                    // export cost of capital only
                    int size = 2;
                    // The empty WACC box doubles as the flag for incomplete capital-structure
                    // data. In that case only the cost-of-equity row is written.
                    if (this.tbWACC.Text == "")
                    {
                        size = 1;
                    }
                    bool empty = true;
                    // Scans the label and value columns from the output row down to row+size. Any
                    // filled cell triggers the overwrite prompt.
                    for (int i = row; i <= size + row; i++)
                    {
                        if (activeworksheet.Cells[i, col].Value2 != null)
                            empty = false;
                        if (activeworksheet.Cells[i, col + 1].Value2 != null)
                            empty = false;
                    }
                    // Answering No leaves the sheet untouched, because the check runs before any
                    // write.
                    if (!empty)
                    {
                        var r = System.Windows.Forms.MessageBox.Show("Output range is not empty, overwrite?", "Output Check", System.Windows.Forms.MessageBoxButtons.YesNo);
                        if (r == System.Windows.Forms.DialogResult.No)
                            return;
                    }
                    // export logic
                    this.activeworksheet.Cells[row, col] = "Cost of Equity:";
                    // The cost of equity is a formula with the numbers written in literally. For
                    // example, "=0.03+1.2*0.05+0.01+0" stays live but has no links to other cells.
                    this.activeworksheet.Cells[row, col + 1] = "=" + this.rfRate.ToString() + "+" + this.beta.ToString() + "*" + this.equityPremium.ToString() + "+" + this.sizePremium.ToString() + "+" + this.specificPremium.ToString();
                    this.activeworksheet.Cells[row, col + 1].NumberFormat = "0.00%";
                    // WACC goes one row down and points at the cost-of-equity cell. If the user
                    // edits that formula, WACC follows it.
                    if (size == 2)
                    {
                        // The letter of the value column builds the A1 reference to the
                        // cost-of-equity cell. For example, output at A1 gives column "B" and
                        // reference "B1".
                        var colName = GetExcelColumnName(col + 1);
                        this.activeworksheet.Cells[row + 1, col] = "WACC:";
                        // With output at A1, the formula reads
                        // "=B1*600/(600+400)+(0.03+0.02)*(1-0.25)*400/(600+400)", following the
                        // same weighting as Calculate.
                        this.activeworksheet.Cells[row + 1, col + 1] = "=" + colName + row.ToString() + "*" + this.equityValue.ToString() + "/(" + this.equityValue.ToString() + "+" + this.debtValue.ToString() + ")+(" + this.rfRate.ToString() + "+" + this.debtMargin.ToString() + ")*(1-" + this.taxRate.ToString() + ")*" + this.debtValue.ToString() + "/(" + this.equityValue.ToString() + "+" + this.debtValue.ToString() + ")";
                        this.activeworksheet.Cells[row + 1, col + 1].NumberFormat = "0.00%";
                    }
                }
                else if (this.rbMediumExport.Checked)
                {
                    // export cost of capital and constituents
                    int size = 8;
                    // Size counts the rows after the output row: 8 with WACC, 3 without, plus one
                    // each for a non-zero size or specific premium. A premium of zero is treated
                    // as not used and gets no row.
                    if (this.tbWACC.Text == "")
                    {
                        size = 3;
                    }
                    // These flags decide both which rows are written and how far the later formula
                    // references shift. They must match the writing order below.
                    bool consideringSize = false;
                    bool consideringSpecific = false;
                    bool consideringBoth = false;
                    if (this.sizePremium != 0)
                        consideringSize = true;
                    if (this.specificPremium != 0)
                        consideringSpecific = true;
                    if (consideringSize && consideringSpecific)
                        consideringBoth = true;
                    // For example, WACC with both premiums gives size 10, so the scan covers the
                    // output row through row+10.
                    if (consideringSize)
                        size += 1;
                    if (consideringSpecific)
                        size += 1;
                    // logic to check existing data in cells                
                    bool empty = true;
                    // Same two-column occupancy check as the short layout, over the taller block.
                    for (int i = row; i <= size + row; i++)
                    {
                        if (activeworksheet.Cells[i, col].Value2 != null)
                            empty = false;
                        if (activeworksheet.Cells[i, col + 1].Value2 != null)
                            empty = false;
                    }
                    if (!empty)
                    {
                        var r = System.Windows.Forms.MessageBox.Show("Output range is not empty, overwrite?", "Output Check", System.Windows.Forms.MessageBoxButtons.YesNo);
                        if (r == System.Windows.Forms.DialogResult.No)
                            return;
                    }
                    // export logic                
                    int incre = 2;
                    // The inputs start two rows down when a WACC row sits above them, and one row
                    // down when it does not.
                    if (this.tbWACC.Text == "")
                        incre = 1;
                    // Order matters: rf, beta, market premium, the optional size and specific
                    // premiums, then tax, margin, equity and debt. The formulas below locate each
                    // value by its position in this order.
                    this.activeworksheet.Cells[row + incre, col] = "Risk Free rate:";
                    this.activeworksheet.Cells[row + incre, col + 1] = this.rfRate.ToString();
                    this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                    incre++;
                    this.activeworksheet.Cells[row + incre, col] = "Beta:";
                    this.activeworksheet.Cells[row + incre, col + 1] = this.beta.ToString();
                    incre++;
                    this.activeworksheet.Cells[row + incre, col] = "Market Risk Premium:";
                    this.activeworksheet.Cells[row + incre, col + 1] = this.equityPremium.ToString();
                    this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                    incre++;
                    if (consideringSize)
                    {
                        this.activeworksheet.Cells[row + incre, col] = "Size Premium:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.sizePremium.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                    }
                    if (consideringSpecific)
                    {
                        this.activeworksheet.Cells[row + incre, col] = "Specific Premium:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.specificPremium.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                    }
                    // The capital-structure rows appear only when WACC was computed, because only
                    // then were all four inputs parsed in the last Calculate.
                    if (this.tbWACC.Text != "")
                    {
                        this.activeworksheet.Cells[row + incre, col] = "Tax Rate:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.taxRate.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                        this.activeworksheet.Cells[row + incre, col] = "Debt Margin:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.debtMargin.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                        this.activeworksheet.Cells[row + incre, col] = "Equity Value:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.equityValue.ToString();
                        incre++;
                        this.activeworksheet.Cells[row + incre, col] = "Debt Value:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.debtValue.ToString();
                    }
                    // The cost-of-equity formula links to the input cells just written, so editing
                    // a value on the sheet updates the results.
                    var colName = GetExcelColumnName(col + 1);
                    incre = 2;
                    if (this.tbWACC.Text == "")
                        incre = 1;
                    // With WACC and output at A1, this gives "=B3+B4*B5", which is rf plus beta
                    // times market premium.
                    string equityFormula = "=" + colName + (row + incre).ToString() + "+" + colName + (row + incre + 1).ToString() + "*" + colName + (row + incre + 2).ToString();
                    // Size comes before specific in the writing order, so with only one of them
                    // present, its cell is always at offset 3.
                    if (consideringBoth)
                    {
                        equityFormula = equityFormula + "+" + colName + (row + incre + 3).ToString() + "+" + colName + (row + incre + 4).ToString();
                    }
                    else if (consideringSize || consideringSpecific)
                    {
                        equityFormula = equityFormula + "+" + colName + (row + incre + 3).ToString();

                    }
                    // The result rows are written after the inputs. Their formulas point at cells
                    // that are already filled, and they sit at the top of the block.
                    this.activeworksheet.Cells[row, col] = "Cost of Equity:";
                    this.activeworksheet.Cells[row, col + 1] = equityFormula;
                    this.activeworksheet.Cells[row, col + 1].NumberFormat = "0.00%";
                    // This branch only runs with WACC rows present, so the inputs start at row+2
                    // and incre becomes the tax row's offset. The offset is 5 with no optional
                    // premiums, 6 with one, and 7 with both, and the margin, equity and debt
                    // follow at +1, +2 and +3.
                    if (this.tbWACC.Text != "")
                    {
                        // With no optional premiums: tax at row+5, margin at row+6, equity at
                        // row+7, debt at row+8, and the risk-free rate fixed at row+2.
                        incre = 5;
                        if (consideringBoth)
                            incre = 7;
                        else if (consideringSize || consideringSpecific)
                            incre = 6;
                        this.activeworksheet.Cells[row + 1, col] = "WACC:";
                        // At A1 with no optional premiums, this builds
                        // "=B1*B8/(B8+B9)+(B3+B7)*(1-B6)*B9/(B8+B9)", the same weighting as
                        // Calculate but linked to the cells.
                        string wacc = "=" + colName + row.ToString() + "*" + colName + (row + incre + 2).ToString() + "/("
                                     + colName + (row + incre + 2).ToString() + "+" + colName + (row + incre + 3).ToString() + ")+("
                                     + colName + (row + 2).ToString() + "+" + colName + (row + incre + 1).ToString() + ")*(1-"
                                     + colName + (row + incre).ToString() + ")*" + colName + (row + incre + 3).ToString() + "/("
                                     + colName + (row + incre + 2).ToString() + "+" + colName + (row + incre + 3).ToString() + ")";

                        this.activeworksheet.Cells[row + 1, col + 1] = wacc;
                        this.activeworksheet.Cells[row + 1, col + 1].NumberFormat = "0.00%";
                    }
                }
                else if (this.rbFullExport.Checked)
                {
                    // export cost of capital, constituents and calculation sources
                    int size = 8;
                    // The row count and the premium flags follow the medium layout exactly. The
                    // full layout adds a source block in the columns to the right.
                    if (this.tbWACC.Text == "")
                    {
                        size = 3;
                    }
                    bool consideringSize = false;
                    bool consideringSpecific = false;
                    bool consideringBoth = false;
                    if (this.sizePremium != 0)
                        consideringSize = true;
                    if (this.specificPremium != 0)
                        consideringSpecific = true;
                    if (consideringSize && consideringSpecific)
                        consideringBoth = true;
                    if (consideringSize)
                        size += 1;
                    if (consideringSpecific)
                        size += 1;
                    // After a market or company beta the debt source block ends at row+5 or row+6,
                    // which can lie below the main block when there is no WACC.
                    if (this.longTermDebtPremium != 0 && (this.useMarketBeta || this.useCompanyBeta))
                        size = Math.Max(size, this.useMarketBeta ? 5 : 6);
                    // logic to check existing data in cells                
                    bool empty = true;
                    // The check also covers the three columns to the right: a spacer, plus the
                    // source labels and values at col+3 and col+4.
                    for (int i = row; i <= size + row; i++)
                    {
                        if (activeworksheet.Cells[i, col].Value2 != null)
                            empty = false;
                        if (activeworksheet.Cells[i, col + 1].Value2 != null)
                            empty = false;
                        if (activeworksheet.Cells[i, col + 2].Value2 != null)
                            empty = false;
                        if (activeworksheet.Cells[i, col + 3].Value2 != null)
                            empty = false;
                        if (activeworksheet.Cells[i, col + 4].Value2 != null)
                            empty = false;
                    }
                    if (!empty)
                    {
                        var r = System.Windows.Forms.MessageBox.Show("Output range is not empty, overwrite?", "Output Check", System.Windows.Forms.MessageBoxButtons.YesNo);
                        if (r == System.Windows.Forms.DialogResult.No)
                            return;
                    }
                    // export logic                
                    int incre = 2;
                    if (this.tbWACC.Text == "")
                        incre = 1;
                    // This main block repeats the medium layout, so the same row offsets and
                    // formulas below stay valid.
                    this.activeworksheet.Cells[row + incre, col] = "Risk Free rate:";
                    this.activeworksheet.Cells[row + incre, col + 1] = this.rfRate.ToString();
                    this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                    incre++;
                    this.activeworksheet.Cells[row + incre, col] = "Beta:";
                    this.activeworksheet.Cells[row + incre, col + 1] = this.beta.ToString();
                    incre++;
                    this.activeworksheet.Cells[row + incre, col] = "Market Risk Premium:";
                    this.activeworksheet.Cells[row + incre, col + 1] = this.equityPremium.ToString();
                    this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                    incre++;
                    if (consideringSize)
                    {
                        this.activeworksheet.Cells[row + incre, col] = "Size Premium:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.sizePremium.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                    }
                    if (consideringSpecific)
                    {
                        this.activeworksheet.Cells[row + incre, col] = "Specific Premium:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.specificPremium.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                    }
                    if (this.tbWACC.Text != "")
                    {
                        this.activeworksheet.Cells[row + incre, col] = "Tax Rate:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.taxRate.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                        this.activeworksheet.Cells[row + incre, col] = "Debt Margin:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.debtMargin.ToString();
                        this.activeworksheet.Cells[row + incre, col + 1].NumberFormat = "0.00%";
                        incre++;
                        this.activeworksheet.Cells[row + incre, col] = "Equity Value:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.equityValue.ToString();
                        incre++;
                        this.activeworksheet.Cells[row + incre, col] = "Debt Value:";
                        this.activeworksheet.Cells[row + incre, col + 1] = this.debtValue.ToString();
                    }
                    // The formula construction matches the medium layout, because the input rows
                    // sit in the same places.
                    var colName = GetExcelColumnName(col + 1);
                    incre = 2;
                    if (this.tbWACC.Text == "")
                        incre = 1;
                    string equityFormula = "=" + colName + (row + incre).ToString() + "+" + colName + (row + incre + 1).ToString() + "*" + colName + (row + incre + 2).ToString();
                    if (consideringBoth)
                    {
                        equityFormula = equityFormula + "+" + colName + (row + incre + 3).ToString() + "+" + colName + (row + incre + 4).ToString();
                    }
                    else if (consideringSize || consideringSpecific)
                    {
                        equityFormula = equityFormula + "+" + colName + (row + incre + 3).ToString();

                    }
                    this.activeworksheet.Cells[row, col] = "Cost of Equity:";
                    this.activeworksheet.Cells[row, col + 1] = equityFormula;
                    this.activeworksheet.Cells[row, col + 1].NumberFormat = "0.00%";
                    if (this.tbWACC.Text != "")
                    {
                        // Offsets match the medium export. Both layouts must change together if a
                        // row is added to the main block.
                        incre = 5;
                        if (consideringBoth)
                            incre = 7;
                        else if (consideringSize || consideringSpecific)
                            incre = 6;
                        this.activeworksheet.Cells[row + 1, col] = "WACC:";
                        // For example, at A1 with both premiums, tax is at B8, margin at B9,
                        // equity at B10 and debt at B11.
                        string waccFormula = "=" + colName + row.ToString() + "*" + colName + (row + incre + 2).ToString() + "/("
                                             + colName + (row + incre + 2).ToString() + "+" + colName + (row + incre + 3).ToString() + ")+("
                                             + colName + (row + 2).ToString() + "+" + colName + (row + incre + 1).ToString() + ")*(1-"
                                             + colName + (row + incre).ToString() + ")*" + colName + (row + incre + 3).ToString() + "/("
                                             + colName + (row + incre + 2).ToString() + "+" + colName + (row + incre + 3).ToString() + ")";

                        this.activeworksheet.Cells[row + 1, col + 1] = waccFormula;
                        this.activeworksheet.Cells[row + 1, col + 1].NumberFormat = "0.00%";
                    }
                    // print data sources
                    incre = 0;
                    // beta sources
                    if (this.useMarketBeta)
                    {
                        // Market beta needs two rows, a heading and the number of periods. incre
                        // moves the debt block to row+3, leaving one blank row.
                        this.activeworksheet.Cells[row, col + 3] = "Beta:";
                        this.activeworksheet.Cells[row + 1, col + 3] = "Calculation Periods:";
                        this.activeworksheet.Cells[row + 1, col + 4] = this.marketBetaCalculationDataLength.ToString();
                        // incre now becomes the starting row offset of the debt-margin source
                        // block. It stays 0 when the beta box holds no helper-sourced value.
                        incre += 3;
                    }
                    else if (this.useCompanyBeta)
                    {
                        // Company beta needs three rows: the heading, the industry unlevered beta
                        // and the peer count. The debt block then starts at row+4.
                        this.activeworksheet.Cells[row, col + 3] = "Beta:";
                        this.activeworksheet.Cells[row + 1, col + 3] = "Industry Unlevered Beta:";
                        this.activeworksheet.Cells[row + 1, col + 4] = this.industryUnleveredBeta.ToString();
                        this.activeworksheet.Cells[row + 2, col + 3] = "Peers used in calculation:";
                        this.activeworksheet.Cells[row + 2, col + 4] = this.numberOfPeers.ToString();
                        // Again one blank row is left between the beta and debt source blocks.
                        incre += 4;
                    }
                    // debt premium
                    if (this.longTermDebtPremium != 0)
                    {
                        // Shown only when the debt margin helper reported a non-zero long-term
                        // adjustment. The unadjusted premium is printed alongside it as a fraction
                        // formatted as a percentage.
                        this.activeworksheet.Cells[row + incre, col + 3] = "Debt Margin:";
                        this.activeworksheet.Cells[row + incre + 1, col + 3] = "Unadjusted debt premium:";
                        this.activeworksheet.Cells[row + incre + 1, col + 4] = this.unadjustedDebtPremium.ToString();
                        this.activeworksheet.Cells[row + incre + 1, col + 4].NumberFormat = "0.00%";
                        this.activeworksheet.Cells[row + incre + 2, col + 3] = "Long term duration adjustment:";
                        this.activeworksheet.Cells[row + incre + 2, col + 4] = this.longTermDebtPremium.ToString();
                        this.activeworksheet.Cells[row + incre + 2, col + 4].NumberFormat = "0.00%";
                    }
                }
            }
            else
            {
                // When both the result and the address are missing, only the missing result is
                // reported. Once Calculate has run, a missing address is reported next.
                if (this.tbCostOfEquity.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Error: Cost of Equity cell is empty");
                }
                else if (this.tbOutputCell.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Error: Output cell is empty");
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the tooltip, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, the tooltips and the layout, and wires every event handler this
        /// form relies on. Renaming a handler method requires the matching subscription here to
        /// change too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostOfCapitalCalc));
            this.lbRiskFreeRate = new Label();
            this.tbRiskFreeRate = new TextBox();
            this.groupBox1 = new GroupBox();
            this.tbEquityPremium = new TextBox();
            this.label1 = new Label();
            this.tbSpecificPremium = new TextBox();
            this.label6 = new Label();
            this.bSPCalc = new Button();
            this.tbSizePremium = new TextBox();
            this.label5 = new Label();
            this.bBetaCalculator = new Button();
            this.tbBeta = new TextBox();
            this.label4 = new Label();
            this.groupBox2 = new GroupBox();
            this.bDMCalculator = new Button();
            this.tbDebtMargin = new TextBox();
            this.label8 = new Label();
            this.groupBox3 = new GroupBox();
            this.tbTaxRate = new TextBox();
            this.lbTaxRate = new Label();
            this.tbDebtValue = new TextBox();
            this.lbDebtValue = new Label();
            this.tbEquityValue = new TextBox();
            this.lbEquityValue = new Label();
            this.label9 = new Label();
            this.bCalculate = new Button();
            this.label10 = new Label();
            this.tbCostOfEquity = new TextBox();
            this.tbWACC = new TextBox();
            this.label11 = new Label();
            this.tbOutputCell = new TextBox();
            this.bExport = new Button();
            this.groupBox4 = new GroupBox();
            this.rbFullExport = new RadioButton();
            this.rbMediumExport = new RadioButton();
            this.rbShortExport = new RadioButton();
            this.toolTip1 = new ToolTip(this.components);
            this.bLinks = new Button();
            this.bHelp = new Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRiskFreeRate
            // 
            this.lbRiskFreeRate.AutoSize = true;
            this.lbRiskFreeRate.Location = new System.Drawing.Point(6, 16);
            this.lbRiskFreeRate.Name = "lbRiskFreeRate";
            this.lbRiskFreeRate.Size = new System.Drawing.Size(81, 13);
            this.lbRiskFreeRate.TabIndex = 0;
            this.lbRiskFreeRate.Text = "Risk Free Rate:";
            this.toolTip1.SetToolTip(this.lbRiskFreeRate, "The risk free rate of the company. \r\nAverage equity duration is estimated between" +
        " 17 to 22 years, so the risk free rate should be the risk free rate of the same" +
        " duration.");
            // 
            // tbRiskFreeRate
            // 
            this.tbRiskFreeRate.Location = new System.Drawing.Point(93, 13);
            this.tbRiskFreeRate.Name = "tbRiskFreeRate";
            this.tbRiskFreeRate.Size = new System.Drawing.Size(67, 20);
            this.tbRiskFreeRate.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbEquityPremium);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbSpecificPremium);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.bSPCalc);
            this.groupBox1.Controls.Add(this.tbSizePremium);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.bBetaCalculator);
            this.groupBox1.Controls.Add(this.tbBeta);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(12, 93);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(346, 129);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Cost of Equity";
            // 
            // tbEquityPremium
            // 
            this.tbEquityPremium.Location = new System.Drawing.Point(128, 48);
            this.tbEquityPremium.Name = "tbEquityPremium";
            this.tbEquityPremium.Size = new System.Drawing.Size(55, 20);
            this.tbEquityPremium.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(110, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Market Risk Premium:";
            // 
            // tbSpecificPremium
            // 
            this.tbSpecificPremium.Location = new System.Drawing.Point(128, 100);
            this.tbSpecificPremium.Name = "tbSpecificPremium";
            this.tbSpecificPremium.Size = new System.Drawing.Size(55, 20);
            this.tbSpecificPremium.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 103);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(115, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Specific Risk Premium:";
            this.toolTip1.SetToolTip(this.label6, "A specific risk premium which is not captured by the stock market beta and the si" +
        "ze premium.");
            // 
            // bSPCalc
            // 
            this.bSPCalc.Location = new System.Drawing.Point(189, 74);
            this.bSPCalc.Name = "bSPCalc";
            this.bSPCalc.Size = new System.Drawing.Size(151, 20);
            this.bSPCalc.TabIndex = 5;
            this.bSPCalc.Text = "Size Premium Calculator";
            this.toolTip1.SetToolTip(this.bSPCalc, "Adjust size premium according to market size.");
            this.bSPCalc.UseVisualStyleBackColor = true;
            this.bSPCalc.Click += new System.EventHandler(this.bSPCalc_Click);
            // 
            // tbSizePremium
            // 
            this.tbSizePremium.Location = new System.Drawing.Point(128, 74);
            this.tbSizePremium.Name = "tbSizePremium";
            this.tbSizePremium.Size = new System.Drawing.Size(55, 20);
            this.tbSizePremium.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(115, 21);
            this.label5.TabIndex = 3;
            this.label5.Text = "Size Premium:";
            this.toolTip1.SetToolTip(this.label5, "The size premium of the equity of the company.\r\nSome studies showa negative corre" +
        "lation between company size and equity returns.");
            // 
            // bBetaCalculator
            // 
            this.bBetaCalculator.Location = new System.Drawing.Point(189, 22);
            this.bBetaCalculator.Name = "bBetaCalculator";
            this.bBetaCalculator.Size = new System.Drawing.Size(151, 20);
            this.bBetaCalculator.TabIndex = 4;
            this.bBetaCalculator.Text = "Beta Calculator";
            this.toolTip1.SetToolTip(this.bBetaCalculator, "Calculates Beta according to stock and market historical returns or industry beta" +
        ".");
            this.bBetaCalculator.UseVisualStyleBackColor = true;
            this.bBetaCalculator.Click += new System.EventHandler(this.bBetaCalculator_Click);
            // 
            // tbBeta
            // 
            this.tbBeta.Location = new System.Drawing.Point(128, 22);
            this.tbBeta.Name = "tbBeta";
            this.tbBeta.Size = new System.Drawing.Size(55, 20);
            this.tbBeta.TabIndex = 0;
            this.tbBeta.TextChanged += new System.EventHandler(this.tbBeta_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Beta:";
            this.toolTip1.SetToolTip(this.label4, "The correlation of equity of the company and the stock market.");
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bDMCalculator);
            this.groupBox2.Controls.Add(this.tbDebtMargin);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(12, 228);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(346, 54);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Cost of Debt";
            // 
            // bDMCalculator
            // 
            this.bDMCalculator.Location = new System.Drawing.Point(191, 22);
            this.bDMCalculator.Name = "bDMCalculator";
            this.bDMCalculator.Size = new System.Drawing.Size(149, 20);
            this.bDMCalculator.TabIndex = 1;
            this.bDMCalculator.Text = "Debt Margin Calculator";
            this.toolTip1.SetToolTip(this.bDMCalculator, "Calculate debt margin according to company interest rate and risk free rate of th" +
        "e same duration.");
            this.bDMCalculator.UseVisualStyleBackColor = true;
            this.bDMCalculator.Click += new System.EventHandler(this.bDMCalculator_Click);
            // 
            // tbDebtMargin
            // 
            this.tbDebtMargin.Location = new System.Drawing.Point(128, 22);
            this.tbDebtMargin.Name = "tbDebtMargin";
            this.tbDebtMargin.Size = new System.Drawing.Size(55, 20);
            this.tbDebtMargin.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(68, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Debt Margin:";
            this.toolTip1.SetToolTip(this.label8, "The margin between the risk free rate and the long term interest rate of the debt" +
        " of the company.");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tbTaxRate);
            this.groupBox3.Controls.Add(this.lbTaxRate);
            this.groupBox3.Controls.Add(this.tbDebtValue);
            this.groupBox3.Controls.Add(this.lbDebtValue);
            this.groupBox3.Controls.Add(this.tbEquityValue);
            this.groupBox3.Controls.Add(this.lbEquityValue);
            this.groupBox3.Controls.Add(this.lbRiskFreeRate);
            this.groupBox3.Controls.Add(this.tbRiskFreeRate);
            this.groupBox3.Location = new System.Drawing.Point(12, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(346, 75);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "General Input";
            // 
            // tbTaxRate
            // 
            this.tbTaxRate.Location = new System.Drawing.Point(246, 13);
            this.tbTaxRate.Name = "tbTaxRate";
            this.tbTaxRate.Size = new System.Drawing.Size(67, 20);
            this.tbTaxRate.TabIndex = 1;
            // 
            // lbTaxRate
            // 
            this.lbTaxRate.Location = new System.Drawing.Point(177, 16);
            this.lbTaxRate.Name = "lbTaxRate";
            this.lbTaxRate.Size = new System.Drawing.Size(63, 17);
            this.lbTaxRate.TabIndex = 6;
            this.lbTaxRate.Text = "Tax Rate:";
            this.toolTip1.SetToolTip(this.lbTaxRate, "The effective tax rate applicable to the company.");
            // 
            // tbDebtValue
            // 
            this.tbDebtValue.Location = new System.Drawing.Point(246, 47);
            this.tbDebtValue.Name = "tbDebtValue";
            this.tbDebtValue.Size = new System.Drawing.Size(67, 20);
            this.tbDebtValue.TabIndex = 3;
            // 
            // lbDebtValue
            // 
            this.lbDebtValue.AutoSize = true;
            this.lbDebtValue.Location = new System.Drawing.Point(177, 50);
            this.lbDebtValue.Name = "lbDebtValue";
            this.lbDebtValue.Size = new System.Drawing.Size(63, 13);
            this.lbDebtValue.TabIndex = 4;
            this.lbDebtValue.Text = "Debt Value:";
            this.toolTip1.SetToolTip(this.lbDebtValue, "The value of the debt of the company");
            // 
            // tbEquityValue
            // 
            this.tbEquityValue.Location = new System.Drawing.Point(93, 47);
            this.tbEquityValue.Name = "tbEquityValue";
            this.tbEquityValue.Size = new System.Drawing.Size(67, 20);
            this.tbEquityValue.TabIndex = 2;
            // 
            // lbEquityValue
            // 
            this.lbEquityValue.Location = new System.Drawing.Point(6, 50);
            this.lbEquityValue.Name = "lbEquityValue";
            this.lbEquityValue.Size = new System.Drawing.Size(81, 20);
            this.lbEquityValue.TabIndex = 2;
            this.lbEquityValue.Text = "Equity Value:";
            this.toolTip1.SetToolTip(this.lbEquityValue, "The value of the equity of the compny");
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 321);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(75, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Cost of Equity:";
            // 
            // bCalculate
            // 
            this.bCalculate.Location = new System.Drawing.Point(12, 288);
            this.bCalculate.Name = "bCalculate";
            this.bCalculate.Size = new System.Drawing.Size(154, 20);
            this.bCalculate.TabIndex = 4;
            this.bCalculate.Text = "Calculate";
            this.bCalculate.UseVisualStyleBackColor = true;
            this.bCalculate.Click += new System.EventHandler(this.bCalculate_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 351);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(42, 13);
            this.label10.TabIndex = 7;
            this.label10.Text = "WACC:";
            // 
            // tbCostOfEquity
            // 
            this.tbCostOfEquity.Location = new System.Drawing.Point(99, 318);
            this.tbCostOfEquity.Name = "tbCostOfEquity";
            this.tbCostOfEquity.ReadOnly = true;
            this.tbCostOfEquity.Size = new System.Drawing.Size(67, 20);
            this.tbCostOfEquity.TabIndex = 8;
            // 
            // tbWACC
            // 
            this.tbWACC.Location = new System.Drawing.Point(99, 344);
            this.tbWACC.Name = "tbWACC";
            this.tbWACC.ReadOnly = true;
            this.tbWACC.Size = new System.Drawing.Size(67, 20);
            this.tbWACC.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 26);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "Output Cell:";
            this.toolTip1.SetToolTip(this.label11, "The first cell of the output.");
            // 
            // tbOutputCell
            // 
            this.tbOutputCell.Location = new System.Drawing.Point(74, 23);
            this.tbOutputCell.Name = "tbOutputCell";
            this.tbOutputCell.Size = new System.Drawing.Size(67, 20);
            this.tbOutputCell.TabIndex = 0;
            this.tbOutputCell.Click += new System.EventHandler(this.tbOutputCell_Click);
            this.tbOutputCell.TextChanged += new System.EventHandler(this.tbOutputCell_TextChanged);
            // 
            // bExport
            // 
            this.bExport.Location = new System.Drawing.Point(20, 124);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(133, 20);
            this.bExport.TabIndex = 4;
            this.bExport.Text = "Export to Sheet";
            this.bExport.UseVisualStyleBackColor = true;
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbFullExport);
            this.groupBox4.Controls.Add(this.rbMediumExport);
            this.groupBox4.Controls.Add(this.rbShortExport);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.bExport);
            this.groupBox4.Controls.Add(this.tbOutputCell);
            this.groupBox4.Location = new System.Drawing.Point(183, 288);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(175, 159);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Export to Sheet";
            // 
            // rbFullExport
            // 
            this.rbFullExport.AutoSize = true;
            this.rbFullExport.Location = new System.Drawing.Point(14, 101);
            this.rbFullExport.Name = "rbFullExport";
            this.rbFullExport.Size = new System.Drawing.Size(129, 17);
            this.rbFullExport.TabIndex = 3;
            this.rbFullExport.TabStop = true;
            this.rbFullExport.Text = "Export Full Calculation";
            this.rbFullExport.UseVisualStyleBackColor = true;
            // 
            // rbMediumExport
            // 
            this.rbMediumExport.AutoSize = true;
            this.rbMediumExport.Location = new System.Drawing.Point(14, 78);
            this.rbMediumExport.Name = "rbMediumExport";
            this.rbMediumExport.Size = new System.Drawing.Size(136, 17);
            this.rbMediumExport.TabIndex = 2;
            this.rbMediumExport.TabStop = true;
            this.rbMediumExport.Text = "Export Main Calculation";
            this.rbMediumExport.UseVisualStyleBackColor = true;
            // 
            // rbShortExport
            // 
            this.rbShortExport.AutoSize = true;
            this.rbShortExport.Location = new System.Drawing.Point(14, 55);
            this.rbShortExport.Name = "rbShortExport";
            this.rbShortExport.Size = new System.Drawing.Size(134, 17);
            this.rbShortExport.TabIndex = 1;
            this.rbShortExport.TabStop = true;
            this.rbShortExport.Text = "Export CoE and WACC";
            this.rbShortExport.UseVisualStyleBackColor = true;
            // 
            // bLinks
            // 
            this.bLinks.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLinks.Location = new System.Drawing.Point(12, 378);
            this.bLinks.Name = "bLinks";
            this.bLinks.Size = new System.Drawing.Size(154, 43);
            this.bLinks.TabIndex = 6;
            this.bLinks.Text = "Links to Cost of Capital constituents data";
            this.bLinks.UseVisualStyleBackColor = true;
            this.bLinks.Click += new System.EventHandler(this.bLinks_Click);
            // 
            // bHelp
            // 
            this.bHelp.Location = new System.Drawing.Point(12, 427);
            this.bHelp.Name = "bHelp";
            this.bHelp.Size = new System.Drawing.Size(154, 20);
            this.bHelp.TabIndex = 7;
            this.bHelp.Text = "Help";
            this.bHelp.UseVisualStyleBackColor = true;
            this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
            // 
            // CostOfCapitalCalc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 462);
            this.Controls.Add(this.bHelp);
            this.Controls.Add(this.bLinks);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.tbWACC);
            this.Controls.Add(this.tbCostOfEquity);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.bCalculate);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(386, 500);
            this.MinimumSize = new System.Drawing.Size(386, 500);
            this.Name = "CostOfCapitalCalc";
            this.Text = "Cost of Capital Calculator";
            this.Activated += new System.EventHandler(this.CostOfCapitalCalc_Activated);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
