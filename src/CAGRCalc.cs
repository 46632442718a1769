/*
 * Reads a block of financial figures from the active worksheet and writes growth-rate formulas
 * back into it. Pressing Update Input checks that the block's first row holds periods. It then
 * fills the account grid from the first column and the From and To grids from the header row, and
 * records in accountsIndex the worksheet row behind each account's grid row. The previous- and
 * parallel-period modes use every header period, while the average-rate and CAGR modes use From/To
 * pairs the user collects in toFromPeriods. Calculate and Export checks the target block for
 * existing values, then runs the export method for the checked calculation, which writes a title,
 * labels, account name references and percentage-formatted formulas. Range text for the two
 * address boxes arrives through static flags on refEditSolution, which are read when the form is
 * activated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Range = Microsoft.Office.Interop.Excel.Range;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

namespace Data_Arranger
{
    /// <summary>
    /// Every export method re-reads the worksheet through inputRange rather than using cached cell
    /// values, so the sheet's cells at export time decide the formulas' addresses.
    /// </summary>
    public class CAGRCalc : Form
    {
        // <summary>
        // Variables
        // </summary>
        private DataTable accounts;
        /// <summary>
        /// fromPeriod and toPeriod receive the same list of periods; each is bound to its own grid
        /// so the start and end selections are independent.
        /// </summary>
        private DataTable fromPeriod;
        private DataTable toPeriod;
        /// <summary>
        /// Holds one row per chosen pair with string columns "From" and "To"; the export methods
        /// read them by those names, and row order becomes output column order.
        /// </summary>
        private DataTable toFromPeriods;
        /// <summary>
        /// Key is the account's row index in the accounts table (and so in dgAccounts), Value is
        /// the worksheet row that holds the account; keys are assigned 0, 1, 2… in sheet order.
        /// </summary>
        private List<KeyValuePair<int, int>> accountsIndex;
        /// <summary>
        /// Address text of the current input block; it is set from the activation handshake until
        /// a block is loaded, and again whenever Update Input loads one.
        /// </summary>
        private string inputRange;
        /// <summary>
        /// Both counts stay -1 until Update Input succeeds; bCalcAndExport treats selectionRows ==
        /// -1 as "no input loaded".
        /// </summary>
        private int selectionRows;
        private int selectionColumns;
        /// <summary>
        /// Captured once in the constructor, so all reads and writes go to the sheet that was
        /// active when the form was created.
        /// </summary>
        private Worksheet activeworksheet;

        private TextBox tbDataRange;
        private Label label1;
        private DataGridView dgAccounts;
        private Button bUpdateInput;
        private GroupBox groupBox1;
        private RadioButton rbCAGR;
        private RadioButton rbAverageRate;
        private RadioButton rbParallelPeriod;
        private RadioButton rbPreviousPeriod;
        private Label label4;
        private TextBox tbOutputCell;
        private Button bCalcAndExport;
        private Button bHelp;
        private GroupBox gbSelectPeriods;
        private GroupBox groupBox3;
        private Button bDeletePeriod;
        private Button bAddPeriod;
        private DataGridView dgTo;
        private DataGridView dgFrom;
        private Label label2;
        private Label label3;
        private DataGridView dgPeriods;
        private GroupBox groupBox2;
        private RadioButton rbIncomeStatement;
        private RadioButton rbBalanceSheet;
        
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it while it stays
        /// null.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public CAGRCalc()
        {
            // Must run before the following lines, which set Checked on radio buttons that it
            // creates.
            this.InitializeComponent();
            this.activeworksheet =
                Globals.ThisAddIn.Application.ActiveSheet as Worksheet;
            this.accounts = new DataTable();
            this.fromPeriod = new DataTable();
            this.toPeriod = new DataTable();
            this.toFromPeriods = new DataTable();
            this.accountsIndex = new List<KeyValuePair<int, int>>();
            // Setting Checked raises rbPreviousPeriod_CheckedChanged, which hides the period-pair
            // group for the starting mode.
            this.rbPreviousPeriod.Checked = true;
            // Balance Sheet as the default means the average-rate and CAGR formulas start without
            // annualizing multipliers.
            this.rbBalanceSheet.Checked = true;
            this.inputRange = "";
            this.selectionRows = -1;
            this.selectionColumns = -1;
            // The tables created above have no columns until this call adds them.
            this.InitDataTables();
        }

        // <summary>
        // Calls the reference edit when the form is selected
        // </summary>
        private void CAGRCalc_Activated(object sender, EventArgs e)
        {
            // A value of 1 means a range has been handed over in globalDataRange; it is copied
            // into the text box, and into inputRange only while no block is loaded, so the
            // exports keep reading the loaded block until Update Input loads the new one.
            if (refEditSolution.dataSelectionPassed == 1)
            {
                this.tbDataRange.Text = refEditSolution.globalDataRange;
                if (this.selectionRows == -1)
                    this.inputRange = refEditSolution.globalDataRange;
                // Both flags go back to 0 so the same handover is not applied again on the next
                // activation.
                refEditSolution.getDataRange = 0;
                refEditSolution.dataSelectionPassed = 0;
            }

            // Same handshake for the output cell, except that only the text box is filled; the
            // address is parsed later in bCalcAndExport_Click.
            if (refEditSolution.outputCellSelectionPassed == 1)
            {
                this.tbOutputCell.Text = refEditSolution.globalOutputCell;
                refEditSolution.getOutputCell = 0;
                refEditSolution.outputCellSelectionPassed = 0;
            }
        }

        // <summary> 
        // Lets the users select a range on the spreadsheet for data range
        // </summary>
        private void tbDataRange_Click(object sender, EventArgs e)
        {
            // Only an empty box raises the request flag, so clicking a box that already holds an
            // address keeps it.
            if (this.tbDataRange.Text == "")
            {
                refEditSolution.getDataRange = 1;
            }
        }

        // <summary>
        // Same as above, if a selection is not made on focus, allows for user to select on entry
        // </summary>
        private void tbDataRange_TextChanged(object sender, EventArgs e)
        {
            // Clearing the text also raises the request, so deleting the address by typing works
            // like clicking an empty box.
            if (this.tbDataRange.Text == "")
            {
                refEditSolution.getDataRange = 1;
            }
        }

        /// <summary>
        /// Mirrors tbDataRange_TextChanged for the output cell: an emptied box sets getOutputCell
        /// to 1.
        /// </summary>
        private void tbOutputCell_TextChanged(object sender, EventArgs e)
        {
            if (this.tbOutputCell.Text == "")
            {
                refEditSolution.getOutputCell = 1;
            }
        }

        // <summary>
        // Lets the users select output cell on the spreadsheet
        // </summary>
        private void tbOutputCell_Click(object sender, EventArgs e)
        {
            if (this.tbOutputCell.Text == "")
            {
                refEditSolution.getOutputCell = 1;
            }
        }

        // <summary>
        // Initializes data tables used for account names and period data
        // </summary>
        private void InitDataTables()
        {
            // The column names "From" and "To" in toFromPeriods are the keys the export methods
            // pass to Field<string>, so they must stay in step.
            this.accounts.Columns.Add("Accounts", typeof(string));
            this.fromPeriod.Columns.Add("From", typeof(string));
            this.toPeriod.Columns.Add("To", typeof(string));
            this.toFromPeriods.Columns.Add("From", typeof(string));
            this.toFromPeriods.Columns.Add("To", typeof(string));
        }

        // <summary>
        // Updates input range and populates grids
        // </summary>
        private void bUpdateInput_Click(object sender, EventArgs e)
        {
            Range cells = this.activeworksheet.Cells;
            Range selection;
            try
            {
                // get_Range throws a COM exception on text it cannot parse as an address; the
                // catch turns any failure into a message and leaves the form's state unchanged.
                selection = cells.get_Range(this.tbDataRange.Text, Type.Missing);
            }
            catch
            {
                MessageBox.Show("Error: Selected range is invalid. Please select a valid range.");
                return;
            }
            // Takes the first row of the selection; its values come back as a two-dimensional
            // array.
            Range headerRow = selection.Rows.get__Default(1, Type.Missing);
            object[,] values = headerRow.get_Value(Type.Missing);
            bool onlyPeriods = true;
            int cellCount = 0;
            // Bounds are read from the array rather than assumed, since Excel returns it 1-based.
            int lastRow = values.GetUpperBound(0);
            int lastColumn = values.GetUpperBound(1);
            for (int i = values.GetLowerBound(0); i <= lastRow; ++i)
            {
                for (int j = values.GetLowerBound(1); j <= lastColumn; ++j)
                {
                    object value = values[i, j];
                    if (value != null)
                    {
                        if (!DateManipulation.CheckIfDate(value))
                            onlyPeriods = false;
                    }
                    else
                        onlyPeriods = false;
                    // Whatever the first cell produced, onlyPeriods is reset to true after
                    // checking it, so the top-left cell may hold anything such as a caption over
                    // the account column; any later blank or non-date cell still fails the check.
                    if (cellCount == 0)
                        onlyPeriods = true;
                    ++cellCount;
                }
            }
            if (!onlyPeriods)
            {
                MessageBox.Show("Error: First row includes non period data");
            }
            else
            {
                // inputRange and the size counts are stored only once the header check passes, so
                // a rejected block leaves the loaded one in place for the exports.
                this.inputRange = this.tbDataRange.Text;
                this.selectionRows = selection.Rows.Count;
                this.selectionColumns = selection.Columns.Count;
                // Fresh tables replace the old ones, which drops previously chosen pairs;
                // InitDataTables is needed again because the new tables have no columns.
                this.accounts = new DataTable();
                this.toPeriod = new DataTable();
                this.fromPeriod = new DataTable();
                this.toFromPeriods = new DataTable();
                this.accountsIndex = new List<KeyValuePair<int, int>>();
                this.InitDataTables();
                this.PopulateAccounts();
                this.PopulatePeriods();
                // The pair grid is unbound here and is only bound to the new toFromPeriods on the
                // next Add Period.
                this.dgPeriods.DataSource = null;
                // The suggested output cell depends on the calculation checked at this moment;
                // changing the radio button later does not move it.
                this.SetFirstOutputCell();
            }
        }

        /// <summary>
        /// Sets the firstoutput cell depending on which calculation is selected
        /// </summary>
        private void SetFirstOutputCell()
        {
            // Output sits one blank row below the block for the per-period modes, or one blank
            // column right of it for the pair modes. Example: for B2:F10, Row 2 plus 9 rows plus 1
            // gives "B12"; otherwise column 2 plus 5 columns plus 1 gives "H2".
            Range cells = this.activeworksheet.Cells;
            Range selection = cells.get_Range(this.inputRange, Type.Missing);
            if (this.rbParallelPeriod.Checked || this.rbPreviousPeriod.Checked)
            {
                int row = selection.Row + selection.Rows.Count + 1;
                int column = selection.Column;
                this.tbOutputCell.Text = this.GetCellAddress(row, column);
            }
            else
            {
                int row = selection.Row;
                int col = selection.Column + selection.Columns.Count + 1;
                this.tbOutputCell.Text = this.GetCellAddress(row, col);
            }
        }

        /// <summary>
        /// Turns a 1-based column number into letters with a bijective base-26 loop and appends the
        /// row. Example (5, 28): 28-1=27 gives 'B' and leaves 1; 1-1=0 gives 'A' and leaves 0;
        /// result "AB5". Column 26 gives "Z", column 1 gives "A"; callers pass columns of 1 or
        /// more.
        /// </summary>
        private string GetCellAddress(int row, int col)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            do
            {
                col--;
                // 65 is the character code of 'A', so a remainder of 0..25 maps to 'A'..'Z';
                // inserting at position 0 builds the letters from the right.
                sb.Insert(0, (char)(65 + (col % 26)));
                col /= 26;
            } while (col > 0);
            sb.Append(row);
            return sb.ToString();
        }

        /// <summary>
        /// Populates the accounts data grid
        /// </summary>
        private void PopulateAccounts()
        {
            // Reads the first column of the input block, where account names are expected.
            Range cells = this.activeworksheet.Cells;
            Range selection = cells.get_Range(this.inputRange, Type.Missing);
            Range firstColumn = selection.Columns.get__Default(1, Type.Missing);
            object[,] values = firstColumn.get_Value(Type.Missing);
            // row tracks the worksheet row of each array cell, starting at the block's top row.
            int row = selection.Row;
            int accountIndex = 0;
            int lastRow = values.GetUpperBound(0);
            int lastColumn = values.GetUpperBound(1);
            for (int i = values.GetLowerBound(0); i <= lastRow; ++i)
            {
                for (int j = values.GetLowerBound(1); j <= lastColumn; ++j)
                {
                    object value = values[i, j];
                    // The header row and blank cells are skipped, but row still advances for them
                    // so each stored worksheet row lines up with its cell.
                    if (value != null && row != selection.Row)
                    {
                        this.accounts.Rows.Add(new object[1] { value.ToString() });
                        // accountIndex equals the new table row's index, which is what
                        // bCalcAndExport later collects from the grid as RowIndex.
                        this.accountsIndex.Add(new KeyValuePair<int, int>(accountIndex, row));
                        ++accountIndex;
                    }
                    ++row;
                }
            }
            // Setting DataSource to null before rebinding makes the grid rebuild its columns and
            // rows from the table.
            this.dgAccounts.DataSource = null;
            this.dgAccounts.DataSource = this.accounts;
            // All accounts start selected, so an export without further clicks covers every
            // account.
            this.dgAccounts.SelectAll();
        }

        /// <summary>
        /// Gets the available periods from the selected range
        /// </summary>
        private void PopulatePeriods()
        {
            Range cells = this.activeworksheet.Cells;
            Range selection = cells.get_Range(this.inputRange, Type.Missing);
            Range headerRow = selection.Rows.get__Default(1, Type.Missing);
            object[,] values = headerRow.get_Value(Type.Missing);
            List<string> periods = new List<string>();
            int lastRow = values.GetUpperBound(0);
            int lastColumn = values.GetUpperBound(1);
            for (int i = values.GetLowerBound(0); i <= lastRow; ++i)
            {
                for (int j = values.GetLowerBound(1); j <= lastColumn; ++j)
                {
                    object value = values[i, j];
                    // Only header cells accepted by DateManipulation.CheckIfPeriod become choices;
                    // the caption cell and blanks are left out.
                    if (value != null && DateManipulation.CheckIfPeriod(value.ToString()))
                        periods.Add(value.ToString());
                }
            }
            foreach (string period in periods)
            {
                this.toPeriod.Rows.Add(new object[1] { period });
                this.fromPeriod.Rows.Add(new object[1] { period });
            }
            this.dgTo.DataSource = null;
            this.dgTo.DataSource = this.toPeriod;
            this.dgFrom.DataSource = null;
            this.dgFrom.DataSource = this.fromPeriod;
        }

        /// <summary>
        /// Adds the selected periods to the selected periods data grid
        /// </summary>
        private void bAddPeriod_Click(object sender, EventArgs e)
        {
            // The From grid is checked first, so when both grids lack a selection only the
            // starting-period message appears.
            int cellCount = this.dgFrom.GetCellCount(DataGridViewElementStates.Selected);
            if (cellCount == 0)
            {
                MessageBox.Show("Starting period is not selected, please select a starting period");
            }
            else
            {
                cellCount = this.dgTo.GetCellCount(DataGridViewElementStates.Selected);
                if (cellCount == 0)
                {
                    MessageBox.Show("Ending period is not selected, please select an ending period");
                }
                else
                {
                    // SelectedCells[0] is the single selected cell because both grids have
                    // MultiSelect off; the pair is added only when CheckIfFirstEarlier accepts
                    // From before To.
                    if (!DateManipulation.CheckIfFirstEarlier(this.dgFrom.SelectedCells[0].Value.ToString(), this.dgTo.SelectedCells[0].Value.ToString()))
                    {
                        MessageBox.Show("Ending period is earlier than the starting period, please select chronological periods");
                    }
                    else
                    {
                        // Nothing checks for a pair already in the table, so adding the same pair
                        // twice gives it two output columns.
                        this.toFromPeriods.Rows.Add(new object[2]
                        {
                            this.dgFrom.SelectedCells[0].Value.ToString(),
                            this.dgTo.SelectedCells[0].Value.ToString()
                        });
                        this.dgPeriods.DataSource = null;
                        this.dgPeriods.DataSource = this.toFromPeriods;
                        // Rebinding regenerates the columns, so their widths have to be set again
                        // after each rebind.
                        this.dgPeriods.Columns[0].Width = 115;
                        this.dgPeriods.Columns[1].Width = 115;
                    }
                }
            }
        }

        /// <summary>
        /// Removes a period from the selected period data grid
        /// </summary>
        private void bDeletePeriod_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing.
            if (this.dgPeriods.SelectedCells.Count == 0)
                return;
            // Uses the grid row index as the table row index, which holds because the grid is
            // bound directly to toFromPeriods.
            int rowIndex = this.dgPeriods.SelectedCells[0].RowIndex;
            this.toFromPeriods.Rows.RemoveAt(rowIndex);
            this.dgPeriods.DataSource = null;
            this.dgPeriods.DataSource = this.toFromPeriods;
            this.dgPeriods.Columns[0].Width = 115;
            this.dgPeriods.Columns[1].Width = 115;
        }

        /// <summary>
        /// Exports previous period data
        /// </summary>
        private void ExportPreviousPeriods(List<int> selectedAccountsIndex, int firstRow, int firstColumn)
        {
            Range cells = this.activeworksheet.Cells;
            // The header row is read again at export time rather than reusing the lists from
            // PopulatePeriods.
            Range selection = cells.get_Range(this.inputRange, Type.Missing);
            Range headerRow = selection.Rows.get__Default(1, Type.Missing);
            object[,] values = headerRow.get_Value(Type.Missing);
            List<string> periods = new List<string>();
            List<string> searchPeriods = new List<string>();
            List<int> periodColumns = new List<int>();
            int column = selection.Column;
            int lastRow = values.GetUpperBound(0);
            int lastColumn = values.GetUpperBound(1);
            for (int i = values.GetLowerBound(0);
              i <= lastRow;
              ++i)
            {
                for (int j = values.GetLowerBound(1);
                 j <= lastColumn;
                 ++j)
                {
                    object value = values[i, j];
                    // This filter uses CheckIfDate on the text, while PopulatePeriods uses
                    // CheckIfPeriod; column advances for every cell, so periodColumns holds each
                    // kept period's worksheet column.
                    if (value != null && DateManipulation.CheckIfDate(value.ToString()))
                    {
                        periods.Add(value.ToString());
                        // searchPeriods has the same content and order as periods and is used to
                        // find the comparison period's position.
                        searchPeriods.Add(value.ToString());
                        periodColumns.Add(column);
                    }
                    ++column;
                }
            }
            int outputColumn = 0;
            string headerAddress = "";
            // The title goes in the first output cell; period labels fill the cells to its right.
            this.activeworksheet.Cells.set__Default(firstRow, firstColumn + outputColumn, 
                "Compared to Previous Period");
            ++outputColumn;
            foreach (string period in periods)
            {
                // Labels refer to header cells by position: the nth label points at the nth column
                // right of the block's first column, not at periodColumns.
                headerAddress = this.GetCellAddress(selection.Row, selection.Column + outputColumn);
                this.activeworksheet.Cells.set__Default(firstRow, firstColumn + outputColumn
                    , "=" + headerAddress);
                ++outputColumn;
            }
            int accountOffset = 0;
            foreach (int accountKey in selectedAccountsIndex)
            {
                int periodIndex = 0;
                int nameColumn = selection.Column;
                int position = 0;
                // Linear search for the entry whose Key is the selected grid row; because keys run
                // 0, 1, 2… in order, it stops at position equal to accountKey.
                while (accountKey != this.accountsIndex[position].Key)
                    ++position;
                int accountRow = this.accountsIndex[position].Value;
                string nameAddress = this.GetCellAddress(accountRow, nameColumn);
                // Account rows start one row below the title row; the name cell is a formula
                // pointing at the account's name in the block.
                this.activeworksheet.Cells.set__Default(firstRow + accountOffset + 1, firstColumn,
                    "=" + nameAddress);
                foreach (string period in periods)
                {
                    // Periods without a previous period in the header leave their output cell
                    // unwritten, so the column stays blank for that account.
                    if (DateManipulation.PreviousPeriodExistsInList(period, searchPeriods))
                    {
                        int previousIndex = 0;
                        int searchIndex = 0;
                        string previousPeriod = DateManipulation.PreviousPeriod(period);
                        // The loop does not break, so if the previous period appears more than
                        // once the last occurrence is used.
                        foreach (string candidate in searchPeriods)
                        {
                            if (candidate == previousPeriod)
                                previousIndex = searchIndex;
                            ++searchIndex;
                        }
                        int row = accountRow;
                        int currentColumn = periodColumns[periodIndex];
                        int previousColumn = periodColumns[previousIndex];
                        string currentAddress = this.GetCellAddress(row, currentColumn);
                        string previousAddress = this.GetCellAddress(row, previousColumn);
                        // Example: account in worksheet row 5, current period in column D and
                        // previous in column C gives "=D5/C5-1", shown as a percentage.
                        this.activeworksheet.Cells.set__Default(firstRow + accountOffset + 1,
                            firstColumn + periodIndex + 1,
                            "=" + currentAddress + "/" + previousAddress + "-1");                        
                        
                        this.activeworksheet.Cells.get__Default(firstRow + accountOffset + 1,
                            firstColumn + periodIndex + 1).NumberFormat = "0.00%";
    
                    }
                    // periodIndex advances even for skipped periods so each formula stays under
                    // its own label.
                    ++periodIndex;
                }
                ++accountOffset;
            }
        }

        /// <summary>
        /// Exports parallel period data
        /// </summary>
        private void ExportParallelPeriods(List<int> selectedAccountsIndex, int firstRow, int firstColumn)
        {
            Range cells = this.activeworksheet.Cells;
            Range selection = cells.get_Range(this.inputRange, Type.Missing);
            Range headerRow = selection.Rows.get__Default(1, Type.Missing);
            object[,] values = headerRow.get_Value(Type.Missing);
            List<string> periods = new List<string>();
            List<string> searchPeriods = new List<string>();
            List<int> periodColumns = new List<int>();
            int column = selection.Column;
            int lastRow = values.GetUpperBound(0);
            int lastColumn = values.GetUpperBound(1);
            for (int i = values.GetLowerBound(0); i <= lastRow; ++i)
            {
                for (int j = values.GetLowerBound(1); j <= lastColumn; ++j)
                {
                    object value = values[i, j];
                    if (value != null && DateManipulation.CheckIfDate(value.ToString()))
                    {
                        periods.Add(value.ToString());
                        searchPeriods.Add(value.ToString());
                        periodColumns.Add(column);
                    }
                    ++column;
                }
            }
            int outputColumn = 0;
            string headerAddress = "";
            this.activeworksheet.Cells.set__Default(firstRow, firstColumn + outputColumn, 
                "Compared to Parallel Period");
            ++outputColumn;
            foreach (string period in periods)
            {
                headerAddress = this.GetCellAddress(selection.Row, selection.Column + outputColumn);
                this.activeworksheet.Cells.set__Default(firstRow, firstColumn + outputColumn, 
                    "=" + headerAddress);
                ++outputColumn;
            }
            int accountOffset = 0;
            foreach (int accountKey in selectedAccountsIndex)
            {
                int periodIndex = 0;
                int nameColumn = selection.Column;
                int position = 0;
                while (accountKey != this.accountsIndex[position].Key)
                    ++position;
                int accountRow = this.accountsIndex[position].Value;
                string nameAddress = this.GetCellAddress(accountRow, nameColumn);
                this.activeworksheet.Cells.set__Default(firstRow + accountOffset + 1, 
                    firstColumn, "=" + nameAddress);
                foreach (string period in periods)
                {
                    // Periods whose parallel period is missing from the header are left blank for
                    // every account.
                    if (DateManipulation.PreviousParallelPeriodExistsInList(period, searchPeriods))
                    {
                        int parallelIndex = 0;
                        int searchIndex = 0;
                        string parallelPeriod = DateManipulation.PreviousParallelPeriod(period);
                        foreach (string candidate in searchPeriods)
                        {
                            // Without a break the last header match wins, as in the
                            // previous-period export.
                            if (candidate == parallelPeriod)
                                parallelIndex = searchIndex;
                            ++searchIndex;
                        }
                        int row = accountRow;
                        int currentColumn = periodColumns[periodIndex];
                        int parallelColumn = periodColumns[parallelIndex];
                        string currentAddress = this.GetCellAddress(row, currentColumn);
                        string parallelAddress = this.GetCellAddress(row, parallelColumn);
                        // Example: row 8, current period in column H and its parallel period in
                        // column D gives "=H8/D8-1".
                        this.activeworksheet.Cells.set__Default(firstRow + accountOffset + 1, 
                            firstColumn + periodIndex + 1,
                            "=" + currentAddress + "/" + parallelAddress + "-1");
                        this.activeworksheet.Cells.get__Default(firstRow + accountOffset + 1, 
                            firstColumn + periodIndex + 1).NumberFormat = "0.00%";
                    }
                    ++periodIndex;
                }
                ++accountOffset;
            }
        }

        /// <summary>
        /// Exports the average annual growth rate
        /// </summary>
        private void ExportAverageGrowthRate(List<int> selectedAccountsIndex,
          int firstRow, int firstColumn)
        {
            List<string> endPeriods = new List<string>();
            List<string> startPeriods = new List<string>();
            for (int index = 0; index < this.toFromPeriods.Rows.Count; ++index)
            {
                // Rows are read by the column names set in InitDataTables; list positions match
                // the table rows.
                startPeriods.Add(this.toFromPeriods.Rows[index].Field<string>("From"));
                endPeriods.Add(this.toFromPeriods.Rows[index].Field<string>("To"));
            }
            // With no pairs only a message is shown and nothing is written; the overwrite prompt
            // in bCalcAndExport has already run by then.
            if (startPeriods.Count == 0)
            {
                MessageBox.Show("Error: No periods selected");
            }
            else
            {
                Range cells = this.activeworksheet.Cells;
                Range selection = cells.get_Range(this.inputRange, Type.Missing);
                int periodIndex = 0;
                int col = firstColumn + 1;
                foreach (string endPeriod in endPeriods)
                {
                    // Pair labels are plain text joined by a hyphen, written right of the title
                    // cell in pair order.
                    this.activeworksheet.Cells.set__Default(firstRow, col, 
                        startPeriods[periodIndex] + "-" + endPeriod);
                    ++periodIndex;
                    ++col;
                }
                this.activeworksheet.Cells.set__Default(firstRow, 
                    firstColumn, "Average Annual Growth Rate");
                // Starts at 1 so account rows begin directly below the label row.
                int accountOffset = 1;
                foreach (int accountKey in selectedAccountsIndex)
                {
                    int position = 0;
                    while (accountKey != this.accountsIndex[position].Key)
                        ++position;
                    int accountRow = this.accountsIndex[position].Value;
                    string nameAddress = this.GetCellAddress(accountRow, selection.Column);
                    this.activeworksheet.Cells.set__Default(firstRow + accountOffset, 
                        firstColumn, "=" + nameAddress);
                    for (int pairIndex = 0; pairIndex < this.toFromPeriods.Rows.Count; ++pairIndex)
                    {
                        int column = selection.Column + 1;
                        // Scans the header row rightwards from the block's second column and
                        // compares each cell's Value text with the stored period text, so the pair
                        // must match a header exactly as ToString renders it.
                        while (startPeriods[pairIndex] != this.activeworksheet.Cells.get__Default(selection.Row, column).Value.ToString())
                            ++column;
                        int startColumn = column;
                        column = selection.Column + 1;
                        while (endPeriods[pairIndex] != this.activeworksheet.Cells.get__Default(selection.Row, column).Value.ToString())
                            ++column;
                        int endColumn = column;
                        // Takes the last four characters of each label as a year. Example: start
                        // ending in 2015 and end ending in 2017 give years = 2.
                        int years = int.Parse(endPeriods[pairIndex].Substring(endPeriods[pairIndex].Length - 4)) - int.Parse(startPeriods[pairIndex].Substring(startPeriods[pairIndex].Length - 4));
                        double endMonths = 0.0;
                        string endAnnualize = "";
                        // The first two characters give the months elapsed in the year and an
                        // annualizing multiplier. Any other prefix leaves months at 0 and no
                        // multiplier, so a label without one of these prefixes is treated as a
                        // full-year figure at month 0.
                        switch (endPeriods[pairIndex].Substring(0, 2))
                        {
                            case "Q1":
                                endMonths = 3.0;
                                endAnnualize = "*4";
                                break;
                            case "Q2":
                                endMonths = 6.0;
                                endAnnualize = "*4";
                                break;
                            case "Q3":
                                endMonths = 9.0;
                                endAnnualize = "*4";
                                break;
                            case "Q4":
                                endMonths = 12.0;
                                endAnnualize = "*4";
                                break;
                            case "H1":
                                endMonths = 6.0;
                                endAnnualize = "*2";
                                break;
                            case "H2":
                                endMonths = 12.0;
                                endAnnualize = "*2";
                                break;
                            case "3Q":
                                endMonths = 9.0;
                                endAnnualize = "*4/3";
                                break;
                        }
                        double startMonths = 0.0;
                        string startAnnualize = "";
                        switch (startPeriods[pairIndex].Substring(0, 2))
                        {
                            case "Q1":
                                startMonths = 3.0;
                                startAnnualize = "*4";
                                break;
                            case "Q2":
                                startMonths = 6.0;
                                startAnnualize = "*4";
                                break;
                            case "Q3":
                                startMonths = 9.0;
                                startAnnualize = "*4";
                                break;
                            case "Q4":
                                startMonths = 12.0;
                                startAnnualize = "*4";
                                break;
                            case "H1":
                                startMonths = 6.0;
                                startAnnualize = "*2";
                                break;
                            case "H2":
                                startMonths = 12.0;
                                startAnnualize = "*2";
                                break;
                            case "3Q":
                                startMonths = 9.0;
                                startAnnualize = "*4/3";
                                break;
                        }
                        // Balance Sheet drops both multipliers because its figures are used as
                        // they stand; Income Statement appends them right after each address in
                        // the formula.
                        if (this.rbBalanceSheet.Checked)
                        {
                            endAnnualize = "";
                            startAnnualize = "";
                        }
                        // Example: start prefixed "Q2" (6 months) and end "Q4" (12 months) with
                        // years = 2 give 2 + (12-6)/12 = 2.5.
                        double monthFraction = (endMonths - startMonths) / 12.0;
                        double duration = years + monthFraction;
                        string endAddress = this.GetCellAddress(accountRow, endColumn);
                        string startAddress = this.GetCellAddress(accountRow, startColumn);
                        // Example with Balance Sheet, account row 5, start in column D and end in
                        // column F: "=((F5/(D5))-1)/2.5".
                        this.activeworksheet.Cells.set__Default(firstRow + accountOffset, firstColumn + pairIndex + 1, 
                            "=((" + endAddress + endAnnualize + "/(" + startAddress + startAnnualize + "))-1)/" + duration.ToString());
                        this.activeworksheet.Cells.get__Default(firstRow + accountOffset, firstColumn + pairIndex + 1).NumberFormat = "0.00%";
                    }
                    ++accountOffset;
                }
            }
        }

        /// <summary>
        /// Exports the CAGR
        /// </summary>
        private void ExportCAGR(List<int> selectedAccountsIndex,
          int firstRow, int firstColumn)
        {
            List<string> endPeriods = new List<string>();
            List<string> startPeriods = new List<string>();
            for (int index = 0; index < this.toFromPeriods.Rows.Count; ++index)
            {
                startPeriods.Add(this.toFromPeriods.Rows[index].Field<string>("From"));
                endPeriods.Add(this.toFromPeriods.Rows[index].Field<string>("To"));
            }
            if (startPeriods.Count == 0)
            {
                MessageBox.Show("Error: No periods selected");
            }
            else
            {
                Range cells = this.activeworksheet.Cells;
                Range selection = cells.get_Range(this.inputRange, Type.Missing);
                int periodIndex = 0;
                int col = firstColumn + 1;
                foreach (string endPeriod in endPeriods)
                {
                    this.activeworksheet.Cells.set__Default(firstRow, col, 
                        startPeriods[periodIndex] + "-" + endPeriod);
                    ++periodIndex;
                    ++col;
                }
                this.activeworksheet.Cells.set__Default(firstRow,
                    firstColumn, "CAGR");
                int accountOffset = 1;
                foreach (int accountKey in selectedAccountsIndex)
                {
                    int position = 0;
                    while (accountKey != this.accountsIndex[position].Key)
                        ++position;
                    int accountRow = this.accountsIndex[position].Value;
                    // Unlike the other exports, the name column receives the worksheet's name cell
                    // passed as the value rather than an "=" reference formula.
                    this.activeworksheet.Cells.set__Default(
                        firstRow + accountOffset, firstColumn, (object)this.activeworksheet.Cells.get__Default(
                        accountRow, selection.Column));
                    for (int pairIndex = 0; pairIndex < this.toFromPeriods.Rows.Count; ++pairIndex)
                    {
                        int column = selection.Column + 1;
                        while (startPeriods[pairIndex] != this.activeworksheet.Cells.get__Default(selection.Row, column).Value.ToString())
                            ++column;
                        int startColumn = column;
                        column = selection.Column + 1;
                        while (endPeriods[pairIndex] != this.activeworksheet.Cells.get__Default(selection.Row, column).Value.ToString())
                            ++column;
                        int endColumn = column;
                        // The year span is built exactly as in ExportAverageGrowthRate; any change
                        // here must be matched there to keep the two modes consistent.
                        int years = int.Parse(endPeriods[pairIndex].Substring(endPeriods[pairIndex].Length - 4)) - int.Parse(startPeriods[pairIndex].Substring(startPeriods[pairIndex].Length - 4));
                        double endMonths = 0.0;
                        string endAnnualize = "";
                        switch (endPeriods[pairIndex].Substring(0, 2))
                        {
                            case "Q1":
                                endMonths = 3.0;
                                endAnnualize = "*4";
                                break;
                            case "Q2":
                                endMonths = 6.0;
                                endAnnualize = "*4";
                                break;
                            case "Q3":
                                endMonths = 9.0;
                                endAnnualize = "*4";
                                break;
                            case "Q4":
                                endMonths = 12.0;
                                endAnnualize = "*4";
                                break;
                            case "H1":
                                endMonths = 6.0;
                                endAnnualize = "*2";
                                break;
                            case "H2":
                                endMonths = 12.0;
                                endAnnualize = "*2";
                                break;
                            case "3Q":
                                endMonths = 9.0;
                                endAnnualize = "*4/3";
                                break;
                        }
                        double startMonths = 0.0;
                        string startAnnualize = "";
                        switch (startPeriods[pairIndex].Substring(0, 2))
                        {
                            case "Q1":
                                startMonths = 3.0;
                                startAnnualize = "*4";
                                break;
                            case "Q2":
                                startMonths = 6.0;
                                startAnnualize = "*4";
                                break;
                            case "Q3":
                                startMonths = 9.0;
                                startAnnualize = "*4";
                                break;
                            case "Q4":
                                startMonths = 12.0;
                                startAnnualize = "*4";
                                break;
                            case "H1":
                                startMonths = 6.0;
                                startAnnualize = "*2";
                                break;
                            case "H2":
                                startMonths = 12.0;
                                startAnnualize = "*2";
                                break;
                            case "3Q":
                                startMonths = 9.0;
                                startAnnualize = "*4/3";
                                break;
                        }
                        if (this.rbBalanceSheet.Checked)
                        {
                            endAnnualize = "";
                            startAnnualize = "";
                        }
                        double monthFraction = (endMonths - startMonths) / 12.0;
                        double duration = years + monthFraction;
                        string endAddress = this.GetCellAddress(accountRow, endColumn);
                        string startAddress = this.GetCellAddress(accountRow, startColumn);
                        // Example with Balance Sheet, row 5, start in D and end in F, duration
                        // 2.5: "=(F5/(D5))^(1/2.5)-1".
                        this.activeworksheet.Cells.set__Default(firstRow + accountOffset,
                            firstColumn + pairIndex + 1,
                            "=(" + endAddress + endAnnualize + "/(" + startAddress + startAnnualize + "))^(1/" + duration.ToString() + ")-1");
                        this.activeworksheet.Cells.get__Default(firstRow + accountOffset,
                            firstColumn + pairIndex + 1).NumberFormat = "0.00%";
                    }
                    ++accountOffset;
                }
            }
        }

        
        /// <summary>
        /// Entry point for the export: it validates input and output, asks before overwriting,
        /// collects the selected accounts and then calls the export method for the checked
        /// calculation.
        /// </summary>
        private void bCalcAndExport_Click(object sender, EventArgs e)
        {
            // -1 means Update Input has not succeeded since the form opened.
            if (this.selectionRows == -1)
            {
                MessageBox.Show("Error: No input selected, please select input and press update");
            }
            else
            {
                Range cells = this.activeworksheet.Cells;
                Range outputCell;
                try
                {
                    // The output address is parsed on every click, so a typed or handed-over
                    // address is validated only here.
                    outputCell = cells.get_Range(this.tbOutputCell.Text, Type.Missing);
                }
                catch
                {
                    MessageBox.Show("Error: Output cell address is invalid. Please select a cell.");
                    return;
                }
                int outputRow = outputCell.Row;
                int column = outputCell.Column;
                int rowCount;
                int columnCount;
                // Sizes the block to scan for existing values. The per-period modes use selected
                // accounts plus a title row, and block columns plus one. The pair modes use block
                // rows plus one, and pairs plus one.
                if (this.rbPreviousPeriod.Checked || this.rbParallelPeriod.Checked)
                {
                    rowCount = this.dgAccounts.SelectedCells.Count + 1;
                    columnCount = this.selectionColumns + 1;
                }
                else
                {
                    rowCount = this.selectionRows + 1;
                    columnCount = this.toFromPeriods.Rows.Count + 1;
                }
                bool outputEmpty = true;
                // The row bound is inclusive, so the scan covers outputRow through outputRow +
                // rowCount. Example: 3 selected accounts give rowCount 4 and rows
                // outputRow..outputRow+4.
                for (int row = outputRow; row <= rowCount + outputRow; ++row)
                {
                    for (int index = column; index < column + columnCount; ++index)
                    {
                        if (this.activeworksheet.Cells.get__Default(row, index).Value2 != null)
                            outputEmpty = false;
                    }
                }
                // A No answer aborts before anything is written; Yes continues and overwrites.
                if (!outputEmpty)
                {
                    if (MessageBox.Show("Output range is not empty, overwrite?", "Output Check", MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
                List<int> selectedAccountsIndex = new List<int>();
                // dgAccounts has a single column, so each selected cell stands for one account and
                // its RowIndex is an accountsIndex key.
                foreach (DataGridViewCell selectedCell in this.dgAccounts.SelectedCells)
                    selectedAccountsIndex.Add(selectedCell.RowIndex);
                // Sorting makes the output rows follow the accounts' order in the grid, which is
                // their order on the sheet, regardless of selection order.
                selectedAccountsIndex.Sort();
                // The four radio buttons share one group box, so only one export runs.
                if (this.rbPreviousPeriod.Checked)
                    this.ExportPreviousPeriods(selectedAccountsIndex, outputRow, column);
                if (this.rbParallelPeriod.Checked)
                    this.ExportParallelPeriods(selectedAccountsIndex, outputRow, column);
                if (this.rbAverageRate.Checked)
                    this.ExportAverageGrowthRate(selectedAccountsIndex, outputRow, column);
                if (this.rbCAGR.Checked)
                    this.ExportCAGR(selectedAccountsIndex, outputRow, column);
            }
        }

        /// <summary>
        /// Hides the period selection group
        /// </summary>
        private void rbPreviousPeriod_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked button acts, which avoids a second toggle from the button
            // being unchecked.
            if (this.rbPreviousPeriod.Checked)
                this.gbSelectPeriods.Visible = false;
        }

        /// <summary>
        /// Hides the period selection group
        /// </summary>
        private void rbParallelPeriod_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbParallelPeriod.Checked)
                this.gbSelectPeriods.Visible = false;
        }

        /// <summary>
        /// Shows the period selection group
        /// </summary>
        private void rbAverageRate_CheckedChanged(object sender, EventArgs e)
        {
            // The pair modes need toFromPeriods, so the group that builds the pairs is shown.
            if (this.rbAverageRate.Checked)
                this.gbSelectPeriods.Visible = true;
        }

        /// <summary>
        /// Shows the period selection group
        /// </summary>
        private void rbCAGR_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbCAGR.Checked)
                this.gbSelectPeriods.Visible = true;
        }

        /// <summary>
        /// Creates a new form for the help file
        /// </summary>
        private void bHelp_Click(object sender, EventArgs e)
        {
            // Setting Parent to this form places the help form inside this form as a child
            // control.
            CAGRCalcHelp cagrCalcHelp = new CAGRCalcHelp();
            cagrCalcHelp.Parent = this;
            cagrCalcHelp.Show();
        }

        /// <summary>
        /// Disposes of the form's resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it exists and the call comes from Dispose rather
            // than a finalizer.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Initialize the form's components
        /// </summary>
        private void InitializeComponent()
        {
            // <summary>
            // Initialize component resource manager
            // </summary>
            ComponentResourceManager componentResourceManager =
                new ComponentResourceManager(typeof(CAGRCalc));

            // <summary>
            // Initialize the following components:
            // </summary>
            // tbDataRange, label1, dgAccounts, bUpdateInput
            // groupBox1, rbCAGR, rbAverageRate, rbParallelPeriod
            // rbPreviousPeriod, label4, tbOutputCell, bCalcAndExport
            // bHelp, gbSelectPeriods, dgPeriods, bDeletePeriod
            // bAddPeriod, dgTo, dgFrom, label3
            // label2, groupBox3, groupBox2, rbIncomeStatement
            // rbBalanceSheet
            this.tbDataRange = new TextBox();
            this.label1 = new Label();
            this.dgAccounts = new DataGridView();
            this.bUpdateInput = new Button();
            this.groupBox1 = new GroupBox();
            this.rbCAGR = new RadioButton();
            this.rbAverageRate = new RadioButton();
            this.rbParallelPeriod = new RadioButton();
            this.rbPreviousPeriod = new RadioButton();
            this.label4 = new Label();
            this.tbOutputCell = new TextBox();
            this.bCalcAndExport = new Button();
            this.bHelp = new Button();
            this.gbSelectPeriods = new GroupBox();
            this.dgPeriods = new DataGridView();
            this.bDeletePeriod = new Button();
            this.bAddPeriod = new Button();
            this.dgTo = new DataGridView();
            this.dgFrom = new DataGridView();
            this.label3 = new Label();
            this.label2 = new Label();
            this.groupBox3 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.rbIncomeStatement = new RadioButton();
            this.rbBalanceSheet = new RadioButton();
            ((ISupportInitialize)this.dgAccounts).BeginInit();
            this.groupBox1.SuspendLayout();
            this.gbSelectPeriods.SuspendLayout();
            ((ISupportInitialize)this.dgPeriods).BeginInit();
            ((ISupportInitialize)this.dgTo).BeginInit();
            ((ISupportInitialize)this.dgFrom).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            this.tbDataRange.Location = new System.Drawing.Point(86, 12);
            this.tbDataRange.Name = "tbDataRange";
            this.tbDataRange.Size = new System.Drawing.Size(89, 20);
            this.tbDataRange.TabIndex = 0;
            this.tbDataRange.Click += new EventHandler(this.tbDataRange_Click);
            this.tbDataRange.TextChanged += new EventHandler(this.tbDataRange_TextChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Data Range:";
            this.dgAccounts.AllowUserToAddRows = false;
            this.dgAccounts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgAccounts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAccounts.ColumnHeadersVisible = false;
            this.dgAccounts.Location = new System.Drawing.Point(6, 19);
            this.dgAccounts.Name = "dgAccounts";
            this.dgAccounts.ReadOnly = true;
            this.dgAccounts.RowHeadersVisible = false;
            this.dgAccounts.Size = new System.Drawing.Size(260, 223);
            this.dgAccounts.TabIndex = 2;
            this.bUpdateInput.Location = new System.Drawing.Point(181, 10);
            this.bUpdateInput.Name = "bUpdateInput";
            this.bUpdateInput.Size = new System.Drawing.Size(77, 22);
            this.bUpdateInput.TabIndex = 4;
            this.bUpdateInput.Text = "Update Input";
            this.bUpdateInput.UseVisualStyleBackColor = true;
            this.bUpdateInput.Click += new EventHandler(this.bUpdateInput_Click);
            this.groupBox1.Controls.Add(this.rbCAGR);
            this.groupBox1.Controls.Add(this.rbAverageRate);
            this.groupBox1.Controls.Add(this.rbParallelPeriod);
            this.groupBox1.Controls.Add(this.rbPreviousPeriod);
            this.groupBox1.Location = new System.Drawing.Point(12, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(272, 114);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Select Calculation:";
            this.rbCAGR.AutoSize = true;
            this.rbCAGR.Location = new System.Drawing.Point(6, 88);
            this.rbCAGR.Name = "rbCAGR";
            this.rbCAGR.Size = new System.Drawing.Size(249, 17);
            this.rbCAGR.TabIndex = 3;
            this.rbCAGR.TabStop = true;
            this.rbCAGR.Text = "Cumulative average annual growth rate (CAGR)";
            this.rbCAGR.UseVisualStyleBackColor = true;
            this.rbCAGR.CheckedChanged += new EventHandler(this.rbCAGR_CheckedChanged);
            this.rbAverageRate.AutoSize = true;
            this.rbAverageRate.Location = new System.Drawing.Point(6, 65);
            this.rbAverageRate.Name = "rbAverageRate";
            this.rbAverageRate.Size = new System.Drawing.Size(156, 17);
            this.rbAverageRate.TabIndex = 2;
            this.rbAverageRate.TabStop = true;
            this.rbAverageRate.Text = "Average annual growth rate";
            this.rbAverageRate.UseVisualStyleBackColor = true;
            this.rbAverageRate.CheckedChanged += new EventHandler(this.rbAverageRate_CheckedChanged);
            this.rbParallelPeriod.AutoSize = true;
            this.rbParallelPeriod.Location = new System.Drawing.Point(6, 42);
            this.rbParallelPeriod.Name = "rbParallelPeriod";
            this.rbParallelPeriod.Size = new System.Drawing.Size(192, 17);
            this.rbParallelPeriod.TabIndex = 1;
            this.rbParallelPeriod.TabStop = true;
            this.rbParallelPeriod.Text = "Change compared to parallel period";
            this.rbParallelPeriod.UseVisualStyleBackColor = true;
            this.rbParallelPeriod.CheckedChanged += new EventHandler(this.rbParallelPeriod_CheckedChanged);
            this.rbPreviousPeriod.AutoSize = true;
            this.rbPreviousPeriod.Location = new System.Drawing.Point(6, 19);
            this.rbPreviousPeriod.Name = "rbPreviousPeriod";
            this.rbPreviousPeriod.Size = new System.Drawing.Size(199, 17);
            this.rbPreviousPeriod.TabIndex = 0;
            this.rbPreviousPeriod.TabStop = true;
            this.rbPreviousPeriod.Text = "Change compared to previous period";
            this.rbPreviousPeriod.UseVisualStyleBackColor = true;
            this.rbPreviousPeriod.CheckedChanged += new EventHandler(this.rbPreviousPeriod_CheckedChanged);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 499);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(84, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "First Output Cell:";
            this.tbOutputCell.Location = new System.Drawing.Point(99, 496);
            this.tbOutputCell.Name = "tbOutputCell";
            this.tbOutputCell.Size = new System.Drawing.Size(66, 20);
            this.tbOutputCell.TabIndex = 7;
            this.tbOutputCell.Click += new EventHandler(this.tbOutputCell_Click);
            this.tbOutputCell.TextChanged += new EventHandler(this.tbOutputCell_TextChanged);
            this.bCalcAndExport.Location = new System.Drawing.Point(171, 494);
            this.bCalcAndExport.Name = "bCalcAndExport";
            this.bCalcAndExport.Size = new System.Drawing.Size(131, 23);
            this.bCalcAndExport.TabIndex = 8;
            this.bCalcAndExport.Text = "Calculate and Export";
            this.bCalcAndExport.UseVisualStyleBackColor = true;
            this.bCalcAndExport.Click += new EventHandler(this.bCalcAndExport_Click);
            this.bHelp.Location = new System.Drawing.Point(280, 10);
            this.bHelp.Name = "bHelp";
            this.bHelp.Size = new System.Drawing.Size(77, 22);
            this.bHelp.TabIndex = 9;
            this.bHelp.Text = "Help";
            this.bHelp.UseVisualStyleBackColor = true;
            this.bHelp.Click += new EventHandler(this.bHelp_Click);
            this.gbSelectPeriods.Controls.Add(this.dgPeriods);
            this.gbSelectPeriods.Controls.Add(this.bDeletePeriod);
            this.gbSelectPeriods.Controls.Add(this.bAddPeriod);
            this.gbSelectPeriods.Controls.Add(this.dgTo);
            this.gbSelectPeriods.Controls.Add(this.dgFrom);
            this.gbSelectPeriods.Controls.Add(this.label3);
            this.gbSelectPeriods.Controls.Add(this.label2);
            this.gbSelectPeriods.Location = new System.Drawing.Point(294, 44);
            this.gbSelectPeriods.Name = "gbSelectPeriods";
            this.gbSelectPeriods.Size = new System.Drawing.Size(255, 446);
            this.gbSelectPeriods.TabIndex = 10;
            this.gbSelectPeriods.TabStop = false;
            this.gbSelectPeriods.Text = "Select Periods:";
            this.dgPeriods.AllowUserToAddRows = false;
            this.dgPeriods.AllowUserToDeleteRows = false;
            this.dgPeriods.AllowUserToResizeColumns = false;
            this.dgPeriods.AllowUserToResizeRows = false;
            this.dgPeriods.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPeriods.Location = new System.Drawing.Point(9, 279);
            this.dgPeriods.MultiSelect = false;
            this.dgPeriods.Name = "dgPeriods";
            this.dgPeriods.RowHeadersVisible = false;
            this.dgPeriods.Size = new System.Drawing.Size(235, 161);
            this.dgPeriods.TabIndex = 6;
            this.bDeletePeriod.Location = new System.Drawing.Point(132, 251);
            this.bDeletePeriod.Name = "bDeletePeriod";
            this.bDeletePeriod.Size = new System.Drawing.Size(113, 22);
            this.bDeletePeriod.TabIndex = 5;
            this.bDeletePeriod.Text = "Delete Period";
            this.bDeletePeriod.UseVisualStyleBackColor = true;
            this.bDeletePeriod.Click += new EventHandler(this.bDeletePeriod_Click);
            this.bAddPeriod.Location = new System.Drawing.Point(9, 251);
            this.bAddPeriod.Name = "bAddPeriod";
            this.bAddPeriod.Size = new System.Drawing.Size(113, 22);
            this.bAddPeriod.TabIndex = 4;
            this.bAddPeriod.Text = "Add Period";
            this.bAddPeriod.UseVisualStyleBackColor = true;
            this.bAddPeriod.Click += new EventHandler(this.bAddPeriod_Click);
            this.dgTo.AllowUserToAddRows = false;
            this.dgTo.AllowUserToDeleteRows = false;
            this.dgTo.AllowUserToResizeColumns = false;
            this.dgTo.AllowUserToResizeRows = false;
            this.dgTo.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgTo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTo.ColumnHeadersVisible = false;
            this.dgTo.Location = new System.Drawing.Point(131, 36);
            this.dgTo.MultiSelect = false;
            this.dgTo.Name = "dgTo";
            this.dgTo.RowHeadersVisible = false;
            this.dgTo.Size = new System.Drawing.Size(114, 209);
            this.dgTo.TabIndex = 3;
            this.dgFrom.AllowUserToAddRows = false;
            this.dgFrom.AllowUserToDeleteRows = false;
            this.dgFrom.AllowUserToResizeColumns = false;
            this.dgFrom.AllowUserToResizeRows = false;
            this.dgFrom.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgFrom.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFrom.ColumnHeadersVisible = false;
            this.dgFrom.Location = new System.Drawing.Point(9, 35);
            this.dgFrom.MultiSelect = false;
            this.dgFrom.Name = "dgFrom";
            this.dgFrom.RowHeadersVisible = false;
            this.dgFrom.Size = new System.Drawing.Size(114, 210);
            this.dgFrom.TabIndex = 2;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(128, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "To:";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "From:";
            this.groupBox3.Controls.Add(this.dgAccounts);
            this.groupBox3.Location = new System.Drawing.Point(12, 242);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(272, 248);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Select Accounts:";
            this.groupBox2.Controls.Add(this.rbIncomeStatement);
            this.groupBox2.Controls.Add(this.rbBalanceSheet);
            this.groupBox2.Location = new System.Drawing.Point(12, 164);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(272, 72);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select Data Type:";
            this.rbIncomeStatement.AutoSize = true;
            this.rbIncomeStatement.Location = new System.Drawing.Point(6, 42);
            this.rbIncomeStatement.Name = "rbIncomeStatement";
            this.rbIncomeStatement.Size = new System.Drawing.Size(111, 17);
            this.rbIncomeStatement.TabIndex = 1;
            this.rbIncomeStatement.TabStop = true;
            this.rbIncomeStatement.Text = "Income Statement";
            this.rbIncomeStatement.UseVisualStyleBackColor = true;
            this.rbBalanceSheet.AutoSize = true;
            this.rbBalanceSheet.Location = new System.Drawing.Point(6, 19);
            this.rbBalanceSheet.Name = "rbBalanceSheet";
            this.rbBalanceSheet.Size = new System.Drawing.Size(95, 17);
            this.rbBalanceSheet.TabIndex = 0;
            this.rbBalanceSheet.TabStop = true;
            this.rbBalanceSheet.Text = "Balance Sheet";
            this.rbBalanceSheet.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 525);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbSelectPeriods);
            this.Controls.Add(this.bHelp);
            this.Controls.Add(this.bCalcAndExport);
            this.Controls.Add(this.tbOutputCell);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.bUpdateInput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbDataRange);
            this.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
            this.MaximumSize = new System.Drawing.Size(578, 563);
            this.MinimumSize = new System.Drawing.Size(578, 563);
            this.Name = "CAGRCalc";
            this.Text = "CAGR Calculator";
            this.Activated += new EventHandler(this.CAGRCalc_Activated);
            ((ISupportInitialize)this.dgAccounts).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbSelectPeriods.ResumeLayout(false);
            this.gbSelectPeriods.PerformLayout();
            ((ISupportInitialize)this.dgPeriods).EndInit();
            ((ISupportInitialize)this.dgTo).EndInit();
            ((ISupportInitialize)this.dgFrom).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
