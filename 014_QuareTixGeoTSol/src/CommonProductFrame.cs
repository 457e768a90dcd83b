/*
 * Shows a product's common data (name, description, owning company and a visibility flag) inside a
 * product frame. The ICommonProductFrame properties read and write the controls directly. A
 * presenter handed in through SetPresenter receives two user actions: leaving the name box reports
 * a data change, and clicking the internet label passes its text on to be opened. The ID and the
 * creation and update details sit in a table that is shown only while debug mode is active.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol
{
    public partial class CommonProductFrame : ProductFrame, ICommonProductFrame
    {
        /// <summary>
        /// Stays null until SetPresenter runs, and both event handlers dereference it, so it must
        /// be set before the user can leave the name box or click the internet label.
        /// </summary>
        private CommonProductFramePresenter _presenter;

        public CommonProductFrame()
        {
            InitializeComponent();
            Text = Deklarationen.Properties.Resources.RS_Produkt;
            informationTable.Visible = DebugMode.IsActive;
            GuiConfigurator.ConfigureParentWithChildren(this);
            lbInternet.Font = new System.Drawing.Font(GuiConfigurator.VESFont, System.Drawing.FontStyle.Underline);
            lbInternet.ForeColor = Settings.Default.ColorDarkBlue;
        }

        public void SetPresenter(CommonProductFramePresenter presenter)
        {
            _presenter = presenter;
        }

        /// <summary>
        /// Binding replaces any earlier items. Company reads SelectedValue, which comes from each
        /// company's ID through ValueMember, so that ID must be a Guid for the cast there to
        /// succeed.
        /// </summary>
        public void SetCompanies(System.Collections.Generic.IEnumerable<Database.FbCompany> companies)
        {
            comboFirma.Items.Clear();
            comboFirma.DataSource = companies;
            comboFirma.DisplayMember = "Name";
            comboFirma.ValueMember = "ID";
        }

        #region Implementation of IProductFrame

        /// <summary>
        /// Only name, description and company are locked or unlocked here; the visibility checkbox
        /// is left as it is.
        /// </summary>
        public override bool Editable
        {
            set
            {
                tbName.Enabled = value;
                tbBeschreibung.Enabled = value;
                comboFirma.Enabled = value;
            }
        }

        #endregion

        #region Implementation of ICommonProductFrame

        public string Name
        {
            get { return tbName.Text; }
            set { tbName.Text = value; }
        }

        public bool Name_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(tbName, value); }
        }

        public Guid ID
        {
            set { lbUUID.Text = value.ToString(); }
        }

        public Guid Company
        {
            // Unboxing throws when nothing is selected, for example before SetCompanies has run or
            // when the company list is empty.
            get { return (Guid) comboFirma.SelectedValue; }
            set { comboFirma.SelectedValue = value; }
        }

        public string Description
        {
            get { return tbBeschreibung.Text; }
            set { tbBeschreibung.Text = value; }
        }

        public bool ProductVisible
        {
            get { return chkProduktSichtbar.Checked; }
            set { chkProduktSichtbar.Checked = value; }
        }

        public string UpdatedAt
        {
            set { lbUpdatedAt.Text = value; }
        }

        public string UpdatedBy
        {
            set { lbUpdatedBy.Text = value; }
        }

        public string CreatedAt
        {
            set { lbCreatedAt.Text = value; }
        }

        public string CreatedBy
        {
            set { lbCreatedBy.Text = value; }
        }

        public string CompanyInternetUrl
        {
            set { lbInternet.Text = value; }
        }

        #endregion

        private void CommonProductFrame_Load(object sender, EventArgs e)
        {
            tbName.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            tbBeschreibung.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
        }

        private void tbName_Leave(object sender, EventArgs e)
        {
            _presenter.DataChanged();
        }

        private void lbInternet_Click(object sender, EventArgs e)
        {
            _presenter.StartCompanyWebsite(lbInternet.Text);
        }
    }
}
