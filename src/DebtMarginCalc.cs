/*
 * Computes a company's debt margin from two inputs: its debt yield, and a risk-free yield read off
 * a straight line through a lower-bound and an upper-bound risk-free point at the company's
 * duration. A long-duration premium can be added, taken from a piecewise line through 2, 5, 10 and
 * 20 year average margins. The four margins and two seven-row credit-rating tables are loaded from
 * and saved to a local Excel workbook through COM interop, each in its own named worksheet.
 * Percent text entered anywhere is normalised to a fraction before use. Export stores the final
 * margin in a public field, raises a flag and closes the window.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using Data_Arranger.Properties;

namespace Data_Arranger
{
    public partial class DebtMarginCalc : Form
    {
        /// <summary>
        /// Text formatted with "0.##%", written by the debt margin calculation and rewritten by
        /// export. It holds the final margin, including any long-duration premium.
        /// </summary>
        public string debtMargin;
        public string longDurationPremium;
        public string inputDurationMargin;
        /// <summary>
        /// Stays false unless export succeeds, so a closed window with this flag still false means
        /// no margin was exported.
        /// </summary>
        public Boolean exportData;

        /// <summary>
        /// Backing table for the credit rating grid: seven fixed rating rows, with two ratio
        /// columns stored as text.
        /// </summary>
        DataTable crmData;
        /// <summary>
        /// Backing table for the debt premium grid. Its row order must match crmData, because both
        /// share worksheet rows 1 to 7 when loading and saving.
        /// </summary>
        DataTable dpcrData;

        public DebtMarginCalc()
        {
            // The order below matters: the tables must exist before ReadDatabase fills their rows,
            // and column settings are applied last because ReadDatabase rebinds the grids.
            InitializeComponent();
            exportData = false;
            SetupToolTips();
            SetupDG();

            debtMargin = "";
            longDurationPremium = "";
            inputDurationMargin = "";
            // Default target duration for the long-duration premium, matching the 17 to 22 year
            // range given in the tooltip.
            tbAdjustToDuration.Text = "20";

            // The workbook is opened only when present. Without it the margin boxes stay empty and
            // the tables keep only their rating labels.
            if (File.Exists("LantadexToolsData.xlsx"))
            {
                ReadDatabase();
            }
            SetupDGView();
        }

        /// <summary>
        /// Each control gets its own ToolTip instance. The texts explain the target duration, the
        /// long-duration premium and how the risk-free pair should bracket the company duration.
        /// </summary>
        private void SetupToolTips()
        {
            System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
            ToolTip1.SetToolTip(this.lAdjustToDuration, "Average equity duration is estimated between 17 to 22 years, so the debt duration should be in that range.");

            System.Windows.Forms.ToolTip ToolTip2 = new System.Windows.Forms.ToolTip();
            ToolTip2.SetToolTip(this.gbLongDurationAdjustment, "Risk premiums of long term debt tend to be higher compared to short rate debt");

            System.Windows.Forms.ToolTip ToolTip3 = new System.Windows.Forms.ToolTip();
            ToolTip3.SetToolTip(this.gbRiskFreeRates, "The program computes a linear equation to find the risk free rate with the same duration as the company debt. Input data of two risk free debentures, one with a duration lower than that of the company and one higher");
        }

        /// <summary>
        /// Every data column is typed as string so that formatted text such as "1.5%" or "3.20" can
        /// be stored directly. An empty cell reads back as "", which the save check relies on.
        /// </summary>
        private void SetupDG()
        {
            crmData = new DataTable();
            crmData.Columns.Add("Rating", typeof(string));
            crmData.Columns.Add("EBITA/ Interest Expense", typeof(string));
            crmData.Columns.Add("Debt/ EBITDA", typeof(string));

            // Row index 0 to 6 stands for AAA down to C. Loading and saving map it to worksheet
            // row index + 1.
            crmData.Rows.Add("AAA");
            crmData.Rows.Add("AA");
            crmData.Rows.Add("A");
            crmData.Rows.Add("BBB");
            crmData.Rows.Add("BB");
            crmData.Rows.Add("B");
            crmData.Rows.Add("C");

            // Clearing DataSource first forces the grid to rebind and regenerate its columns, even
            // if a table was bound before.
            dgCRM.DataSource = null;
            dgCRM.DataSource = crmData;

            dpcrData = new DataTable();
            dpcrData.Columns.Add("Rating", typeof(string));
            dpcrData.Columns.Add("Debt Premium", typeof(string));

            dpcrData.Rows.Add("AAA");
            dpcrData.Rows.Add("AA");
            dpcrData.Rows.Add("A");
            dpcrData.Rows.Add("BBB");
            dpcrData.Rows.Add("BB");
            dpcrData.Rows.Add("B");
            dpcrData.Rows.Add("C");

            dgDPCR.DataSource = null;
            dgDPCR.DataSource = dpcrData;
        }

        private void SetupDGView()
        {
            // Rating labels are fixed. Sorting is disabled so grid row indexes keep matching
            // DataTable row indexes, which the CellValueChanged handlers use to write back.
            dgCRM.Columns[0].ReadOnly = true;
            dgCRM.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgCRM.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgCRM.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;

            dgCRM.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgCRM.Columns[0].Width = 50;

            dgCRM.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgCRM.Columns[1].Width = 90;
            // AllCells row sizing combined with wrapping lets long values grow row height instead
            // of being clipped.
            dgCRM.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgCRM.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // DPCR Table

            dgDPCR.Columns[0].ReadOnly = true;
            dgDPCR.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgDPCR.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            dgDPCR.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgDPCR.Columns[0].Width = 50;

            // Header height is fixed at 34 so the two-word "Debt Premium" header wraps without
            // auto-resizing.
            dgDPCR.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgDPCR.ColumnHeadersHeight = 34;

            dgDPCR.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgDPCR.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }

        /// <summary>
        /// Opens a hidden Excel instance and loads two optional sheets. Each sheet is parsed in its
        /// own try block, so a bad sheet only shows a message and leaves the other sheet's data
        /// loaded. Cells filled before a parse failure keep their new values.
        /// </summary>
        private void ReadDatabase()
        {
            // Excel runs out of process. The app and workbook are closed and released at the end
            // so no Excel process is left running.
            Excel.Application excelapp = new Excel.Application();
            Excel.Workbook tempDB = excelapp.Workbooks.Open(Path.GetFullPath("LantadexToolsData.xlsx"));
            bool foundWorksheet = false;
            // The sheet is searched by name first, because indexing Sheets with a missing name
            // would throw.
            foreach (Excel.Worksheet wst in tempDB.Sheets)
            {
                if(wst.Name == "LongTermDebtPremium")
                    foundWorksheet = true;
            }
            if(foundWorksheet)
            {
                try
                {
                    // Layout: column B, rows 1 to 4, holds the 2, 5, 10 and 20 year margins as
                    // fractions. For example, a cell value of 0.015 is shown as "1.5%".
                    Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.Sheets["LongTermDebtPremium"];
                    double cell = 0;

                    // double.Parse throws on an empty cell (null Value) or on non-numeric text,
                    // and control then jumps to the catch below.
                    cell = double.Parse(currentWs.Cells[1,2].Value.ToString());
                    tb2YMargin.Text = cell.ToString("0.##%");
                    cell = double.Parse(currentWs.Cells[2, 2].Value.ToString());
                    tb5YMargin.Text = cell.ToString("0.##%");
                    cell = double.Parse(currentWs.Cells[3, 2].Value.ToString());
                    tb10YMargin.Text = cell.ToString("0.##%");
                    cell = double.Parse(currentWs.Cells[4, 2].Value.ToString());
                    tb20YMargin.Text = cell.ToString("0.##%");

                    Marshal.ReleaseComObject(currentWs);
                }
                catch
                {
                    MessageBox.Show("Error: Long term debt premium data in LantadexToolsData.xlsx is corrupt");
                }

            }
            // The flag is reset so the second sheet search starts fresh.
            foundWorksheet = false;
            foreach (Excel.Worksheet wst in tempDB.Sheets)
            {
                if (wst.Name == "CreditRatingData")
                    foundWorksheet = true;
            }
            if (foundWorksheet)
            {
                try
                {
                    Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.Sheets["CreditRatingData"];
                    double cell = 0;

                    // Sheet rows 1 to 7 map to table rows 0 to 6. Columns B and C fill the two
                    // ratio columns with two decimals ("N2"), and column D fills the debt premium
                    // as a percent.
                    for (int i = 1; i < 8; i++)
                    {
                        cell = double.Parse(currentWs.Cells[i, 2].Value.ToString());
                        crmData.Rows[i - 1].SetField<string>(1, cell.ToString("N2"));
                        cell = double.Parse(currentWs.Cells[i, 3].Value.ToString());
                        crmData.Rows[i - 1].SetField<string>(2, cell.ToString("N2"));
                        cell = double.Parse(currentWs.Cells[i, 4].Value.ToString());
                        dpcrData.Rows[i - 1].SetField<string>(1, cell.ToString("0.##%"));
                    }

                    // Rebinding pushes the refreshed table values into both grids.
                    dgCRM.DataSource = null;
                    dgCRM.DataSource = crmData;
                    dgDPCR.DataSource = null;
                    dgDPCR.DataSource = dpcrData;

                    Marshal.ReleaseComObject(currentWs);
                }
                catch
                {
                    MessageBox.Show("Error: Credit rating based debt premium data in LantadexToolsData.xlsx is corrupt");
                }
            }
            // Closing and releasing tempDB so it doesn't stay open

            tempDB.Close();
            // Quitting and releasing the COM references stops the Excel process started above.
            Marshal.ReleaseComObject(tempDB);
            excelapp.Quit();
            Marshal.ReleaseComObject(excelapp);
        }

        /// <summary>
        /// Normalises an edited premium cell to percent text. The edited row and column come from
        /// CurrentCell, which indexes dpcrData directly because sorting is disabled.
        /// </summary>
        private void dgDPCR_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int colIndex = dgDPCR.CurrentCell.ColumnIndex;
            int rowIndex = dgDPCR.CurrentCell.RowIndex;
            double num = 0;
            // A cleared cell holds DBNull. Its ToString() is "", which fails TryParse below and
            // shows the error.
            string cellText = dgDPCR.CurrentCell.Value.ToString();
            bool percentage = false;

            // A trailing "%" is stripped and remembered so the number is read as a percent.
            if (cellText.Length > 0 && cellText.Substring(cellText.Length - 1) == "%")
            {
                cellText = cellText.Substring(0, cellText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            if (!double.TryParse(cellText, out num))
            {
                MessageBox.Show("Error: The input is not a number");
            }
            else
            {
                // Scaling rule shared across this form: "5%" becomes 0.05, "5" is over 1 so it
                // also becomes 0.05, and "0.05" stays 0.05. A bare "1" stays 1, which means 100%,
                // and "0.5" means 50%.
                if (percentage || num > 1)
                    num = num / 100;
                // The value is stored back as text, for example 0.0325 becomes "3.25%", so the
                // grid always shows a uniform percent format.
                dpcrData.Rows[rowIndex][colIndex] = num.ToString("0.##%");
            }
        }

        /// <summary>
        /// Checks that ratio cells are numeric. Unlike the premium grid, valid input is kept
        /// exactly as typed and is not reformatted.
        /// </summary>
        private void dgCRM_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int colIndex = dgCRM.CurrentCell.ColumnIndex;
            int rowIndex = dgCRM.CurrentCell.RowIndex;
            double num = 0;

            // An empty cell is allowed here. The fullness check in bSaveData rejects it at save
            // time.
            if (dgCRM.CurrentCell.Value.ToString() == "")
            {

            }
            else
            {
                string cellText = dgCRM.CurrentCell.Value.ToString();

                // Checking for valid inputs

                if (!double.TryParse(cellText, out num))
                {
                    MessageBox.Show("Error: The input is not a number");
                    // Invalid input is blanked rather than kept, so it can never be saved. The
                    // save check will then report the table as incomplete.
                    dgCRM.CurrentCell.Value = "";
                }
            }
        }

        /// <summary>
        /// Validates and normalises all four margin boxes before starting Excel. The first empty or
        /// non-numeric box returns early, so the sheet is never partly updated.
        /// </summary>
        private void bSaveMargins_Click(object sender, EventArgs e)
        {
            // Checking that there is something to save

            if (tb2YMargin.Text == "")
            {
                MessageBox.Show("Error: Not all margin data exists");
                return;
            }
            // Each box is checked in turn with the same steps: reject empty, strip "%", parse,
            // scale to a fraction, then store as "0.##%" text.
            String margin2YText = tb2YMargin.Text;
            double num = 0;
            bool percentage = false;

            // Only reached when the text is non-empty, so the last character always exists.
            if (margin2YText.Substring(margin2YText.Length - 1) == "%")
            {
                margin2YText = margin2YText.Substring(0, margin2YText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            if (!double.TryParse(margin2YText, out num))
            {
                MessageBox.Show("Error: The input is not a number");
                return;
            }
            else
            {
                if (percentage || num > 1)
                    num = num / 100;
                // For example, "2" becomes 0.02 and then "2%". This normalised text, not the raw
                // input, is what gets written to the sheet.
                margin2YText = num.ToString("0.##%");
            }

            //------------------
            if (tb5YMargin.Text == "")
            {
                MessageBox.Show("Error: Not all margin data exists");
                return;
            }
            String margin5YText = tb5YMargin.Text;
            percentage = false;

            if (margin5YText.Substring(margin5YText.Length - 1) == "%")
            {
                margin5YText = margin5YText.Substring(0, margin5YText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            if (!double.TryParse(margin5YText, out num))
            {
                MessageBox.Show("Error: The input is not a number");
                return;
            }
            else
            {
                if (percentage || num > 1)
                    num = num / 100;
                margin5YText = num.ToString("0.##%");
            }

            //------------------

            if (tb10YMargin.Text == "")
            {
                MessageBox.Show("Error: Not all margin data exists");
                return;
            }
            String margin10YText = tb10YMargin.Text;
            percentage = false;

            if (margin10YText.Substring(margin10YText.Length - 1) == "%")
            {
                margin10YText = margin10YText.Substring(0, margin10YText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            if (!double.TryParse(margin10YText, out num))
            {
                MessageBox.Show("Error: The input is not a number");
                return;
            }
            else
            {
                if (percentage || num > 1)
                    num = num / 100;
                margin10YText = num.ToString("0.##%");
            }

            //------------------

            if (tb20YMargin.Text == "")
            {
                MessageBox.Show("Error: Not all margin data exists");
                return;
            }
            String margin20YText = tb20YMargin.Text;
            percentage = false;

            if (margin20YText.Substring(margin20YText.Length - 1) == "%")
            {
                margin20YText = margin20YText.Substring(0, margin20YText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            if (!double.TryParse(margin20YText, out num))
            {
                MessageBox.Show("Error: The input is not a number");
                return;
            }
            else
            {
                if (percentage || num > 1)
                    num = num / 100;
                margin20YText = num.ToString("0.##%");
            }

            // Writing to the database

            Excel.Application excelapp = new Excel.Application();

            // Checking if there is a file to write to, if the file exists, it will be overwritten

            if (File.Exists("LantadexToolsData.xlsx"))
            {
                // An existing workbook is opened in place so its other sheets, such as
                // CreditRatingData, are kept.
                Excel.Workbook tempDB = excelapp.Workbooks.Open(Path.GetFullPath("LantadexToolsData.xlsx"));

                // Checking if the worksheet exists already, if it does it is overwritten, else we create a new worksheet LongTermDebtPremium

                bool foundWorksheet = false;
                // Looks for the sheet by name first, because indexing Sheets with an unknown name
                // throws.
                foreach (Excel.Worksheet wst in tempDB.Sheets)
                {
                    if (wst.Name == "LongTermDebtPremium")
                        foundWorksheet = true;
                }

                if (foundWorksheet)
                {
                    Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.Sheets["LongTermDebtPremium"];
                    currentWs.Cells[1, 2] = margin2YText;
                    currentWs.Cells[2, 2] = margin5YText;
                    currentWs.Cells[3, 2] = margin10YText;
                    currentWs.Cells[4, 2] = margin20YText;
                    Marshal.ReleaseComObject(currentWs);
                }
                else
                {
                    // Sheets.Add inserts a blank sheet, which is then named so that ReadDatabase
                    // can find it later.
                    Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.Sheets.Add();
                    currentWs.Name = "LongTermDebtPremium";
                    currentWs.Cells[1, 2] = margin2YText;
                    currentWs.Cells[2, 2] = margin5YText;
                    currentWs.Cells[3, 2] = margin10YText;
                    currentWs.Cells[4, 2] = margin20YText;
                    Marshal.ReleaseComObject(currentWs);
                }

                // Save writes back to the path the workbook was opened from.
                tempDB.Save();
                tempDB.Close();
                Marshal.ReleaseComObject(tempDB);
            }
            else
            {
                // With no file present, the new workbook's default active sheet is renamed and
                // used, and SaveAs creates the file.
                Excel.Workbook tempDB = excelapp.Workbooks.Add();
                Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.ActiveSheet;
                currentWs.Name = "LongTermDebtPremium";
                currentWs.Cells[1, 2] = margin2YText;
                currentWs.Cells[2, 2] = margin5YText;
                currentWs.Cells[3, 2] = margin10YText;
                currentWs.Cells[4, 2] = margin20YText;
                tempDB.SaveAs(Path.GetFullPath("LantadexToolsData.xlsx"));

                Marshal.ReleaseComObject(currentWs);
                tempDB.Close();
                Marshal.ReleaseComObject(tempDB);
            }
            // Quits the Excel instance so the save run does not leave a process behind.
            excelapp.Quit();
            Marshal.ReleaseComObject(excelapp);

            MessageBox.Show("Data was succesfully saved to the Lantadex Tools Data file");
        }

        /// <summary>
        /// Saves both rating tables into the CreditRatingData sheet. Nothing is written unless
        /// every ratio and premium cell in all seven rows is non-empty.
        /// </summary>
        private void bSaveData_Click(object sender, EventArgs e)
        {
            // Checking that all data is filled

            bool dataIntegrity = true;
            // Seven is the fixed number of rating rows created in SetupDG.
            for (int i = 0; i < 7; i++)
            {
                if (crmData.Rows[i][1].ToString() == "")
                    dataIntegrity = false;
                if (crmData.Rows[i][2].ToString() == "")
                    dataIntegrity = false;
                if (dpcrData.Rows[i][1].ToString() == "")
                    dataIntegrity = false;
            }
            if (!dataIntegrity)
            {
                MessageBox.Show("Error: Data tables are not full, cannot save tables with missing data");
                return;
            }

            // Writing to the database

            Excel.Application excelapp = new Excel.Application();
            // Checking if there is a file to write to, if the file exists, it will be overwritten

            if (File.Exists("LantadexToolsData.xlsx"))
            {
                // Existing sheets in the workbook are kept, and only CreditRatingData is rewritten
                // or added.
                Excel.Workbook tempDB = excelapp.Workbooks.Open(Path.GetFullPath("LantadexToolsData.xlsx"));

                // Checking if the worksheet exists already, if it does it is overwritten, else we create a new worksheet CreditRatingData
                bool foundWorksheet = false;
                foreach (Excel.Worksheet wst in tempDB.Sheets)
                {
                    if (wst.Name == "CreditRatingData")
                        foundWorksheet = true;
                }

                if (foundWorksheet)
                {
                    Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.Sheets["CreditRatingData"];
                    // Table row i - 1 is written to sheet row i: columns B and C hold the ratios
                    // and column D holds the premium, the same layout ReadDatabase reads back.
                    // Values are written as the text held in the tables.
                    for (int i = 1; i < 8; i++)
                    {
                        currentWs.Cells[i, 2] = crmData.Rows[i - 1][1];
                        currentWs.Cells[i, 3] = crmData.Rows[i - 1][2];
                        currentWs.Cells[i, 4] = dpcrData.Rows[i - 1][1];
                    }
                    Marshal.ReleaseComObject(currentWs);
                }
                else
                {
                    Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.Sheets.Add();
                    currentWs.Name = "CreditRatingData";
                    for (int i = 1; i < 8; i++)
                    {
                        currentWs.Cells[i, 2] = crmData.Rows[i - 1][1];
                        currentWs.Cells[i, 3] = crmData.Rows[i - 1][2];
                        currentWs.Cells[i, 4] = dpcrData.Rows[i - 1][1];
                    }
                    Marshal.ReleaseComObject(currentWs);
                }

                tempDB.Save();
                tempDB.Close();
                Marshal.ReleaseComObject(tempDB);
            }
            else
            {
                // When no file exists yet, a new workbook is created holding only this sheet.
                // LongTermDebtPremium is added later by bSaveMargins if needed.
                Excel.Workbook tempDB = excelapp.Workbooks.Add();
                Excel.Worksheet currentWs = (Excel.Worksheet)tempDB.ActiveSheet;
                currentWs.Name = "CreditRatingData";
                for (int i = 1; i < 8; i++)
                {
                    currentWs.Cells[i, 2] = crmData.Rows[i - 1][1];
                    currentWs.Cells[i, 3] = crmData.Rows[i - 1][2];
                    currentWs.Cells[i, 4] = dpcrData.Rows[i - 1][1];
                }
                tempDB.SaveAs(Path.GetFullPath("LantadexToolsData.xlsx"));
                Marshal.ReleaseComObject(currentWs);
                tempDB.Close();
                Marshal.ReleaseComObject(tempDB);

            }
            excelapp.Quit();
            Marshal.ReleaseComObject(excelapp);

            MessageBox.Show("Data was succesfully saved to the Lantadex Tools Data file");
        }

        /// <summary>
        /// Long-duration premium = margin at the target duration on the 10Y to 20Y line, minus the
        /// margin at the company duration on the segment that brackets it. Both durations are read
        /// and checked first. The 10Y and 20Y margins are always needed, while the 2Y and 5Y
        /// margins are only parsed when the duration segment uses them.
        /// </summary>
        private void bCalcLongDurationPremium_Click(object sender, EventArgs e)
        {
            // Checking that the duration is filled

            double duration = 0;
            if (tbCompanyDuration.Text == "")
            {
                MessageBox.Show("Error: Company debt duration is empty");
                return;
            }
            else if (!double.TryParse(tbCompanyDuration.Text, out duration))
            {
                MessageBox.Show("Error: Company debt duration is not a number");
                return;
            }

            // Checking that the adjust to duration is filled

            double adjustDuration = 0;
            // Target duration defaults to 20 from the constructor. Values beyond 20 are
            // extrapolated along the 10Y to 20Y line.
            if (tbAdjustToDuration.Text == "")
            {
                MessageBox.Show("Error: Target duration is empty");
                return;
            }
            else if (!double.TryParse(tbAdjustToDuration.Text, out adjustDuration))
            {
                MessageBox.Show("Error: Target duration is not a number");
                return;
            }

            // Checking that the margins are filled

            if (tb10YMargin.Text == "")
            {
                MessageBox.Show("Error: Not all margin data exists");
                return;
            }
            // Same percent normalisation as elsewhere: strip "%", parse, then divide by 100 if a
            // percent sign was present or the value is over 1.
            String margin10YText = tb10YMargin.Text;
            bool percentage = false;

            if (margin10YText.Substring(margin10YText.Length - 1) == "%")
            {
                margin10YText = margin10YText.Substring(0, margin10YText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            double margin10Y = 0;
            if (!double.TryParse(margin10YText, out margin10Y))
            {
                MessageBox.Show("Error: The input is not a number");
                return;
            }
            else
            {
                if (percentage || margin10Y > 1)
                    margin10Y = margin10Y / 100;
            }

            //------------------

            if (tb20YMargin.Text == "")
            {
                MessageBox.Show("Error: Not all margin data exists");
                return;
            }
            String margin20YText = tb20YMargin.Text;
            percentage = false;

            if (margin20YText.Substring(margin20YText.Length - 1) == "%")
            {
                margin20YText = margin20YText.Substring(0, margin20YText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            double margin20Y = 0;
            if (!double.TryParse(margin20YText, out margin20Y))
            {
                MessageBox.Show("Error: The input is not a number");
                return;
            }
            else
            {
                if (percentage || margin20Y > 1)
                    margin20Y = margin20Y / 100;
            }

            // Calculating the linear function and using it to find the long duration premium 

            double m = (margin10Y - margin20Y) / -10;
            // Slope m is the change per year between the 10Y and 20Y points, and n is the
            // intercept. For example, with 10Y at 0.02 and 20Y at 0.03: m = 0.001, n = 0.01, and
            // at target 20 the margin is 0.03.
            double n = margin10Y - m * 10;
            double longMargin = m * adjustDuration + n;


            double marginAtDuration = 0;
            // Segment choice: durations under 5 use 2Y to 5Y, 5 up to under 10 use 5Y to 10Y, and
            // 10 or more use 10Y to 20Y. Durations under 2 are extrapolated from the first
            // segment.
            if (duration < 5)
            {
                // When the duration is undere 5 years, we use the 2Y and 5Y margins

                double margin2Y = 0;
                if (tb2YMargin.Text == "")
                {
                    MessageBox.Show("Error: Not all margin data exists");
                    return;
                }
                String margin2YText = tb2YMargin.Text;
                percentage = false;

                if (margin2YText.Substring(margin2YText.Length - 1) == "%")
                {
                    margin2YText = margin2YText.Substring(0, margin2YText.Length - 1);
                    percentage = true;
                }

                // Checking for valid inputs

                if (!double.TryParse(margin2YText, out margin2Y))
                {
                    MessageBox.Show("Error: The input is not a number");
                    return;
                }
                else
                {
                    if (percentage || margin2Y > 1)
                        margin2Y = margin2Y / 100;
                }

                //-----------------------

                double margin5Y = 0;
                if (tb5YMargin.Text == "")
                {
                    MessageBox.Show("Error: Not all margin data exists");
                    return;
                }
                String margin5YText = tb5YMargin.Text;
                percentage = false;

                if (margin5YText.Substring(margin5YText.Length - 1) == "%")
                {
                    margin5YText = margin5YText.Substring(0, margin5YText.Length - 1);
                    percentage = true;
                }

                // Checking for valid inputs

                if (!double.TryParse(margin5YText, out margin5Y))
                {
                    MessageBox.Show("Error: The input is not a number");
                    return;
                }
                else
                {
                    if (percentage || margin5Y > 1)
                        margin5Y = margin5Y / 100;
                }

                // Using the equation tho compute the correct 2-5Y average margin for the duration 

                m = (margin2Y - margin5Y) / -3;
                // Line through (2, margin2Y) and (5, margin5Y). For example, with 0.01 and 0.016:
                // m = 0.002, n = 0.006, and duration 3 gives 0.012.
                n = margin2Y - m * 2;
                marginAtDuration = m * duration + n;
            }
            else if (duration < 10)
            {
                // When the duration is undere 10 years, we use the 5Y and 10Y margins

                double margin5Y = 0;
                if (tb5YMargin.Text == "")
                {
                    MessageBox.Show("Error: Not all margin data exists");
                    return;
                }
                String margin5YText = tb5YMargin.Text;
                percentage = false;

                if (margin5YText.Substring(margin5YText.Length - 1) == "%")
                {
                    margin5YText = margin5YText.Substring(0, margin5YText.Length - 1);
                    percentage = true;
                }

                // Checking for valid inputs

                if (!double.TryParse(margin5YText, out margin5Y))
                {
                    MessageBox.Show("Error: The input is not a number");
                    return;
                }
                else
                {
                    if (percentage || margin5Y > 1)
                        margin5Y = margin5Y / 100;
                }

                // Using the equation tho compute the correct 5-10Y average margin for the duration 

                m = (margin5Y - margin10Y) / -5;
                // Line through (5, margin5Y) and (10, margin10Y). For example, with 0.015 and
                // 0.02: m = 0.001, n = 0.01, and duration 7 gives 0.017. With a target margin of
                // 0.03, the premium is 1.3%.
                n = margin5Y - m * 5;
                marginAtDuration = m * duration + n;
            }
            else
            {
                // When the duration is over 10 years, we use the 10Y and 20Y, same code as above

                m = (margin10Y - margin20Y) / -10;
                // The same 10Y to 20Y line used for longMargin, so a company duration equal to the
                // target gives a premium of 0.
                n = margin10Y - m * 10;
                marginAtDuration = m * duration + n;
            }

            // Checking for data integrity

            if (longMargin - marginAtDuration < 0)
            {
                MessageBox.Show("Long duration premium is negative, check input");
                return;
            }

            // The premium goes into both the read-only display box and the editable box in the
            // results area. bCalcDebtMargin reads the second box, so this must run first for the
            // premium to be included.
            longDurationPremium = (longMargin - marginAtDuration).ToString("0.##%");
            tbLongDurationPremium.Text = longDurationPremium;
            tbLongDurationPremium2.Text = longDurationPremium;
        }

        /// <summary>
        /// Debt margin = company yield minus the risk-free yield interpolated at the company
        /// duration. If the premium box holds text, the premium is added. Every input is validated
        /// in order, and the first problem shows its own message and stops.
        /// </summary>
        private void bCalcDebtMargin_Click(object sender, EventArgs e)
        {
            // Checking for valid company debt inputs

            double cDuration = 0;
            // Durations must be numeric and not negative. Yields are strings normalised to
            // fractions with the shared "%" rule.
            if (tbCompanyDuration.Text == "")
            {
                MessageBox.Show("Error: Company debt duration is empty");
                return;
            }
            else if (!double.TryParse(tbCompanyDuration.Text, out cDuration))
            {
                MessageBox.Show("Error: Company debt duration is not a number");
                return;
            }
            else if (cDuration < 0)
            {
                MessageBox.Show("Error: Company debt duration is negative");
                return;
            }

            // Yield text is normalised the same way: "6%", "6" and "0.06" all become 0.06.
            double cYield = 0;
            if (tbCompanyYield.Text == "")
            {
                MessageBox.Show("Error: Company debt yield is empty");
                return;
            }
            else
            {
                String yieldText = tbCompanyYield.Text;
                bool percentage = false;

                if (yieldText.Substring(yieldText.Length - 1) == "%")
                {
                    yieldText = yieldText.Substring(0, yieldText.Length - 1);
                    percentage = true;
                }

                // Checking for valid inputs

                if (!double.TryParse(yieldText, out cYield))
                {
                    MessageBox.Show("Error: Company debt yield is not a number");
                    return;
                }
                else
                {
                    if (percentage || cYield > 1)
                        cYield = cYield / 100;
                }
            }

            // Checking for valid risk free inputs

            double lbDuration = 0;
            if (tbLBDuration.Text == "")
            {
                MessageBox.Show("Error: Lower bound risk free duration is empty");
                return;
            }
            else if (!double.TryParse(tbLBDuration.Text, out lbDuration))
            {
                MessageBox.Show("Error: Lower bound risk free duration is not a number");
                return;
            } else if (lbDuration < 0)
            {
                MessageBox.Show("Error: Lower bound risk free duration is negative");
                return;
            }

            double lbYield = 0;
            if (tbLBYield.Text == "")
            {
                MessageBox.Show("Error: Lower bound risk free yield is empty");
                return;
            }
            else
            {
                String yieldText = tbLBYield.Text;
                bool percentage = false;

                if (yieldText.Substring(yieldText.Length - 1) == "%")
                {
                    yieldText = yieldText.Substring(0, yieldText.Length - 1);
                    percentage = true;
                }

                // Checking for valid inputs

                if (!double.TryParse(yieldText, out lbYield))
                {
                    MessageBox.Show("Error: Lower bound risk free yield is not a number");
                    return;
                }
                else
                {
                    if (percentage || lbYield > 1)
                        lbYield = lbYield / 100;
                }
            }

            double ubDuration = 0;
            if (tbUBDuration.Text == "")
            {
                MessageBox.Show("Error: Upper bound risk free duration is empty");
                return;
            }
            else if (!double.TryParse(tbUBDuration.Text, out ubDuration))
            {
                MessageBox.Show("Error: Upper bound risk free duration is not a number");
                return;
            } else if (ubDuration<0)
            {
                MessageBox.Show("Error: Upper bound risk free duration is negative");
                return;
            } else if (ubDuration == lbDuration)
            {
                MessageBox.Show("Error: Lower and upper bound risk free durations are equal");
                return;
            }

            double ubYield = 0;
            if (tbUBYield.Text == "")
            {
                MessageBox.Show("Error: Upper bound risk free yield is empty");
                return;
            }
            else
            {
                String yieldText = tbUBYield.Text;
                bool percentage = false;

                if (yieldText.Substring(yieldText.Length - 1) == "%")
                {
                    yieldText = yieldText.Substring(0, yieldText.Length - 1);
                    percentage = true;
                }

                // Checking for valid inputs

                if (!double.TryParse(yieldText, out ubYield))
                {
                    MessageBox.Show("Error: Upper bound risk free yield is not a number");
                    return;
                }
                else
                {
                    if (percentage || ubYield > 1)
                        ubYield = ubYield / 100;
                }
            }

            // Computing the linear equation and the debt margin

            double m = (lbYield - ubYield) / (lbDuration - ubDuration);
            // The risk-free line runs through (lbDuration, lbYield) and (ubDuration, ubYield); the
            // durations were checked to differ, as their difference is the divisor above. For
            // example, points (5, 1%) and (15, 3%) give m = 0.002 and n = 0. Duration 10 then
            // gives 2%, so a 5% yield leaves a 3% margin.
            double n = lbYield - m * lbDuration;
            // The company duration need not lie between the bounds. Outside them, the line is
            // extrapolated.
            double marginAtDuration = m * cDuration + n;

            // A negative margin stops the calculation here, so neither result box is updated.
            if (cYield - marginAtDuration < 0)
            {
                MessageBox.Show("Company debt margin is negative, please check the data");
                return;
            }

            if (cYield < marginAtDuration)
            {
                MessageBox.Show("Attention: Debt margin is negative, check the input");
            }

            // The unadjusted margin is kept in its own field and box, separate from the final
            // margin.
            inputDurationMargin = (cYield - marginAtDuration).ToString("0.##%");
            tbUnadjustedDebtMargin.Text = inputDurationMargin;

            // Any text in the editable premium box is used, whether it came from the premium
            // calculation or was typed in directly.
            if (tbLongDurationPremium2.Text != "")
            {
                // Calculating debt margin with long duration premium

                double longDurationPremium = 0;
                // Same normalisation as other percent inputs. A non-numeric premium stops the
                // calculation after the unadjusted margin has already been shown.
                String premiumText = tbLongDurationPremium2.Text;
                bool percentage = false;

                if (premiumText.Substring(premiumText.Length - 1) == "%")
                {
                    premiumText = premiumText.Substring(0, premiumText.Length - 1);
                    percentage = true;
                }

                // Checking for valid inputs

                if (!double.TryParse(premiumText, out longDurationPremium))
                {
                    MessageBox.Show("Error: Long duration premium is not a number");
                    return;
                }
                else
                {
                    if (percentage || longDurationPremium > 1)
                        longDurationPremium = longDurationPremium / 100;
                }

                // The final margin is recomputed from the unrounded numbers rather than from the
                // rounded text. For example, 3% plus a 1.3% premium gives "4.3%".
                debtMargin = (cYield - marginAtDuration + longDurationPremium).ToString("0.##%");
                tbDebtMargin.Text = debtMargin;
            }
            else
            {
                // With no premium, the final margin is the already formatted unadjusted text.
                debtMargin = tbUnadjustedDebtMargin.Text;
                tbDebtMargin.Text = debtMargin;
            }
        }

        /// <summary>
        /// Re-reads tbDebtMargin, because that box is editable and may have been changed after
        /// calculating. The value is normalised into debtMargin before the flag is set and the
        /// window closes.
        /// </summary>
        private void bExport_Click(object sender, EventArgs e)
        {
            // Checking the validity of the data

            double num = 0;
            if (tbDebtMargin.Text == "")
            {
                MessageBox.Show("Error: Company debt margin is empty");
                return;
            }
            String marginText = tbDebtMargin.Text;
            bool percentage = false;

            if (marginText.Substring(marginText.Length - 1) == "%")
            {
                marginText = marginText.Substring(0, marginText.Length - 1);
                percentage = true;
            }

            // Checking for valid inputs

            if (!double.TryParse(marginText, out num))
            {
                MessageBox.Show("Error: Company debt yield is not a number");
                return;
            }
            else
            {
                if (percentage || num > 1)
                    num = num / 100;

                // Stored as "0.##%" text, so a typed "4.3" or "0.043" is exported as "4.3%".
                debtMargin = num.ToString("0.##%");
                // The flag is set just before Close, so whoever reads debtMargin after the window
                // closes can tell an export from a plain close.
                exportData = true;
                Close();
            }
        }

        /// <summary>
        /// Each click opens a new modeless window. This form stays usable while it is open.
        /// </summary>
        private void bRatingsScale_Click(object sender, EventArgs e)
        {
            // Opening the credit rating information form

            CreditRatingsScale rScale = new CreditRatingsScale();
            // Show, rather than ShowDialog, lets several copies exist at once.
            rScale.Show();
        }
        private void bLinks_Click(object sender, EventArgs e)
        {
            // Opening the external data sources form

            DebtMarginLinks dmLinks = new DebtMarginLinks();
            dmLinks.Show();
        }

        /// <summary>
        /// Opens the general help window modeless, creating a new instance on each click.
        /// </summary>
        private void bGeneralHelp_Click(object sender, EventArgs e)
        {
            DebtMarginHelp1 dmHelp = new DebtMarginHelp1();
            dmHelp.Show();
        }

        private void bCreditRatingHelp_Click(object sender, EventArgs e)
        {
            // Opens the help for the credit rating section modeless, in the same way as the
            // general help.
            DebtMarginHelp2 dmHelp = new DebtMarginHelp2();
            dmHelp.Show();

        }
    }
}
