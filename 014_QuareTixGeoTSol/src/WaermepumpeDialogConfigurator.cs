using System;
using System.Collections.Generic;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol
{
    public class WaermepumpeDialogConfigurator : ProductDialogConfigurator
    {
		#region ProductDialogConfigurator Members

		/// <summary>
        /// Gets a list of presenters of frames which depends on product group, for editing products.
        /// </summary>
        public override IList<ProductFramePresenter> GetFrames()
		{
			// Page order here is the tab order in the dialog: common data first, then heat-pump
			// pages.
			return new List<ProductFramePresenter>
                       {
                           new CommonProductFramePresenter(Product, GetProductGroup(), _companies, DatabaseMaintenanceMode), 
                           new PruefpunkteWaermepumpeFramePresenter(Product, GetProductGroup(), _companies, DatabaseMaintenanceMode), 
							new EinsatzgrenzenWaermepumpeFramePresenter(Product, GetProductGroup(), _companies, DatabaseMaintenanceMode)
                       };
		}
		/// <summary>
		/// Constructs a produkt dialog controller for an exsisting data base product 
		/// </summary>
		/// <param name="id">Guid of the data base product which shold be processed</param>
        /// <param name="databaseMaintenanceMode">Flag that indicates management of default product database</param>
        public WaermepumpeDialogConfigurator(Guid id, bool databaseMaintenanceMode)
            : base(databaseMaintenanceMode)
		{
			// Loads the product at construction, so GetFrames and SaveProduct work on this
			// instance.
			Product = FbDataModule.GetProduct(id);
		}
        public override FbProductGroup GetProductGroup()
        {
            return FbProductGroup.heatpump;
        }
        public override void SaveProduct()
        {
            // The cast yields null if the loaded product is not an FbWaermepumpe.
            FbDataModule.UpdateProduct(Product as FbWaermepumpe, false);
        }

        #endregion
    }
}
