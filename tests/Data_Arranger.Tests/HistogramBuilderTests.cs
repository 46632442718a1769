/*
 * Drives the histogram form over a worksheet: a range is read into sample statistics, bins are
 * built from border values, and the export writes labels, shares, statistics and a chart
 * description from the output cell. The second test covers empty and non-numeric ranges, too many
 * bins, a declined overwrite and bins that no sample reaches.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using static Data_Arranger.Tests.Ui;

namespace Data_Arranger.Tests
{
    public class HistogramBuilderTests
    {
        /// <summary>
        /// Writes 1 to 20 into A1:A20 and loads that range, so the returned form holds twenty
        /// samples with median (10+11)/2 = 10.5.
        /// </summary>
        private static HistogramBuilder WithOneToTwenty(Excel.Worksheet sheet)
        {
            for (int i = 1; i <= 20; i++)
                Fill(sheet, i, 1, i.ToString());
            HistogramBuilder form = Show(new HistogramBuilder());
            Type(form, "tbDataRange", "A1:A20");
            Click(form, "bUpdateInput");
            return form;
        }

        [Fact]
        public void BinsTheRangeAndExportsSharesStatisticsAndChart()
        {
            Run(sheet =>
            {
                // The chart description is read back from a label in this window after export.
                Excel.SheetWindow window = Show(new Excel.SheetWindow(Globals.ThisAddIn.Application));
                HistogramBuilder form = WithOneToTwenty(sheet);
                Assert.Equal("20", Text(form, "tbSamples"));
                Assert.Equal("10.5", Text(form, "tbMedian"));
                // With twenty samples the 5% borders are 2 and 19, the second-lowest and
                // second-highest values.
                Click(form, "bUse5Borders");
                Assert.Equal("2", Text(form, "tbFirstBin"));
                Assert.Equal("19", Text(form, "tbLastBin"));
                Type(form, "tbBins", "5");
                Click(form, "bCreateData");
                Find<CheckBox>(form, "cbStatistics").Checked = true;
                Find<CheckBox>(form, "cbBarChart").Checked = true;
                Type(form, "tbOutputCell", "C1");
                Click(form, "bCalcAndExport");

                // Five bins mean four borders: 2 and 19, plus two more at steps of (19-2)/3 ≈
                // 5.667, giving 7.667 and 13.333. The labels run from D1 to H1.
                Assert.Equal("X<2", Cell(sheet, 1, 4));
                Assert.Equal("2<X<7.667", Cell(sheet, 1, 5));
                Assert.Equal("19<X", Cell(sheet, 1, 8));
                // The bins count 2, 5, 6, 5 and 2 of 20 samples: 1–2, 3–7, 8–13, 14–18 and 19–20.
                Assert.Equal(new object[] { 0.1, 0.25, 0.3, 0.25, 0.1 }, new[] { Cell(sheet, 2, 4), Cell(sheet, 2, 5), Cell(sheet, 2, 6), Cell(sheet, 2, 7), Cell(sheet, 2, 8) });
                Assert.Equal("Average:", Cell(sheet, 3, 3));
                Assert.Equal(10.5, Cell(sheet, 3, 6));
                Assert.Equal("Chart: xlColumnClustered of $C$1:$H$2", window.Controls.OfType<Label>().Single().Text);
            });
        }

        [Fact]
        public void EmptyRangeIsReportedAndBinsBeyondTheDataStayEmpty()
        {
            Run(sheet =>
            {
                HistogramBuilder form = Show(new HistogramBuilder());
                Type(form, "tbDataRange", "B1:B5");
                Assert.Equal(new[] { "Error: Selected range is empty. Please select a valid range." }, Messages(() => Click(form, "bUpdateInput")));
                Assert.Equal(new[] { "Error: 5% border data is empty." }, Messages(() => Click(form, "bUse5Borders")));
                Fill(sheet, 1, 10, "7", "7", "n/a");
                Fill(sheet, 2, 10, "7");
                Type(form, "tbDataRange", "L1");
                Assert.Equal(new[] { "Error: Selected range holds no numbers. Please select a valid range." }, Messages(() => Click(form, "bUpdateInput")));
                Type(form, "tbDataRange", "J1");
                Click(form, "bUpdateInput");
                Assert.Equal("1", Text(form, "tbSamples"));
                Type(form, "tbDataRange", "J1:K2");
                Click(form, "bUpdateInput");
                // J1, K1 and J2 are all 7 and K2 is empty, so the three samples have no spread and
                // the box reads 100%.
                Assert.Equal("100%", Text(form, "tbLeft1SD"));

                form = WithOneToTwenty(sheet);
                Type(form, "tbFirstBin", "5");
                Type(form, "tbLastBin", "30");
                Type(form, "tbBins", "11");
                // Eleven bins is more than half of the twenty samples.
                Assert.Equal(new[] { "Error: Bins number is more than half the sample size, please decrease bins number" }, Messages(() => Click(form, "bCreateData")));
                Type(form, "tbBins", "3");
                Click(form, "bCreateData");
                Type(form, "tbOutputCell", "C1");
                Fill(sheet, 1, 6, "kept");
                // With three bins the output spans C1:F2, so the text in F1 triggers the prompt,
                // and answering No leaves it in place.
                Assert.Equal(new[] { "Output range is not empty, overwrite?" }, Messages(() => Click(form, "bCalcAndExport"), DialogResult.No));
                Assert.Equal("kept", Cell(sheet, 1, 6));
                Messages(() => Click(form, "bCalcAndExport"));
                // Three bins give only the borders 5 and 30: the values 1–5 are 5 of 20, the
                // values 6–20 are 15 of 20, and nothing lies above 30.
                Assert.Equal(new object[] { 0.25, 0.75, 0.0 }, new[] { Cell(sheet, 2, 4), Cell(sheet, 2, 5), Cell(sheet, 2, 6) });

                Type(form, "tbFirstBin", "25");
                Click(form, "bCreateData");
                // All twenty samples lie below 25, so one bin takes the whole share.
                Assert.Equal("100%", Find<DataGridView>(form, "dgData").Rows[2].Cells[1].Value);
            });
        }
    }
}
