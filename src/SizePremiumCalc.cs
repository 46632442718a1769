/*
 * Keeps a ten-row table of decile thresholds and size premiums, stores it in an Excel workbook,
 * and returns the premium for an entered equity value. The spData table holds every value as
 * formatted text and is bound to the grid. The constructor builds the table, fills it from the
 * default workbook if that file exists, and only then styles the bound columns. Cell edits, file
 * loads and saves all read or write spData. The export handler scans the table, stores the chosen
 * premium text in sizePremium and closes the form.
 */
using System;
using Excel=Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.IO;
using System.Data;

namespace Data_Arranger
{
    public partial class SizePremiumCalc : Form
    {
        /// <summary>
        /// Ten rows, one per decile, with Decile, Smallest Company and Size Premium columns, all
        /// typed as string. Values are kept already formatted (for example "1,234.6" and "5.25%"),
        /// so every reader has to parse them back.
        /// </summary>
        private DataTable spData;
        /// <summary>
        /// Premium text for the caller. The constructor clears it and only bExportSP_Click sets it,
        /// so it stays empty unless an export succeeds.
        /// </summary>
        public string sizePremium;

        public SizePremiumCalc(string equityValue)
        {
            InitializeComponent();
            if (equityValue!="") this.tbEquityValue.Text = equityValue;
            // The table must exist before ReadDatabase writes into its rows. The grid columns only
            // exist after binding, so column styling comes last.
            SetupDGData();
            if (File.Exists("LantadexToolsData.xlsx")) ReadDatabase("LantadexToolsData.xlsx");
            SetupDGDataView();
            sizePremium = "";
        }

        /// <summary>
        /// Runs after binding because the grid's columns are generated from spData. The third
        /// column keeps the grid's Fill mode and takes the width left over.
        /// </summary>
        private void SetupDGDataView()
        {
            //Deciles column readonly
            dgData.Columns[0].ReadOnly = true;
            //Sort mode none
            dgData.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgData.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgData.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            //Set column widths
            dgData.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgData.Columns[0].Width = 50;
            dgData.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgData.Columns[1].Width = 120;
        }

        private void SetupDGData()
        {
            //initialize size premium grid
            spData = new DataTable();
            spData.Columns.Add("Decile", typeof(string));
            spData.Columns.Add("Smallest Company", typeof(string));
            spData.Columns.Add("Size Premium", typeof(string));
            // Rows start with null cells, which the table stores as DBNull. DBNull.ToString()
            // gives "", so AllDataExists treats these cells as missing.
            for (int i = 1; i <= 10; i++)
            {
                spData.Rows.Add(i.ToString(), null, null);
            }
            // Clearing DataSource before assigning it makes the grid reload from the table.
            // ReadDatabase repeats the same pair after filling rows.
            dgData.DataSource = null;
            dgData.DataSource = spData;
        }

        /// <summary>
        /// Reads cells A1:B10 of the SizePremium sheet into rows 1 to 10 of spData. A workbook
        /// without that sheet is opened and closed, and the table is left unchanged.
        /// </summary>
        private void ReadDatabase(string fileName)
        {
            //open file
            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook wb = excelApp.Workbooks.Open(Path.GetFullPath(fileName));
            //Find the right sheet
            Boolean sheetFound = false;
            foreach (Excel.Worksheet sheet in wb.Sheets)
            {
                if (sheet.Name == "SizePremium") sheetFound = true;
            }
            if (sheetFound)
            {
                try
                {
                    //open the sheet
                    Excel.Worksheet ws = (Excel.Worksheet)wb.Sheets["SizePremium"];
                    string smallestCompanyText = "", premiumText = "";
                    double smallestCompany = 0.0, premium = 0.0;
                    //read data and put into table
                    for (int i = 1; i <= 10; i++)
                    {
                        // An empty or non-numeric cell throws here and lands in the catch, which
                        // reports the file as corrupt. Rows filled before that point keep their
                        // new values.
                        smallestCompanyText = ws.Cells[i, 1].Value.ToString();
                        smallestCompany = double.Parse(smallestCompanyText);
                        // Column A is shown with one decimal and group separators in the current
                        // culture, so 1234.56 becomes "1,234.6". Column B is read as a fraction,
                        // so 0.0525 shows as "5.25%" while 5.25 would show as "525%".
                        smallestCompanyText = smallestCompany.ToString("N1");
                        premiumText = ws.Cells[i, 2].Value.ToString();
                        premium = double.Parse(premiumText);
                        premiumText = premium.ToString("0.##%");
                        spData.Rows[i - 1].SetField("Smallest Company", smallestCompanyText);
                        spData.Rows[i - 1].SetField("Size Premium", premiumText);
                    }
                    //Put table into data grid
                    dgData.DataSource = null;
                    dgData.DataSource = spData;
                    //Garbage cleaning
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ws);
                }
                catch
                {
                    MessageBox.Show("Error: " + fileName + " is corrupt");
                }
            }
            //Closing file
            wb.Close();
            //Garbage cleaning and quit excel app
            System.Runtime.InteropServices.Marshal.ReleaseComObject(wb);
            // The workbook is closed before Excel quits, and each COM reference is released so the
            // background Excel process is not held open by this form.
            excelApp.Quit();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
        }

