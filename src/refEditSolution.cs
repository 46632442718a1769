/*
 * The range hand-over between the tools' forms and the sheet selection, read and written by the
 * forms' click and Activated handlers and by ThisAddIn's selection handler.
 */
namespace Data_Arranger
{
    /// <summary>
    /// Hand-over between the forms and the sheet selection: a form sets a get flag to 1 to ask,
    /// the selection handler stores the address and sets the passed flag to 1, and the form sets
    /// both back to 0 once it has taken the address.
    /// </summary>
    public static class refEditSolution
    {
        public static int getDataRange = 0;
        public static int dataSelectionPassed = 0;
        public static string globalDataRange = "";
        public static int getOutputCell = 0;
        public static int outputCellSelectionPassed = 0;
        public static string globalOutputCell = "";
    }
}
