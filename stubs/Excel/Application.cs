/*
 * Stand-in for Excel's Application, Workbooks, Workbook and Sheets, not the real interop types.
 * Excel itself cannot run here: workbooks are ClosedXML workbooks, read from and written to real
 * .xlsx files, with relative paths taken from the current directory. The last workbook opened
 * or added is the active one.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public object ActiveSheet => Workbooks.Active?.ActiveSheet;

        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        public void Quit() { }

        internal void OnSheetSelectionChange(Worksheet sheet, Range target) => SheetSelectionChange?.Invoke(sheet, target);
    }

    public class Workbooks
    {
        private readonly List<Workbook> books = new List<Workbook>();

        internal Workbook Active => books.LastOrDefault();

        public Workbook Add() => Keep(new Workbook(new XLWorkbook(), null));

        public Workbook Open(string Filename) => Keep(new Workbook(new XLWorkbook(Path.GetFullPath(Filename)), Path.GetFullPath(Filename)));

        private Workbook Keep(Workbook book)
        {
            books.Add(book);
            book.Closed += () => books.Remove(book);
            return book;
        }
    }

    public class Workbook
    {
        internal readonly XLWorkbook Book;
        internal event System.Action Closed;
        private string path;

        internal Workbook(XLWorkbook book, string path)
        {
            Book = book;
            this.path = path;
            Sheets = new Sheets(this);
            if (!book.Worksheets.Any())
                Sheets.Add();
        }

        public Sheets Sheets { get; }

        public object ActiveSheet => Sheets.Active;

        public void Save() => Book.SaveAs(path);

        public void SaveAs(object Filename)
        {
            path = Path.GetFullPath(Filename.ToString());
            Book.SaveAs(path);
        }

        public void Close() => Closed?.Invoke();
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook book;
        private readonly List<Worksheet> sheets;

        internal Sheets(Workbook book)
        {
            this.book = book;
            sheets = book.Book.Worksheets.Select(sheet => new Worksheet(sheet)).ToList();
            Active = sheets.FirstOrDefault();
        }

        internal Worksheet Active { get; private set; }

        public object this[object Index] => Index is string name ? sheets.First(sheet => sheet.Name == name) : sheets[(int)Index - 1];

        /// <summary>Adds a blank sheet before the active one and makes it active, as Excel does.</summary>
        public object Add()
        {
            int position = Active == null ? 0 : sheets.IndexOf(Active);
            int number = sheets.Count + 1;
            while (sheets.Any(sheet => sheet.Name == "Sheet" + number))
                number++;
            Active = new Worksheet(book.Book.Worksheets.Add("Sheet" + number, position + 1));
            sheets.Insert(position, Active);
            return Active;
        }

        public IEnumerator GetEnumerator() => sheets.GetEnumerator();
    }
}