        private void dgData_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int icolumn = dgData.CurrentCell.ColumnIndex;
            int irow = dgData.CurrentCell.RowIndex;
            // Normalises the edited cell and writes it back to spData in the table's text format.
            // An empty value, such as the "" written after a rejected entry, skips every check.
            double tempNumber = 0.0;
            //Process the inserted data of the table cell
            if (dgData.CurrentCell.Value.ToString() == "")
            { }
            else
            { 
                if (icolumn == 1)
                {
                    string newValue = dgData.CurrentCell.Value.ToString();
                    if (!double.TryParse(newValue, out tempNumber))
                    {
                        MessageBox.Show("Error: The input is not a number");
                        dgData.CurrentCell.Value = "";
                        return;
                    }
                    else 
                    {
                        // Stored with one decimal and group separators, so 1234.56 becomes
                        // "1,234.6". The parse accepts group separators, so a formatted value
                        // parses back to the same number.
                        spData.Rows[irow][icolumn] = tempNumber.ToString("N1");
                    }
                }
                if (icolumn == 2)
                    {
                        string newValue = dgData.CurrentCell.Value.ToString();
                        //if the entry is in format "##.##%" then convert to "0.####" format
                        bool percentageHit = false;
                        // Reading the last character needs at least one character; the empty case
                        // is already excluded above.
                        if (newValue.Substring(newValue.Length - 1) == "%")
                        {
                            newValue = newValue.Substring(0, newValue.Length - 1);
                            percentageHit = true;
                        }
                        if (!double.TryParse(newValue, out tempNumber))
                        {
                            MessageBox.Show("Error: The input is not a number");
                            dgData.CurrentCell.Value = "";
                        }
                        else
                        {
                            // A trailing % or a bare number above 1 is read as a percentage.
                            // "5.25%" and "5.25" both become 0.0525 and show as "5.25%", while
                            // "0.0525" is kept as a fraction. A bare 1 stays 1 and shows as
                            // "100%".
                            if ((percentageHit)||(tempNumber > 1.0)) tempNumber = tempNumber / 100;
                            spData.Rows[irow][icolumn] = tempNumber.ToString("0.##%");
                        }
                    }
                }
            return;
        }

        private void BLoadFromFile_Click(object sender, EventArgs e)
        {
            //Open file dialog that will let the user insert the file that will be read
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fileDialog.FilterIndex = 1;
            fileDialog.Multiselect = false;

            // Call the ShowDialog method to show the dialog box.
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Call the ReadDatabase method to process the file returned by the dialog.
                string fileName = fileDialog.FileName;
                // Loads into the same spData rows as at start-up and overwrites any edits.
                // Cancelling the dialog changes nothing.
                ReadDatabase(fileName);
            }
        }

        /// <summary>
        /// Only the Smallest Company and Size Premium columns are checked. One empty cell in any of
        /// the ten rows makes the result false.
        /// </summary>
        private Boolean AllDataExists()
        {
            Boolean allOk = true;
            for (int i = 0; i < 10; i++)
            {
                if (spData.Rows[i][1].ToString() == "") allOk = false;
                if (spData.Rows[i][2].ToString() == "") allOk = false;
            }
            return allOk;
        }

        /// <summary>
        /// Writes the two value columns of all ten rows to A1:B10 of the SizePremium sheet. The
        /// sheet is reused if it exists, added if it does not, or created in a new workbook saved
        /// under the default file name when that file is absent.
        /// </summary>
        private void bSaveData_Click(object sender, EventArgs e)
        {
            //Test if dgData is full
            if (!AllDataExists())
            {
                MessageBox.Show("Error: Data Table is not full, cannot save table with missing data");
                return;
            }
            //Open excel app
            Excel.Application excelApp = new Excel.Application();

            //If Lantadex file exists
            if (File.Exists("LantadexToolsData.xlsx"))
            {
                //Open excel file
                Excel.Workbook awb = excelApp.Workbooks.Open(Path.GetFullPath("LantadexToolsData.xlsx"));
                //Test if there is a sheet named SizePremium, we will replace the sheet content, otherwise we will add a new
                Boolean sheetFound = false;
                foreach (Excel.Worksheet sheet in awb.Sheets)
                {
                    if (sheet.Name == "SizePremium") sheetFound = true;
                }
                if (sheetFound)
                {
                    //open the sheet
                    Excel.Worksheet ws = (Excel.Worksheet)awb.Sheets["SizePremium"];
                    //write data to the sheet
                    for (int i = 1; i <= 10; i++)
                    {
                        // Cells receive the formatted text from spData, not parsed numbers. The
                        // decile column is not written, so sheet rows map to deciles by position
                        // only.
                        ws.Cells[i, 1] = spData.Rows[i - 1][1];
                        ws.Cells[i, 2] = spData.Rows[i - 1][2];
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ws);
                }
                else 
                {
                    //add a new sheet and save data to the sheet
                    Excel.Worksheet ws = (Excel.Worksheet)awb.Sheets.Add();
                    // The new sheet gets the name ReadDatabase looks for, so the next start-up
                    // load finds it.
                    ws.Name = "SizePremium";
                    for (int i = 1; i <= 10; i++)
                    {
                        ws.Cells[i, 1] = spData.Rows[i - 1][1];
                        ws.Cells[i, 2] = spData.Rows[i - 1][2];
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ws);
                }
                //Save file and close it
                awb.Save();
                awb.Close();
                //garbage cleaning
                System.Runtime.InteropServices.Marshal.ReleaseComObject(awb);
            }
            //else create file and save
            else
            {
                Excel.Workbook awb = excelApp.Workbooks.Add();
                Excel.Worksheet ws = (Excel.Worksheet)awb.ActiveSheet;
                ws.Name = "SizePremium";
                for (int i = 1; i <= 10; i++)
                {
                    ws.Cells[i, 1] = spData.Rows[i - 1][1];
                    ws.Cells[i, 2] = spData.Rows[i - 1][2];
                }
                //Saving and closing file
                awb.SaveAs(Path.GetFullPath("LantadexToolsData.xlsx"));
                //garbage cleaning
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ws);
                awb.Close();
                System.Runtime.InteropServices.Marshal.ReleaseComObject(awb);
            }
            //garbage cleaning
            excelApp.Quit();
            System.Runtime.InteropServices.Marshal.ReleaseComObject(excelApp);
            MessageBox.Show("Data was succesfully saved to the Lantadex Tools Data file");
            //end of saving option
        }

        /// <summary>
        /// Opens the fixed data-links page with the system's default handler for web addresses.
        /// </summary>
        private void bSPLinks_Click(object sender, EventArgs e)
        {
            //Open the cost of capital links website
            System.Diagnostics.Process.Start("http://capitallinks.example/cost-capital-links/");
        }

        private void bExportSP_Click(object sender, EventArgs e)
        {
            double equityValue = 0.0;
            //Check if all table fields have data
            if (!AllDataExists())
            {
                MessageBox.Show("Error: Data Table is not full, cannot compute size premium");
                return;
            }
            //Check if there is value inside equity value textbox
            else if (this.tbEquityValue.Text == "")
            {
                MessageBox.Show("Error: Equity value is empty, cannot compute size premium");
                return;
            }
            //Parse equity value
            else if (!double.TryParse(this.tbEquityValue.Text, out equityValue))
            {
                MessageBox.Show("Error: Equity value is not a number, cannot compute size premium");
                return;
            }
            //Computing for the size premium
            int row = 9;
            // The search starts at decile 10 (row 9). The current culture's group separators from
            // the N1 format are removed before parsing, so "1,234.6" parses as 1234.6.
            string groupSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator;
            double smallCompany = double.Parse(spData.Rows[row][1].ToString().Replace(groupSeparator, ""));
            //decrease index while data table value is less than equity value
            while ((equityValue > smallCompany) && (row > 0))
            {
                row--;
                smallCompany = double.Parse(spData.Rows[row][1].ToString().Replace(groupSeparator, ""));
            }
            // The loop stops at the first row, moving upward, whose threshold is at least the
            // equity value, and row++ steps back to the row below it. With thresholds 20000, 8000
            // and 5000 in rows 0 to 2 and an equity of 6000, the scan stops at row 1 and picks row
            // 2 (decile 3). The result brackets the value only when thresholds fall from row 0 to
            // row 9.
            row++;
            // Equity at or below row 9's threshold never enters the loop. The row then becomes 10
            // and is pulled back to the last decile.
            if (row > 9) row = 9;
            // If the scan ran down to row 0 with the equity still above its threshold, the first
            // decile is used.
            if (equityValue > smallCompany) row = 0;
            //Stored to Size Premium value
            sizePremium = spData.Rows[row][2].ToString();
            // Only this path sets sizePremium before the form closes; each error path above leaves
            // the form open.
            this.Close();
            return;
        }

        private void bHelp_Click(object sender, EventArgs e)
        {
            // Create a new instance of the child form.
            SizePremiumHelp childForm = new SizePremiumHelp();
            // Make this form its owner before showing it.
            childForm.Owner = this;
            // The owner is set before Show, so the help window stays above this form and is
            // minimized and closed along with it.
            childForm.Show();
        }
    }
}
