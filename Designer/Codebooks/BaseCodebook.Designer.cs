namespace Quaretix.InShop.Designer.Codebooks
{
    partial class BaseCodebook
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ToolStrip tsToolStrip;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator tssSeparator1;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripSeparator tssSeparator2;
        private System.Windows.Forms.ToolStripTextBox tstbSearch;
        private System.Windows.Forms.ToolStripButton tsbSearch;
        private FilterToolbarControl ftcFilter;
        private GridView dgGrid;
        private System.Windows.Forms.ContextMenuStrip cmsGrid;
        private System.Windows.Forms.ToolStripMenuItem tsmiAdd;
        private System.Windows.Forms.ToolStripMenuItem tsmiEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmiDelete;
        private System.Windows.Forms.ToolStripMenuItem tsmiMassReplace;
        private System.Windows.Forms.ImageList ilImages;
        private System.Windows.Forms.Timer tmrSelection;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblHeader = new System.Windows.Forms.Label();
            this.tsToolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.tssSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.tssSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tstbSearch = new System.Windows.Forms.ToolStripTextBox();
            this.tsbSearch = new System.Windows.Forms.ToolStripButton();
            this.ftcFilter = new FilterToolbarControl();
            this.dgGrid = new GridView();
            this.cmsGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMassReplace = new System.Windows.Forms.ToolStripMenuItem();
            this.ilImages = new System.Windows.Forms.ImageList(this.components);
            this.tmrSelection = new System.Windows.Forms.Timer(this.components);
            this.tsToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
            this.cmsGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.White;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.lblHeader.Size = new System.Drawing.Size(600, 28);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsToolStrip
            // 
            this.tsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbEdit,
            this.tsbDelete,
            this.tssSeparator1,
            this.tsbRefresh,
            this.tssSeparator2,
            this.tstbSearch,
            this.tsbSearch});
            this.tsToolStrip.Name = "tsToolStrip";
            this.tsToolStrip.TabIndex = 1;
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = Properties.Resources.btnAddProperty;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Text = "Přidat";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Text = "Upravit";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = Properties.Resources.btnDeleteProperty;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Text = "Smazat";
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Text = "Obnovit";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // tstbSearch
            // 
            this.tstbSearch.Name = "tstbSearch";
            this.tstbSearch.Size = new System.Drawing.Size(140, 25);
            this.tstbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tstbSearch_KeyDown);
            // 
            // tsbSearch
            // 
            this.tsbSearch.Name = "tsbSearch";
            this.tsbSearch.Text = "Hledat";
            this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
            // 
            // ftcFilter
            // 
            this.ftcFilter.Name = "ftcFilter";
            this.ftcFilter.TabIndex = 2;
            this.ftcFilter.OnActivateFilterClicked += new ActivateFilterEventHandler(this.ftcFilter_OnActivateFilterClicked);
            this.ftcFilter.OnFirstCharChanged += new System.EventHandler(this.FilterToolbarControl_OnFirstCharChanged);
            this.ftcFilter.OnDateFilterChanged += new System.EventHandler(this.FilterToolbarControl_OnDateFilterChanged);
            // 
            // dgGrid
            // 
            this.dgGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgGrid.ContextMenuStrip = this.cmsGrid;
            this.dgGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.TabIndex = 3;
            this.dgGrid.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.CellValueNeeded);
            this.dgGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgGrid_CellPainting);
            this.dgGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGrid_CellDoubleClick);
            this.dgGrid.SelectionChanged += new System.EventHandler(this.dgGrid_SelectionChanged);
            this.dgGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgGrid_KeyDown);
            // 
            // cmsGrid
            // 
            this.cmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiEdit,
            this.tsmiDelete,
            this.tsmiMassReplace});
            this.cmsGrid.Name = "cmsGrid";
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Image = Properties.Resources.btnAddProperty;
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Text = "Přidat";
            this.tsmiAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Text = "Upravit";
            this.tsmiEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsmiDelete
            // 
            this.tsmiDelete.Image = Properties.Resources.btnDeleteProperty;
            this.tsmiDelete.Name = "tsmiDelete";
            this.tsmiDelete.Text = "Smazat";
            this.tsmiDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // tsmiMassReplace
            // 
            this.tsmiMassReplace.Name = "tsmiMassReplace";
            this.tsmiMassReplace.Text = "Hromadná změna hodnoty...";
            this.tsmiMassReplace.Click += new System.EventHandler(this.tsmiMassReplace_Click);
            // 
            // ilImages
            // 
            this.ilImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ilImages.ImageSize = new System.Drawing.Size(16, 16);
            this.ilImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tmrSelection
            // 
            this.tmrSelection.Interval = DOUBLE_CLICK_TIMER_INTERVAL;
            this.tmrSelection.Tick += new System.EventHandler(this.tmrSelection_Tick);
            // 
            // BaseCodebook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ContextMenuStrip = this.cmsGrid;
            this.Controls.Add(this.dgGrid);
            this.Controls.Add(this.ftcFilter);
            this.Controls.Add(this.tsToolStrip);
            this.Controls.Add(this.lblHeader);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Name = "BaseCodebook";
            this.Size = new System.Drawing.Size(600, 400);
            this.tsToolStrip.ResumeLayout(false);
            this.tsToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
            this.cmsGrid.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
