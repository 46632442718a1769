using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class CAGRCalcTests
    {
        private static void SalesAndCosts(Excel.Worksheet sheet)
        {
            Fill(sheet, 1, 1, "", "2019", "2020", "2021");
            Fill(sheet, 2, 1, "Sales", "100", "110", "121");
            Fill(sheet, 3, 1, "Costs", "50", "60", "72");
        }

        [Fact]
        public void PicksTheRangeOnTheSheetAndExportsChangeToPreviousPeriod()
        {
            Run(sheet =>
            {
                SalesAndCosts(sheet);
                Excel.SheetWindow window = Show(new Excel.SheetWindow(Globals.ThisAddIn.Application));
                CAGRCalc form = Show(new CAGRCalc());
                Raise(Find<TextBox>(form, "tbDataRange"), "OnClick");
                DataGridView grid = window.Controls.OfType<DataGridView>().Single();
                grid.ClearSelection();
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 4; c++)
                        grid.Rows[r].Cells[c].Selected = true;
                Raise(grid, "OnSelectionChanged");
                Raise(form, "OnActivated");
                Assert.Equal("$A$1:$D$3", Text(form, "tbDataRange"));

                Click(form, "bUpdateInput");
                Assert.Equal("A5", Text(form, "tbOutputCell"));
                Click(form, "bCalcAndExport");

                Assert.Equal("Compared to Previous Period", Cell(sheet, 5, 1));
                Assert.Equal(2020.0, Cell(sheet, 5, 3));
                Assert.Equal("Costs", Cell(sheet, 7, 1));
                Assert.Null(Cell(sheet, 6, 2));
                Assert.Equal(0.1, (double)Cell(sheet, 6, 3), 9);
                Assert.Equal(0.2, (double)Cell(sheet, 7, 4), 9);
                Assert.Equal("0.00%", sheet.Cells[7, 4].NumberFormat);
            });
        }
    }
}
