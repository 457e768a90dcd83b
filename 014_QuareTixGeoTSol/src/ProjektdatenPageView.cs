/*
 * A WinForms page shows project data in editor controls, exposes each value as a property for the
 * presenter to read and write, and sends button clicks, option changes and finished edits to a
 * ProjektdatenPagePresenter. SetPresenter has to be called before the user interacts, because
 * every handler except Load calls _presenter directly. A flag stops a second climate-data
 * selection from starting until the presenter calls ResetKlimadatenauswahl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace QuareTix.GeoTSol
{
  public partial class ProjektdatenPageView : AbstractPageView, IProjektdatenPageView, IAbstractPageView
  {
    private ProjektdatenPagePresenter _presenter;
    /// <summary>
    /// Set when climate-data selection starts. While it is true, further clicks on btnMeteoselectie
    /// are ignored. Only ResetKlimadatenauswahl clears it.
    /// </summary>
    private bool _klimadatenauswahlAktiv;

    public ProjektdatenPageView()
    {
      InitializeComponent();
      _klimadatenauswahlAktiv = false;
      grbDebugBox.Visible = DebugMode.IsActive;
    }

    public void SetPresenter(ProjektdatenPagePresenter presenter)
    {
      _presenter = presenter;
    }

    public void ResetKlimadatenauswahl()
    {
      // Pending messages are processed while the flag is still true, so button clicks queued
      // during the selection are dropped instead of starting a new one.
      Application.DoEvents();
      _klimadatenauswahlAktiv = false;
    }

    public string Projekttitel
    {
      get { return txtProjekttitel.Text; }
      set { txtProjekttitel.Text = value; }
    }

    public string Angebotsnummer
    {
      get { return txtAngebotsnummer.Text; }
      set { txtAngebotsnummer.Text = value; }
    }

    public string Kundenname
    {
      get { return txtKunde.Text; }
      set { txtKunde.Text = value; }
    }

    public string Projektbeschreibung
    {
      get { return txtProjektbeschreibung.Text; }
      set { txtProjektbeschreibung.Text = value; }
    }

    public string Klimadaten
    {
      set { lblKlimadatenWert.Text = value; }
    }

    public string Anlagenstandort
    {
      get { return txtAnlagenstandort.Text; }
      set { txtAnlagenstandort.Text = value; }
    }

    public string Kundenadresse
    {
      get { return txtKundenAdresse.Text; }
      set { txtKundenAdresse.Text = value; }
    }

    public Bitmap Projektabbildung
    {
      set
      {
        picProjektabbildung.Image = value;
        // The remove button is enabled only while a picture is shown, so assigning null clears the
        // image and disables the button.
        btnPictureRemove.Enabled = value != null;
      }
    }

    public int SimulationInterval
    {
      // Returns the DataValue of the checked option, 60 or 360 per the designer list. The setter
      // checks the option whose value matches.
      get { return (int)neeSimulationIntervall.CheckedItem.DataValue; }
      set { neeSimulationIntervall.Value = value; }
    }

    public int RecordingInterval
    {
      // The options here are 60, 360 or 3600.
      get { return (int)neeRecordingInterval.CheckedItem.DataValue; }
      set { neeRecordingInterval.Value = value; }
    }

    private void btnMeteoselectie_Click(object sender, EventArgs e)
    {
      if (_klimadatenauswahlAktiv)
      {
        return;
      }
      _klimadatenauswahlAktiv = true;
      _presenter.MeteodatenAuswaehlen();
    }

    private void btnLoadPicture_Click(object sender, EventArgs e)
    {
      _presenter.LoadProjektabbildung();
    }

    private void btnPictureRemove_Click(object sender, EventArgs e)
    {
      _presenter.RemoveProjektabbildung();
    }

    private void ProjektdatenPageView_Load(object sender, EventArgs e)
    {
      // Runs after InitializeComponent has applied the resources, so left alignment overrides
      // whatever the resource appearances set.
      txtAngebotsnummer.Appearance.TextHAlign = HAlign.Left;
      txtAnlagenstandort.Appearance.TextHAlign = HAlign.Left;
      txtKunde.Appearance.TextHAlign = HAlign.Left;
      txtKundenAdresse.Appearance.TextHAlign = HAlign.Left;
      txtProjektbeschreibung.Appearance.TextHAlign = HAlign.Left;
      txtProjekttitel.Appearance.TextHAlign = HAlign.Left;
    }

    private void picMobileCopy_Click(object sender, EventArgs e)
    {
      _presenter.KopiereAdresse();
    }

    private void neeSimulationIntervall_ValueChanged(object sender, EventArgs e)
    {
      _presenter.SimulationIntervalChanged();
    }

    private void neeRecordingInterval_ValueChanged(object sender, EventArgs e)
    {
      _presenter.RecordingIntervalChanged();
    }

    private void btnSimulationExport_Click(object sender, EventArgs e)
    {
      _presenter.DEBUG_SimulationExport();
    }

    /// <summary>
    /// Shared by the text editors and fired when one leaves edit mode, so the presenter hears about
    /// each committed edit once rather than on every keystroke.
    /// </summary>
    private void Editor_AfterExitEditMode(object sender, EventArgs e)
    {
      _presenter.DataChanged();
    }
  }
}
