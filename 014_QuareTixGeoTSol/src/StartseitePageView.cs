/*
 * Shows the welcome page, whose three links open the help page, a product web page, or a
 * registration request run by the presenter. The designer-built controls sit on the base page, and
 * SetPresenter must be called before the registration link is used.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Properties;

using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using Ionic.Zip;

#endregion


namespace QuareTix.GeoTSol
{
  /// <summary>
  /// View of the application's welcome page
  /// </summary>
  public partial class StartseitePageView : AbstractPageView, IStartseitePageView
  {
    private StartseitePagePresenter _presenter;

    /// <summary>
    /// Constructor. Initializes the various controls.
    /// </summary>
    public StartseitePageView()
    {
      InitializeComponent();
      AutoScaleMode = AutoScaleMode.None;
      this.UseInfragisticsStyling();
    }

    private void StartseitePageView_Load(Object sender, EventArgs e)
    { 
      // The base class subscribes its own Load handler first, in its constructor, so this handler
      // runs afterwards and replaces the settings colour with white.
      this.BackColor = Color.White;
    }

    /// <summary>
    /// Sets the presenter that belongs to this view.
    /// </summary>
    public void SetPresenter(StartseitePagePresenter presenter)
    {
      this._presenter = presenter;
    }
        

    /// <summary>
    /// Shows the help document.
    /// </summary>
    private void HelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      HelpStarter.ShowHelp(HelpIDs.GetUrl(HelpIDs.Startseite));
    }
    private void LinkLabelLInkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // _presenter stays null until SetPresenter runs, so a click before that throws.
      this._presenter.RunRegistrationRequest();
    }

    private void LinkLabelWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      UrlHelper.OpenProductLinePage(Deklarationen.Properties.Resources.RS_ProgrammGruppeFuerWebLink);
    }
  }
}
