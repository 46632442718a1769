/*
 * The tools' help and links windows: each opens with its title, the tools' icon and a close
 * button. CAGRCalcHelp is shown inside the CAGR form, so it is a child window, not a top-level
 * one, and comes to the front of that form's controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Data_Arranger
{
    public class HelpWindow : Form
    {
        public HelpWindow(string title)
        {
            Button bClose = new Button();
            bClose.Text = "Close";
            bClose.Location = new Point(110, 20);
            bClose.Click += (sender, e) => this.Close();
            this.Controls.Add(bClose);
            this.ClientSize = new Size(300, 65);
            this.Icon = Properties.Resources.Lantadex_Tools_Icon;
            this.Text = title;
        }
    }

    public class CAGRCalcHelp : HelpWindow
    {
        public CAGRCalcHelp() : base("CAGR Calculator Help")
        {
            this.TopLevel = false;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            this.BringToFront();
        }
    }

    public class CostOfCapitalHelp : HelpWindow
    {
        public CostOfCapitalHelp() : base("Cost of Capital Help") { }
    }

    public class CostOfCapitalLinks : HelpWindow
    {
        public CostOfCapitalLinks() : base("Links to Cost of Capital Constituents Data") { }
    }

    public class DebtMarginHelp1 : HelpWindow
    {
        public DebtMarginHelp1() : base("Debt Margin Help") { }
    }

    public class DebtMarginHelp2 : HelpWindow
    {
        public DebtMarginHelp2() : base("Credit Rating Data Help") { }
    }

    public class DebtMarginLinks : HelpWindow
    {
        public DebtMarginLinks() : base("Debt Margin Links") { }
    }

    public class HistogramBuilderHelp : HelpWindow
    {
        public HistogramBuilderHelp() : base("Histogram Builder Help") { }
    }

    public class SizePremiumHelp : HelpWindow
    {
        public SizePremiumHelp() : base("Size Premium Help") { }
    }
}
