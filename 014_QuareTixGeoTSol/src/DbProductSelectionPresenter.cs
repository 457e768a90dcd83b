/*
 * Drives a product-selection dialog: it loads the products of the configurator's product group
 * into a cache, filters them by company, user-defined flag, product type, favorites and search
 * text, and hands the view a DataView built from the configured columns. The calls must come in
 * order: the constructor, then Configure (which creates the column list and type dictionary), then
 * ViewOpeningRequest (which creates the favorites and loads the cache) before any other request.
 * The view's later requests change the data module, mirror that change into the cache, and refresh
 * through updateProductDisplay. After the view closes, the caller reads SelectedProduct and
 * InitialProductEdited.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol
{
    public class DbProductSelectionPresenter
    {
        #region Private/Public vars

        // Conceptional
        private readonly IDbProductSelectionView myView;
        /// <summary>
        /// Set only in Configure; every request after that dereferences it.
        /// </summary>
        private AbstractProductSelectionConfigurator myConfigurator;
        private Favorites myFavorites;
        /// <summary>
        /// Created in Configure and refilled by InitColumns; each ProductPropertyName is also a
        /// DataTable column name and the name used by the search row filter.
        /// </summary>
        private IList<SelectionColumn> myColumns;
        /// <summary>
        /// Maps the display key shown in the type combo to the database product type returned by
        /// GetDbProductType; it stays empty when the configurator has no product types, and then
        /// the type filter is skipped.
        /// </summary>
        private IDictionary<string, string> myProductTypeDictionary;
        /// <summary>
        /// Product the dialog was opened for, or Guid.Empty; it picks the initial selection and
        /// search column, it cannot be deleted here, and editing it sets InitialProductEdited.
        /// </summary>
        private readonly System.Guid myCallingProductId;
        private readonly bool mySelectionAllowed;
        private bool myProductTypeChangeAllowed;
        /// <summary>
        /// An empty string means no fixed type; it is used only when no initial product is found.
        /// </summary>
        private string myFixedProductType;

        // Contents
        private IList<FbCompany> myCompanies;
        /// <summary>
        /// Cache of complete products behind every display; add, edit, delete and import update it
        /// by hand, since updateProductDisplay never rereads the database.
        /// </summary>
        private IList<FbProduct> multiProducts;
        /// <summary>
        /// Null after cancel; after OK it holds a fresh copy read by ID.
        /// </summary>
        public FbProduct SelectedProduct { get; private set; }

        /// <summary>
        /// True once the calling product was saved in the product dialog.
        /// </summary>
        public bool InitialProductEdited { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// SetPresenter gives the view its back-reference so its events reach this presenter;
        /// Configure still has to be called before the view opens.
        /// </summary>
        public DbProductSelectionPresenter(IDbProductSelectionView view, System.Guid initialProductId, bool selectionAllowed)
        {
            myView = view;
            myCallingProductId = initialProductId;
            mySelectionAllowed = selectionAllowed;

            myView.SetPresenter(this);
            myView.SelectionAllowed = selectionAllowed;
        }

        #endregion

        #region Configuration

        /// <summary>
        /// Also replaces the column list and type dictionary, so a later ViewOpeningRequest starts
        /// from empty collections.
        /// </summary>
        public void Configure(AbstractProductSelectionConfigurator configurator,
                              bool productTypeChangeAllowed,
                              string fixedProductType = "")
        {
            myConfigurator = configurator;
            myColumns = new List<SelectionColumn>();
            myProductTypeDictionary = new Dictionary<string, string>();

            myProductTypeChangeAllowed = productTypeChangeAllowed;
            myFixedProductType = fixedProductType;



            myView.ExportAllowed = myConfigurator.WithExport;
            myView.ImportAllowed = myConfigurator.WithImport;
            // Multi-selection follows the export flag, because ExportRequest exports every ID in
            // SelectedProductIDs.
            myView.MultiSelectionAllowed = myConfigurator.WithExport;
            myView.DatabaseMaintenanceMode = myConfigurator.DatabaseMaintenanceMode;
        }

        #endregion

        #region View Requests


        /// <summary>
        /// Resets the result, then builds the view in a fixed order: the type dictionary before any
        /// filtering, new favorites before InitColumns (the favorite column is given that
        /// instance), columns before the search combo, and companies and products before the first
        /// updateProductDisplay. View events stay suspended until the end.
        /// </summary>
        public void ViewOpeningRequest()
        {
            Cursor.Current = Preferences.GardazoWaitCursor;

            SelectedProduct = null;
            InitialProductEdited = false;
            myView.SuspendEvents();

            // init product type combo
            InitProductTypeCombo();

            // reset favorites
            myFavorites = new Favorites();

            // setup tree columns
            InitColumns();

            // search column
            InitSearchColumnCombo();


            myView.UserDefinedProductsAllowed = myConfigurator.UserDefinedProductsAllowed;
            myView.AddingCompaniesAllowed = myConfigurator.AddingCompaniesAllowed;

            string formTitle = mySelectionAllowed ? myConfigurator.FormTitleForSelection : myConfigurator.FormTitleForShowing;
            // In maintenance mode the suffix is added to either title.
            formTitle = myConfigurator.DatabaseMaintenanceMode ? formTitle + " - DATENBANK PFLEGEMODUS" : formTitle;
            myView.SetFormTitle(formTitle);

            // add companies and select the company from the product
            fillCompanyComboBox();

            //products holen
            loadProducts();

            // The company is set before updateProductDisplay so the filter uses it, and the
            // product ID is set after it so the row exists to select.
            var initialProduct = FbDataModule.GetProduct(myCallingProductId);
            if (initialProduct != null)
            {
                //Suche in der Auswahl nach vorhandenen Produkttyp
                myView.SelectedProductType = myProductTypeDictionary.Where(keyValuePair => keyValuePair.Value == myConfigurator.GetDbProductType(initialProduct)).Select(keyValuePair => keyValuePair.Key).FirstOrDefault();

                //Firma und Produkttypen anpassen
                myView.SelectedCompanyId = initialProduct.CompanyID;
                updateProductDisplay();
                myView.SelectedProductID = initialProduct.ID;
            }
            else
            {
                //Wenn nix gewählt wird und ein fester productType vorgegeben wird, dann den default Select
                if (myFixedProductType != "") myView.SelectedProductType = myProductTypeDictionary.Where(keyValuePair => keyValuePair.Value == myFixedProductType).Select(keyValuePair => keyValuePair.Key).FirstOrDefault();
                // With no fixed type, the first type from InitProductTypeCombo stays selected.
                updateProductDisplay();
            }
            
            // Type changes are enabled only after the preselection above is done.
            myView.EnableProductTypeChange = myProductTypeChangeAllowed;

           myView.ResumeEvents();
           Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Only searchable columns are offered; the search starts on the company column when there
        /// is no calling product, and on the product column otherwise.
        /// </summary>
        private void InitSearchColumnCombo()
        {
            //nur mit Suchen
            myView.SearchColumns = myColumns.Where(col => col.Searchable).ToList();

            // select the corresponding product
            if (myCallingProductId == System.Guid.Empty)
            {
                myView.InitialSearchColumn = Resources.RS_Unternehmen;
            }
            else
            {
                myView.InitialSearchColumn = Resources.RS_Produkt;
            }
        }


        /// <summary>
        /// Five fixed columns (ID, UserDefined, favorite, manufacturer, name) come first, and then
        /// the configurator adds its own. Property names must be unique, because getDataview looks
        /// up columns by name and DataTable rejects duplicate column names.
        /// </summary>
        private void InitColumns()
        {
            this.myColumns.Clear();
            myColumns.Add(new SelectionTextColumn { HeaderText = "", ProductPropertyName = "ID" });
            myColumns.Add(new SelectionCheckboxColumn { HeaderText = "", ProductPropertyName = "UserDefined" });
            // Holds the current favorites instance, so it must be rebuilt after favorites are
            // reset.
            myColumns.Add(new SelectionFavoriteColumn(myFavorites)
            {
                HeaderText = "",
                ProductPropertyName = "Favorite",
                Visible = true,
                Searchable = false,
            });
            myColumns.Add(new SelectionTextColumn
            {
                HeaderText = Resources.RS_Unternehmen,
                ProductPropertyName = "Hersteller",
                Visible = true,
                Searchable = true,
            });
            myColumns.Add(new SelectionTextColumn
            {
                HeaderText = Resources.RS_Produkt,
                ProductPropertyName = "Name",
                Visible = true,
                Searchable = true,
            });

            // configurator specific columns
            myConfigurator.AddColumns(myColumns);

            myView.SetColumns(myColumns);
        }

        /// <summary>
        /// Builds an empty table with one column per selection column: the name from
        /// ProductPropertyName, the caption from the formatted header, and the type from the
        /// column's DataType.
        /// </summary>
        private DataTable MakeTableSchema()
        {
            var tbl = new DataTable("database_product_view");

            tbl.Rows.Clear();
            tbl.Columns.Clear();

            foreach (var viewColumn in myColumns)
            {
                var tblColumn = new DataColumn();
                tbl.Columns.Add(tblColumn);

                tblColumn.ColumnName = viewColumn.ProductPropertyName;
                tblColumn.Caption = viewColumn.FormatHeaderTextForOutput();
                tblColumn.DataType = viewColumn.DataType;
            }

            return tbl;
        }

        /// <summary>
        /// Replaces the whole cache, so products added to it by hand are read again from the data
        /// module.
        /// </summary>
        private void loadProducts()
        {
            // The list read gives base records; the columns read values of the full products
            // (e.g. the test points behind a heat pump's COP), so those are loaded.
            multiProducts = FbDataModule.GetProducts(myConfigurator.ProductGroup, null)
                .Select(p => p.Complete ? p : FbDataModule.GetProduct(p.ID)).ToList();
        }

        /// <summary>
        /// Copies the cache into a new list, so changes to multiProducts made later do not affect
        /// this sequence. The Where filters are deferred and read the view's properties when the
        /// result is enumerated. A company ID of Guid.Empty means all companies.
        /// </summary>
        private IEnumerable<FbProduct> getFilteredProducts()
        {
            IEnumerable<FbProduct> erg = new List<FbProduct>(multiProducts);

            //Nach Companies einschränken
            if (!myView.SelectedCompanyId.Equals(System.Guid.Empty))
            {
                erg = erg.Where(x => x.CompanyID.Equals(myView.SelectedCompanyId));
            }

            //Bei einem Admin Einstieg werden die User defined auch angezeigt. Muss aus multiProducts rausgenommen werden
            bool adminOrMaintenance = !myConfigurator.UserDefinedProductsAllowed || myConfigurator.UserDefinedProductsAllowed && !myView.ShowOnlyUserDefinedProducts;
            erg = erg.Where(x => x.UserDefined || adminOrMaintenance);


            //Nach Product Typen einschränken
            if (myProductTypeDictionary.Count > 0)
            {
                // Needs SelectedProductType to be a key of the dictionary; the database types are
                // compared ignoring case.
                erg = erg.Where(x => myConfigurator.GetDbProductType(x).Equals(myProductTypeDictionary[myView.SelectedProductType], System.StringComparison.InvariantCultureIgnoreCase));
            }

            //bewertete Elemente holen-> 
            if (myView.ShowOnlyFavorites)
            {
                erg = erg.Where(x => myFavorites.Contains(x.ID));
            }
            return erg;
        }
        /// <summary>
        /// Builds a new table on each call, one row per product, with each cell filled by its
        /// column's FormatValueForOutput; the cells therefore hold formatted values, and the search
        /// filters those. Each product is translated before it is formatted.
        /// </summary>
        private DataView getDataview(IEnumerable<FbProduct> data)
        {
            var tbl = MakeTableSchema();

            foreach (var prd in data)
            {
                DataRow dr = tbl.NewRow();
                tbl.Rows.Add(dr);
                DatabaseHelper.TranslateStandardProduct(prd);
                //copy the properties into the data row
                foreach (DataColumn tblCol in tbl.Columns)
                {
                    // Always finds a column, since the table columns were made from myColumns.
                    var selCol = myColumns.First(c => c.ProductPropertyName == tblCol.ColumnName);
                    //use the product type specific formatting
                    dr[tblCol] = selCol.FormatValueForOutput(prd);
                }
            }

            var view = tbl.DefaultView;
            if (!string.IsNullOrEmpty(myView.Suchspalte))
            {
                // A contains-search on the chosen column. Example: search text " ab%c " is trimmed
                // and escaped to ab[%]c, which gives Name LIKE '%ab[%]c%'.
                view.RowFilter = myView.Suchspalte + " LIKE '%" + EscapeLikeValue(myView.Suchtext.Trim()) + "%'";
            }
            return view;
    }

        /// <summary>
        /// Wraps the characters *, %, [ and ] in brackets so they match literally, and doubles
        /// single quotes for the quoted literal. Example: O'Neil* becomes O''Neil[*].
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var sb = new System.Text.StringBuilder();
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']') sb.Append('[').Append(ch).Append(']');
                else if (ch == '\'') sb.Append("''");
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Toggles the sort kept on the column: Ascending becomes Descending, and anything else
        /// becomes Ascending. The sort uses unformatted values before the table is built, and the
        /// DataView keeps that row order because it sets no Sort of its own.
        /// </summary>
        internal void GetColumnRequest(SelectionColumn col)
        {
          
            var fData = getFilteredProducts();

            if (col.SortDirection == SortOrder.Ascending)
            {
                fData = fData.OrderByDescending(col.GetUnformattedValue);
                col.SortDirection = SortOrder.Descending;
            }
            else
            {
                fData = fData.OrderBy(col.GetUnformattedValue);
                col.SortDirection = SortOrder.Ascending;
            }
            myView.SetProducts(getDataview (fData),true);
        }
        /// <summary>
        /// The common refresh: it filters the cache, rebuilds the table and passes it to the view
        /// with false, where a column sort passes true.
        /// </summary>
        private void updateProductDisplay()
        {
            System.Windows.Forms.Cursor.Current = Preferences.GardazoWaitCursor;
            var fData = getFilteredProducts();
            myView.SetProducts(getDataview(fData), false);
            Cursor.Current = Cursors.Default;
        }

        #endregion

        #region Combobox product types / companies

        /// <summary>
        /// With product types turned off, the dictionary stays as Configure left it (empty).
        /// Otherwise the configurator must add at least one type, because First is taken as the
        /// default.
        /// </summary>
        private void InitProductTypeCombo()
        {
            myView.ProductTypesEnabled = myConfigurator.WithProductTypes;
            if (!myConfigurator.WithProductTypes)
            {
                return;
            }

            myProductTypeDictionary.Clear();
            myConfigurator.AddProductTypes(myProductTypeDictionary);
            myView.ProductTypes = myProductTypeDictionary.Keys;
            myView.SelectedProductType = myProductTypeDictionary.Keys.First();
        }
        /// <summary>
        /// When type changes are allowed, every company of the group is listed. Otherwise only
        /// companies of the calling product's class are listed, falling back to the group when
        /// there is no such product. User-defined companies are then added and the list is sorted
        /// by name.
        /// </summary>
        private void fillCompanyComboBox()
        {
            if (myProductTypeChangeAllowed)
            {
                myCompanies = FbDataModule.GetCompaniesForProductGroup(myConfigurator.ProductGroup);
            }
            else
            {
                var product = FbDataModule.GetProduct(myCallingProductId);
                if (product != null)
                {
                    myCompanies = FbDataModule.GetCompaniesForProductClass(product.ProductClass);
                }
                else
                {
                    myCompanies = FbDataModule.GetCompaniesForProductGroup(myConfigurator.ProductGroup);
                }
            }

            FbDataModule.AddUserDefinedCompanies(myCompanies);

            myCompanies = myCompanies.OrderBy(c => c.Name).ToList();
            myView.Companies = myCompanies;
        }
        #endregion

        #region View Close & Co.

        public void ProductTypeChangedRequest()
        {            
            updateProductDisplay();
        }
        public void CompanyChangedRequest()
        {
            updateProductDisplay();
        }
        /// <summary>
        /// A null SelectedProduct tells the caller nothing was chosen.
        /// </summary>
        public void ViewCloseCancelRequest()
        {
            SelectedProduct = null;
            myView.Close();
        }
        #endregion

        #region  toolstrip

        /// <summary>
        /// Reads the product again by ID rather than taking the cached row.
        /// </summary>
        public void ViewCloseOkRequest()
        {
            System.Guid selectedProductId = myView.SelectedProductID;
            SelectedProduct = FbDataModule.GetProduct(selectedProductId);
            DatabaseHelper.TranslateStandardProduct(SelectedProduct);
            myView.Close();
        }

        public void SearchCriteriaChangedRequest()
        {
            updateProductDisplay();
        }
        #region NewProduct

        /// <summary>
        /// Opens the product dialog modally for an existing ID; both new (copied) and edited
        /// products pass through here. Only OK on the calling product sets InitialProductEdited.
        /// </summary>
        private DialogResult NewProductDialog(System.Guid theProductId)
        {
            var productView = new DbProductView();
            var dialogConfigurator = myConfigurator.GetProductDialogConfigurator(theProductId);
            var productPresenter = new DbProductPresenter(productView, dialogConfigurator);
            
            productView.ShowDialog();
            productView.Dispose();

            if (productPresenter.CloseOk && theProductId.Equals(myCallingProductId))
            {
                //Da die Opterung nur auf das gegebene Produkt angewandt werden kann, muss man das ganze Zeug neu laden.
                InitialProductEdited = true;
            }

            if (!productPresenter.CloseOk)
            {
                return DialogResult.Cancel;
            }

            return DialogResult.OK;
        }
        /// <summary>
        /// Needs a selected product. It creates a database copy first, passing whether maintenance
        /// mode is off, and deletes the copy again on cancel so nothing is left behind. On OK the
        /// copy is read again, marked as a favorite, cached, and shown under its company with the
        /// copy selected.
        /// </summary>
        public void NewProductRequest()
        {

            var prototypeProduct = FbDataModule.GetProduct(myView.SelectedProductID);
            DatabaseHelper.TranslateStandardProduct(prototypeProduct);

            //Copy the selected product
            var newProduct = FbDataModule.CopyProduct(prototypeProduct.ID, !myConfigurator.DatabaseMaintenanceMode);

            //want to save the changes?
            if (NewProductDialog(newProduct.ID) == DialogResult.Cancel)
            {
                FbDataModule.DeleteProduct(newProduct.ID);
                return;
            }

            var curProduct = FbDataModule.GetProduct(newProduct.ID);
            myFavorites.Add(curProduct.ID);
            multiProducts.Add(curProduct);
            myView.SelectedCompanyId = curProduct.CompanyID; // this will update products displayed
            updateProductDisplay();
            myView.SelectedProductID = curProduct.ID;
        }

        #endregion


        #region DeleteProduct

        /// <summary>
        /// Runs three guards in order: non-user-defined products may be deleted only in maintenance
        /// mode, the calling product may never be deleted, and the user must confirm. Only then are
        /// the favorites, the cache and the database updated.
        /// </summary>
        public void DeleteProductRequest()
        {
            //Löschen nur aus der DB, also hat keinen relativ/absoluten Filename -> braucht man auch nicht. 
            // - Der eine der in der Szenenliste wurde irgendwann mal geladen, der gelöschte niemals
            
            //hat den UserDefined = false und löacht einfach nix
            var selectedProduct = FbDataModule.GetProduct(myView.SelectedProductID);
            if (!selectedProduct.UserDefined && !myConfigurator.DatabaseMaintenanceMode) return;

            if (selectedProduct.ID.Equals(myCallingProductId))
            {
                SimpleMessageBox.Show(string.Format(Resources.RS_DatabaseProduktKannNichtGeloeschtWerden, selectedProduct.Name), Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (SimpleMessageBox.Show(string.Format(Resources.RS_DatabaseProduktUnwiderruflichLoeschen, selectedProduct.Name), Resources.RS_Loeschen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // - Favoriten anpassen
            if (myFavorites.Contains(selectedProduct.ID))
            {
                myFavorites.Remove(selectedProduct.ID);
            }
            //remove product from cached list
            var curProduct = multiProducts.First(x => x.ID.Equals(selectedProduct.ID));
            multiProducts.Remove(curProduct);

            //now remove the product entry 

            FbDataModule.DeleteProduct(selectedProduct.ID);
            updateProductDisplay();
        }
        #endregion 

        #region EditProduct

        /// <summary>
        /// Copy and edit depend only on the configurator; remove also allows user-defined products.
        /// If no product is selected, no menu is shown.
        /// </summary>
        public void ShowProductContextMenuRequest()
        {
            var product = FbDataModule.GetProduct(myView.SelectedProductID);
            if (product == null)
            {
                return;
            }

            myView.ProductContextMenuCopyProductEnabled = myConfigurator.UserDefinedProductsAllowed || myConfigurator.DatabaseMaintenanceMode;
            myView.ProductContextMenuEditProductEnabled = myConfigurator.UserDefinedProductsAllowed || myConfigurator.DatabaseMaintenanceMode;
            myView.ProductContextMenuRemoveProductEnabled = product.UserDefined || myConfigurator.DatabaseMaintenanceMode;

            myView.ShowProductContextMenu();
        }
        /// <summary>
        /// After OK the cached entry is replaced by a fresh read, so the list shows the saved
        /// values; display order comes from filtering, not from the cache position.
        /// </summary>
        public void EditProductRequest()
        {
            System.Guid productId = myView.SelectedProductID;
            if (NewProductDialog(productId) != DialogResult.OK)
            {
                return;
            }

            //Produkt muss wieder aufploppen und suche
            var curProduct = multiProducts.First(x => x.ID.Equals(productId));
            multiProducts.Remove(curProduct);

            var newProduct =  FbDataModule.GetProduct(productId);
            multiProducts.Add(newProduct);

            updateProductDisplay();
            myView.SelectedProductID = productId; // neu selektieren
        }
        #endregion



        #region AddCompany

        /// <summary>
        /// The new company is user-defined unless in maintenance mode. On OK the company list is
        /// rebuilt, the new company is selected and the products are refreshed.
        /// </summary>
        public void AddCompanyRequest()
        {
            var win = new DbCompanyView();
            var newCompany = new FbCompany();
            newCompany.UserDefined = !myConfigurator.DatabaseMaintenanceMode;
            var myPresenter = new DbCompanyPresenter(win, newCompany, myConfigurator.DatabaseMaintenanceMode);
            win.ShowDialog();
            if (myPresenter.CloseOk)
            {
                fillCompanyComboBox();
                myView.SelectedCompanyId = newCompany.ID;
                updateProductDisplay();
            }

            win.Dispose();
        }
        #endregion

        #region FavoriteRequest (Taschenuhr)

        /// <summary>
        /// Toggles the ID and refreshes, so a favorites-only list drops or shows the product at
        /// once.
        /// </summary>
        internal void FavoriteRequestForID(System.Guid id)
        {
            if (myFavorites.Contains(id))
            {
                myFavorites.Remove(id);
            }
            else
            {
                myFavorites.Add(id);
            }
            updateProductDisplay();
        }
        #endregion


        #region EditCompany 

        public void ShowCompanyContextMenuRequest()
        {
            var company = FbDataModule.GetCompany(myView.SelectedCompanyId);
            // Remove is offered for user-defined companies, or for any company in maintenance
            // mode.
            myView.CompanyContextMenuRemoveEnabled = company.UserDefined || myConfigurator.DatabaseMaintenanceMode;
            myView.ShowCompanyContextMenu();
        }

        /// <summary>
        /// A company is removed only when the data module reports no products for it; the company
        /// list is then rebuilt.
        /// </summary>
        public void RemoveCompanyRequest()
        {
            var selectedCompany = FbDataModule.GetCompany(myView.SelectedCompanyId);
            if (FbDataModule.GetProductCountForCompany(selectedCompany.ID) > 0)
            {
                SimpleMessageBox.Show(Resources.RS_UnternehmenKannNichtGeloeschtWerdenDaNochProdukteVorhanden,
                    Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FbDataModule.DeleteCompanyWithProducts(selectedCompany.ID);
            fillCompanyComboBox();
        }

        /// <summary>
        /// On OK the company list is rebuilt and the edited company selected again; the product
        /// list is not refreshed here.
        /// </summary>
        public void EditCompanyRequest()
        {
            var theCompany = FbDataModule.GetCompany(myView.SelectedCompanyId);

            var win = new DbCompanyView();
            var myPresenter = new DbCompanyPresenter(win, theCompany, myConfigurator.DatabaseMaintenanceMode);
            win.ShowDialog();
            if (myPresenter.CloseOk)
            {
                fillCompanyComboBox();
                myView.SelectedCompanyId = theCompany.ID;
            }

            win.Dispose();
        }
        #endregion


        #region Import/Export
        /// <summary>
        /// OverwritePrompt is off because the loop asks itself: cancel returns, an existing file
        /// brings a Yes/No prompt, and No shows the save dialog again. A new name keeps ret at OK
        /// and ends the loop. All selected product IDs are exported.
        /// </summary>
        public void ExportRequest()
        {
            var dlg = new SaveFileDialog
            {
                InitialDirectory = Preferences.ProjectFolder,
                Filter = Resources.RS_Database_Export_Products + Resources.RS_Database_Export_Products_FileExtension,
                FilterIndex = 1,
                RestoreDirectory = false,
                FileName = Resources.RS_Database_Export_Default_Documentname,
                AddExtension = true,
                OverwritePrompt = false
            };
            DialogResult ret;
            do
            {
                ret = dlg.ShowDialog();

                if (ret != DialogResult.OK)
                {
                    dlg.Dispose();
                    return;
                }

                if (System.IO.File.Exists(dlg.FileName))
                {
                    ret = SimpleMessageBox.Show(Resources.RS_ExistierendeDateiUeberschreibenFrage,
                        Resources.RS_Database_Export_Confirm, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question);
                }
            } while (ret == DialogResult.No);

            // The previous cursor is saved and restored, not reset to the default.
            var cursor = Cursor.Current;
            Cursor.Current = Preferences.GardazoWaitCursor;
            FbImportExport.ExportToTCOMP(myView.SelectedProductIDs, dlg.FileName);
            Cursor.Current = cursor;
            dlg.Dispose();
        }

        public void ImportRequest()
        {
            var dlg = new OpenFileDialog
            {
                InitialDirectory = Preferences.ProjectFolder,
                Filter = Resources.RS_Database_Export_Products + Resources.RS_Database_Export_Products_FileExtension,
                FilterIndex = 1,
                RestoreDirectory = false,
                AddExtension = true
            };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return;
            }
            // The earlier cursor is kept so it can be restored after the reload.
            var cursor = Cursor.Current;
            Cursor.Current = Preferences.GardazoWaitCursor;
            // The cache is reloaded, so the imported products show in the list.
            FbImportExport.ImportFromTCOMP(dlg.FileName);
            dlg.Dispose();
            loadProducts();
            updateProductDisplay();
            Cursor.Current = cursor;
        }

        /// <summary>
        /// Only hands the check to the configurator; the list is not refreshed.
        /// </summary>
        public void CheckProductsRequest()
        {
            myConfigurator.CheckProducts();
        }

        #endregion
        #endregion
    }
}
