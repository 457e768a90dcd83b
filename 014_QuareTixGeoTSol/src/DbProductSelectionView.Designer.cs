namespace QuareTix.GeoTSol
{
    partial class DbProductSelectionView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbProductSelectionView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonBearbeiten = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonKopieren = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLoeschen = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonNeuUnternehmen = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.buttonExport = new Infragistics.Win.Misc.UltraButton();
            this.buttonOk = new Infragistics.Win.Misc.UltraButton();
            this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
            this.buttonImport = new Infragistics.Win.Misc.UltraButton();
            this.buttonCheckData = new Infragistics.Win.Misc.UltraButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tableLayoutPanelProducts = new System.Windows.Forms.TableLayoutPanel();
            this.ultraCheckEditorFavorites = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.dataGridViewProducts = new System.Windows.Forms.DataGridView();
            this.checkBoxNurUserProdukte = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.labelProduktart = new System.Windows.Forms.Label();
            this.comboBoxProduktart = new System.Windows.Forms.ComboBox();
            this.labelSuchspalte = new System.Windows.Forms.Label();
            this.comboBoxSuchspalte = new System.Windows.Forms.ComboBox();
            this.ultraTextEditorSuchtext = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonSuchen = new System.Windows.Forms.Button();
            this.contextMenuStripAddRemoveProduct = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemKopieren = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLoeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBearbeiten = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripAddRemoveCompany = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemEntferneUnternehmen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemBearbeiteUnternehmen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tableLayoutPanelProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorFavorites)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxNurUserProdukte)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorSuchtext)).BeginInit();
            this.contextMenuStripAddRemoveProduct.SuspendLayout();
            this.contextMenuStripAddRemoveCompany.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AllowMerge = false;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonBearbeiten,
            this.toolStripButtonKopieren,
            this.toolStripButtonLoeschen,
            this.toolStripSeparator2,
            this.toolStripButtonNeuUnternehmen});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonBearbeiten
            // 
            resources.ApplyResources(this.toolStripButtonBearbeiten, "toolStripButtonBearbeiten");
            this.toolStripButtonBearbeiten.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBearbeiten.Name = "toolStripButtonBearbeiten";
            this.toolStripButtonBearbeiten.Click += new System.EventHandler(this.HandleProduktBearbeiten);
            // 
            // toolStripButtonKopieren
            // 
            resources.ApplyResources(this.toolStripButtonKopieren, "toolStripButtonKopieren");
            this.toolStripButtonKopieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonKopieren.Name = "toolStripButtonKopieren";
            this.toolStripButtonKopieren.Click += new System.EventHandler(this.HandleNeuEintragAnlegen);
            // 
            // toolStripButtonLoeschen
            // 
            resources.ApplyResources(this.toolStripButtonLoeschen, "toolStripButtonLoeschen");
            this.toolStripButtonLoeschen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLoeschen.Name = "toolStripButtonLoeschen";
            this.toolStripButtonLoeschen.Click += new System.EventHandler(this.HandleProduktLoeschen);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButtonNeuUnternehmen
            // 
            resources.ApplyResources(this.toolStripButtonNeuUnternehmen, "toolStripButtonNeuUnternehmen");
            this.toolStripButtonNeuUnternehmen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNeuUnternehmen.Name = "toolStripButtonNeuUnternehmen";
            this.toolStripButtonNeuUnternehmen.Click += new System.EventHandler(this.HandleNeuUnternehmen);
            // 
            // tableLayoutPanelMain
            // 
            resources.ApplyResources(this.tableLayoutPanelMain, "tableLayoutPanelMain");
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelButtons, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.splitContainer, 0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            // 
            // tableLayoutPanelButtons
            // 
            resources.ApplyResources(this.tableLayoutPanelButtons, "tableLayoutPanelButtons");
            this.tableLayoutPanelButtons.Controls.Add(this.buttonExport, 0, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCancel, 6, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonImport, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonCheckData, 3, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.buttonOk, 5, 0);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            // 
            // buttonExport
            // 
            this.buttonExport.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Click += new System.EventHandler(this.HandleExportClicked);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Click += new System.EventHandler(this.HandleButtonOK);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.HandleButtonAbbrechen);
            // 
            // buttonImport
            // 
            this.buttonImport.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Click += new System.EventHandler(this.HandleImportClicked);
            // 
            // buttonCheckData
            // 
            this.buttonCheckData.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.buttonCheckData, "buttonCheckData");
            this.buttonCheckData.Name = "buttonCheckData";
            this.buttonCheckData.Click += new System.EventHandler(this.HandleCheckDataClick);
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.treeView1);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelProducts);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.HandleCompanyChanged);
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.HandleUserCompanyNodeClickEvt);
            // 
            // tableLayoutPanelProducts
            // 
            resources.ApplyResources(this.tableLayoutPanelProducts, "tableLayoutPanelProducts");
            this.tableLayoutPanelProducts.Controls.Add(this.ultraCheckEditorFavorites, 0, 3);
            this.tableLayoutPanelProducts.Controls.Add(this.dataGridViewProducts, 0, 4);
            this.tableLayoutPanelProducts.Controls.Add(this.checkBoxNurUserProdukte, 0, 2);
            this.tableLayoutPanelProducts.Controls.Add(this.labelProduktart, 0, 0);
            this.tableLayoutPanelProducts.Controls.Add(this.comboBoxProduktart, 1, 0);
            this.tableLayoutPanelProducts.Controls.Add(this.labelSuchspalte, 0, 1);
            this.tableLayoutPanelProducts.Controls.Add(this.comboBoxSuchspalte, 1, 1);
            this.tableLayoutPanelProducts.Controls.Add(this.ultraTextEditorSuchtext, 4, 1);
            this.tableLayoutPanelProducts.Controls.Add(this.buttonSearch, 6, 1);
            this.tableLayoutPanelProducts.Controls.Add(this.buttonSuchen, 5, 1);
            this.tableLayoutPanelProducts.Name = "tableLayoutPanelProducts";
            // 
            // ultraCheckEditorFavorites
            // 
            resources.ApplyResources(this.ultraCheckEditorFavorites, "ultraCheckEditorFavorites");
            this.tableLayoutPanelProducts.SetColumnSpan(this.ultraCheckEditorFavorites, 2);
            this.ultraCheckEditorFavorites.Name = "ultraCheckEditorFavorites";
            this.ultraCheckEditorFavorites.CheckedChanged += new System.EventHandler(this.HandleChanged);
            // 
            // dataGridViewProducts
            // 
            this.dataGridViewProducts.AllowUserToAddRows = false;
            this.dataGridViewProducts.AllowUserToDeleteRows = false;
            this.dataGridViewProducts.AllowUserToResizeRows = false;
            this.dataGridViewProducts.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewProducts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dataGridViewProducts, "dataGridViewProducts");
            this.dataGridViewProducts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tableLayoutPanelProducts.SetColumnSpan(this.dataGridViewProducts, 7);
            this.dataGridViewProducts.MultiSelect = false;
            this.dataGridViewProducts.Name = "dataGridViewProducts";
            this.dataGridViewProducts.ReadOnly = true;
            this.dataGridViewProducts.RowHeadersVisible = false;
            this.dataGridViewProducts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewProducts.ShowEditingIcon = false;
            this.dataGridViewProducts.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.HandleDataGridMouseClick);
            this.dataGridViewProducts.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.HandleDataGridMouseDoubleClick);
            this.dataGridViewProducts.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.HandleDataGridviewCellMouseDown);
            this.dataGridViewProducts.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.HandleDataGridViewHeaderCellMouseClick);
            this.dataGridViewProducts.SelectionChanged += new System.EventHandler(this.HandleProduktAuswahl);
            this.dataGridViewProducts.Sorted += new System.EventHandler(this.HandleDataGridviewSorted);
            this.dataGridViewProducts.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleDataGridviewKeyUp);
            // 
            // checkBoxNurUserProdukte
            // 
            resources.ApplyResources(this.checkBoxNurUserProdukte, "checkBoxNurUserProdukte");
            this.tableLayoutPanelProducts.SetColumnSpan(this.checkBoxNurUserProdukte, 2);
            this.checkBoxNurUserProdukte.Name = "checkBoxNurUserProdukte";
            this.checkBoxNurUserProdukte.CheckedChanged += new System.EventHandler(this.HandleSearchFilterChanged);
            // 
            // labelProduktart
            // 
            resources.ApplyResources(this.labelProduktart, "labelProduktart");
            this.labelProduktart.Name = "labelProduktart";
            // 
            // comboBoxProduktart
            // 
            resources.ApplyResources(this.comboBoxProduktart, "comboBoxProduktart");
            this.comboBoxProduktart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProduktart.DropDownWidth = 200;
            this.comboBoxProduktart.FormattingEnabled = true;
            this.comboBoxProduktart.Name = "comboBoxProduktart";
            this.comboBoxProduktart.SelectionChangeCommitted += new System.EventHandler(this.HandleProductTypeChanged);
            // 
            // labelSuchspalte
            // 
            resources.ApplyResources(this.labelSuchspalte, "labelSuchspalte");
            this.labelSuchspalte.Name = "labelSuchspalte";
            // 
            // comboBoxSuchspalte
            // 
            resources.ApplyResources(this.comboBoxSuchspalte, "comboBoxSuchspalte");
            this.comboBoxSuchspalte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSuchspalte.FormattingEnabled = true;
            this.comboBoxSuchspalte.Name = "comboBoxSuchspalte";
            this.comboBoxSuchspalte.SelectionChangeCommitted += new System.EventHandler(this.HandleSearchColumnChanged);
            // 
            // ultraTextEditorSuchtext
            // 
            resources.ApplyResources(this.ultraTextEditorSuchtext, "ultraTextEditorSuchtext");
            this.ultraTextEditorSuchtext.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.ultraTextEditorSuchtext.Name = "ultraTextEditorSuchtext";
            this.ultraTextEditorSuchtext.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleKeyUp);
            // 
            // buttonSearch
            // 
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.FlatAppearance.BorderSize = 0;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.HandleSucheColumnRemovalAndTextChange);
            // 
            // buttonSuchen
            // 
            resources.ApplyResources(this.buttonSuchen, "buttonSuchen");
            this.buttonSuchen.FlatAppearance.BorderSize = 0;
            this.buttonSuchen.Image = global::QuareTix.GeoTSol.Properties.Resources.suche;
            this.buttonSuchen.Name = "buttonSuchen";
            this.buttonSuchen.UseVisualStyleBackColor = true;
            this.buttonSuchen.Click += new System.EventHandler(this.HandleSucheClick);
            // 
            // contextMenuStripAddRemoveProduct
            // 
            this.contextMenuStripAddRemoveProduct.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemKopieren,
            this.toolStripMenuItemLoeschen,
            this.toolStripMenuItemBearbeiten});
            this.contextMenuStripAddRemoveProduct.Name = "contextMenuStripAddRemoveProduct";
            this.contextMenuStripAddRemoveProduct.ShowItemToolTips = false;
            resources.ApplyResources(this.contextMenuStripAddRemoveProduct, "contextMenuStripAddRemoveProduct");
            // 
            // toolStripMenuItemKopieren
            // 
            this.toolStripMenuItemKopieren.Name = "toolStripMenuItemKopieren";
            resources.ApplyResources(this.toolStripMenuItemKopieren, "toolStripMenuItemKopieren");
            this.toolStripMenuItemKopieren.Click += new System.EventHandler(this.HandleNeuEintragAnlegen);
            // 
            // toolStripMenuItemLoeschen
            // 
            this.toolStripMenuItemLoeschen.Name = "toolStripMenuItemLoeschen";
            resources.ApplyResources(this.toolStripMenuItemLoeschen, "toolStripMenuItemLoeschen");
            this.toolStripMenuItemLoeschen.Click += new System.EventHandler(this.HandleProduktLoeschen);
            // 
            // toolStripMenuItemBearbeiten
            // 
            this.toolStripMenuItemBearbeiten.Name = "toolStripMenuItemBearbeiten";
            resources.ApplyResources(this.toolStripMenuItemBearbeiten, "toolStripMenuItemBearbeiten");
            this.toolStripMenuItemBearbeiten.Click += new System.EventHandler(this.HandleProduktBearbeiten);
            // 
            // contextMenuStripAddRemoveCompany
            // 
            this.contextMenuStripAddRemoveCompany.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemEntferneUnternehmen,
            this.toolStripMenuItemBearbeiteUnternehmen});
            this.contextMenuStripAddRemoveCompany.Name = "contextMenuStripAddRemoveCompany";
            this.contextMenuStripAddRemoveCompany.ShowItemToolTips = false;
            resources.ApplyResources(this.contextMenuStripAddRemoveCompany, "contextMenuStripAddRemoveCompany");
            // 
            // toolStripMenuItemEntferneUnternehmen
            // 
            this.toolStripMenuItemEntferneUnternehmen.Name = "toolStripMenuItemEntferneUnternehmen";
            resources.ApplyResources(this.toolStripMenuItemEntferneUnternehmen, "toolStripMenuItemEntferneUnternehmen");
            this.toolStripMenuItemEntferneUnternehmen.Click += new System.EventHandler(this.HandleFirmaEntfernen);
            // 
            // toolStripMenuItemBearbeiteUnternehmen
            // 
            this.toolStripMenuItemBearbeiteUnternehmen.Name = "toolStripMenuItemBearbeiteUnternehmen";
            resources.ApplyResources(this.toolStripMenuItemBearbeiteUnternehmen, "toolStripMenuItemBearbeiteUnternehmen");
            this.toolStripMenuItemBearbeiteUnternehmen.Click += new System.EventHandler(this.HandleUnternehmenBearbeiten);
            // 
            // DbProductSelectionView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.toolStrip1);
            this.Name = "DbProductSelectionView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HandleDbProductSelectionHelpRequested);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.tableLayoutPanelProducts.ResumeLayout(false);
            this.tableLayoutPanelProducts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditorFavorites)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBoxNurUserProdukte)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditorSuchtext)).EndInit();
            this.contextMenuStripAddRemoveProduct.ResumeLayout(false);
            this.contextMenuStripAddRemoveCompany.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelProducts;
        private System.Windows.Forms.DataGridView dataGridViewProducts;
        private System.Windows.Forms.Label labelProduktart;
        private System.Windows.Forms.ComboBox comboBoxProduktart;
        private System.Windows.Forms.Label labelSuchspalte;
        private System.Windows.Forms.ComboBox comboBoxSuchspalte;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditorSuchtext;
        private System.Windows.Forms.Button buttonSearch;
        private Infragistics.Win.Misc.UltraButton buttonOk;
        private Infragistics.Win.Misc.UltraButton buttonCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAddRemoveProduct;
        private System.Windows.Forms.ToolStripButton toolStripButtonBearbeiten;
        private System.Windows.Forms.ToolStripButton toolStripButtonKopieren;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBearbeiten;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemKopieren;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLoeschen;
        private System.Windows.Forms.ToolStripButton toolStripButtonLoeschen;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxNurUserProdukte;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonNeuUnternehmen;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripAddRemoveCompany;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEntferneUnternehmen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBearbeiteUnternehmen;
        private Infragistics.Win.Misc.UltraButton buttonExport;
        private Infragistics.Win.Misc.UltraButton buttonImport;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditorFavorites;
        private System.Windows.Forms.Button buttonSuchen;
        private Infragistics.Win.Misc.UltraButton buttonCheckData;
    }
}
