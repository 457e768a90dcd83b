/*
 * Base presenter for product edit frames. It holds the product, its group, the company list and
 * the maintenance-mode flag for subclasses, which supply the page and the show, read and validate
 * steps.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol;

public abstract class ProductFramePresenter
{
    // attributes
    protected bool _databaseMaintenanceMode;
    protected readonly FbProduct _product;
    protected readonly IList<FbCompany> _companies;
    protected readonly FbProductGroup _productGroup;

    public abstract UserControl Page { get; }


    public abstract void ShowProduct();
    public abstract void ReadProduct();
    public abstract bool Validate();

    protected ProductFramePresenter(FbProduct product, FbProductGroup group, IList<FbCompany> companies, bool databaseMaintenanceMode)
    {
        _product = product;
        _companies = companies;
        _productGroup = group;
        _databaseMaintenanceMode = databaseMaintenanceMode;
    }

    public virtual void ViewOpening()
    {
    }

    /// <summary>
    /// Reading first puts the frame's edits into the product, and showing then redisplays the
    /// result, such as the trimmed name and new update stamp in CommonProductFramePresenter.
    /// </summary>
    public void DataChanged()
    {
        ReadProduct();
        ShowProduct();
    }
}
