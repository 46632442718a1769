namespace Data_Arranger
{
    partial class SizePremiumCalc
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SizePremiumCalc));
            this.dgData = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.tbEquityValue = new System.Windows.Forms.TextBox();
            this.bSPLinks = new System.Windows.Forms.Button();
            this.bExportSP = new System.Windows.Forms.Button();
            this.bSaveData = new System.Windows.Forms.Button();
            this.BLoadFromFile = new System.Windows.Forms.Button();
            this.bHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).BeginInit();
            this.SuspendLayout();
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.AllowUserToResizeRows = false;
            this.dgData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgData.Location = new System.Drawing.Point(15, 14);
            this.dgData.Name = "dgData";
            this.dgData.RowHeadersVisible = false;
            this.dgData.Size = new System.Drawing.Size(303, 246);
            this.dgData.TabIndex = 0;
            this.dgData.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgData_CellValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 327);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Equity Value:";
            // 
            // tbEquityValue
            // 
            this.tbEquityValue.Location = new System.Drawing.Point(87, 324);
            this.tbEquityValue.Name = "tbEquityValue";
            this.tbEquityValue.Size = new System.Drawing.Size(101, 20);
            this.tbEquityValue.TabIndex = 2;
            // 
            // bSPLinks
            // 
            this.bSPLinks.Location = new System.Drawing.Point(15, 294);
            this.bSPLinks.Name = "bSPLinks";
            this.bSPLinks.Size = new System.Drawing.Size(173, 22);
            this.bSPLinks.TabIndex = 3;
            this.bSPLinks.Text = "Size Premium data links";
            this.bSPLinks.UseVisualStyleBackColor = true;
            this.bSPLinks.Click += new System.EventHandler(this.bSPLinks_Click);
            // 
            // bExportSP
            // 
            this.bExportSP.Location = new System.Drawing.Point(15, 350);
            this.bExportSP.Name = "bExportSP";
            this.bExportSP.Size = new System.Drawing.Size(173, 38);
            this.bExportSP.TabIndex = 4;
            this.bExportSP.Text = "Export Size Premium to Cost of Capital Calculator";
            this.bExportSP.UseVisualStyleBackColor = true;
            this.bExportSP.Click += new System.EventHandler(this.bExportSP_Click);
            // 
            // bSaveData
            // 
            this.bSaveData.Location = new System.Drawing.Point(194, 266);
            this.bSaveData.Name = "bSaveData";
            this.bSaveData.Size = new System.Drawing.Size(124, 22);
            this.bSaveData.TabIndex = 5;
            this.bSaveData.Text = "Save Data";
            this.bSaveData.UseVisualStyleBackColor = true;
            this.bSaveData.Click += new System.EventHandler(this.bSaveData_Click);
            // 
            // BLoadFromFile
            // 
            this.BLoadFromFile.Location = new System.Drawing.Point(15, 266);
            this.BLoadFromFile.Name = "BLoadFromFile";
            this.BLoadFromFile.Size = new System.Drawing.Size(173, 22);
            this.BLoadFromFile.TabIndex = 6;
            this.BLoadFromFile.Text = "Load data from Excel file";
            this.BLoadFromFile.UseVisualStyleBackColor = true;
            this.BLoadFromFile.Click += new System.EventHandler(this.BLoadFromFile_Click);
            // 
            // bHelp
            // 
            this.bHelp.Location = new System.Drawing.Point(194, 294);
            this.bHelp.Name = "bHelp";
            this.bHelp.Size = new System.Drawing.Size(124, 22);
            this.bHelp.TabIndex = 7;
            this.bHelp.Text = "Help";
            this.bHelp.UseVisualStyleBackColor = true;
            this.bHelp.Click += new System.EventHandler(this.bHelp_Click);
            // 
            // SizePremiumCalc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 398);
            this.Controls.Add(this.bHelp);
            this.Controls.Add(this.BLoadFromFile);
            this.Controls.Add(this.bSaveData);
            this.Controls.Add(this.bExportSP);
            this.Controls.Add(this.bSPLinks);
            this.Controls.Add(this.tbEquityValue);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dgData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(349, 436);
            this.MinimumSize = new System.Drawing.Size(349, 436);
            this.Name = "SizePremiumCalc";
            this.Text = "Size Premium Calculator";
            ((System.ComponentModel.ISupportInitialize)(this.dgData)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgData;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbEquityValue;
        private System.Windows.Forms.Button bSPLinks;
        private System.Windows.Forms.Button bExportSP;
        private System.Windows.Forms.Button bSaveData;
        private System.Windows.Forms.Button BLoadFromFile;
        private System.Windows.Forms.Button bHelp;
    }
}
