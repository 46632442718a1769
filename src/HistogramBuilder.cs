/*
 * Reads numbers from a worksheet range into a sorted list, shows summary statistics and tail
 * shares, lets the user derive bin edges, counts the values into bins and writes the result back
 * to the sheet. The steps follow the buttons in order. The input button fills rawData and sets
 * inputOK. The edge buttons fill the first and last bin boxes. Create builds the three-row
 * From/To/share grid and histogramData, and Update and Create Output recount from whatever edges
 * are in the grid. Every bin-counting pass walks rawData from the start and relies on it being
 * sorted ascending, and range or cell picks arrive through shared flags on refEditSolution that
 * are read when the window is activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Data_Arranger
{
    public class HistogramBuilder : Form
    {
        private string inputRange;
        /// <summary>
        /// Values parsed from the input range, kept in ascending order between handlers; the
        /// median, the tail scans and every bin-counting loop require that order.
        /// </summary>
        private List<double> rawData;
        /// <summary>
        /// Three rows (From, To, % of total) by one label column plus one column per bin; bound to
        /// dgData, and export compares against it to make sure the grid shows the current
        /// histogram.
        /// </summary>
        private DataTable histogramDataTable;
        /// <summary>
        /// Set once the input range has been read; the edge and 5% border buttons do nothing useful
        /// until it is true.
        /// </summary>
        private bool inputOK;
        /// <summary>
        /// Chooses percent or plain number formats for displayed and exported values, based on the
        /// number format of the input cells.
        /// </summary>
        private bool dataIsPercentage;
        /// <summary>
        /// Captured when the window is built; all later reads, writes and charts go to this sheet.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Worksheet activeworksheet;
        /// <summary>
        /// Set only when UpdateHistogram completes a full recount; export stops when it stays
        /// false.
        /// </summary>
        private bool histogramOK;
        private Label label1;
        private TextBox tbDataRange;
        private Button bUpdateInput;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label4;
        private TextBox tbOutputCell;
        private Button bCalcAndExport;
        private GroupBox groupBox3;
        private CheckBox cbStatistics;
        private CheckBox cbArrangement;
        private CheckBox cbBarChart;
        private TextBox tbStDev;
        private Label label6;
        private TextBox tbMedian;
        private Label label5;
        private TextBox tbAverage;
        private Label label3;
        private TextBox tbSamples;
        private Label label2;
        private GroupBox groupBox6;
        private Label label14;
        private TextBox textBox12;
        private TextBox textBox11;
        private Label label13;
        private GroupBox groupBox5;
        private Label label10;
        private TextBox tbRightBorder;
        private TextBox tbRight2SD;
        private Label label11;
        private TextBox tbRight1SD;
        private Label label12;
        private GroupBox groupBox4;
        private Label label9;
        private TextBox tbLeftBorder;
        private TextBox tbLeft2SD;
        private Label label8;
        private TextBox tbLeft1SD;
        private Label label7;
        private Button bCalcEdges;
        private TextBox tbRightSideEdge;
        private TextBox tbLeftSideEdge;
        private Label label17;
        private Label label16;
        private Label label15;
        private TextBox tbEdges;
        private Button bCreateData;
        private DataGridView dgData;
        private TextBox tbBins;
        private Label label21;
        private TextBox tbLastBin;
        private Label label20;
        private TextBox tbFirstBin;
        private Label label19;
        private CheckBox cbLineChart;
        private Button bUse5Borders;
        private Button bUseEdges;
        private Button bHelp;
        private Button bUpdateData;
        /// <summary>
        /// One list per bin, left to right, holding the sorted values that fell into that bin;
        /// rebuilt by each Create or Update.
        /// </summary>
        private List<List<double>> histogramData = new List<List<double>>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Starts with no input read and no histogram, so the input-gated steps refuse to run until
        /// the input button succeeds.
        /// </summary>
        public HistogramBuilder()
        {
            InitializeComponent();
            activeworksheet = Globals.ThisAddIn.Application.ActiveSheet as Microsoft.Office.Interop.Excel.Worksheet;

            this.inputRange = "";
            this.rawData = new List<double>();
            this.inputOK = false;
            this.histogramData = new List<List<double>>();
            this.histogramDataTable = new DataTable();
            this.dataIsPercentage = false;
            this.histogramOK = false;
        }

        /// <summary>
        /// Runs when focus returns to this window, which is when a range or cell picked elsewhere
        /// is collected; the address is copied in only if the matching passed flag is 1, and both
        /// the request flag and the passed flag are reset to 0 so a pick is taken only once.
        /// </summary>
        private void HistogramBuilder_Activated(object sender, EventArgs e)
        {
            if (refEditSolution.dataSelectionPassed == 1)
            {
                tbDataRange.Text = refEditSolution.globalDataRange;
                inputRange = refEditSolution.globalDataRange;
                refEditSolution.getDataRange = 0;
                refEditSolution.dataSelectionPassed = 0;
            }
            if (refEditSolution.outputCellSelectionPassed == 1)
            {
                tbOutputCell.Text = refEditSolution.globalOutputCell;
                refEditSolution.getOutputCell = 0;
                refEditSolution.outputCellSelectionPassed = 0;
            }
        }

        /// <summary>
        /// Clicking the box while it is empty raises the shared getDataRange request flag;
        /// Activated lowers it when a selection comes back.
        /// </summary>
        private void tbDataRange_Click(object sender, EventArgs e)
        {
            if (tbDataRange.Text == "")
            {
                refEditSolution.getDataRange = 1;
            }
        }

        /// <summary>
        /// Clearing the box raises the same request flag as clicking it while empty.
        /// </summary>
        private void tbDataRange_TextChanged(object sender, EventArgs e)
        {
            if (tbDataRange.Text == "")
            {
                refEditSolution.getDataRange = 1;
            }
        }

        /// <summary>
        /// Clearing the output box raises the shared getOutputCell request flag; Activated lowers
        /// it once a cell comes back.
        /// </summary>
        private void tbOutputCell_TextChanged(object sender, EventArgs e)
        {
            if (tbOutputCell.Text == "")
            {
                refEditSolution.getOutputCell = 1;
            }
        }

        /// <summary>
        /// Clicking the output box while it is empty raises the same request as clearing it.
        /// </summary>
        private void tbOutputCell_Click(object sender, EventArgs e)
        {
            if (tbOutputCell.Text == "")
            {
                refEditSolution.getOutputCell = 1;
            }
        }

        /// <summary>
        /// Resolves the typed address on the captured sheet, takes the cell values as an array,
        /// keeps those that parse as doubles and fills the statistics boxes; empty cells and text
        /// are skipped without a message.
        /// </summary>
        private void bUpdateInput_Click(object sender, EventArgs e)
        {
            Microsoft.Office.Interop.Excel.Range cells = activeworksheet.Cells;
            Microsoft.Office.Interop.Excel.Range input;
            try
            {
                // Range[] throws on an address it can't resolve; the catch reports this and leaves
                // every earlier result untouched.
                input = cells.Range[tbDataRange.Text];
            }
            catch
            {
                MessageBox.Show("Error: Selected range is invalid. Please select a valid range.");
                return;
            }
            inputRange = tbDataRange.Text;

            Array values;
            // A single cell's Value is the value itself rather than an array.
            values = input.Value as Array ?? new object[] { input.Value };
            double parsedValue = 0;

            if (input.Value == null || values.Cast<object>().All(value => value == null))
            {
                MessageBox.Show("Error: Selected range is empty. Please select a valid range.");
                return;
            }

            dataIsPercentage = false;
            // Each cell overwrites the flag, so the percent display follows only the number format
            // of the last cell enumerated.
            foreach (Microsoft.Office.Interop.Excel.Range cell in input)
            {
                string cellResult = cell.NumberFormat.ToString();

                if (cellResult.Substring(cellResult.Length - 1) == "%")
                    dataIsPercentage = true;
                else
                    dataIsPercentage = false;
            }

            string percentFormat = "";
            if (dataIsPercentage)
            {
                percentFormat = "0.##%";
            }
            else
            {
                percentFormat = "0.##";
            }

            rawData.Clear();
            // Parsing the text form keeps numbers and numeric text and drops everything else.
            foreach (object o in values)
            {
                if (o == null)
                    continue;
                if (Double.TryParse(o.ToString(), out parsedValue))
                    rawData.Add(parsedValue);
            }
            // A range whose cells hold no numbers leaves nothing to describe or bin.
            if (rawData.Count == 0)
            {
                inputOK = false;
                MessageBox.Show("Error: Selected range holds no numbers. Please select a valid range.");
                return;
            }
            // Ascending order is the precondition for the median, the left tail scans and all
            // later binning.
            rawData.Sort();

            inputOK = true;
            tbSamples.Text = CalculateSamples(rawData).ToString("D");
            tbAverage.Text = CalculateAverage(rawData).ToString(percentFormat);
            tbMedian.Text = CalculateMedian(rawData).ToString(percentFormat);
            // Relative spread is the sample standard deviation divided by the mean and is always
            // shown as a percent; for example, SD 2 and mean 4 give 50%.
            tbStDev.Text = (CalculateStDev(rawData) / CalculateAverage(rawData)).ToString("0.##%");
            tbLeft1SD.Text = CalculateLeft1StDev(rawData).ToString("0.##%");
            tbLeft2SD.Text = CalculateLeft2StDev(rawData).ToString("0.##%");
            tbLeftBorder.Text = Calculate5PercentBorder(rawData).ToString(percentFormat);
            // Reversing to descending order lets the right-tail methods scan from the largest
            // value and makes Calculate5PercentBorder pick the value 5% in from the top; the Sort
            // that follows restores ascending order for binning.
            rawData.Reverse();
            tbRight1SD.Text = CalculateRight1StDev(rawData).ToString("0.##%");
            tbRight2SD.Text = CalculateRight2StDev(rawData).ToString("0.##%");
            tbRightBorder.Text = Calculate5PercentBorder(rawData).ToString(percentFormat);
            rawData.Sort();

            // Default bin count proposed after each read.
            tbBins.Text = "10";
        }



        private int CalculateSamples(List<double> dlist)
        {
            int result = 0;
            result = dlist.Count;
            return result;
        }
        /// <summary>
        /// Sums the values and divides by the count; an empty list gives 0/0, which is NaN.
        /// </summary>
        private double CalculateAverage(List<double> dlist)
        {
            double result = 0;
            foreach (double d in dlist)
            {
                result += d;
            }
            result /= dlist.Count;
            return result;
        }
        /// <summary>
        /// Needs an ascending list. An even count averages the two middle values, so 1,3,5,7 gives
        /// (3+5)/2 = 4; an odd count takes the middle value.
        /// </summary>
        private double CalculateMedian(List<double> dlist)
        {
            double result = 0;
            if (dlist.Count % 2 == 0)
            {
                result = (dlist[dlist.Count / 2 - 1] + dlist[dlist.Count / 2]) / 2;
            }
            else
            {
                result = dlist[dlist.Count / 2];
            }
            return result;
        }
        /// <summary>
        /// Single-pass running update: each value moves the running mean by (x - oldMean)/k and
        /// adds (x - oldMean)*(x - newMean) to the sum of squared deviations, so no separate mean
        /// pass is needed.
        /// </summary>
        private double CalculateStDev(List<double> dlist)
        {
            double result = 0;
            double mean = 0;
            double aggregateDiff = 0;
            int k = 1;
            foreach (double x in dlist)
            {
                double tempMean = mean;
                mean += (x - tempMean) / k;
                aggregateDiff += (x - tempMean) * (x - mean);
                k++;
            }
            // After the loop k is n+1, so k-2 is n-1 and the result is the sample deviation; for
            // 2,4,6 aggregateDiff ends at 8 and the result is sqrt(8/2) = 2.
            result = Math.Sqrt(aggregateDiff / (k - 2));
            return result;
        }
        /// <summary>
        /// Needs ascending order. It counts the leading values at or below mean minus one SD and
        /// returns that count as a share of all values; for 1..10 the mean is 5.5, the SD about
        /// 3.03 and the threshold about 2.47, so 1 and 2 qualify and the result is 0.2.
        /// </summary>
        private double CalculateLeft1StDev(List<double> dlist)
        {
            double result = 0;
            double threshold = CalculateAverage(dlist) - CalculateStDev(dlist);
            int lpos = 0;
            while (lpos < dlist.Count && dlist[lpos] <= threshold)
                lpos += 1;
            result = (double)lpos / dlist.Count;
            return result;
        }
        /// <summary>
        /// Same scan, with the threshold two SDs below the mean.
        /// </summary>
        private double CalculateLeft2StDev(List<double> dlist)
        {
            double result = 0;
            double threshold = CalculateAverage(dlist) - 2 * CalculateStDev(dlist);
            int lpos = 0;
            while (lpos < dlist.Count && dlist[lpos] <= threshold)
                lpos += 1;
            result = (double)lpos / dlist.Count;
            return result;
        }
        /// <summary>
        /// Needs descending order (the caller reverses rawData first). It counts the leading values
        /// at or above mean plus one SD and returns them as a share of all values.
        /// </summary>
        private double CalculateRight1StDev(List<double> dlist)
        {
            double result = 0;
            double threshold = CalculateAverage(dlist) + CalculateStDev(dlist);
            int rpos = 0;
            while (rpos < dlist.Count && dlist[rpos] >= threshold)
                rpos += 1;
            result = (double)rpos / dlist.Count;
            return result;
        }
        /// <summary>
        /// Same descending scan, with the threshold two SDs above the mean.
        /// </summary>
        private double CalculateRight2StDev(List<double> dlist)
        {
            double result = 0;
            double threshold = CalculateAverage(dlist) + 2 * CalculateStDev(dlist);
            int rpos = 0;
            while (rpos < dlist.Count && dlist[rpos] >= threshold)
                rpos += 1;
            result = (double)rpos / dlist.Count;
            return result;
        }
        /// <summary>
        /// Returns the element at index Count*0.05, rounded by Convert.ToInt32, which rounds halves
        /// to even: 100 values give index 5, and 10 values give 0.5, rounded to 0, the first
        /// element. On a descending list the same call yields the upper 5% border.
        /// </summary>
        private double Calculate5PercentBorder(List<double> dlist)
        {
            double result = 0;
            double standard = 0.05;
            result = dlist[Convert.ToInt32(dlist.Count * standard)];
            return result;
        }



        /// <summary>
        /// Takes a share of the samples, typed as a fraction or a percent, and finds a left and a
        /// right value around the mean that mark it; nothing happens until input has been read.
        /// </summary>
        private void bCalcEdges_Click(object sender, EventArgs e)
        {
            if (inputOK)
            {
                double borderTotalRange = 0;
                string userInput = tbEdges.Text;

                // A trailing '%' is stripped and, like any value above 1, divides the number by
                // 100. So '80', '80%' and '0.8' all mean 0.8, and '0.5%' means 0.005.
                bool isPercentage = userInput.Length > 0 && userInput[userInput.Length - 1] == '%';
                if (isPercentage)
                    userInput = userInput.Substring(0, userInput.Length - 1);

                if (Double.TryParse(userInput, out borderTotalRange))
                {
                    if (isPercentage || borderTotalRange > 1) borderTotalRange /= 100;

                    if (borderTotalRange > 1)
                    {
                        MessageBox.Show("Error: Border range is higher than 100% . Please input a valid range.");
                        return;
                    }
                    else if (borderTotalRange < 0)
                    {
                        MessageBox.Show("Error: Border range is negative . Please input a valid range.");
                        return;
                    }

                    double mean = CalculateAverage(rawData);
                    // Convert.ToInt32 rounds share times count to a whole number of samples.
                    int numberOfSamplesWithinRange = Convert.ToInt32(borderTotalRange * rawData.Count);

                    // samplesTaken starts at 2 because both extremes are already taken as the
                    // initial sides; lpos and rpos point at the next value inward on each side.
                    int samplesTaken = 2;
                    int lpos = 1; //index
                    int rpos = rawData.Count - 2; //index
                    double sideOne = rawData[0];
                    double sideTwo = rawData[rawData.Count - 1];

                    // Each step takes whichever next value lies farther from the mean and moves
                    // that side inward, so sideOne and sideTwo end as the last value taken on each
                    // side. For 1,2,3,4,10 (mean 4) and share 0.8, the target is 4: sideOne
                    // becomes 2, then 3, the count reaches 4, and the edges are 3 and 10.
                    while (samplesTaken < numberOfSamplesWithinRange)
                    {
                        if ((mean - rawData[lpos]) > (rawData[rpos] - mean))
                        {
                            sideOne = rawData[lpos];
                            lpos++;
                        }
                        else
                        {
                            sideTwo = rawData[rpos];
                            rpos--;
                        }
                        samplesTaken++;
                    }

                    string percentFormat = "";
                    if (dataIsPercentage)
                    {
                        percentFormat = "0.##%";
                    }
                    else
                    {
                        percentFormat = "0.##";
                    }

                    tbLeftSideEdge.Text = sideOne.ToString(percentFormat);
                    tbRightSideEdge.Text = sideTwo.ToString(percentFormat);
                }
                else
                {
                    MessageBox.Show("Error: Border range is invalid. Please input a valid range.");
                }
            }
        }

        /// <summary>
        /// Copies the already formatted 5% border texts into the first and last bin boxes.
        /// </summary>
        private void bUse5Borders_Click(object sender, EventArgs e)
        {
            if (inputOK)
            {
                tbFirstBin.Text = tbLeftBorder.Text;
                tbLastBin.Text = tbRightBorder.Text;
            }
            else
                MessageBox.Show("Error: 5% border data is empty.");
        }

        /// <summary>
        /// Copies the computed edges only when both edge boxes hold text.
        /// </summary>
        private void bUseEdges_Click(object sender, EventArgs e)
        {
            if (tbRightSideEdge.Text != "" && tbLeftSideEdge.Text != "")
            {
                tbFirstBin.Text = tbLeftSideEdge.Text;
                tbLastBin.Text = tbRightSideEdge.Text;
            }
            else
                MessageBox.Show("Error: Left and right edges are empty.");
        }

        /// <summary>
        /// Builds the bin table from the first bin end, the last bin start and the bin count, then
        /// counts the sorted values into it.
        /// </summary>
        private void bCreateData_Click(object sender, EventArgs e)
        {
            if (tbFirstBin.Text == "" || tbLastBin.Text == "" || tbBins.Text == "")
            {
                MessageBox.Show("Error: Input data is missing, please input left and right borders and total bins number.");
                return;
            }

            string borderText = tbFirstBin.Text;
            double leftSideBorder = 0;
            bool isStringPercentage = false;

            // A trailing '%' makes the number be divided by 100, so '5%' becomes 0.05; without it
            // the number is used as typed.
            if (borderText[borderText.Length - 1] == '%') //handles percent input
            {
                borderText = borderText.Substring(0, borderText.Length - 1);
                isStringPercentage = true;
            }

            if (Double.TryParse(borderText, out leftSideBorder))
            {
                if (isStringPercentage)
                {
                    leftSideBorder /= 100;
                }

                isStringPercentage = false;


                borderText = tbLastBin.Text;
                if (borderText[borderText.Length - 1] == '%') //handles percent input
                {
                    borderText = borderText.Substring(0, borderText.Length - 1);
                    isStringPercentage = true;
                }
                double rightSideBorder = 0;
                if (Double.TryParse(borderText, out rightSideBorder))
                {
                    if (isStringPercentage)
                    {
                        rightSideBorder /= 100;
                    }



                    int binsCount = 0;
                    if (!Int32.TryParse(this.tbBins.Text, out binsCount))
                    {
                        MessageBox.Show("Error: Total bins is not a number, please check input.");
                        return;
                    }
                    // The checks run in this order: at most Count/2 bins by integer division (21
                    // values allow 10), first edge not above the last, and at least 3 bins.
                    if (binsCount > rawData.Count / 2)
                    {
                        MessageBox.Show("Error: Bins number is more than half the sample size, please decrease bins number");
                        return;
                    }
                    if (leftSideBorder > rightSideBorder)
                    {
                        MessageBox.Show("Error: First bin is higher than the last bin, please input correct first and last bin edges.");
                        return;
                    }
                    if (binsCount < 3)
                    {
                        MessageBox.Show("Error: Bins number cannot be less than 3, please increase bins number");
                        return;
                    }

                    histogramData = new List<List<double>>();
                    histogramDataTable = new DataTable();

                    // Column 0 holds the row labels, and columns 1..binsCount hold one bin each.
                    histogramDataTable.Columns.Add("", typeof(string));
                    for (int iCol = 0; iCol < binsCount; iCol++)
                    {
                        histogramDataTable.Columns.Add("", typeof(string));
                    }
                    DataRow fromRow = histogramDataTable.NewRow();
                    fromRow[0] = "From";
                    DataRow toRow = histogramDataTable.NewRow();
                    toRow[0] = "To";
                    DataRow histogramRow = histogramDataTable.NewRow();
                    histogramRow[0] = "% of total";

                    double count = rawData.Count;

                    List<double> binValues = new List<double>();
                    int dataIndex = 0;
                    // The first bin takes every value at or below the first bin end, inclusive,
                    // scanning up from the smallest value.
                    while (dataIndex < rawData.Count && leftSideBorder >= rawData[dataIndex])
                    {
                        binValues.Add(rawData[dataIndex]);
                        dataIndex++;
                    }

                    double binPercent = binValues.Count / count;
                    histogramData.Add(binValues);

                    // The first bin has no lower bound, so its From cell is blank; the To cell of
                    // the last bin is blank for the same reason.
                    fromRow[1] = "";
                    toRow[1] = leftSideBorder.ToString();
                    histogramRow[1] = binPercent.ToString("0.#%");

                    double lastBinDoubleEnd = leftSideBorder;

                    // Interior edges split [left, right] into binsCount-2 equal steps, and the
                    // last edge equals right. For example, left 0, right 10 and 4 bins give edges
                    // 5 and 10, and the bins are <=0, (0,5), [5,10) and >=10.
                    List<double> inBetweenRanges = new List<double>();
                    for (int i = 1; i < binsCount - 1; i++)
                    {
                        inBetweenRanges.Add(leftSideBorder + (rightSideBorder - leftSideBorder) * i / (binsCount - 2));
                    }

                    int column = 2;
                    for (int iCol = 0; iCol < binsCount - 2; iCol++)
                    {
                        binValues = new List<double>();

                        // Interior bins take values strictly below their upper edge, and the bound
                        // check stops the walk when the list runs out.
                        while (dataIndex < rawData.Count && inBetweenRanges[iCol] > rawData[dataIndex])
                        {
                            binValues.Add(rawData[dataIndex]);
                            dataIndex++;
                        }

                        binPercent = binValues.Count / count;
                        histogramData.Add(binValues);

                        fromRow[column] = lastBinDoubleEnd.ToString();
                        toRow[column] = inBetweenRanges[iCol].ToString();
                        histogramRow[column] = binPercent.ToString("0.#%");
                        lastBinDoubleEnd = inBetweenRanges[iCol];

                        column++;
                    }

                    binValues = new List<double>();
                    // The last bin collects every value left from the current position.
                    for (int i = dataIndex; i < rawData.Count; i++)
                        binValues.Add(rawData[i]);

                    binPercent = binValues.Count / count;
                    histogramData.Add(binValues);

                    fromRow[column] = rightSideBorder.ToString();
                    toRow[column] = "";
                    histogramRow[column] = binPercent.ToString("0.#%");


                    histogramDataTable.Rows.Add(fromRow);
                    histogramDataTable.Rows.Add(toRow);
                    histogramDataTable.Rows.Add(histogramRow);

                    dgData.DataSource = null; //clears previous data
                    dgData.DataSource = histogramDataTable;

                    // Only the share row is locked, so the user can edit From and To to move edges
                    // and then press Update.
                    dgData.Rows[2].ReadOnly = true;

                    dgData.Columns[0].Width = 60;
                    dgData.Columns[0].ReadOnly = true;
                    for (int iCol = 1; iCol <= binsCount; iCol++)
                    {
                        dgData.Columns[iCol].Width = 50;
                    }
                }
                else
                {
                    MessageBox.Show("Error: Last bin end is not a number, please check input.");
                    return;
                }
            }
            else
            {
                MessageBox.Show("Error: First bin end is not a number, please check input.");
            }
        }

        /// <summary>
        /// Clears the success flag and recounts everything from the grid.
        /// </summary>
        private void bUpdateData_Click(object sender, EventArgs e)
        {
            histogramOK = false;
            UpdateHistogram();
        }

        /// <summary>
        /// Recounts bins from the From/To text currently in the grid after checking that it is
        /// numeric and contiguous; histogramOK becomes true only when the recount completes.
        /// </summary>
        private void UpdateHistogram()
        {
            if (histogramDataTable.Rows.Count != 3)
            {
                MessageBox.Show("Error: Histogram data is empty, please create a histogram first.");
                return;
            }


            bool isRangeInputOK = true;
            // Scans rows 0 and 1 (From and To), skipping the label column; the only non-numbers
            // allowed are the blank From of the first bin and the blank To of the last bin.
            for (int row = 0; row < 2; row++)
            {
                DataGridViewRow dgRow = dgData.Rows[row];
                int column = 0;
                foreach (DataGridViewCell cell in dgRow.Cells)
                {
                    double val;
                    string s = cell.Value.ToString();
                    if (column > 0 && !Double.TryParse(s, out val))
                    {
                        if (!(row == 0 && column == 1) && !(row == 1 && column == dgRow.Cells.Count - 1))
                            isRangeInputOK = false;
                    }
                    column++;
                }
            }

            if (!isRangeInputOK)
            {
                MessageBox.Show("Error: Some range cells contain non number characters, please check input.");
                return;
            }


            bool isRangeContrastOK = true;
            DataGridViewRow dgRowFrom = dgData.Rows[0];
            DataGridViewRow dgRowTo = dgData.Rows[1];
            int finalBinIndex = dgData.Columns.Count - 1;
            // For each interior bin, the From text must equal the previous bin's To text exactly
            // as a string, and From must not exceed To; so '5' and '5.0' count as different.
            for (int iter = 2; iter < finalBinIndex; iter++)
            {
                string valF = dgRowFrom.Cells[iter].Value.ToString();
                string valT = dgRowTo.Cells[iter - 1].Value.ToString();
                string valTwo = dgRowTo.Cells[iter].Value.ToString();
                if (valF != valT)
                    isRangeContrastOK = false;
                if (Double.Parse(valF) > Double.Parse(valTwo))
                    isRangeContrastOK = false;
            }
            // The last bin's From must equal the To of the bin before it.
            if (dgRowFrom.Cells[dgData.Columns.Count - 1].Value.ToString() != dgRowTo.Cells[dgData.Columns.Count - 2].Value.ToString())
                isRangeContrastOK = false;
            if (!isRangeContrastOK)
            {
                MessageBox.Show("Error: Input ranges are invalid, please check input.");
                return;
            }


            histogramData = new List<List<double>>();
            DataGridViewRow dgRow2 = dgData.Rows[2];

            double count = rawData.Count;

            List<double> binValues = new List<double>();
            int dataIndex = 0;
            // First bin: values at or below its To, inclusive, the same rule as in Create.
            double firstBinEnd = Double.Parse(dgRowTo.Cells[1].Value.ToString());
            while (dataIndex < rawData.Count && firstBinEnd >= rawData[dataIndex])
            {
                binValues.Add(rawData[dataIndex]);
                dataIndex++;
            }
            double binPercent = binValues.Count / count;
            histogramData.Add(binValues);
            dgRow2.Cells[1].Value = binPercent.ToString("0.#%");

            double lastBinDoubleEnd = firstBinEnd;

            List<double> allBinDoubleEnds = new List<double>();
            // Collects the interior upper edges in column order, so index iter-2 maps grid column
            // iter to its edge.
            for (int iter = 2; iter < finalBinIndex; iter++)
            {
                double binEnd = Double.Parse(dgRowTo.Cells[iter].Value.ToString());
                allBinDoubleEnds.Add(binEnd);
            }

            for (int iter = 2; iter < finalBinIndex; iter++)
            {
                binValues = new List<double>();
                // Interior bins take values strictly below their To edge.
                while (dataIndex < rawData.Count && allBinDoubleEnds[iter - 2] > rawData[dataIndex])
                {
                    binValues.Add(rawData[dataIndex]);
                    dataIndex++;
                }
                binPercent = binValues.Count / count;
                histogramData.Add(binValues);
                dgRow2.Cells[iter].Value = binPercent.ToString("0.#%");
                lastBinDoubleEnd = allBinDoubleEnds[iter - 2];
            }

            binValues = new List<double>();
            // The last bin takes every value left.
            for (int i = dataIndex; i < rawData.Count; i++)
                binValues.Add(rawData[i]);
            binPercent = binValues.Count / count;
            histogramData.Add(binValues);
            dgRow2.Cells[finalBinIndex].Value = binPercent.ToString("0.#%");

            histogramOK = true;
        }


        /// <summary>
        /// Exports only the histogram bound to the grid, after revalidating it, starting at the
        /// typed output cell.
        /// </summary>
        private void bCalcAndExport_Click(object sender, EventArgs e)
        {
            if (dgData.DataSource != histogramDataTable)
            {
                MessageBox.Show("Error: Histogram data is empty");
                return;
            }


            // Recounting first applies any edits made in the grid; a failed check leaves
            // histogramOK false and stops the export.
            histogramOK = false;
            UpdateHistogram();

            if (!histogramOK) return;



            Microsoft.Office.Interop.Excel.Range cells = activeworksheet.Cells;

            Microsoft.Office.Interop.Excel.Range output;

            try
            {
                output = cells.Range[tbOutputCell.Text];
            }
            catch
            {
                MessageBox.Show("Error: Output cell address is invalid. Please select a cell.");
                return;
            }

            int row = output.Row;
            int column = output.Column;

            // Block checked for existing content, as the export lays it out: a label column
            // plus one column per bin, by 2 rows, plus 1 row for statistics and the largest bin
            // size for the arrangement.
            int maxCols = this.histogramData.Count + 1;

            int maxRows = 2;
            if (cbStatistics.Checked) maxRows += 1;
            if (cbArrangement.Checked)
            {
                int maxBin = 0;
                foreach (List<double> inner in this.histogramData)
                {
                    if (inner.Count > maxBin) maxBin = inner.Count;
                }
                maxRows += maxBin;
            }

            bool isRangeEmpty = true;
            for (int r = row; r < row + maxRows; r++)
            {
                for (int c = column; c < column + maxCols; c++)
                {
                    if (cells[r, c].Value2 != null)
                        isRangeEmpty = false;
                }
            }

            // Any non-empty cell in that block triggers a question, and answering No cancels the
            // whole export.
            if (!isRangeEmpty)
            {
                DialogResult dialogResult = MessageBox.Show("Output range is not empty, overwrite?", "Output Check", MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.No)
                    return;
            }

            // Layout from the anchor: range labels on its row, shares on the next row, then
            // per-bin means if chosen, then each bin's values running down from the following row,
            // one column per bin.
            ExportRangesRows(row, column, GetChartLabels());
            int rowIter = row + 1;
            int colIter = column;
            ExportDistributionData(rowIter, colIter);
            rowIter++;

            if (cbStatistics.Checked)
            {
                ExportDistributionDataStatistics(rowIter, colIter);
                rowIter++;
            }

            if (cbArrangement.Checked)
            {
                ExportInputDataArrangement(rowIter, colIter);
            }

            // Both charts read the label row and the share row at the anchor.
            if (cbBarChart.Checked)
            {
                CreateBarChart(row, column);
            }

            if (cbLineChart.Checked)
            {
                CreateLineChart(row, column);
            }
        }

        /// <summary>
        /// Turns a 1-based column number into letters in bijective base 26 and appends the row.
        /// Column 28 becomes 27, giving 'B' and leaving 1, which becomes 0, giving 'A'; so row 5
        /// yields AB5.
        /// </summary>
        private string GetCellAddress(int row, int col)
        {
            StringBuilder address = new StringBuilder();
            do
            {
                col--;
                address.Insert(0, (char)('A' + col % 26));
                col /= 26;
            } while (col > 0);
            address.Append(row);
            return address.ToString();
        }

        /// <summary>
        /// Charts the two rows at the anchor across histogramData.Count+1 columns (labels and
        /// shares), in an embedded chart at a fixed position of 60,10 with a size of 500x300.
        /// </summary>
        private void CreateBarChart(int rowAddress, int columnAddress)
        {
            string firstCell = GetCellAddress(rowAddress, columnAddress);
            string lastCell = GetCellAddress(rowAddress + 1, columnAddress + histogramData.Count);
            Microsoft.Office.Interop.Excel.Range cells = activeworksheet.Cells;
            Microsoft.Office.Interop.Excel.Range chartRange = cells.Range[firstCell, lastCell];
            Microsoft.Office.Interop.Excel.ChartObjects chartObjects = activeworksheet.ChartObjects() as Microsoft.Office.Interop.Excel.ChartObjects;
            Microsoft.Office.Interop.Excel.ChartObject chartObject = chartObjects.Add(60, 10, 500, 300);
            Microsoft.Office.Interop.Excel.Chart chart = chartObject.Chart;
            chart.SetSourceData(chartRange);
            chart.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlColumnClustered;
        }

        /// <summary>
        /// Uses the same source range as the bar chart, placed 20 points further right and down and
        /// slightly larger.
        /// </summary>
        private void CreateLineChart(int rowAddress, int columnAddress)
        {
            string firstCell = GetCellAddress(rowAddress, columnAddress);
            string lastCell = GetCellAddress(rowAddress + 1, columnAddress + histogramData.Count);
            Microsoft.Office.Interop.Excel.Range cells = activeworksheet.Cells;
            Microsoft.Office.Interop.Excel.Range chartRange = cells.Range[firstCell, lastCell];
            Microsoft.Office.Interop.Excel.ChartObjects chartObjects = activeworksheet.ChartObjects() as Microsoft.Office.Interop.Excel.ChartObjects;
            Microsoft.Office.Interop.Excel.ChartObject chartObject = chartObjects.Add(80, 30, 530, 330);
            Microsoft.Office.Interop.Excel.Chart chart = chartObject.Chart;
            chart.SetSourceData(chartRange);
            chart.ChartType = Microsoft.Office.Interop.Excel.XlChartType.xlLine;
        }

        /// <summary>
        /// Recomputes each bin's share from the histogramData counts and writes it as text such as
        /// '12.5%'.
        /// </summary>
        private void ExportDistributionData(int startingRow, int startingColumn)
        {
            activeworksheet.Cells[startingRow, startingColumn] = "% of Total:";

            double allRawCount = rawData.Count;
            int outer = 0;
            while (outer < histogramData.Count)
            {
                double binShare = histogramData[outer].Count / allRawCount;
                activeworksheet.Cells[startingRow, startingColumn + outer + 1] = binShare.ToString("0.#%");
                outer++;
            }
        }

        /// <summary>
        /// Writes the mean of each bin's values; an empty bin divides 0 by 0 and gives NaN. Plain
        /// values use three decimals here instead of the two shown in the window.
        /// </summary>
        private void ExportDistributionDataStatistics(int startingRow, int startingColumn)
        {
            activeworksheet.Cells[startingRow, startingColumn] = "Average:";

            string percentFormat = "";
            if (dataIsPercentage)
            {
                percentFormat = "0.##%";
            }
            else
            {
                percentFormat = "0.###";
            }

            for (int iter = 0; iter < histogramData.Count; iter++)
            {
                double avg = 0;
                for (int iter2 = 0; iter2 < histogramData[iter].Count; iter2++)
                {
                    avg += histogramData[iter][iter2];
                }

                avg /= histogramData[iter].Count;

                activeworksheet.Cells[startingRow, startingColumn + iter + 1] = avg.ToString(percentFormat);
            }
        }

        /// <summary>
        /// Lists each bin's values in ascending order down its own column, starting on startingRow.
        /// </summary>
        private void ExportInputDataArrangement(int startingRow, int startingColumn)
        {
            activeworksheet.Cells[startingRow, startingColumn] = "Data:";

            string percentFormat = "";
            if (dataIsPercentage)
            {
                percentFormat = "0.##%";
            }
            else
            {
                percentFormat = "0.###";
            }

            for (int iter = 0; iter < histogramData.Count; iter++)
            {
                for (int iter2 = 0; iter2 < histogramData[iter].Count; iter2++)
                {
                    activeworksheet.Cells[startingRow + iter2, startingColumn + iter + 1] = histogramData[iter][iter2].ToString(percentFormat);
                }
            }
        }

        /// <summary>
        /// Builds the range labels from the grid text: 'X&lt;a' for the first bin, 'a&lt;X&lt;b'
        /// for each interior bin and 'b&lt;X' for the last. For example, edges 0, 5 and 10 give
        /// X&lt;0, 0&lt;X&lt;5, 5&lt;X&lt;10 and 10&lt;X.
        /// </summary>
        private List<string> GetChartLabels()
        {
            DataGridViewRow rowFrom = dgData.Rows[0];
            DataGridViewRow rowTo = dgData.Rows[1];
            List<string> chartLabels = new List<string>();

            string labelFormat = "";
            if (dataIsPercentage)
            {
                labelFormat = "0.##%";
            }
            else
            {
                labelFormat = "0.###";
            }

            double binEnd = Double.Parse(rowTo.Cells[1].Value.ToString());
            string chartLabel = "X<" + binEnd.ToString(labelFormat);
            chartLabels.Add(chartLabel);

            int maxCols = dgData.Columns.Count - 1;
            double binStart = 0;
            for (int i = 2; i < maxCols; i++)
            {
                binEnd = Double.Parse(rowTo.Cells[i].Value.ToString());
                binStart = Double.Parse(rowFrom.Cells[i].Value.ToString());

                chartLabel = binStart.ToString(labelFormat) + "<X<" + binEnd.ToString(labelFormat);
                chartLabels.Add(chartLabel);
            }

            // maxCols is the last grid column, whose From cell holds the last bin start.
            binStart = Double.Parse(rowFrom.Cells[maxCols].Value.ToString());
            chartLabel = binStart.ToString(labelFormat) + "<X";
            chartLabels.Add(chartLabel);

            return chartLabels;
        }

        /// <summary>
        /// Writes 'Range:' at the anchor and one label per bin to its right.
        /// </summary>
        private void ExportRangesRows(int startingRow, int startingColumn, List<string> chartLabels)
        {
            activeworksheet.Cells[startingRow, startingColumn] = "Range:";

            int columnCounter = startingColumn + 1;

            foreach (string each in chartLabels)
            {
                activeworksheet.Cells[startingRow, columnCounter] = each;
                columnCounter++;
            }
        }

        /// <summary>
        /// Each click opens a new non-modal help window.
        /// </summary>
        private void bHelp_Click(object sender, EventArgs e)
        {
            HistogramBuilderHelp hbh = new HistogramBuilderHelp();
            hbh.Show();
        }

        /// <summary>
        /// Releases the designer components, then the form itself.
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
        /// Designer-built layout: the window size is fixed at 606x518 (minimum equals maximum) and
        /// the grid headers are hidden. Read-only boxes show fixed reference shares of 16% and 2.5%
        /// for one and two SDs on each side of a normal distribution.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistogramBuilder));
            this.label1 = new System.Windows.Forms.Label();
            this.tbDataRange = new System.Windows.Forms.TextBox();
            this.bUpdateInput = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.bUse5Borders = new System.Windows.Forms.Button();
            this.bUseEdges = new System.Windows.Forms.Button();
            this.bCalcEdges = new System.Windows.Forms.Button();
            this.tbRightSideEdge = new System.Windows.Forms.TextBox();
            this.tbLeftSideEdge = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tbEdges = new System.Windows.Forms.TextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbRightBorder = new System.Windows.Forms.TextBox();
            this.tbRight2SD = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbRight1SD = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbLeftBorder = new System.Windows.Forms.TextBox();
            this.tbLeft2SD = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbLeft1SD = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbStDev = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbMedian = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbAverage = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbSamples = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bUpdateData = new System.Windows.Forms.Button();
            this.bCreateData = new System.Windows.Forms.Button();
            this.dgData = new System.Windows.Forms.DataGridView();
            this.tbBins = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbLastBin = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbFirstBin = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbOutputCell = new System.Windows.Forms.TextBox();
            this.bCalcAndExport = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbLineChart = new System.Windows.Forms.CheckBox();
            this.cbStatistics = new System.Windows.Forms.CheckBox();
            this.cbArrangement = new System.Windows.Forms.CheckBox();
            this.cbBarChart = new System.Windows.Forms.CheckBox();
            this.bHelp = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Data Range:";
            // 
            // tbDataRange
            // 
            this.tbDataRange.Location = new System.Drawing.Point(86, 10);
            this.tbDataRange.Name = "tbDataRange";
            this.tbDataRange.Size = new System.Drawing.Size(89, 20);
            this.tbDataRange.TabIndex = 3;
            this.tbDataRange.Click += new System.EventHandler(this.tbDataRange_Click);
            this.tbDataRange.TextChanged += new System.EventHandler(this.tbDataRange_TextChanged);
            // 
            // bUpdateInput
            // 
            this.bUpdateInput.Location = new System.Drawing.Point(181, 8);
            this.bUpdateInput.Name = "bUpdateInput";
            this.bUpdateInput.Size = new System.Drawing.Size(156, 22);
            this.bUpdateInput.TabIndex = 5;
            this.bUpdateInput.Text = "Show Descriptive Statistics";
            this.bUpdateInput.UseVisualStyleBackColor = true;
            this.bUpdateInput.Click += new System.EventHandler(this.bUpdateInput_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.bUse5Borders);
            this.groupBox1.Controls.Add(this.bUseEdges);
            this.groupBox1.Controls.Add(this.bCalcEdges);
            this.groupBox1.Controls.Add(this.tbRightSideEdge);
            this.groupBox1.Controls.Add(this.tbLeftSideEdge);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.tbEdges);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.tbStDev);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbMedian);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.tbAverage);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbSamples);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(15, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(564, 212);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Descriptive Statistics";
            // 
            // bUse5Borders
            // 
            this.bUse5Borders.Location = new System.Drawing.Point(374, 127);
            this.bUse5Borders.Name = "bUse5Borders";
            this.bUse5Borders.Size = new System.Drawing.Size(177, 23);
            this.bUse5Borders.TabIndex = 19;
            this.bUse5Borders.Text = "Use 5% Borders";
            this.bUse5Borders.UseVisualStyleBackColor = true;
            this.bUse5Borders.Click += new System.EventHandler(this.bUse5Borders_Click);
            // 
            // bUseEdges
            // 
            this.bUseEdges.Location = new System.Drawing.Point(422, 176);
            this.bUseEdges.Name = "bUseEdges";
            this.bUseEdges.Size = new System.Drawing.Size(54, 23);
            this.bUseEdges.TabIndex = 18;
            this.bUseEdges.Text = "Use";
            this.bUseEdges.UseVisualStyleBackColor = true;
            this.bUseEdges.Click += new System.EventHandler(this.bUseEdges_Click);
            // 
            // bCalcEdges
            // 
            this.bCalcEdges.Location = new System.Drawing.Point(354, 176);
            this.bCalcEdges.Name = "bCalcEdges";
            this.bCalcEdges.Size = new System.Drawing.Size(62, 23);
            this.bCalcEdges.TabIndex = 17;
            this.bCalcEdges.Text = "Calculate";
            this.bCalcEdges.UseVisualStyleBackColor = true;
            this.bCalcEdges.Click += new System.EventHandler(this.bCalcEdges_Click);
            // 
            // tbRightSideEdge
            // 
            this.tbRightSideEdge.Location = new System.Drawing.Point(293, 178);
            this.tbRightSideEdge.Name = "tbRightSideEdge";
            this.tbRightSideEdge.ReadOnly = true;
            this.tbRightSideEdge.Size = new System.Drawing.Size(55, 20);
            this.tbRightSideEdge.TabIndex = 16;
            // 
            // tbLeftSideEdge
            // 
            this.tbLeftSideEdge.Location = new System.Drawing.Point(223, 178);
            this.tbLeftSideEdge.Name = "tbLeftSideEdge";
            this.tbLeftSideEdge.ReadOnly = true;
            this.tbLeftSideEdge.Size = new System.Drawing.Size(55, 20);
            this.tbLeftSideEdge.TabIndex = 15;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(294, 162);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(54, 13);
            this.label17.TabIndex = 14;
            this.label17.Text = "Right side";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(224, 162);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 13);
            this.label16.TabIndex = 13;
            this.label16.Text = "Left side";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(58, 181);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(142, 13);
            this.label15.TabIndex = 12;
            this.label15.Text = "of edges relative to average:";
            // 
            // tbEdges
            // 
            this.tbEdges.Location = new System.Drawing.Point(9, 178);
            this.tbEdges.Name = "tbEdges";
            this.tbEdges.Size = new System.Drawing.Size(43, 20);
            this.tbEdges.TabIndex = 11;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label14);
            this.groupBox6.Controls.Add(this.textBox12);
            this.groupBox6.Controls.Add(this.textBox11);
            this.groupBox6.Controls.Add(this.label13);
            this.groupBox6.Location = new System.Drawing.Point(374, 45);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(178, 76);
            this.groupBox6.TabIndex = 10;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Normal Distribution";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(6, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(110, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "2 St.Dev of each side";
            // 
            // textBox12
            // 
            this.textBox12.Location = new System.Drawing.Point(122, 45);
            this.textBox12.Name = "textBox12";
            this.textBox12.ReadOnly = true;
            this.textBox12.Size = new System.Drawing.Size(37, 20);
            this.textBox12.TabIndex = 3;
            this.textBox12.Text = "2.5%";
            // 
            // textBox11
            // 
            this.textBox11.Location = new System.Drawing.Point(122, 19);
            this.textBox11.Name = "textBox11";
            this.textBox11.ReadOnly = true;
            this.textBox11.Size = new System.Drawing.Size(37, 20);
            this.textBox11.TabIndex = 2;
            this.textBox11.Text = "16%";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(110, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "1 St.Dev of each side";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Controls.Add(this.tbRightBorder);
            this.groupBox5.Controls.Add(this.tbRight2SD);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.tbRight1SD);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Location = new System.Drawing.Point(186, 44);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(172, 106);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Right To Average";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(7, 74);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 11;
            this.label10.Text = "5% Border";
            // 
            // tbRightBorder
            // 
            this.tbRightBorder.Location = new System.Drawing.Point(68, 71);
            this.tbRightBorder.Name = "tbRightBorder";
            this.tbRightBorder.ReadOnly = true;
            this.tbRightBorder.Size = new System.Drawing.Size(86, 20);
            this.tbRightBorder.TabIndex = 10;
            // 
            // tbRight2SD
            // 
            this.tbRight2SD.Location = new System.Drawing.Point(68, 45);
            this.tbRight2SD.Name = "tbRight2SD";
            this.tbRight2SD.ReadOnly = true;
            this.tbRight2SD.Size = new System.Drawing.Size(86, 20);
            this.tbRight2SD.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(7, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(49, 13);
            this.label11.TabIndex = 9;
            this.label11.Text = "2 St.Dev";
            // 
            // tbRight1SD
            // 
            this.tbRight1SD.Location = new System.Drawing.Point(68, 19);
            this.tbRight1SD.Name = "tbRight1SD";
            this.tbRight1SD.ReadOnly = true;
            this.tbRight1SD.Size = new System.Drawing.Size(86, 20);
            this.tbRight1SD.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(49, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "1 St.Dev";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.tbLeftBorder);
            this.groupBox4.Controls.Add(this.tbLeft2SD);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.tbLeft1SD);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Location = new System.Drawing.Point(9, 45);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(171, 106);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Left To Average";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(7, 74);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 11;
            this.label9.Text = "5% Border";
            // 
            // tbLeftBorder
            // 
            this.tbLeftBorder.Location = new System.Drawing.Point(68, 71);
            this.tbLeftBorder.Name = "tbLeftBorder";
            this.tbLeftBorder.ReadOnly = true;
            this.tbLeftBorder.Size = new System.Drawing.Size(86, 20);
            this.tbLeftBorder.TabIndex = 10;
            // 
            // tbLeft2SD
            // 
            this.tbLeft2SD.Location = new System.Drawing.Point(68, 45);
            this.tbLeft2SD.Name = "tbLeft2SD";
            this.tbLeft2SD.ReadOnly = true;
            this.tbLeft2SD.Size = new System.Drawing.Size(86, 20);
            this.tbLeft2SD.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(7, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "2 St.Dev";
            // 
            // tbLeft1SD
            // 
            this.tbLeft1SD.Location = new System.Drawing.Point(68, 19);
            this.tbLeft1SD.Name = "tbLeft1SD";
            this.tbLeft1SD.ReadOnly = true;
            this.tbLeft1SD.Size = new System.Drawing.Size(86, 20);
            this.tbLeft1SD.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "1 St.Dev";
            // 
            // tbStDev
            // 
            this.tbStDev.Location = new System.Drawing.Point(492, 19);
            this.tbStDev.Name = "tbStDev";
            this.tbStDev.ReadOnly = true;
            this.tbStDev.Size = new System.Drawing.Size(60, 20);
            this.tbStDev.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(398, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "St.Dev/Average:";
            // 
            // tbMedian
            // 
            this.tbMedian.Location = new System.Drawing.Point(322, 18);
            this.tbMedian.Name = "tbMedian";
            this.tbMedian.ReadOnly = true;
            this.tbMedian.Size = new System.Drawing.Size(70, 20);
            this.tbMedian.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(271, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Median:";
            // 
            // tbAverage
            // 
            this.tbAverage.Location = new System.Drawing.Point(195, 18);
            this.tbAverage.Name = "tbAverage";
            this.tbAverage.ReadOnly = true;
            this.tbAverage.Size = new System.Drawing.Size(70, 20);
            this.tbAverage.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(139, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(50, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Average:";
            // 
            // tbSamples
            // 
            this.tbSamples.Location = new System.Drawing.Point(62, 18);
            this.tbSamples.Name = "tbSamples";
            this.tbSamples.ReadOnly = true;
            this.tbSamples.Size = new System.Drawing.Size(70, 20);
            this.tbSamples.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Samples:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bUpdateData);
            this.groupBox2.Controls.Add(this.bCreateData);
            this.groupBox2.Controls.Add(this.dgData);
            this.groupBox2.Controls.Add(this.tbBins);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.tbLastBin);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.tbFirstBin);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Location = new System.Drawing.Point(15, 254);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(564, 142);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Histogram Specifications";
            // 
            // bUpdateData
            // 
            this.bUpdateData.Location = new System.Drawing.Point(488, 17);
            this.bUpdateData.Name = "bUpdateData";
            this.bUpdateData.Size = new System.Drawing.Size(70, 23);
            this.bUpdateData.TabIndex = 24;
            this.bUpdateData.Text = "Update";
            this.bUpdateData.UseVisualStyleBackColor = true;
            this.bUpdateData.Click += new System.EventHandler(this.bUpdateData_Click);
            // 
            // bCreateData
            // 
            this.bCreateData.Location = new System.Drawing.Point(410, 17);
            this.bCreateData.Name = "bCreateData";
            this.bCreateData.Size = new System.Drawing.Size(70, 23);
            this.bCreateData.TabIndex = 23;
            this.bCreateData.Text = "Create";
            this.bCreateData.UseVisualStyleBackColor = true;
            this.bCreateData.Click += new System.EventHandler(this.bCreateData_Click);
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.ColumnHeadersVisible = false;
            this.dgData.Location = new System.Drawing.Point(6, 45);
            this.dgData.Name = "dgData";
            this.dgData.Size = new System.Drawing.Size(552, 91);
            this.dgData.TabIndex = 7;
            // 
            // tbBins
            // 
            this.tbBins.Location = new System.Drawing.Point(346, 19);
            this.tbBins.Name = "tbBins";
            this.tbBins.Size = new System.Drawing.Size(58, 20);
            this.tbBins.TabIndex = 6;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(283, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(57, 13);
            this.label21.TabIndex = 5;
            this.label21.Text = "Total Bins:";
            // 
            // tbLastBin
            // 
            this.tbLastBin.Location = new System.Drawing.Point(219, 19);
            this.tbLastBin.Name = "tbLastBin";
            this.tbLastBin.Size = new System.Drawing.Size(58, 20);
            this.tbLastBin.TabIndex = 4;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(145, 22);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(73, 13);
            this.label20.TabIndex = 3;
            this.label20.Text = "Last Bin Start:";
            // 
            // tbFirstBin
            // 
            this.tbFirstBin.Location = new System.Drawing.Point(81, 19);
            this.tbFirstBin.Name = "tbFirstBin";
            this.tbFirstBin.Size = new System.Drawing.Size(58, 20);
            this.tbFirstBin.TabIndex = 2;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 22);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "First Bin End:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(358, 405);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "First Output Cell:";
            // 
            // tbOutputCell
            // 
            this.tbOutputCell.Location = new System.Drawing.Point(448, 402);
            this.tbOutputCell.Name = "tbOutputCell";
            this.tbOutputCell.Size = new System.Drawing.Size(66, 20);
            this.tbOutputCell.TabIndex = 9;
            this.tbOutputCell.Click += new System.EventHandler(this.tbOutputCell_Click);
            this.tbOutputCell.TextChanged += new System.EventHandler(this.tbOutputCell_TextChanged);
            // 
            // bCalcAndExport
            // 
            this.bCalcAndExport.Location = new System.Drawing.Point(360, 428);
            this.bCalcAndExport.Name = "bCalcAndExport";
            this.bCalcAndExport.Size = new System.Drawing.Size(154, 23);
            this.bCalcAndExport.TabIndex = 10;
            this.bCalcAndExport.Text = "Create Output";
            this.bCalcAndExport.UseVisualStyleBackColor = true;
            this.bCalcAndExport.Click += new System.EventHandler(this.bCalcAndExport_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbLineChart);
            this.groupBox3.Controls.Add(this.cbStatistics);
            this.groupBox3.Controls.Add(this.cbArrangement);
            this.groupBox3.Controls.Add(this.cbBarChart);
            this.groupBox3.Location = new System.Drawing.Point(15, 402);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(329, 70);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Output Options";
            // 
            // cbLineChart
            // 
            this.cbLineChart.AutoSize = true;
            this.cbLineChart.Location = new System.Drawing.Point(6, 42);
            this.cbLineChart.Name = "cbLineChart";
            this.cbLineChart.Size = new System.Drawing.Size(124, 17);
            this.cbLineChart.TabIndex = 4;
            this.cbLineChart.Text = "Histogram Line Chart";
            this.cbLineChart.UseVisualStyleBackColor = true;
            // 
            // cbStatistics
            // 
            this.cbStatistics.AutoSize = true;
            this.cbStatistics.Location = new System.Drawing.Point(169, 19);
            this.cbStatistics.Name = "cbStatistics";
            this.cbStatistics.Size = new System.Drawing.Size(149, 17);
            this.cbStatistics.TabIndex = 3;
            this.cbStatistics.Text = "Distribution Data Statistics";
            this.cbStatistics.UseVisualStyleBackColor = true;
            // 
            // cbArrangement
            // 
            this.cbArrangement.AutoSize = true;
            this.cbArrangement.Location = new System.Drawing.Point(169, 42);
            this.cbArrangement.Name = "cbArrangement";
            this.cbArrangement.Size = new System.Drawing.Size(139, 17);
            this.cbArrangement.TabIndex = 2;
            this.cbArrangement.Text = "Input Data Arrangement";
            this.cbArrangement.UseVisualStyleBackColor = true;
            // 
            // cbBarChart
            // 
            this.cbBarChart.AutoSize = true;
            this.cbBarChart.Location = new System.Drawing.Point(6, 19);
            this.cbBarChart.Name = "cbBarChart";
            this.cbBarChart.Size = new System.Drawing.Size(120, 17);
            this.cbBarChart.TabIndex = 0;
            this.cbBarChart.Text = "Histogram Bar Chart";
            this.cbBarChart.UseVisualStyleBackColor = true;
            // 
            // bHelp
            // 
            this.bHelp.Location = new System.Drawing.Point(349, 8);
            this.bHelp.Name = "bHelp";
            this.bHelp.Size = new System.Drawing.Size(75, 22);
            this.bHelp.TabIndex = 12;
            this.bHelp.Text = "Help";
            this.bHelp.UseVisualStyleBackColor = true;
            this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
            // 
            // HistogramBuilder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(590, 480);
            this.Controls.Add(this.bHelp);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.bCalcAndExport);
            this.Controls.Add(this.tbOutputCell);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bUpdateInput);
            this.Controls.Add(this.tbDataRange);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(606, 518);
            this.MinimumSize = new System.Drawing.Size(606, 518);
            this.Name = "HistogramBuilder";
            this.Text = "Histogram Builder";
            this.Activated += new System.EventHandler(this.HistogramBuilder_Activated);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
