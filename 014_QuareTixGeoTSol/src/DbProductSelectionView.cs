/*
 * Shows a product browser form with a company tree on the left and a filterable, sortable product
 * grid on the right, plus tool, button and context-menu actions for the selected product or
 * company. Each user action is forwarded as a request to the attached DbProductSelectionPresenter,
 * which pushes columns, products, companies and flags back through the public setters. A nesting
 * counter (SuspendEvents/ResumeEvents) lets code change the controls without the handlers that
 * check IsSuspended passing requests on. SetPresenter must be called before the form loads,
 * because HandleFormLoad calls the presenter at once.
 */
namespace QuareTix.GeoTSol
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Database;
    using Properties;

    public partial class DbProductSelectionView : Form, IDbProductSelectionView
    {
        /// <summary>
        /// Null until SetPresenter runs; every handler that forwards a request dereferences it.
        /// </summary>
        DbProductSelectionPresenter _presenter;

        /// <summary>
        /// Depth of outstanding SuspendEvents calls; handlers that check IsSuspended act only while
        /// it is zero. If SetProducts runs while a caller has already suspended, the count goes
        /// from 1 to 2 and back to 1, so events stay off until the outer ResumeEvents.
        /// </summary>
        int _suspendCounter;               

        /// <summary>
        /// Set through UserDefinedProductsAllowed; shows the user-products filter and, together
        /// with _showDbMaintainActions, the product tools.
        /// </summary>
        bool _toolsEnabled;

        /// <summary>
        /// Set through SelectionAllowed; a double-click on a row closes the form with OK only while
        /// this is true.
        /// </summary>
        bool _selectionAllowed;

        /// <summary>
        /// Set through DatabaseMaintenanceMode; shows the product tools and keeps the delete tool
        /// enabled whatever the selected row's UserDefined cell holds.
        /// </summary>
        bool _showDbMaintainActions;

        /// <summary>
        /// Horizontal scroll position taken on a mouse-down in the header row and put back after
        /// the grid sorts.
        /// </summary>
        int _dgvHorizontalScrollingOffset;

        readonly string _helpTopicID;

        // --- Lifecycle ---

        /// <summary>
        /// Creates a view on Database browsing products.
        /// </summary>
        /// <param name="helpTopicID">Stores the content ID of the help topic which should be shown using the help button.</param>
        public DbProductSelectionView(string helpTopicID)
        {
            _suspendCounter = 0;
            // Suspending before InitializeComponent means any handler that checks IsSuspended and
            // fires while the controls are built returns before touching _presenter, which is
            // still null here.
            SuspendEvents();

            InitializeComponent();

            GuiConfigurator.ConfigureParentWithChildren(this);

            // The split bar takes one configured colour and both panels another, so the bar stands
            // out between them.
            splitContainer.BackColor = Settings.Default.ColorSplitt;
            splitContainer.Panel1.BackColor = Settings.Default.ColorBack;
            splitContainer.Panel2.BackColor = Settings.Default.ColorBack;

            ultraTextEditorSuchtext.Text = string.Empty;

            // The tools are image-only; a tool whose image is missing shows its caption instead.
            foreach (ToolStripItem tool in toolStrip1.Items)
                if (tool.Image == null && tool.DisplayStyle == ToolStripItemDisplayStyle.Image)
                    tool.DisplayStyle = ToolStripItemDisplayStyle.Text;

            // An empty image cell (no favourite, no label) shows the column's blank NullValue;
            // Mono does not put it in for DBNull by itself and fails to paint the row.
            dataGridViewProducts.CellFormatting += (s, e) =>
            {
                if (e.Value == DBNull.Value && dataGridViewProducts.Columns[e.ColumnIndex] is DataGridViewImageColumn column)
                {
                    e.Value = column.DefaultCellStyle.NullValue;
                    e.FormattingApplied = true;
                }
            };

            _helpTopicID = helpTopicID;

            // Takes the counter back to zero, so the form starts with events enabled.
            ResumeEvents();
        }

        public void SetFormTitle(string txt) { Text = txt; }

        // --- Initializing ---

        /// <summary>
        /// Gets or sets whether the the view generally is in database maintenance mode.
        /// </summary>
        /// <remarks>
        /// This mode allows the user to manage the FbXyz tables including parameters.
        /// </remarks>
        public bool DatabaseMaintenanceMode
        {
            set
            {
                // Each of these setters recomputes the tools, so the two flags can be set in
                // either order.
                _showDbMaintainActions = value;
                SetToolVisibilities();
            }
        }

        /// <summary>
        /// Gets or sets whether the view should permit adding new user defined products.
        /// </summary>
        public bool UserDefinedProductsAllowed
        {
            set
            {
                _toolsEnabled = value;
                SetToolVisibilities();
            }
        }

        /// <summary>
        /// Gets or sets whether the view should permit adding new companies.
        /// </summary>
        public bool AddingCompaniesAllowed
        {
            set
            {
                toolStripButtonNeuUnternehmen.Visible = value;
                toolStripSeparator2.Visible = value;
                // The first item of the company menu is the remove item wired to
                // HandleFirmaEntfernen; the edit item stays visible.
                contextMenuStripAddRemoveCompany.Items[0].Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the view should permit selecting. If selected, the close button will provide a cancel function.
        /// </summary>
        public bool SelectionAllowed
        {
            set
            {
                _selectionAllowed = value;
                // The close button reads as cancel when a selection can be confirmed with OK, and
                // as close otherwise.
                buttonCancel.Text = value ? global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Cancel : global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Close;
                buttonOk.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the view should show only user defined products or all available.
        /// </summary>
        public bool ShowOnlyUserDefinedProducts
        {
            get { return checkBoxNurUserProdukte.Checked; }
        }

        /// <summary>
        /// Attaches the presenter.
        /// </summary>
        /// <param name="presenter">The presenter controlling this view.</param>
        public void SetPresenter(DbProductSelectionPresenter presenter)
        {
            _presenter = presenter;
        }

        /// <summary>
        /// Gets or sets the available search columns.
        /// </summary>
        public IEnumerable<SelectionColumn> SearchColumns
        {
            set
            {
                comboBoxSuchspalte.Items.Clear();
                comboBoxSuchspalte.DataSource = value;
                // The combo box is bound so that SelectedItem is a SelectionColumn; Suchspalte
                // reads its ProductPropertyName from there.
                comboBoxSuchspalte.ValueMember = nameof(SelectionColumn.ProductPropertyName);
                comboBoxSuchspalte.DisplayMember = nameof(SelectionColumn.HeaderText);
                // Requires at least one column; selecting index 0 of an empty list throws.
                comboBoxSuchspalte.SelectedIndex = 0;
                GuiConfigurator.SetComboboxWidth(comboBoxSuchspalte);
            }
        }

        // --- Filtering ---

        /// <summary>
        /// Gets or sets whether the Product type cobo box should be visible and available.
        /// </summary>
        public bool ProductTypesEnabled
        {
            set
            {
                comboBoxProduktart.Enabled = value;
                comboBoxProduktart.Visible = value;
                labelProduktart.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets the relevant product types appearing in the combo box for selection.
        /// </summary>
        /// <remarks>Removes all previous settings.</remarks>
        public IEnumerable<string> ProductTypes
        {
            set
            {
                comboBoxProduktart.Items.Clear();
                comboBoxProduktart.Items.AddRange(value.ToArray());

                GuiConfigurator.SetComboboxWidth(comboBoxProduktart);

                // As with the search columns, the sequence must not be empty or this selection
                // throws.
                comboBoxProduktart.SelectedIndex = 0;
            }
        }
        
        public string SelectedProductType
        {
            get { return (string)comboBoxProduktart.SelectedItem; }

            set { comboBoxProduktart.SelectedItem = value; }
        }

        /// <summary>
        /// Gets or sets the search column to be preselected initially.
        /// </summary>
        public string InitialSearchColumn
        {
            set { PreselectSearchColumn(value); }
        }

        void PreselectSearchColumn(string text)
        {
            // FindString returns the first item whose display text starts with the given text,
            // ignoring case; on -1 the current column stays selected.
            var columnIdx = comboBoxSuchspalte.FindString(text);
            if(columnIdx >= 0)
            {
                comboBoxSuchspalte.SelectedIndex = columnIdx;
            }
        }

        public bool OneProductSelected
        {
            // True only for exactly one row, so a multi-selection disables OK and the copy, edit
            // and delete tools.
            get { return dataGridViewProducts.SelectedRows.Count == 1; }
        }

        /// <summary>
        /// Gets or sets the currently selected product ID.
        /// </summary>
        public Guid SelectedProductID
        {
            // Reads the ID cell of the first selected row through ToString; Guid.Empty stands for
            // no selection.
            get { return dataGridViewProducts.SelectedRows.Count != 0 ? new Guid(dataGridViewProducts.SelectedRows[0].Cells["ID"].Value.ToString()) : Guid.Empty; }

            set
            {
                for (int i = 0; i < dataGridViewProducts.Rows.Count; i++)
                {
                    // Every row is visited, so the matching row is selected and all others are
                    // deselected; an ID not in the grid leaves no row selected.
                    dataGridViewProducts.Rows[i].Selected = value.Equals(new Guid(dataGridViewProducts.Rows[i].Cells["ID"].Value.ToString()));
                }

                SetToolVisibilities();
            }
        }

        public void SetColumns(IEnumerable<SelectionColumn> columns)
        {
            SuspendEvents();

            dataGridViewProducts.SuspendLayout();

            dataGridViewProducts.EnableHeadersVisualStyles = false;
            // Only the given columns are shown, even if the bound DataView carries more fields.
            dataGridViewProducts.AutoGenerateColumns = false;
            dataGridViewProducts.Columns.Clear();

            foreach (var column in columns)
			{
                var dataGridViewColumn = column.GetViewColumn();
                dataGridViewProducts.Columns.Add(dataGridViewColumn);
                // Visibility is set after the column is added; the Tag keeps the SelectionColumn
                // for the header-click handler.
                dataGridViewColumn.Visible = column.Visible;
                dataGridViewColumn.Tag = column;
            }

            // Add column to give space if window is widened.
            DataGridViewColumn tailColumn = new DataGridViewTextBoxColumn
            {
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
            };
            // This tail column has no Tag, so a header click on it finds null and is ignored.
            dataGridViewProducts.Columns.Add(tailColumn);

            dataGridViewProducts.ResumeLayout(true);
            ResumeEvents();
        }

        public void SetProducts(
            DataView products,
            bool alreadySorted = false)
        {
            SuspendEvents();

            // Sort order and column name are taken before the data source is replaced, so the
            // user's sort can be applied again to the new rows by column name.
            SortOrder sortOrder = dataGridViewProducts.SortOrder;
            string sortedColumnName = sortOrder == SortOrder.None ? string.Empty : dataGridViewProducts.SortedColumn.Name;

            dataGridViewProducts.SuspendLayout();

            dataGridViewProducts.DataSource = products;

            // With alreadySorted true the rows keep the order the DataView delivers.
            if (alreadySorted == false)
            {
                switch (sortOrder)
                {
                    case SortOrder.Ascending:
                        dataGridViewProducts.Sort(dataGridViewProducts.Columns[sortedColumnName], ListSortDirection.Ascending);
                        break;

                    case SortOrder.Descending:
                        dataGridViewProducts.Sort(dataGridViewProducts.Columns[sortedColumnName], ListSortDirection.Descending);
                        break;
                    default:
                        // With no previous sort, the second visible column is used as the default
                        // sort key. The first visible column is skipped. (The visible columns are
                        // found by hand: Mono's GetFirstColumn/GetNextColumn always return null.)
                        DataGridViewColumn nextVisibleColumn = dataGridViewProducts.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ElementAt(1);
                        // ElementAt(1) above throws if fewer than two columns are visible; the
                        // visible tail column from SetColumns counts among them.
                        dataGridViewProducts.Sort(nextVisibleColumn, ListSortDirection.Ascending);
                        break;
                }
            }

            // Auto-select the first entry. If no entry exists => Then there is no selection event happening by selecting entry 0.
            if (dataGridViewProducts.Rows.Count != 0)
            {
                // This selection happens while events are suspended, so HandleProduktAuswahl does
                // not run; the SetToolVisibilities call after ResumeEvents updates the tools
                // instead.
                dataGridViewProducts.Rows[0].Selected = true;
            }


            dataGridViewProducts.ResumeLayout(true);
            ResumeEvents();

            SetToolVisibilities();
        }

        // --- Company & Product action ---

        /// <summary>
        /// Always at least the built-in company node will be selected.
        /// Otherwise the selected company will be represented.
        /// </summary>
        public Guid SelectedCompanyId
        {
            get
            {
                // Selecting the root here raises AfterSelect, which reaches the presenter through
                // HandleCompanyChanged unless events are suspended.
                if(treeView1.SelectedNode == null)
                {
                    treeView1.SelectedNode = treeView1.Nodes["BuiltInNode"];
                }

                // The root node gives Guid.Empty; company nodes carry their ID in the node Name,
                // set by the Companies setter.
                return treeView1.SelectedNode != treeView1.Nodes["BuiltInNode"] ? new Guid(treeView1.SelectedNode.Name) : Guid.Empty;
            }

            set
            {
                SuspendEvents();

                // Only direct children of the root are searched by Name; an ID with no node yields
                // an empty array and indexing it throws. Suspension keeps HandleCompanyChanged
                // from firing.
                treeView1.SelectedNode = treeView1.Nodes["BuiltInNode"].Nodes.Find(value.ToString(), false)[0];

                ResumeEvents();
            }
        }

        public IEnumerable<FbCompany> Companies
        {
            set
            {
                treeView1.Nodes.Clear();

                var italicFont = new Font(treeView1.Font, FontStyle.Italic);
                // The root is keyed "BuiltInNode", the key other members use to find it.
                var builtinNode = treeView1.Nodes.Add("BuiltInNode", global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_UnternehmenPlural);
                foreach (var company in value)
                {
                    // The node key is the company ID as text, which SelectedCompanyId parses back
                    // into a Guid.
                    var companyNode = builtinNode.Nodes.Add(company.ID.ToString(), company.Name);
                    // User-defined companies are shown in italics; the others keep the tree's
                    // font.
                    companyNode.NodeFont = company.UserDefined ? italicFont : companyNode.NodeFont;
                }
                treeView1.ExpandAll();
                // This setter does not suspend events, so selecting the root raises AfterSelect
                // and a CompanyChangedRequest unless a caller has suspended.
                treeView1.SelectedNode = builtinNode;
            }
        }

        void SetToolVisibilities()
        {
            checkBoxNurUserProdukte.Visible = _toolsEnabled;
            // The product tools and menu items are shown when user products are allowed or the
            // maintenance mode is on.
            toolStripButtonBearbeiten.Visible = _toolsEnabled || _showDbMaintainActions;
            toolStripButtonKopieren.Visible = _toolsEnabled || _showDbMaintainActions;
            toolStripButtonLoeschen.Visible = _toolsEnabled || _showDbMaintainActions;
            toolStripMenuItemBearbeiten.Visible = _toolsEnabled || _showDbMaintainActions;
            toolStripMenuItemLoeschen.Visible = _toolsEnabled || _showDbMaintainActions;
            toolStripMenuItemKopieren.Visible = _toolsEnabled || _showDbMaintainActions;

            buttonOk.Enabled = OneProductSelected;

            if (_toolsEnabled || _showDbMaintainActions)
            {
                toolStripButtonKopieren.Enabled = OneProductSelected;
                toolStripButtonBearbeiten.Enabled = OneProductSelected;
                // && binds tighter than ||, so this reads (one selected && UserDefined) ||
                // maintenance; short-circuiting skips SelectedRows[0] when nothing is selected.
                // Example: a built-in product with maintenance off gives (true && false) || false,
                // disabled; with maintenance on it is enabled.
                toolStripButtonLoeschen.Enabled = OneProductSelected && (bool)dataGridViewProducts.SelectedRows[0].Cells[nameof(FbAbstractEntity.UserDefined)].FormattedValue || _showDbMaintainActions;
            }
        }

        public string Suchspalte
        {
            // Requires a selected item; the cast relies on the binding made in SearchColumns.
            get { return ((SelectionColumn) comboBoxSuchspalte.SelectedItem).ProductPropertyName; }
        }

        public string Suchtext
        {
            get { return ultraTextEditorSuchtext.Text; }
        }

        public bool ProductContextMenuEditProductEnabled
        {
            set { toolStripMenuItemBearbeiten.Enabled = value; }
        }

        public bool ProductContextMenuRemoveProductEnabled
        {
            set { toolStripMenuItemLoeschen.Enabled = value; }
        }

        public bool ProductContextMenuCopyProductEnabled
        {
            set { toolStripMenuItemKopieren.Enabled = value; }
        }

        public bool EnableProductTypeChange
        {
            set { comboBoxProduktart.Enabled = value; }
        }

        public void ShowCompanyContextMenu()
        {
            // The menu opens at the current cursor position, not at the clicked node.
            contextMenuStripAddRemoveCompany.Show(Control.MousePosition);
        }

        public bool CompanyContextMenuRemoveEnabled
        {
            set { toolStripMenuItemEntferneUnternehmen.Enabled = value; }
        }

        public bool ShowProperitesEnabled
        {
            set { toolStripButtonBearbeiten.Enabled = value; }
        }

        // --- Event handler ---

        void HandleFormLoad(object sender, EventArgs e)
        {
            ultraTextEditorSuchtext.Appearance.TextHAlign = HAlign.Left;

            // Can not be done in designer => Error on reopenong (designer).

            buttonSearch.FlatStyle = FlatStyle.Flat;
            buttonSearch.FlatAppearance.BorderSize = 0;

            // The check-data button appears only when the debug mode is active.
            buttonCheckData.Visible = DebugMode.IsActive;

            // Requires SetPresenter to have been called before the form is shown.
            _presenter.ViewOpeningRequest();
        }  

        bool IsSuspended 
        { 
            get 
            { 
                // Yields true only when no SuspendEvents call is outstanding; handlers that check
                // it proceed only in that case.
                return _suspendCounter == 0; 
            } 
        }

        public void SuspendEvents()
        {
            // Calls must be paired with ResumeEvents; the counter does not stop at zero, so an
            // extra resume leaves it negative and handlers stay off until it is back at zero.
            _suspendCounter++;
        }

        public void ResumeEvents()
        {
            _suspendCounter--;
        }

        void HandleProductTypeChanged(object sender, EventArgs e)
        {
            // Returns while a suspension is outstanding, so code-made changes to the product type
            // do not reach the presenter.
            if (IsSuspended == false)
            {
                return;
            }
            _presenter.ProductTypeChangedRequest();
        }

        void HandleCompanyChanged(object sender, TreeViewEventArgs e)
        {
            if(IsSuspended)
            {
                _presenter.CompanyChangedRequest();

                if(treeView1.SelectedNode != treeView1.Nodes["BuiltInNode"])
                {
                    // After a company node (not the root) is chosen, the search column whose text
                    // starts with the product resource string is preselected, if one exists.
                    PreselectSearchColumn(global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Produkt);
                }
            }
        }

        void HandleButtonAbbrechen(object sender, EventArgs e)
        {
            _presenter.ViewCloseCancelRequest();
        }

        void HandleButtonOK(object sender, EventArgs e)
        {
            _presenter.ViewCloseOkRequest();
        }

        void HandleOldSearchTextChanged(object sender, EventArgs e)
        {
            buttonSearch.Enabled = !string.IsNullOrEmpty(ultraTextEditorSuchtext.Text.Trim());
        }

        void HandleSucheColumnRemovalAndTextChange(object sender, EventArgs e)
        {
            ultraTextEditorSuchtext.Text = string.Empty;
            _presenter.SearchCriteriaChangedRequest();
        }

        void HandleSearchColumnChanged(object sender, EventArgs e)
        {
            if (IsSuspended)
            {
                // Choosing the company column selects the root; that raises AfterSelect, so
                // HandleCompanyChanged also sends a CompanyChangedRequest before the search
                // request below.
                if ((string) ((ComboBox) sender).Text == global::QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Unternehmen)
                {
                    // Set selection initially.
                    treeView1.SelectedNode = treeView1.Nodes["BuiltInNode"];
                }
                _presenter.SearchCriteriaChangedRequest();
            }
        }

        void HandleDataGridMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The double-click closes with OK only when selection is allowed, on a data row (the
            // header row has index -1) and with the left button.
            if (_selectionAllowed == false)
            {
                return;
            }
            if (e.RowIndex < 0)
            {
                return;
            }
            if(e.Button != MouseButtons.Left)
            {
                return;
            }
            _presenter.ViewCloseOkRequest();
        }

        void HandleDataGridMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clicks on the header row (index -1) are left to the header handler.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // This is required for the context menu.
                foreach (DataGridViewRow row in dataGridViewProducts.SelectedRows)
                {
                    row.Selected = false;
                }
                // The clicked row becomes the only selected row, so the presenter's context menu
                // acts on the row under the cursor.
                dataGridViewProducts.Rows[e.RowIndex].Selected = true;
                dataGridViewProducts.Focus();
                _presenter.ShowProductContextMenuRequest();
            }

            else if (e.Button == MouseButtons.Left && e.ColumnIndex == 2)
            {
                // A left click in the column at index 2 sends a favourite request for that row;
                // here the ID cell value is cast straight to string.
                _presenter.FavoriteRequestForID(new Guid((string)dataGridViewProducts.Rows[e.RowIndex].Cells["ID"].Value));
            }
        }

        public void ShowProductContextMenu()
        {
            contextMenuStripAddRemoveProduct.Show(Control.MousePosition);
        }

        void HandleNeuUnternehmen(object sender, EventArgs e)
        {
            _presenter.AddCompanyRequest();
        }

        void HandleProduktBearbeiten(object sender, EventArgs e)
        {
            _presenter.EditProductRequest();
        }

        void HandleNeuEintragAnlegen(object sender, EventArgs e)
        {
            _presenter.NewProductRequest();
        }

        void HandleProduktLoeschen(object sender, EventArgs e)
        {
            _presenter.DeleteProductRequest();
        }

        void HandleProduktAuswahl(object sender, EventArgs e)
        {
            // Returns while events are suspended; SetProducts updates the tools itself after
            // resuming.
            if (!IsSuspended)
            {
                return;
            }
            if (dataGridViewProducts.SelectedRows.Count == 0)
            {
                return;
            }

            // Scroll the selected row into view.
            int firstDisplayedScrollingRowIndex = dataGridViewProducts.FirstDisplayedScrollingRowIndex;
            // Example: first displayed row 10 with 5 rows shown gives last visible row 14;
            // selecting row 20 scrolls so row 20 is at the top, selecting row 12 changes nothing.
            int lastVisibleRowIndex = firstDisplayedScrollingRowIndex + dataGridViewProducts.DisplayedRowCount(false) - 1;
            int selectedRowIndex = dataGridViewProducts.SelectedRows[0].Index;
            
            if (selectedRowIndex < firstDisplayedScrollingRowIndex || selectedRowIndex > lastVisibleRowIndex)
            {
                dataGridViewProducts.FirstDisplayedScrollingRowIndex = selectedRowIndex;
            }

            // Updates OK and the tools for the new selection.
            SetToolVisibilities();
        }

        void HandleDataGridviewKeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode != Keys.Delete)
            {
                return;
            }
            // Guid.Empty means no row is selected, so Delete does nothing then.
            if (SelectedProductID.Equals(Guid.Empty))
            {
                return;
            }
            _presenter.DeleteProductRequest();
        }

        void HandleSearchFilterChanged(object sender, EventArgs e)
        {
            if (IsSuspended)
            {
                _presenter.SearchCriteriaChangedRequest();
            }
        }

        void HandleDataGridviewSorted(object sender, EventArgs e)
        {
            // Puts back the offset taken on the header mouse-down, so sorting by a header click
            // does not shift the grid sideways.
            dataGridViewProducts.HorizontalScrollingOffset = _dgvHorizontalScrollingOffset;
        }

        void HandleDataGridviewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only mouse-downs in the header row, which start a sort, record the offset.
            if (e.RowIndex != -1)
            {
                return;
            }
            _dgvHorizontalScrollingOffset = dataGridViewProducts.HorizontalScrollingOffset;
        }

        void HandleFirmaEntfernen(object sender, EventArgs e)
        {
            _presenter.RemoveCompanyRequest();
        }

        void HandleUserCompanyNodeClickEvt(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (IsSuspended == false)
            {
                return;
            }
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // The root has no parent, so right clicks on it open no menu.
            if (e.Node.Parent == null)
            {
                return;
            }
            // Selecting the node raises AfterSelect and thus a company change before the menu
            // request.
            treeView1.SelectedNode = e.Node;
            _presenter.ShowCompanyContextMenuRequest();
        }

        void HandleUnternehmenBearbeiten(object sender, EventArgs e)
        {
            _presenter.EditCompanyRequest();
        }

        void HandleDataGridViewHeaderCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            DataGridViewColumn dgvColumn = dataGridViewProducts.Columns[e.ColumnIndex];
            // The Tag holds the SelectionColumn set in SetColumns; for the tail column it is null
            // and the type test below fails.
            SelectionColumn column = (SelectionColumn)dgvColumn.Tag;

            if (column is SelectionNumericColumn)
            {
                _presenter.GetColumnRequest(column);
                // The glyph follows the SortDirection on the column object after the presenter has
                // handled the request.
                dgvColumn.HeaderCell.SortGlyphDirection = column.SortDirection;
            }
        }

        public bool ExportAllowed
        {
            set { buttonExport.Visible = value; }
        }

        public bool ImportAllowed
        {
            set { buttonImport.Visible = value; }
        }

        public bool MultiSelectionAllowed
        {
            set { dataGridViewProducts.MultiSelect = value; }
        }

        public IEnumerable<Guid> SelectedProductIDs
        {
            get
            {
                // One GUID per selected row, in the order of SelectedRows; empty when nothing is
                // selected.
                var _IDs = new List<Guid>();
                for (int i = 0; i < dataGridViewProducts.SelectedRows.Count; i++)
                {
                    _IDs.Add(new Guid(dataGridViewProducts.SelectedRows[i].Cells["ID"].Value.ToString()));
                }
                return _IDs;
            }
        }

        public bool ShowOnlyFavorites
        {
            get { return ultraCheckEditorFavorites.Checked; }
        }


        void HandleExportClicked(object sender, EventArgs e)
        {
            _presenter.ExportRequest();
        }

        void HandleImportClicked(object sender, EventArgs e)
        {
            _presenter.ImportRequest();
        }

        void HandleDbProductSelectionHelpRequested(object sender, HelpEventArgs e)
        {
            // Opens the help topic passed to the constructor.
            HelpStarter.ShowHelp(_helpTopicID);
        }

        void HandleChanged(object sender, EventArgs e)
        {
            // Any change of the favourites check box runs the search again.
            _presenter.SearchCriteriaChangedRequest();
        }

        void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if (IsSuspended == false)
            {
                return;
            }
            // Only the Return key starts the search; other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                _presenter.SearchCriteriaChangedRequest();
            }
        }

        void HandleSucheClick(object sender, EventArgs e)
        {
            _presenter.SearchCriteriaChangedRequest();
        }

        void HandleCheckDataClick(object sender, EventArgs e)
        {
            // Reached only through the check-data button, which HandleFormLoad shows in debug
            // mode.
            _presenter.CheckProductsRequest();
        }

        void IDbProductSelectionView.Close()
        {
            // Forwards the interface's Close to the form's own Close.
            Close();
        }
    }
}
