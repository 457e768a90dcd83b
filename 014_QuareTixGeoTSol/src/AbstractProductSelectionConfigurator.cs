/*
 * Declares the settings a product selection screen reads: which features it offers, its titles,
 * its product group, and callbacks that fill product types and columns and build an edit dialog
 * configurator per product id. Subclasses supply every abstract member, and the base only stores
 * the model and the maintenance flag.
 */
using System;
using System.Collections.Generic;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol
{
    public abstract class AbstractProductSelectionConfigurator
    {
        /// <summary>
        /// Model passed to the constructor and kept for subclasses.
        /// </summary>
        protected readonly Model _model;
        #region Abstract Members
        public abstract bool WithProductTypes
        {
            get;
        }
        public abstract bool UserDefinedProductsAllowed
        {
            get;
        }
        public abstract bool AddingCompaniesAllowed
        {
            get;
        }
        public abstract bool WithExport
        {
            get;
        }
        public abstract bool WithImport
        {
            get;
        }
        public abstract string FormTitleForSelection
        {
            get;
        }
        public abstract string FormTitleForShowing
        { 
            get;
        }
        public abstract FbProductGroup ProductGroup
        { 
            get;
        }
        public abstract void AddProductTypes(IDictionary<string, string> productTypes);
        public abstract void AddColumns(IList<SelectionColumn> columns);
        public abstract ProductDialogConfigurator  GetProductDialogConfigurator(Guid id);
        public abstract string GetDbProductType(FbProduct p);
        #endregion
        /// <summary>
        /// Set once in the constructor and read-only to callers.
        /// </summary>
        public bool DatabaseMaintenanceMode { get; private set; }

        /// <summary>
        /// Does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void CheckProducts() { }

        protected AbstractProductSelectionConfigurator(Model model, bool databaseMaintenanceMode)
        {
            _model = model;
            DatabaseMaintenanceMode = databaseMaintenanceMode;
        }
    }
}
