namespace QuareTix.GeoTSol
{
	using System.Collections.Generic;
	using Database;

	/// <summary>
	/// Reduziert die Anpassungen, die zur Übernahme von WinProduct bei 
	/// weniger komplexen Produkten wie FBs, Kältekonvektoren, Pumpen 
	/// und Öfen nötig sind.
	/// </summary>
	public abstract class ProductDialogConfigurator
	{
		/// <summary>
		/// Product and maintenance mode are fixed once set; subclasses assign Product, maintenance
		/// mode only through the constructor.
		/// </summary>
		private FbProduct _product;
		protected readonly IList<FbCompany> _companies;
		private bool _databaseMaintenanceMode;

		/// <summary>
		/// Liefert die Presenter auf die Bedienoberflächen-Komponenten. Die erzeugten
		/// Seiten (siehe ProductFramePresenter.Page) wird in dieser Reihenfolge hinzugefügt.
		/// Die erste Seite wird als Standardseite angesehen.
		/// </summary>
		/// <returns>die Reihenfolge der Produktseiten im Dialog</returns>
		public abstract IList<ProductFramePresenter> GetFrames();

		/// <summary>
		/// Liefert die Produktgruppe des verwalteten Produkts.
		/// </summary>
		/// <returns>die Produktgruppe</returns>
		public abstract FbProductGroup GetProductGroup();

		public FbProduct Product
		{
			get { return _product; }
			protected set { _product = value; }
		}
		
		protected ProductDialogConfigurator(bool databaseMaintenanceMode)
		{
			// Companies are loaded once per configurator and shared with the frame presenters it
			// creates.
			_companies = FbDataModule.GetCompanies();
			DatabaseMaintenanceMode = databaseMaintenanceMode;
		}

		public bool DatabaseMaintenanceMode
		{
			get { return _databaseMaintenanceMode; }
			private set { _databaseMaintenanceMode = value; }
		}

		/// <summary>
		/// Schreibt die Daten zurück in Product.
		/// </summary>
		public abstract void SaveProduct();
	}
}
