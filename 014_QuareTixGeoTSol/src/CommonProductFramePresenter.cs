/*
 * Links a product to a common editing frame. The constructor creates the frame and registers
 * itself with it. ViewOpening fills the company list sorted by name, and ShowProduct copies the
 * product's fields onto the frame. ReadProduct copies the edited fields back and stamps the
 * current time and user name as the update. Validate checks the product's name, so it reflects the
 * frame only after ReadProduct has run.
 */
using QuareTix.GeoTSol.Database;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace QuareTix.GeoTSol;

public class CommonProductFramePresenter:ProductFramePresenter
{
    private readonly ICommonProductFrame _productFrame;

    public CommonProductFramePresenter(FbProduct product, FbProductGroup group, IList<FbCompany> companies, bool databaseMaintenanceMode) :
        base(product, group, companies, databaseMaintenanceMode)
    {
        _productFrame = new CommonProductFrame();
        _productFrame.SetPresenter(this);
    }

    public override UserControl Page => (UserControl)_productFrame;


    #region ProductChoserFrame methods

    public override void ViewOpening() => _productFrame.SetCompanies(_companies.OrderBy(c => c.Name).ToList());

    public override void ShowProduct()
    {
        // Editing is enabled only for user-defined products, or for any product while database
        // maintenance mode is on.
        _productFrame.Editable = _product.UserDefined || _databaseMaintenanceMode;
        _productFrame.Name = _product.Name;
        _productFrame.Name_Valid = !string.IsNullOrEmpty(_product.Name);
        _productFrame.Company = _product.CompanyID;
        _productFrame.CompanyInternetUrl = FbDataModule.GetCompany(_product.CompanyID).Webseite;
        _productFrame.ID = _product.ID;
        _productFrame.Description = _product.Description;
        _productFrame.ProductVisible = _product.Visible;
        _productFrame.CreatedAt = _product.CreatedAt.ToString("G");
        _productFrame.UpdatedAt = _product.UpdatedAt.ToString("G");
        _productFrame.CreatedBy = _product.CreatedBy;
        _productFrame.UpdatedBy = _product.UpdatedBy;
    }

    public override void ReadProduct()
    {
        // The name is trimmed here, so a name of only spaces becomes empty and then fails
        // Validate.
        _product.Name = _productFrame.Name.Trim();
        _product.CompanyID = _productFrame.Company;
        _product.Description = _productFrame.Description;
        _product.Visible = _productFrame.ProductVisible;

        _product.UpdatedAt = System.DateTime.Now;
        _product.UpdatedBy = System.Environment.UserName;
    }

    public override bool Validate() => !string.IsNullOrEmpty(_product.Name);

    #endregion

    public void StartCompanyWebsite(string url) => UrlHelper.OpenWebLink(url);
}
