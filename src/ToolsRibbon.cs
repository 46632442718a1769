/*
 * The add-in's tool buttons, shown by the host at the top of its window: each button opens a new
 * instance of its tool, kept above that window.
 */
using System.Windows.Forms;

namespace Data_Arranger
{
    public class ToolsRibbon : ToolStrip
    {
        public ToolsRibbon()
        {
            this.Dock = DockStyle.Top;
            this.Items.Add("CAGR Calculator", null, (sender, e) => new CAGRCalc().Show(this.FindForm()));
            this.Items.Add("Cost of Capital", null, (sender, e) => new CostOfCapitalCalc().Show(this.FindForm()));
            this.Items.Add("Histogram Builder", null, (sender, e) => new HistogramBuilder().Show(this.FindForm()));
        }
    }
}
