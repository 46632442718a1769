/*
 * Stand-in for Excel's window, not part of the real interop API: a plain grid of the active sheet.
 * It shows the cells' values as formatted, stores what the user types as Excel would, redraws
 * when a tool writes to the sheet, and raises Application.SheetSelectionChange with the selected
 * rectangle. Charts a tool adds are listed below the grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class SheetWindow : Form
    {
        private readonly Application application;
        private readonly Worksheet sheet;
        private readonly DataGridView grid = new DataGridView();
        private readonly Label charts = new Label();

        public SheetWindow(Application application)
        {
            this.application = application;
            sheet = (Worksheet)application.ActiveSheet;
            Text = sheet.Name;
            Width = 900;
            Height = 600;

            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersWidth = 60;
            IXLCell last = sheet.Sheet.LastCellUsed();
            grid.ColumnCount = Math.Max(26, (last?.Address.ColumnNumber ?? 0) + 5);
            for (int c = 0; c < grid.ColumnCount; c++)
            {
                grid.Columns[c].HeaderText = CellRange.ColumnLetters(c + 1);
                grid.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            grid.RowCount = Math.Max(100, (last?.Address.RowNumber ?? 0) + 20);
            for (int r = 0; r < grid.RowCount; r++)
                grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
            grid.CellValueNeeded += (s, e) => e.Value = sheet.Cell(e.RowIndex + 1, e.ColumnIndex + 1).GetFormattedString();
            grid.CellValuePushed += (s, e) => sheet.SetValue(e.RowIndex + 1, e.ColumnIndex + 1, e.Value?.ToString());
            grid.SelectionChanged += (s, e) => OnSelectionChanged();
            charts.Dock = DockStyle.Bottom;
            Controls.Add(grid);
            Controls.Add(charts);

            sheet.Changed += Redraw;
        }

        private void Redraw()
        {
            grid.Invalidate();
            charts.Text = string.Join("   ", sheet.Charts.Select(chart => "Chart: " + chart.Chart.ChartType + " of " + chart.Chart.Source?.Address));
        }

        private void OnSelectionChanged()
        {
            DataGridViewCell[] cells = grid.SelectedCells.Cast<DataGridViewCell>().ToArray();
            if (cells.Length == 0)
                return;
            application.OnSheetSelectionChange(sheet, new CellRange(sheet,
                cells.Min(cell => cell.RowIndex) + 1, cells.Min(cell => cell.ColumnIndex) + 1,
                cells.Max(cell => cell.RowIndex) + 1, cells.Max(cell => cell.ColumnIndex) + 1));
        }
    }
}
