/*
 * Test helpers: every WinForms step runs on one thread, each test starts the add-in on a fresh
 * Excel stand-in in an empty current directory, and message boxes are read and answered.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Data_Arranger;
using Excel = Microsoft.Office.Interop.Excel;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Data_Arranger.Tests
{
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs a test on the UI thread with a new workbook in the add-in's Application.</summary>
        public static void Run(Action<Excel.Worksheet> test)
        {
            ExceptionDispatchInfo error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(directory);
                Environment.CurrentDirectory = directory;
                Excel.Application application = new Excel.Application();
                application.Workbooks.Add();
                Globals.ThisAddIn = new ThisAddIn(application);
                Globals.ThisAddIn.Startup();
                refEditSolution.getDataRange = refEditSolution.dataSelectionPassed = 0;
                refEditSolution.getOutputCell = refEditSolution.outputCellSelectionPassed = 0;
                try { test((Excel.Worksheet)application.ActiveSheet); }
                catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Dispose();
                    done.Set();
                }
            });
            done.Wait();
            error?.Throw();
        }

        public static T Show<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Type(Form form, string box, string text) => Find<TextBox>(form, box).Text = text;

        public static string Text(Form form, string box) => Find<TextBox>(form, box).Text;

        public static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();

        public static void Check(Form form, string radio) => Find<RadioButton>(form, radio).Checked = true;

        /// <summary>What the user does with a mouse click or a return to a window, where no window manager is.</summary>
        public static void Raise(Control control, string onEvent) =>
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
                .Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>Types values into a row of the sheet, from the given cell rightwards.</summary>
        public static void Fill(Excel.Worksheet sheet, int row, int column, params object[] values)
        {
            for (int i = 0; i < values.Length; i++)
                sheet.Cells[row, column + i] = values[i];
        }

        public static object Cell(Excel.Worksheet sheet, int row, int column) => sheet.Cells[row, column].Value;

        /// <summary>Runs an action, answering each message box it shows, and returns their texts.</summary>
        public static List<string> Messages(Action action, DialogResult answer = DialogResult.Yes)
        {
            List<string> texts = new List<string>();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 20;
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
