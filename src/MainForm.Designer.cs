namespace ModulPlus
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.DataGridView = new System.Windows.Forms.DataGridView();
            this.BtnGetAll = new System.Windows.Forms.Button();
            this.BtnGetSelected = new System.Windows.Forms.Button();
            this.CbxBolt = new System.Windows.Forms.CheckBox();
            this.CbxNut = new System.Windows.Forms.CheckBox();
            this.CbxWasher = new System.Windows.Forms.CheckBox();
            this.CbxNoMatch = new System.Windows.Forms.CheckBox();
            this.CbxMatch = new System.Windows.Forms.CheckBox();
            this.BtnSet = new System.Windows.Forms.Button();
            this.BtnRpt = new System.Windows.Forms.Button();
            this.BtnModelSelect = new System.Windows.Forms.Button();
            this.BtnClearAllBoltUDA = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.LblCount = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.MenuSettings = new System.Windows.Forms.ToolStripDropDownButton();
            this.CbTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.CbUseDefaultValues = new System.Windows.Forms.ToolStripMenuItem();
            this.CbAutoCheckUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripDropDownButton();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataGridView
            // 
            this.DataGridView.AllowUserToResizeRows = false;
            this.DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView.Location = new System.Drawing.Point(129, 28);
            this.DataGridView.Name = "DataGridView";
            this.DataGridView.ReadOnly = true;
            this.DataGridView.RowHeadersVisible = false;
            this.DataGridView.Size = new System.Drawing.Size(850, 410);
            this.DataGridView.TabIndex = 12;
            this.toolTip1.SetToolTip(this.DataGridView, "Select row to highlight\r\nobjecs in model view.");
            this.DataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_CellMouseDown);
            this.DataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_ColumnHeaderMouseClick);
            // 
            // BtnGetAll
            // 
            this.BtnGetAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnGetAll.Location = new System.Drawing.Point(11, 42);
            this.BtnGetAll.Name = "BtnGetAll";
            this.BtnGetAll.Size = new System.Drawing.Size(95, 30);
            this.BtnGetAll.TabIndex = 0;
            this.BtnGetAll.Text = "Get all";
            this.toolTip1.SetToolTip(this.BtnGetAll, "Get ALL bolt objects from model.");
            this.BtnGetAll.UseVisualStyleBackColor = true;
            this.BtnGetAll.Click += new System.EventHandler(this.BtnGetAll_Click);
            // 
            // BtnGetSelected
            // 
            this.BtnGetSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnGetSelected.Location = new System.Drawing.Point(11, 78);
            this.BtnGetSelected.Name = "BtnGetSelected";
            this.BtnGetSelected.Size = new System.Drawing.Size(95, 30);
            this.BtnGetSelected.TabIndex = 1;
            this.BtnGetSelected.Text = "Get selected";
            this.toolTip1.SetToolTip(this.BtnGetSelected, "Get only SELECTED bolt objects.");
            this.BtnGetSelected.UseVisualStyleBackColor = true;
            this.BtnGetSelected.Click += new System.EventHandler(this.BtnGetSelected_Click);
            // 
            // CbxBolt
            // 
            this.CbxBolt.AutoSize = true;
            this.CbxBolt.Checked = true;
            this.CbxBolt.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbxBolt.Location = new System.Drawing.Point(12, 164);
            this.CbxBolt.Name = "CbxBolt";
            this.CbxBolt.Size = new System.Drawing.Size(44, 17);
            this.CbxBolt.TabIndex = 4;
            this.CbxBolt.Text = "Bolt";
            this.toolTip1.SetToolTip(this.CbxBolt, "Show Bolts in list");
            this.CbxBolt.UseVisualStyleBackColor = true;
            this.CbxBolt.CheckedChanged += new System.EventHandler(this.FilterCbx_CheckedChanged);
            // 
            // CbxNut
            // 
            this.CbxNut.AutoSize = true;
            this.CbxNut.Checked = true;
            this.CbxNut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbxNut.Location = new System.Drawing.Point(12, 187);
            this.CbxNut.Name = "CbxNut";
            this.CbxNut.Size = new System.Drawing.Size(43, 17);
            this.CbxNut.TabIndex = 5;
            this.CbxNut.Text = "Nut";
            this.toolTip1.SetToolTip(this.CbxNut, "Show Nuts in list");
            this.CbxNut.UseVisualStyleBackColor = true;
            this.CbxNut.CheckedChanged += new System.EventHandler(this.FilterCbx_CheckedChanged);
            // 
            // CbxWasher
            // 
            this.CbxWasher.AutoSize = true;
            this.CbxWasher.Checked = true;
            this.CbxWasher.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbxWasher.Location = new System.Drawing.Point(12, 210);
            this.CbxWasher.Name = "CbxWasher";
            this.CbxWasher.Size = new System.Drawing.Size(63, 17);
            this.CbxWasher.TabIndex = 6;
            this.CbxWasher.Text = "Washer";
            this.toolTip1.SetToolTip(this.CbxWasher, "Show Washers in list");
            this.CbxWasher.UseVisualStyleBackColor = true;
            this.CbxWasher.CheckedChanged += new System.EventHandler(this.FilterCbx_CheckedChanged);
            // 
            // CbxNoMatch
            // 
            this.CbxNoMatch.AutoSize = true;
            this.CbxNoMatch.Location = new System.Drawing.Point(12, 244);
            this.CbxNoMatch.Name = "CbxNoMatch";
            this.CbxNoMatch.Size = new System.Drawing.Size(94, 17);
            this.CbxNoMatch.TabIndex = 7;
            this.CbxNoMatch.Text = "No match only";
            this.toolTip1.SetToolTip(this.CbxNoMatch, "Show only objects \r\nwithout mathching ArtNo.");
            this.CbxNoMatch.UseVisualStyleBackColor = true;
            this.CbxNoMatch.CheckedChanged += new System.EventHandler(this.FilterCbx_CheckedChanged);
            // 
            // CbxMatch
            // 
            this.CbxMatch.AutoSize = true;
            this.CbxMatch.Location = new System.Drawing.Point(12, 267);
            this.CbxMatch.Name = "CbxMatch";
            this.CbxMatch.Size = new System.Drawing.Size(78, 17);
            this.CbxMatch.TabIndex = 8;
            this.CbxMatch.Text = "Match only";
            this.toolTip1.SetToolTip(this.CbxMatch, "Show only objects with\r\nmatching ArtNo.");
            this.CbxMatch.UseVisualStyleBackColor = true;
            this.CbxMatch.CheckedChanged += new System.EventHandler(this.FilterCbx_CheckedChanged);
            // 
            // BtnSet
            // 
            this.BtnSet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnSet.Location = new System.Drawing.Point(12, 309);
            this.BtnSet.Name = "BtnSet";
            this.BtnSet.Size = new System.Drawing.Size(95, 30);
            this.BtnSet.TabIndex = 10;
            this.BtnSet.Text = "Set UDA";
            this.toolTip1.SetToolTip(this.BtnSet, "Write ArtNo and other \r\ndata to model objects.");
            this.BtnSet.UseVisualStyleBackColor = true;
            this.BtnSet.Click += new System.EventHandler(this.BtnSet_Click);
            // 
            // BtnRpt
            // 
            this.BtnRpt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnRpt.Location = new System.Drawing.Point(12, 398);
            this.BtnRpt.Name = "BtnRpt";
            this.BtnRpt.Size = new System.Drawing.Size(95, 30);
            this.BtnRpt.TabIndex = 11;
            this.BtnRpt.Text = "Create report";
            this.toolTip1.SetToolTip(this.BtnRpt, "Create Excel report from \r\nwhat you see in the list.");
            this.BtnRpt.UseVisualStyleBackColor = true;
            this.BtnRpt.Click += new System.EventHandler(this.BtnRpt_Click);
            // 
            // BtnModelSelect
            // 
            this.BtnModelSelect.Enabled = false;
            this.BtnModelSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnModelSelect.Location = new System.Drawing.Point(12, 114);
            this.BtnModelSelect.Name = "BtnModelSelect";
            this.BtnModelSelect.Size = new System.Drawing.Size(95, 30);
            this.BtnModelSelect.TabIndex = 2;
            this.BtnModelSelect.Text = "Select in model";
            this.toolTip1.SetToolTip(this.BtnModelSelect, "Highlight row showing \r\nselected objects in model.");
            this.BtnModelSelect.UseVisualStyleBackColor = true;
            this.BtnModelSelect.Click += new System.EventHandler(this.BtnModelSelect_Click);
            // 
            // BtnClearAllBoltUDA
            // 
            this.BtnClearAllBoltUDA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnClearAllBoltUDA.Location = new System.Drawing.Point(12, 345);
            this.BtnClearAllBoltUDA.Name = "BtnClearAllBoltUDA";
            this.BtnClearAllBoltUDA.Size = new System.Drawing.Size(95, 30);
            this.BtnClearAllBoltUDA.TabIndex = 3;
            this.BtnClearAllBoltUDA.Text = "Clear UDA";
            this.toolTip1.SetToolTip(this.BtnClearAllBoltUDA, "Clear Bolt Custom UDAs.");
            this.BtnClearAllBoltUDA.UseVisualStyleBackColor = true;
            this.BtnClearAllBoltUDA.Click += new System.EventHandler(this.BtnClearAllBoltUDA_Click);
            // 
            // LblCount
            // 
            this.LblCount.AutoSize = true;
            this.LblCount.Location = new System.Drawing.Point(12, 431);
            this.LblCount.Name = "LblCount";
            this.LblCount.Size = new System.Drawing.Size(0, 13);
            this.LblCount.TabIndex = 13;
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSettings,
            this.mnuHelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(991, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // MenuSettings
            // 
            this.MenuSettings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.MenuSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.MenuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CbTopMost,
            this.CbUseDefaultValues,
            this.CbAutoCheckUpdates});
            this.MenuSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuSettings.Name = "MenuSettings";
            this.MenuSettings.Size = new System.Drawing.Size(62, 22);
            this.MenuSettings.Text = "Settings";
            // 
            // CbTopMost
            // 
            this.CbTopMost.Checked = true;
            this.CbTopMost.CheckOnClick = true;
            this.CbTopMost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CbTopMost.Name = "CbTopMost";
            this.CbTopMost.Size = new System.Drawing.Size(295, 22);
            this.CbTopMost.Text = "Always on top";
            this.CbTopMost.Click += new System.EventHandler(this.CbTopMost_CheckedChanged);
            // 
            // CbUseDefaultValues
            // 
            this.CbUseDefaultValues.CheckOnClick = true;
            this.CbUseDefaultValues.Name = "CbUseDefaultValues";
            this.CbUseDefaultValues.Size = new System.Drawing.Size(295, 22);
            this.CbUseDefaultValues.Text = "Use default grade and finish";
            this.CbUseDefaultValues.Click += new System.EventHandler(this.CbUseDefaultValues_Click);
            // 
            // CbAutoCheckUpdates
            // 
            this.CbAutoCheckUpdates.CheckOnClick = true;
            this.CbAutoCheckUpdates.Name = "CbAutoCheckUpdates";
            this.CbAutoCheckUpdates.Size = new System.Drawing.Size(295, 22);
            this.CbAutoCheckUpdates.Text = "Automatically check for database updates";
            this.CbAutoCheckUpdates.Click += new System.EventHandler(this.CbAutoCheckUpdates_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuHelp.Image = ((System.Drawing.Image)(resources.GetObject("mnuHelp.Image")));
            this.mnuHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(45, 22);
            this.mnuHelp.Text = "Help";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 450);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.LblCount);
            this.Controls.Add(this.BtnClearAllBoltUDA);
            this.Controls.Add(this.BtnModelSelect);
            this.Controls.Add(this.BtnRpt);
            this.Controls.Add(this.BtnSet);
            this.Controls.Add(this.CbxMatch);
            this.Controls.Add(this.CbxNoMatch);
            this.Controls.Add(this.CbxWasher);
            this.Controls.Add(this.CbxNut);
            this.Controls.Add(this.CbxBolt);
            this.Controls.Add(this.BtnGetSelected);
            this.Controls.Add(this.BtnGetAll);
            this.Controls.Add(this.DataGridView);
            this.Name = "MainForm";
            this.Text = "Cyridex - Modul Plus";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView DataGridView;
        private System.Windows.Forms.Button BtnGetAll;
        private System.Windows.Forms.Button BtnGetSelected;
        private System.Windows.Forms.CheckBox CbxBolt;
        private System.Windows.Forms.CheckBox CbxNut;
        private System.Windows.Forms.CheckBox CbxWasher;
        private System.Windows.Forms.CheckBox CbxNoMatch;
        private System.Windows.Forms.CheckBox CbxMatch;
        private System.Windows.Forms.Button BtnSet;
        private System.Windows.Forms.Button BtnRpt;
        private System.Windows.Forms.Button BtnModelSelect;
        private System.Windows.Forms.Button BtnClearAllBoltUDA;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label LblCount;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton MenuSettings;
        private System.Windows.Forms.ToolStripMenuItem CbTopMost;
        private System.Windows.Forms.ToolStripMenuItem CbUseDefaultValues;
        private System.Windows.Forms.ToolStripMenuItem CbAutoCheckUpdates;
        private System.Windows.Forms.ToolStripDropDownButton mnuHelp;
    }
}
