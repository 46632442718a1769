/*
 * Calculates a beta for the cost of capital in one of two ways. The market beta comes from a range
 * of the active sheet holding, per period, the company's return in its first column and the
 * market's return in its second: covariance over market variance. The company beta relevers the
 * average of the peers' unlevered betas with the company's debt to equity and tax rate. The
 * caller reads the public fields when the form closes; a return button sets its flag and closes.
 * Ranges are picked through refEditSolution like the other tools, for whichever box asked last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Range = Microsoft.Office.Interop.Excel.Range;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

namespace Data_Arranger
{
    public class BetaCalc : Form
    {
        // data for CostOfCapitalCalc
        public bool returnMarketBeta;
        public bool returnCompanyBeta;
        /// <summary>
        /// Set by each successful Calculate, whether or not that result is later returned. A failed
        /// calculation leaves the previous value here but clears the shown text, so the return
        /// button then refuses.
        /// </summary>
        public double marketBeta;
        public double companyBeta;
        public double taxRate;
        public double companyLeverage;
        public double industryUnleveredBeta;
        public int numberOfPeers;
        /// <summary>
        /// The number of periods actually used: rows where both cells parse as numbers, not the row
        /// count of the range.
        /// </summary>
        public int marketBetaCalculationDataLength;

        /// <summary>
        /// Taken once when the form is built, so typed or picked addresses resolve against the
        /// sheet that was active then, even if the user later switches sheets.
        /// </summary>
        private Worksheet activeworksheet;
        /// <summary>
        /// The range box that asked for the next sheet selection.
        /// </summary>
        private TextBox rangeBox;

        private GroupBox gbMarketBeta;
        private Label label1;
        private TextBox tbDataRange;
        private Button bCalcMarketBeta;
        private Label label2;
        private TextBox tbMarketBeta;
        private Button bReturnMarketBeta;
        private GroupBox gbCompanyBeta;
        private Label label3;
        private TextBox tbPeerBetas;
        private Label label4;
        private TextBox tbTaxRate;
        private Label label5;
        private TextBox tbEquityRatio;
        private Button bCalcCompanyBeta;
        private Label label6;
        private TextBox tbCompanyBeta;
        private Button bReturnCompanyBeta;
        private IContainer components = null;

        /// <summary>
        /// The tax rate and the equity ratio E/(E+D) come from Cost of Capital as text, either of
        /// them possibly empty.
        /// </summary>
        public BetaCalc(string taxRate, string equityRatio)
        {
            this.InitializeComponent();
            this.activeworksheet = Globals.ThisAddIn.Application.ActiveSheet as Worksheet;
            this.tbTaxRate.Text = taxRate;
            this.tbEquityRatio.Text = equityRatio;
            // Starts on the market range box, so a selection passed before any box has asked lands
            // there.
            this.rangeBox = this.tbDataRange;
            this.returnMarketBeta = false;
            this.returnCompanyBeta = false;
        }

        private void BetaCalc_Activated(object sender, EventArgs e)
        {
            // Acts only after the selection handler has stored an address. Resetting both flags
            // makes later selections go unused until a box asks again.
            if (refEditSolution.dataSelectionPassed == 1)
            {
                this.rangeBox.Text = refEditSolution.globalDataRange;
                refEditSolution.getDataRange = 0;
                refEditSolution.dataSelectionPassed = 0;
            }
        }

        /// <summary>
        /// Clicking or clearing an empty range box asks for the next sheet selection for that box.
        /// </summary>
        private void RangeBox_Request(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Only an empty box re-arms the request. When Activated writes an address into the
            // box, TextChanged fires with non-empty text and does not ask again. Clearing the box
            // does ask again.
            if (box.Text == "")
            {
                this.rangeBox = box;
                refEditSolution.getDataRange = 1;
            }
        }

        /// <summary>
        /// Reads "5%", "5" or "0.05" as 0.05, as Cost of Capital does.
        /// </summary>
        private static bool TryParseRate(string text, out double rate)
        {
            // An empty or non-numeric text fails here and gives false. A negative value such as
            // "-5" stays -5 because it is not above 1, and the callers' range checks reject it.
            bool pcnt = text.EndsWith("%");
            if (!double.TryParse(pcnt ? text.Substring(0, text.Length - 1) : text, out rate))
                return false;
            // "5%" and "5" both become 0.05, and "0.05" is kept. "1" stays 1, meaning 100%, while
            // "1.5" becomes 0.015.
            if (pcnt || rate > 1)
                rate /= 100;
            return true;
        }

        private Range GetRange(string address)
        {
            try
            {
                // A malformed or empty address throws. Returning null lets callers treat the text
                // as "not a range": the company beta falls back to a typed list.
                return this.activeworksheet.Cells.get_Range(address);
            }
            catch
            {
                return null;
            }
        }

        private void bCalcMarketBeta_Click(object sender, EventArgs e)
        {
            // Cleared first so that any early return leaves the box empty, and the return button
            // then refuses a stale result.
            this.tbMarketBeta.Text = "";
            Range selection = GetRange(this.tbDataRange.Text);
            if (selection == null)
            {
                MessageBox.Show("Error: Selected range is invalid. Please select a valid range.");
                return;
            }
            // Needs exactly two columns; any number of rows is accepted.
            if (selection.Columns.Count != 2)
            {
                MessageBox.Show("Error: Select two columns, the company's returns and the market's returns");
                return;
            }
            // Only periods with both returns are used.
            List<double> company = new List<double>();
            List<double> market = new List<double>();
            for (int i = 1; i <= selection.Rows.Count; i++)
            {
                double c, m;
                // Indexes are relative to the range's top-left cell, so column 1 holds the company
                // return and column 2 the market return.
                object companyValue = selection.Cells[i, 1].Value;
                object marketValue = selection.Cells[i, 2].Value;
                // A period is skipped as a whole if either cell is blank or not numeric. This
                // keeps both lists paired index by index, which the covariance loop relies on.
                if (companyValue != null && marketValue != null && double.TryParse(companyValue.ToString(), out c) && double.TryParse(marketValue.ToString(), out m))
                {
                    company.Add(c);
                    market.Add(m);
                }
            }
            if (company.Count < 2)
            {
                MessageBox.Show("Error: Less than two periods hold both returns");
                return;
            }
            double companyMean = 0, marketMean = 0;
            for (int i = 0; i < company.Count; i++)
            {
                // Each value is divided by the count as it is added. Both lists have the same
                // count.
                companyMean += company[i] / company.Count;
                marketMean += market[i] / market.Count;
            }
            double covariance = 0, variance = 0;
            for (int i = 0; i < company.Count; i++)
            {
                // Neither sum is divided by n or n-1, since that factor cancels in the ratio.
                // Example: company returns 0.02 and 0.04 with market returns 0.01 and 0.03 give
                // means 0.03 and 0.02. The covariance sum is 0.0002 and the variance sum is
                // 0.0002, so beta is 1.00.
                covariance += (company[i] - companyMean) * (market[i] - marketMean);
                variance += (market[i] - marketMean) * (market[i] - marketMean);
            }
            // This happens when every used market return is the same value.
            if (variance == 0)
            {
                MessageBox.Show("Error: Market returns do not vary");
                return;
            }
            this.marketBeta = covariance / variance;
            this.marketBetaCalculationDataLength = company.Count;
            // Shown rounded to two decimals, while the field keeps full precision.
            this.tbMarketBeta.Text = this.marketBeta.ToString("0.00");
        }

        /// <summary>
        /// The peers' betas are the numbers of a sheet range, or numbers typed with ';' between them.
        /// </summary>
        private void bCalcCompanyBeta_Click(object sender, EventArgs e)
        {
            this.tbCompanyBeta.Text = "";
            List<double> peers = new List<double>();
            double beta;
            // The text is first tried as a sheet address. Anything GetRange cannot resolve is read
            // as a list separated by ';'.
            Range selection = GetRange(this.tbPeerBetas.Text);
            if (selection != null)
            {
                // Blank or non-numeric cells in a range are skipped silently. In a typed list, one
                // bad entry, including an empty one from ";;" or a trailing ';', aborts the
                // calculation.
                foreach (Range cell in selection)
                {
                    if (cell.Value != null && double.TryParse(cell.Value.ToString(), out beta))
                        peers.Add(beta);
                }
            }
            else
            {
                foreach (string peer in this.tbPeerBetas.Text.Split(';'))
                {
                    if (!double.TryParse(peer, out beta))
                    {
                        MessageBox.Show("Error: Peer betas are not numbers or a range");
                        return;
                    }
                    peers.Add(beta);
                }
            }
            if (peers.Count == 0)
            {
                MessageBox.Show("Error: No peer betas");
                return;
            }
            double tax;
            if (!TryParseRate(this.tbTaxRate.Text, out tax))
            {
                MessageBox.Show("Error: Tax rate is not a number");
                return;
            }
            // Checked after conversion, so "150%" becomes 1.5 and is rejected here.
            if (tax < 0 || tax > 1)
            {
                MessageBox.Show("Error: Tax rate must be between 0% and 100%");
                return;
            }
            double equityRatio;
            if (!TryParseRate(this.tbEquityRatio.Text, out equityRatio))
            {
                MessageBox.Show("Error: Equity ratio is not a number");
                return;
            }
            // Zero is excluded because the leverage divides by it. At 100%, D/E is 0 and the
            // company beta equals the peers' average.
            if (equityRatio <= 0 || equityRatio > 1)
            {
                MessageBox.Show("Error: Equity ratio must be more than 0% and at most 100%");
                return;
            }
            double sum = 0;
            foreach (double peer in peers)
                sum += peer;
            this.industryUnleveredBeta = sum / peers.Count;
            this.numberOfPeers = peers.Count;
            this.taxRate = tax;
            // D/E from E/(E+D): for example, 0.6 gives 0.4/0.6.
            this.companyLeverage = (1 - equityRatio) / equityRatio;
            // Example: peers 0.8 and 1.0 average 0.9. A 25% tax with an equity ratio of 0.6 gives
            // D/E 0.6667, so the beta is 0.9 × (1 + 0.75 × 0.6667) = 1.35.
            this.companyBeta = this.industryUnleveredBeta * (1 + (1 - tax) * this.companyLeverage);
            this.tbCompanyBeta.Text = this.companyBeta.ToString("0.00");
        }

        private void bReturnMarketBeta_Click(object sender, EventArgs e)
        {
            // A non-empty box means the last Calculate succeeded, because every attempt clears it
            // first.
            if (this.tbMarketBeta.Text == "")
            {
                MessageBox.Show("Error: Market beta is not calculated");
                return;
            }
            this.returnMarketBeta = true;
            this.Close();
        }

        private void bReturnCompanyBeta_Click(object sender, EventArgs e)
        {
            if (this.tbCompanyBeta.Text == "")
            {
                MessageBox.Show("Error: Company beta is not calculated");
                return;
            }
            this.returnCompanyBeta = true;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the two range boxes have RangeBox_Request on both Click and TextChanged. The tax
        /// and equity boxes never ask for a sheet selection.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BetaCalc));
            this.gbMarketBeta = new GroupBox();
            this.label1 = new Label();
            this.tbDataRange = new TextBox();
            this.bCalcMarketBeta = new Button();
            this.label2 = new Label();
            this.tbMarketBeta = new TextBox();
            this.bReturnMarketBeta = new Button();
            this.gbCompanyBeta = new GroupBox();
            this.label3 = new Label();
            this.tbPeerBetas = new TextBox();
            this.label4 = new Label();
            this.tbTaxRate = new TextBox();
            this.label5 = new Label();
            this.tbEquityRatio = new TextBox();
            this.bCalcCompanyBeta = new Button();
            this.label6 = new Label();
            this.tbCompanyBeta = new TextBox();
            this.bReturnCompanyBeta = new Button();
            this.gbMarketBeta.SuspendLayout();
            this.gbCompanyBeta.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMarketBeta
            // 
            this.gbMarketBeta.Controls.Add(this.label1);
            this.gbMarketBeta.Controls.Add(this.tbDataRange);
            this.gbMarketBeta.Controls.Add(this.bCalcMarketBeta);
            this.gbMarketBeta.Controls.Add(this.label2);
            this.gbMarketBeta.Controls.Add(this.tbMarketBeta);
            this.gbMarketBeta.Controls.Add(this.bReturnMarketBeta);
            this.gbMarketBeta.Location = new System.Drawing.Point(12, 12);
            this.gbMarketBeta.Name = "gbMarketBeta";
            this.gbMarketBeta.Size = new System.Drawing.Size(400, 110);
            this.gbMarketBeta.Text = "Market Beta from Company and Market Returns";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(180, 13);
            this.label1.Text = "Returns Range (company, market):";
            // 
            // tbDataRange
            // 
            this.tbDataRange.Location = new System.Drawing.Point(190, 22);
            this.tbDataRange.Name = "tbDataRange";
            this.tbDataRange.Size = new System.Drawing.Size(120, 20);
            this.tbDataRange.Click += new EventHandler(this.RangeBox_Request);
            this.tbDataRange.TextChanged += new EventHandler(this.RangeBox_Request);
            // 
            // bCalcMarketBeta
            // 
            this.bCalcMarketBeta.Location = new System.Drawing.Point(316, 20);
            this.bCalcMarketBeta.Name = "bCalcMarketBeta";
            this.bCalcMarketBeta.Size = new System.Drawing.Size(75, 23);
            this.bCalcMarketBeta.Text = "Calculate";
            this.bCalcMarketBeta.Click += new EventHandler(this.bCalcMarketBeta_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(180, 13);
            this.label2.Text = "Market Beta:";
            // 
            // tbMarketBeta
            // 
            this.tbMarketBeta.Location = new System.Drawing.Point(190, 52);
            this.tbMarketBeta.Name = "tbMarketBeta";
            this.tbMarketBeta.ReadOnly = true;
            this.tbMarketBeta.Size = new System.Drawing.Size(120, 20);
            // 
            // bReturnMarketBeta
            // 
            this.bReturnMarketBeta.Location = new System.Drawing.Point(190, 78);
            this.bReturnMarketBeta.Name = "bReturnMarketBeta";
            this.bReturnMarketBeta.Size = new System.Drawing.Size(201, 23);
            this.bReturnMarketBeta.Text = "Use Market Beta";
            this.bReturnMarketBeta.Click += new EventHandler(this.bReturnMarketBeta_Click);
            // 
            // gbCompanyBeta
            // 
            this.gbCompanyBeta.Controls.Add(this.label3);
            this.gbCompanyBeta.Controls.Add(this.tbPeerBetas);
            this.gbCompanyBeta.Controls.Add(this.label4);
            this.gbCompanyBeta.Controls.Add(this.tbTaxRate);
            this.gbCompanyBeta.Controls.Add(this.label5);
            this.gbCompanyBeta.Controls.Add(this.tbEquityRatio);
            this.gbCompanyBeta.Controls.Add(this.bCalcCompanyBeta);
            this.gbCompanyBeta.Controls.Add(this.label6);
            this.gbCompanyBeta.Controls.Add(this.tbCompanyBeta);
            this.gbCompanyBeta.Controls.Add(this.bReturnCompanyBeta);
            this.gbCompanyBeta.Location = new System.Drawing.Point(12, 130);
            this.gbCompanyBeta.Name = "gbCompanyBeta";
            this.gbCompanyBeta.Size = new System.Drawing.Size(400, 170);
            this.gbCompanyBeta.Text = "Company Beta from Peers' Unlevered Betas";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(180, 13);
            this.label3.Text = "Peer Unlevered Betas (range or a;b):";
            // 
            // tbPeerBetas
            // 
            this.tbPeerBetas.Location = new System.Drawing.Point(190, 22);
            this.tbPeerBetas.Name = "tbPeerBetas";
            this.tbPeerBetas.Size = new System.Drawing.Size(201, 20);
            this.tbPeerBetas.Click += new EventHandler(this.RangeBox_Request);
            this.tbPeerBetas.TextChanged += new EventHandler(this.RangeBox_Request);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(180, 13);
            this.label4.Text = "Tax Rate:";
            // 
            // tbTaxRate
            // 
            this.tbTaxRate.Location = new System.Drawing.Point(190, 48);
            this.tbTaxRate.Name = "tbTaxRate";
            this.tbTaxRate.Size = new System.Drawing.Size(120, 20);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 77);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(180, 13);
            this.label5.Text = "Equity Ratio E/(E+D):";
            // 
            // tbEquityRatio
            // 
            this.tbEquityRatio.Location = new System.Drawing.Point(190, 74);
            this.tbEquityRatio.Name = "tbEquityRatio";
            this.tbEquityRatio.Size = new System.Drawing.Size(120, 20);
            // 
            // bCalcCompanyBeta
            // 
            this.bCalcCompanyBeta.Location = new System.Drawing.Point(316, 72);
            this.bCalcCompanyBeta.Name = "bCalcCompanyBeta";
            this.bCalcCompanyBeta.Size = new System.Drawing.Size(75, 23);
            this.bCalcCompanyBeta.Text = "Calculate";
            this.bCalcCompanyBeta.Click += new EventHandler(this.bCalcCompanyBeta_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(180, 13);
            this.label6.Text = "Company Beta:";
            // 
            // tbCompanyBeta
            // 
            this.tbCompanyBeta.Location = new System.Drawing.Point(190, 104);
            this.tbCompanyBeta.Name = "tbCompanyBeta";
            this.tbCompanyBeta.ReadOnly = true;
            this.tbCompanyBeta.Size = new System.Drawing.Size(120, 20);
            // 
            // bReturnCompanyBeta
            // 
            this.bReturnCompanyBeta.Location = new System.Drawing.Point(190, 135);
            this.bReturnCompanyBeta.Name = "bReturnCompanyBeta";
            this.bReturnCompanyBeta.Size = new System.Drawing.Size(201, 23);
            this.bReturnCompanyBeta.Text = "Use Company Beta";
            this.bReturnCompanyBeta.Click += new EventHandler(this.bReturnCompanyBeta_Click);
            // 
            // BetaCalc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 312);
            this.Controls.Add(this.gbMarketBeta);
            this.Controls.Add(this.gbCompanyBeta);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.Name = "BetaCalc";
            this.Text = "Beta Calculator";
            this.Activated += new EventHandler(this.BetaCalc_Activated);
            this.gbMarketBeta.ResumeLayout(false);
            this.gbMarketBeta.PerformLayout();
            this.gbCompanyBeta.ResumeLayout(false);
            this.gbCompanyBeta.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
