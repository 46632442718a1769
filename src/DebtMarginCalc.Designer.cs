namespace Data_Arranger
{
    partial class DebtMarginCalc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebtMarginCalc));
            this.label1 = new System.Windows.Forms.Label();
            this.tbCompanyDuration = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCompanyYield = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbRiskFreeRates = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbUBYield = new System.Windows.Forms.TextBox();
            this.tbUBDuration = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tbLBYield = new System.Windows.Forms.TextBox();
            this.tbLBDuration = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.bCalcDebtMargin = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.tbUnadjustedDebtMargin = new System.Windows.Forms.TextBox();
            this.gbLongDurationAdjustment = new System.Windows.Forms.GroupBox();
            this.bSaveMargins = new System.Windows.Forms.Button();
            this.tbLongDurationPremium = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.bCalcLongDurationPremium = new System.Windows.Forms.Button();
            this.tbAdjustToDuration = new System.Windows.Forms.TextBox();
            this.lAdjustToDuration = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tb20YMargin = new System.Windows.Forms.TextBox();
            this.tb10YMargin = new System.Windows.Forms.TextBox();
            this.tb5YMargin = new System.Windows.Forms.TextBox();
            this.tb2YMargin = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbLongDurationPremium2 = new System.Windows.Forms.TextBox();
            this.tbDebtMargin = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.bExport = new System.Windows.Forms.Button();
            this.bGeneralHelp = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.bLinks = new System.Windows.Forms.Button();
            this.bCreditRatingHelp = new System.Windows.Forms.Button();
            this.bRatingsScale = new System.Windows.Forms.Button();
            this.bSaveData = new System.Windows.Forms.Button();
            this.dgDPCR = new System.Windows.Forms.DataGridView();
            this.dgCRM = new System.Windows.Forms.DataGridView();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.gbRiskFreeRates.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.gbLongDurationAdjustment.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDPCR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCRM)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Duration:";
            // 
            // tbCompanyDuration
            // 
            this.tbCompanyDuration.Location = new System.Drawing.Point(62, 22);
            this.tbCompanyDuration.Name = "tbCompanyDuration";
            this.tbCompanyDuration.Size = new System.Drawing.Size(51, 20);
            this.tbCompanyDuration.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Yield:";
            // 
            // tbCompanyYield
            // 
            this.tbCompanyYield.Location = new System.Drawing.Point(62, 48);
            this.tbCompanyYield.Name = "tbCompanyYield";
            this.tbCompanyYield.Size = new System.Drawing.Size(51, 20);
            this.tbCompanyYield.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbCompanyYield);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbCompanyDuration);
            this.groupBox1.Location = new System.Drawing.Point(9, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(126, 108);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Company Debt";
            // 
            // gbRiskFreeRates
            // 
            this.gbRiskFreeRates.Controls.Add(this.groupBox5);
            this.gbRiskFreeRates.Controls.Add(this.groupBox4);
            this.gbRiskFreeRates.Location = new System.Drawing.Point(141, 20);
            this.gbRiskFreeRates.Name = "gbRiskFreeRates";
            this.gbRiskFreeRates.Size = new System.Drawing.Size(261, 107);
            this.gbRiskFreeRates.TabIndex = 5;
            this.gbRiskFreeRates.TabStop = false;
            this.gbRiskFreeRates.Text = "Risk Free Rates";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbUBYield);
            this.groupBox5.Controls.Add(this.tbUBDuration);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Location = new System.Drawing.Point(133, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(121, 82);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Upper Bound";
            // 
            // tbUBYield
            // 
            this.tbUBYield.Location = new System.Drawing.Point(62, 45);
            this.tbUBYield.Name = "tbUBYield";
            this.tbUBYield.Size = new System.Drawing.Size(47, 20);
            this.tbUBYield.TabIndex = 6;
            // 
            // tbUBDuration
            // 
            this.tbUBDuration.Location = new System.Drawing.Point(62, 19);
            this.tbUBDuration.Name = "tbUBDuration";
            this.tbUBDuration.Size = new System.Drawing.Size(47, 20);
            this.tbUBDuration.TabIndex = 6;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 22);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(50, 13);
            this.label16.TabIndex = 7;
            this.label16.Text = "Duration:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(6, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(33, 13);
            this.label17.TabIndex = 8;
            this.label17.Text = "Yield:";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbLBYield);
            this.groupBox4.Controls.Add(this.tbLBDuration);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Location = new System.Drawing.Point(6, 19);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(121, 82);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Lower Bound";
            // 
            // tbLBYield
            // 
            this.tbLBYield.Location = new System.Drawing.Point(62, 45);
            this.tbLBYield.Name = "tbLBYield";
            this.tbLBYield.Size = new System.Drawing.Size(47, 20);
            this.tbLBYield.TabIndex = 6;
            // 
            // tbLBDuration
            // 
            this.tbLBDuration.Location = new System.Drawing.Point(62, 19);
            this.tbLBDuration.Name = "tbLBDuration";
            this.tbLBDuration.Size = new System.Drawing.Size(47, 20);
            this.tbLBDuration.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Duration:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "Yield:";
            // 
            // bCalcDebtMargin
            // 
            this.bCalcDebtMargin.Location = new System.Drawing.Point(230, 292);
            this.bCalcDebtMargin.Name = "bCalcDebtMargin";
            this.bCalcDebtMargin.Size = new System.Drawing.Size(172, 22);
            this.bCalcDebtMargin.TabIndex = 6;
            this.bCalcDebtMargin.Text = "Calculate Debt Margin";
            this.bCalcDebtMargin.UseVisualStyleBackColor = true;
            this.bCalcDebtMargin.Click += new System.EventHandler(this.bCalcDebtMargin_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 297);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(138, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Input Duration Debt Margin:";
            // 
            // tbUnadjustedDebtMargin
            // 
            this.tbUnadjustedDebtMargin.Location = new System.Drawing.Point(153, 294);
            this.tbUnadjustedDebtMargin.Name = "tbUnadjustedDebtMargin";
            this.tbUnadjustedDebtMargin.Size = new System.Drawing.Size(51, 20);
            this.tbUnadjustedDebtMargin.TabIndex = 8;
            // 
            // gbLongDurationAdjustment
            // 
            this.gbLongDurationAdjustment.Controls.Add(this.bSaveMargins);
            this.gbLongDurationAdjustment.Controls.Add(this.tbLongDurationPremium);
            this.gbLongDurationAdjustment.Controls.Add(this.label13);
            this.gbLongDurationAdjustment.Controls.Add(this.bCalcLongDurationPremium);
            this.gbLongDurationAdjustment.Controls.Add(this.tbAdjustToDuration);
            this.gbLongDurationAdjustment.Controls.Add(this.lAdjustToDuration);
            this.gbLongDurationAdjustment.Controls.Add(this.label11);
            this.gbLongDurationAdjustment.Controls.Add(this.label10);
            this.gbLongDurationAdjustment.Controls.Add(this.tb20YMargin);
            this.gbLongDurationAdjustment.Controls.Add(this.tb10YMargin);
            this.gbLongDurationAdjustment.Controls.Add(this.tb5YMargin);
            this.gbLongDurationAdjustment.Controls.Add(this.tb2YMargin);
            this.gbLongDurationAdjustment.Controls.Add(this.label9);
            this.gbLongDurationAdjustment.Controls.Add(this.label8);
            this.gbLongDurationAdjustment.Location = new System.Drawing.Point(9, 137);
            this.gbLongDurationAdjustment.Name = "gbLongDurationAdjustment";
            this.gbLongDurationAdjustment.Size = new System.Drawing.Size(393, 149);
            this.gbLongDurationAdjustment.TabIndex = 9;
            this.gbLongDurationAdjustment.TabStop = false;
            this.gbLongDurationAdjustment.Text = "Long Duration Adjustment";
            // 
            // bSaveMargins
            // 
            this.bSaveMargins.Location = new System.Drawing.Point(287, 74);
            this.bSaveMargins.Name = "bSaveMargins";
            this.bSaveMargins.Size = new System.Drawing.Size(99, 22);
            this.bSaveMargins.TabIndex = 15;
            this.bSaveMargins.Text = "Save Margins";
            this.bSaveMargins.UseVisualStyleBackColor = true;
            this.bSaveMargins.Click += new System.EventHandler(this.bSaveMargins_Click);
            // 
            // tbLongDurationPremium
            // 
            this.tbLongDurationPremium.Location = new System.Drawing.Point(132, 119);
            this.tbLongDurationPremium.Name = "tbLongDurationPremium";
            this.tbLongDurationPremium.ReadOnly = true;
            this.tbLongDurationPremium.Size = new System.Drawing.Size(47, 20);
            this.tbLongDurationPremium.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 122);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(120, 13);
            this.label13.TabIndex = 14;
            this.label13.Text = "Long Duration Premium:";
            // 
            // bCalcLongDurationPremium
            // 
            this.bCalcLongDurationPremium.Location = new System.Drawing.Point(193, 117);
            this.bCalcLongDurationPremium.Name = "bCalcLongDurationPremium";
            this.bCalcLongDurationPremium.Size = new System.Drawing.Size(193, 22);
            this.bCalcLongDurationPremium.TabIndex = 13;
            this.bCalcLongDurationPremium.Text = "Calculate Long Duration Premium";
            this.bCalcLongDurationPremium.UseVisualStyleBackColor = true;
            this.bCalcLongDurationPremium.Click += new System.EventHandler(this.bCalcLongDurationPremium_Click);
            // 
            // tbAdjustToDuration
            // 
            this.tbAdjustToDuration.Location = new System.Drawing.Point(110, 86);
            this.tbAdjustToDuration.Name = "tbAdjustToDuration";
            this.tbAdjustToDuration.Size = new System.Drawing.Size(47, 20);
            this.tbAdjustToDuration.TabIndex = 11;
            // 
            // lAdjustToDuration
            // 
            this.lAdjustToDuration.AutoSize = true;
            this.lAdjustToDuration.Location = new System.Drawing.Point(6, 89);
            this.lAdjustToDuration.Name = "lAdjustToDuration";
            this.lAdjustToDuration.Size = new System.Drawing.Size(98, 13);
            this.lAdjustToDuration.TabIndex = 12;
            this.lAdjustToDuration.Text = "Adjust To Duration:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(212, 51);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(122, 13);
            this.label11.TabIndex = 10;
            this.label11.Text = "20 Year Average Margin";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 51);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(122, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "10 Year Average Margin";
            // 
            // tb20YMargin
            // 
            this.tb20YMargin.Location = new System.Drawing.Point(340, 48);
            this.tb20YMargin.Name = "tb20YMargin";
            this.tb20YMargin.Size = new System.Drawing.Size(47, 20);
            this.tb20YMargin.TabIndex = 11;
            // 
            // tb10YMargin
            // 
            this.tb10YMargin.Location = new System.Drawing.Point(137, 48);
            this.tb10YMargin.Name = "tb10YMargin";
            this.tb10YMargin.Size = new System.Drawing.Size(47, 20);
            this.tb10YMargin.TabIndex = 11;
            // 
            // tb5YMargin
            // 
            this.tb5YMargin.Location = new System.Drawing.Point(340, 22);
            this.tb5YMargin.Name = "tb5YMargin";
            this.tb5YMargin.Size = new System.Drawing.Size(47, 20);
            this.tb5YMargin.TabIndex = 11;
            // 
            // tb2YMargin
            // 
            this.tb2YMargin.Location = new System.Drawing.Point(137, 22);
            this.tb2YMargin.Name = "tb2YMargin";
            this.tb2YMargin.Size = new System.Drawing.Size(47, 20);
            this.tb2YMargin.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(212, 25);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(116, 13);
            this.label9.TabIndex = 1;
            this.label9.Text = "5 Year Average Margin";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "2 Year Average Margin:";
            // 
            // tbLongDurationPremium2
            // 
            this.tbLongDurationPremium2.Location = new System.Drawing.Point(153, 320);
            this.tbLongDurationPremium2.Name = "tbLongDurationPremium2";
            this.tbLongDurationPremium2.Size = new System.Drawing.Size(51, 20);
            this.tbLongDurationPremium2.TabIndex = 10;
            // 
            // tbDebtMargin
            // 
            this.tbDebtMargin.Location = new System.Drawing.Point(153, 346);
            this.tbDebtMargin.Name = "tbDebtMargin";
            this.tbDebtMargin.Size = new System.Drawing.Size(51, 20);
            this.tbDebtMargin.TabIndex = 11;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(9, 323);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(120, 13);
            this.label14.TabIndex = 12;
            this.label14.Text = "Long Duration Premium:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(9, 349);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(115, 13);
            this.label15.TabIndex = 13;
            this.label15.Text = "Company Debt Margin:";
            // 
            // bExport
            // 
            this.bExport.Location = new System.Drawing.Point(230, 318);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(172, 22);
            this.bExport.TabIndex = 14;
            this.bExport.Text = "Export to Cost of Capital Calc";
            this.bExport.UseVisualStyleBackColor = true;
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // bGeneralHelp
            // 
            this.bGeneralHelp.Location = new System.Drawing.Point(230, 344);
            this.bGeneralHelp.Name = "bGeneralHelp";
            this.bGeneralHelp.Size = new System.Drawing.Size(172, 22);
            this.bGeneralHelp.TabIndex = 15;
            this.bGeneralHelp.Text = "Help";
            this.bGeneralHelp.UseVisualStyleBackColor = true;
            this.bGeneralHelp.Click += new System.EventHandler(this.bGeneralHelp_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bGeneralHelp);
            this.groupBox2.Controls.Add(this.bExport);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.tbDebtMargin);
            this.groupBox2.Controls.Add(this.tbLongDurationPremium2);
            this.groupBox2.Controls.Add(this.gbLongDurationAdjustment);
            this.groupBox2.Controls.Add(this.tbUnadjustedDebtMargin);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.bCalcDebtMargin);
            this.groupBox2.Controls.Add(this.gbRiskFreeRates);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(414, 379);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Calculate Debt Margin using company debt data";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.bLinks);
            this.groupBox3.Controls.Add(this.bCreditRatingHelp);
            this.groupBox3.Controls.Add(this.bRatingsScale);
            this.groupBox3.Controls.Add(this.bSaveData);
            this.groupBox3.Controls.Add(this.dgDPCR);
            this.groupBox3.Controls.Add(this.dgCRM);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(12, 397);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(414, 270);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Calculate Debt Margin using company credit rating";
            // 
            // bLinks
            // 
            this.bLinks.Location = new System.Drawing.Point(240, 237);
            this.bLinks.Name = "bLinks";
            this.bLinks.Size = new System.Drawing.Size(101, 22);
            this.bLinks.TabIndex = 7;
            this.bLinks.Text = "Links to Data";
            this.bLinks.UseVisualStyleBackColor = true;
            this.bLinks.Click += new System.EventHandler(this.bLinks_Click);
            // 
            // bCreditRatingHelp
            // 
            this.bCreditRatingHelp.Location = new System.Drawing.Point(347, 237);
            this.bCreditRatingHelp.Name = "bCreditRatingHelp";
            this.bCreditRatingHelp.Size = new System.Drawing.Size(55, 22);
            this.bCreditRatingHelp.TabIndex = 6;
            this.bCreditRatingHelp.Text = "Help";
            this.bCreditRatingHelp.UseVisualStyleBackColor = true;
            this.bCreditRatingHelp.Click += new System.EventHandler(this.bCreditRatingHelp_Click);
            // 
            // bRatingsScale
            // 
            this.bRatingsScale.Location = new System.Drawing.Point(94, 237);
            this.bRatingsScale.Name = "bRatingsScale";
            this.bRatingsScale.Size = new System.Drawing.Size(140, 22);
            this.bRatingsScale.TabIndex = 5;
            this.bRatingsScale.Text = "Ratings Scale by Agency";
            this.bRatingsScale.UseVisualStyleBackColor = true;
            this.bRatingsScale.Click += new System.EventHandler(this.bRatingsScale_Click);
            // 
            // bSaveData
            // 
            this.bSaveData.Location = new System.Drawing.Point(14, 237);
            this.bSaveData.Name = "bSaveData";
            this.bSaveData.Size = new System.Drawing.Size(74, 22);
            this.bSaveData.TabIndex = 4;
            this.bSaveData.Text = "Save Data";
            this.bSaveData.UseVisualStyleBackColor = true;
            this.bSaveData.Click += new System.EventHandler(this.bSaveData_Click);
            // 
            // dgDPCR
            // 
            this.dgDPCR.AllowUserToAddRows = false;
            this.dgDPCR.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgDPCR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDPCR.Location = new System.Drawing.Point(252, 52);
            this.dgDPCR.Name = "dgDPCR";
            this.dgDPCR.RowHeadersVisible = false;
            this.dgDPCR.Size = new System.Drawing.Size(150, 179);
            this.dgDPCR.TabIndex = 3;
            this.dgDPCR.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDPCR_CellValueChanged);
            // 
            // dgCRM
            // 
            this.dgCRM.AllowUserToAddRows = false;
            this.dgCRM.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgCRM.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCRM.Location = new System.Drawing.Point(14, 52);
            this.dgCRM.Name = "dgCRM";
            this.dgCRM.RowHeadersVisible = false;
            this.dgCRM.Size = new System.Drawing.Size(232, 179);
            this.dgCRM.TabIndex = 2;
            this.dgCRM.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgCRM_CellValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(249, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(154, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Debt Premium by Credit Rating:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Credit Rating Matrix:";
            // 
            // DebtMarginCalc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(439, 677);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(455, 715);
            this.MinimumSize = new System.Drawing.Size(455, 715);
            this.Name = "DebtMarginCalc";
            this.Text = "Debt Margin Calculator";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbRiskFreeRates.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.gbLongDurationAdjustment.ResumeLayout(false);
            this.gbLongDurationAdjustment.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDPCR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCRM)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbCompanyDuration;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbCompanyYield;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbRiskFreeRates;
        private System.Windows.Forms.TextBox tbLBYield;
        private System.Windows.Forms.TextBox tbLBDuration;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button bCalcDebtMargin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbUnadjustedDebtMargin;
        private System.Windows.Forms.GroupBox gbLongDurationAdjustment;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tb20YMargin;
        private System.Windows.Forms.TextBox tb10YMargin;
        private System.Windows.Forms.TextBox tb5YMargin;
        private System.Windows.Forms.TextBox tb2YMargin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbAdjustToDuration;
        private System.Windows.Forms.Label lAdjustToDuration;
        private System.Windows.Forms.TextBox tbLongDurationPremium;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button bCalcLongDurationPremium;
        private System.Windows.Forms.TextBox tbLongDurationPremium2;
        private System.Windows.Forms.TextBox tbDebtMargin;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox tbUBYield;
        private System.Windows.Forms.TextBox tbUBDuration;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button bExport;
        private System.Windows.Forms.Button bGeneralHelp;
        private System.Windows.Forms.Button bSaveMargins;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.DataGridView dgCRM;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bCreditRatingHelp;
        private System.Windows.Forms.Button bRatingsScale;
        private System.Windows.Forms.Button bSaveData;
        private System.Windows.Forms.DataGridView dgDPCR;
        private System.Windows.Forms.Button bLinks;
    }
}
