/*
 * The add-in's start. The host hands it Excel's Application and calls Startup, which listens to
 * the sheet selection: while a form has asked for a range or an output cell through
 * refEditSolution, each selection is stored there as an address and marked as passed, and the
 * form reads it back when it is activated again.
 */
using Excel = Microsoft.Office.Interop.Excel;

namespace Data_Arranger
{
    public partial class ThisAddIn
    {
        public Excel.Application Application { get; private set; }

        public ThisAddIn(Excel.Application application)
        {
            this.Application = application;
        }

        public void Startup()
        {
            this.Application.SheetSelectionChange += Application_SheetSelectionChange;
        }

        private void Application_SheetSelectionChange(object Sh, Excel.Range Target)
        {
            if (refEditSolution.getDataRange == 1)
            {
                refEditSolution.globalDataRange = Target.Address;
                refEditSolution.dataSelectionPassed = 1;
            }
            if (refEditSolution.getOutputCell == 1)
            {
                refEditSolution.globalOutputCell = Target.Address;
                refEditSolution.outputCellSelectionPassed = 1;
            }
        }
    }

    internal static class Globals
    {
        public static ThisAddIn ThisAddIn { get; set; }
    }
}
