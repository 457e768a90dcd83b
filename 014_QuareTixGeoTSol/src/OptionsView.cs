/*
 * Form implementing IOptionsView as a passive view: the presenter pushes values into the controls
 * through the setters and reads user input back through the getters, while each button, link and
 * help request is forwarded to a presenter method. SetPresenter must run before the form loads,
 * because OnLoad and every handler call m_presenter directly. Loading the form hands control to
 * the presenter's ViewOpenRequest, which sets the initial values. Closing through the interface
 * goes through Form.Close, which raises FormClosed and frees the logo image.
 */
using QuareTix.GeoTSol.Deklarationen.Properties;
using Infragistics.Win.Misc;
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using QuareTix.GeoTSol.Properties;

namespace QuareTix.GeoTSol
{
  public partial class OptionsView : Form, IOptionsView
  {
    private OptionsPresenter m_presenter;

    private bool m_firstTime = true;

    //--------------------------------------------------------------------------
    public OptionsView()
    {
      // The designer must run first so that every control exists before it is styled or given text
      // below.
      InitializeComponent();

      // Applies the colour scheme from the settings to the form and all of its child controls.
      GuiConfigurator.ConfigureParentWithChildren(this, Settings.Default.ColorOutputArea);
      // Set after InitializeComponent, so this resource text replaces whatever the designer
      // resources gave the label.
      m_TrackingErklaerung.Text = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_TrackingErklaerung;
    }

    //--------------------------------------------------------------------------
    public void SetPresenter(OptionsPresenter presenter)
    {
      m_presenter = presenter;
    }

    //--------------------------------------------------------------------------
    public void SetPage(OptionenSeite seite)
    {
      // An enum value not listed here leaves the currently selected tab unchanged.
      switch (seite)
      {
        case OptionenSeite.Benutzereinstellungen:
          m_tabControl.SelectedTab = m_pageBenutzereinstellungen.Tab;
          break;

        case OptionenSeite.InternetUpdate:
          m_tabControl.SelectedTab = m_pageInternetUpdate.Tab;
          break;

        case OptionenSeite.Verzeichnisse:
          m_tabControl.SelectedTab = m_pageVerzeichnisse.Tab;
          break;

        case OptionenSeite.Tracking:
          m_tabControl.SelectedTab = this.m_pageTracking.Tab;
          break;
      }
    }

    #region Properties

    //--------------------------------------------------------------------------
    public string Bearbeiter
    {
      get { return m_txtBearbeiter.Text; }
      set { m_txtBearbeiter.Text = value; }
    }

    //--------------------------------------------------------------------------
    public string Unternehmen
    {
      get { return m_txtUnternehmen.Text; }
      set { m_txtUnternehmen.Text = value; }
    }

    //--------------------------------------------------------------------------
    public string Adresse
    {
      get { return m_txtAdresse.Text; }
      set { m_txtAdresse.Text = value; }
    }

    //--------------------------------------------------------------------------
    public string Telefon
    {
      get { return m_txtTelefon.Text; }
      set { m_txtTelefon.Text = value; }
    }

    //--------------------------------------------------------------------------
    public string Telefax
    {
      get { return m_txtTelefax.Text; }
      set { m_txtTelefax.Text = value; }
    }

    //--------------------------------------------------------------------------
    public string Email
    {
      get { return m_txtEmail.Text; }
      set { m_txtEmail.Text = value; }
    }

    //--------------------------------------------------------------------------
    public Bitmap Firmenlogo
    {
      set
      {
        m_picFirmenlogo.Image = value;
        // The remove button is enabled only while a logo is shown; passing null clears the picture
        // and disables it.
        m_btnEntferne.Enabled = (value != null);
      }
    }

    //--------------------------------------------------------------------------
    public bool UpdateEnabled
    {
      get { return m_chkUpdateTool.Checked; }
      set { m_chkUpdateTool.Checked = value; }
    }

    //--------------------------------------------------------------------------
    public string VerzeichnisProjekte
    {
      set
      {
        // With TextFormatFlags.ModifyString, MeasureText may write the shortened text into the
        // string it is given, so it works on a copy to leave the caller's string alone.
        var pfad = string.Copy(value);
        // PathEllipsis shortens the path in the middle to fit the label's current size, keeping
        // the start and the final folder name visible.
        TextRenderer.MeasureText(pfad, m_lblVerzeichnisProjekte.Font, m_lblVerzeichnisProjekte.Size, TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);

        m_lblVerzeichnisProjekte.Text = pfad;
      }
    }

    //--------------------------------------------------------------------------
    public string VerzeichnisBerichte
    {
      set
      {
        var pfad = string.Copy(value);
        TextRenderer.MeasureText(pfad, m_lblVerzeichnisBerichte.Font, m_lblVerzeichnisBerichte.Size, TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis);

        m_lblVerzeichnisBerichte.Text = pfad;
      }
    }

