/*
 * Builds a fixed two-column lookup that pairs each grade on one agency's rating scale with its
 * equivalent on the other, then shows it in the read-only grid created by InitializeComponent. The
 * table is filled once in the constructor and then bound to the grid, and the column settings are
 * applied after that.
 */
using System.Data;
using System.Windows.Forms;

namespace Data_Arranger
{
    public partial class CreditRatingsScale : Form
    {
        /// <summary>
        /// Backing table for the grid; its column names become the grid's column headers.
        /// </summary>
        DataTable data;

        public CreditRatingsScale()
        {
            InitializeComponent();

            data = new DataTable();

            data.Columns.Add("S&P and Fitch", typeof(string));
            data.Columns.Add("Moody's", typeof(string));

            // Rows go from highest to lowest grade, and sorting is switched off below, so this
            // order is what the user sees; CC and C both map to Ca, so the second column is not
            // unique.
            data.Rows.Add(new object[]{ "AAA", "Aaa"});
            data.Rows.Add(new object[]{ "AA+", "Aa1" });
            data.Rows.Add(new object[]{ "AA", "Aa2" });
            data.Rows.Add(new object[]{ "AA-", "Aa3" });
            data.Rows.Add(new object[]{ "A+", "A1" });
            data.Rows.Add(new object[]{ "A", "A2" });
            data.Rows.Add(new object[]{ "A-", "A3" });
            data.Rows.Add(new object[]{ "BBB+", "Baa1" });
            data.Rows.Add(new object[]{ "BBB", "Baa2" });
            data.Rows.Add(new object[]{ "BBB-", "Baa3" });
            data.Rows.Add(new object[]{ "BB+", "Ba1" });
            data.Rows.Add(new object[]{ "BB", "Ba2" });
            data.Rows.Add(new object[]{ "BB-", "Ba3" });
            data.Rows.Add(new object[]{ "B+", "B1" });
            data.Rows.Add(new object[]{ "B", "B2" });
            data.Rows.Add(new object[]{ "B-", "B3" });
            data.Rows.Add(new object[]{ "CCC+", "Caa1" });
            data.Rows.Add(new object[]{ "CCC", "Caa2" });
            data.Rows.Add(new object[]{ "CCC-", "Caa3" });
            data.Rows.Add(new object[]{ "CC", "Ca" });
            data.Rows.Add(new object[]{ "C", "Ca" });
            data.Rows.Add(new object[]{ "D", "C" });

            // The grid's columns are generated from the table at binding time, so the index-based
            // column settings below only work after this assignment.
            dgData.DataSource = null;
            dgData.DataSource = data;
            dgData.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            dgData.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            // The designer sets Fill auto-sizing for the whole grid, which would override a fixed
            // width, so the first column opts out before getting 90 pixels while the second still
            // fills the rest.
            dgData.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dgData.Columns[0].Width = 90;
        }
    }
}
