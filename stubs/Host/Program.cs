/*
 * Host example, standing in for Excel loading the add-in: it creates the Excel stand-in with a
 * blank workbook (or the .xlsx named on the command line), starts the add-in, and shows the sheet
 * with the add-in's tool buttons above it.
 */
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace Data_Arranger
{
    static class Program
    {
        [System.STAThread]
        static void Main(string[] args)
        {
            Excel.Application application = new Excel.Application();
            if (args.Length > 0)
                application.Workbooks.Open(args[0]);
            else
                application.Workbooks.Add();
            Globals.ThisAddIn = new ThisAddIn(application);
            Globals.ThisAddIn.Startup();
            Excel.SheetWindow window = new Excel.SheetWindow(application);
            window.Controls.Add(new ToolsRibbon());
            Application.Run(window);
        }
    }
}