    //--------------------------------------------------------------------------
    public bool CheckForUpdatesEnabled
    {
      set { m_btnSuchen.Enabled = value; }
    }
    #endregion

    #region Steuerelement-Eventhandler

    //--------------------------------------------------------------------------
    private void OnLoad(object sender, EventArgs e)
    {
      // The editors are left-aligned here, before the presenter fills them in the next step.
      m_txtBearbeiter.Appearance.TextHAlign = HAlign.Left;
      m_txtUnternehmen.Appearance.TextHAlign = HAlign.Left;
      m_txtAdresse.Appearance.TextHAlign = HAlign.Left;
      m_txtTelefon.Appearance.TextHAlign = HAlign.Left;
      m_txtTelefax.Appearance.TextHAlign = HAlign.Left;
      m_txtEmail.Appearance.TextHAlign = HAlign.Left;

      // Lets the presenter load the current options into the view; m_presenter must already be
      // set.
      m_presenter.ViewOpenRequest();
    }

    //--------------------------------------------------------------------------
    private void OnAbbrechen(object sender, EventArgs e)
    {
      m_presenter.CloseCancelRequest();
    }

    //--------------------------------------------------------------------------
    private void OnOk(object sender, EventArgs e)
    {
      m_presenter.CloseOkRequest();
    }

    //--------------------------------------------------------------------------
    private void OnTasteZurueck(object sender, EventArgs e)
    {
      m_presenter.ResetRequest();
    }

    //--------------------------------------------------------------------------
    private void OnFirmenlogoLaden(object sender, EventArgs e)
    {
      m_presenter.LoadFirmenlogoRequest();
    }

    //--------------------------------------------------------------------------
    private void OnFirmenlogoEntfernen(object sender, EventArgs e)
    {
      m_presenter.RemoveFirmenlogoRequest();
    }

    //--------------------------------------------------------------------------
    private void OnSuchen(object sender, EventArgs e)
    {
      m_presenter.StartInternetUpdate();
    }

    //--------------------------------------------------------------------------
    private void OnProjektverzeichnis(object sender, EventArgs e)
    {
      m_presenter.ChangeProjectFolderRequest();
    }

    //--------------------------------------------------------------------------
    private void OnBerichtverzeichnis(object sender, EventArgs e)
    {
      m_presenter.ChangeReportsFolderRequest();
    }

    //--------------------------------------------------------------------------
    private void OnHilfeRequested(object sender, HelpEventArgs e)
    {
      HelpStarter.ShowHelp(HelpIDs.GetUrl("ghelp_alle_optionen.htm"));
    }

    //--------------------------------------------------------------------------
    private void OnSizeChanged(object sender, EventArgs e)
    {
      // The path labels are shortened for their size at the moment they are set, so after a resize
      // they keep the old shortening until they are set again. The presenter is asked to refresh
      // only while the directories tab is the one shown.
      if (m_tabControl.SelectedTab == m_pageVerzeichnisse.Tab)
        m_presenter.UpdateView();
    }

    #endregion

    /// <summary>
    /// Ruft ab oder legt fest, ob Tracking verwendet werden soll.
    /// </summary>
    public bool TrackingIstAktiviert
    {
      get { return m_cbEnableTracking.Checked; }
      set { m_cbEnableTracking.Checked = value; }
    }

    /// <summary>
    /// Ruft ab oder legt fest, ob Nachfragen, bei Ändern der Einstellung, verboten sind
    /// </summary>
    public bool TrackingNachfragenVerboten
    {
      get { return m_cb_DisableMsgBox.Checked; }
      set { m_cb_DisableMsgBox.Checked = value; }
    }

    /// <summary>
    /// Öffnet die Datenschutzerklärung, der Homepage.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnOpenDatenschutz(object sender, LinkLabelLinkClickedEventArgs e)
    {
      m_presenter.OpenDatenschutzerklaerungRequest();
    }

    /// <summary>
    /// Event-Handler für das Schließen des Dialogs.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnClosed(object sender, FormClosedEventArgs e)
    {
      // Frees the picture box and then the logo bitmap it displays, if one is set, so the image is
      // not left held after the dialog closes.
      m_picFirmenlogo.Dispose();
      if (m_picFirmenlogo.Image != null)
      {
        m_picFirmenlogo.Image.Dispose();
      }
    }

    //--------------------------------------------------------------------------
    void IOptionsView.Close()
    {
      // Explicit implementation that lets the presenter close the dialog; Form.Close then raises
      // FormClosed, which runs OnClosed.
      Close();
    }
  }
}
