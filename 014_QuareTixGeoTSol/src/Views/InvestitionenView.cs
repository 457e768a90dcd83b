/*
 * Investment and feed-in compensation dialog that shows three columns of inputs (heat pump, solar
 * system, comparison system) and hands all logic to a
 * WirtschaftlichkeitspruefungEingabeSeitePresenter through IWirtschaftlichkeitView. The presenter
 * is set with SetPresenter and then drives the form: on Load it fills the fields via ShowValues,
 * and it reads or writes the string and int properties and sets the write-only _Valid flags. User
 * edits come back as ValuesChanged calls when Return is released in a text editor, when any editor
 * loses focus, or when a user-defined checkbox changes. OK and Cancel go to the presenter's Ok and
 * Cancel.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Wirtschaftlichkeit;
using QuareTix.GeoTSol.Oberflaeche;

namespace QuareTix.GeoTSol.Views
{
	internal partial class InvestitionenView : Form, IWirtschaftlichkeitView
	{
		#region Fields
		/// <summary>
		/// Null until SetPresenter is called; every event handler dereferences it, so it must be
		/// assigned before the form is shown and loaded.
		/// </summary>
		private WirtschaftlichkeitspruefungEingabeSeitePresenter presenter;
		#endregion

		#region Constructor
		public InvestitionenView() : base()
		{
			InitializeComponent();

			GuiConfigurator.ConfigureParentWithChildren( this );

			splitContainer1.BackColor = QuareTix.GeoTSol.Properties.Settings.Default.ColorSplitt;

			// WithLinks is assigned after Init, so it ends up false whatever Init does.
			this.statusBarView1.Init();
			this.statusBarView1.WithLinks = false;
		}
		#endregion

		#region public Members

		public void SetPresenter(WirtschaftlichkeitspruefungEingabeSeitePresenter p)
		{
			presenter = p;
		}

		/// <summary>
		/// Write-only: copies the currency text into the six unit labels of the investment and
		/// subsidy rows across all three columns; the compensation-amount units are set separately
		/// by the *_VerguetungBetrag_Unit properties.
		/// </summary>
		public string Waehrung
		{
			set
			{
				foreach (Label l in new Label[] { wpEinheitLabelInvestition, vergleichsSystEinheitLabelInvestition, solarEinheitLabelInvestition, wpEinheitLabelZuschuss, solarEinheitLabelZuschuss, vergleichsSystEinheitLabelZuschuss })
				{
					l.Text = value;
				}
			}
		}

		/// <summary>
		/// Enables or Disables the Button to close the dialog.
		/// </summary>
		public void EnableCloseButton(bool p_enabled)
		{
			this.okButton.Enabled = p_enabled;
		}

		public StatusBarView GetMessageView()
		{
			return this.statusBarView1;
		}

		/// <summary>
		/// Enables or disables the seven solar input controls together; the solar header and unit
		/// labels stay unchanged.
		/// </summary>
		public bool WithSolarsystem
		{
			set
			{
				solarsystemBox.Enabled = value;
				solar_ZuschussTeuerung.Enabled = value;
				solarVerguetungDauer.Enabled = value;
				solarStromErloesAnpassung.Enabled = value;
				solar_Verguetung.Enabled = value;
				solarStromErloesCheckBox.Enabled = value;
				solarStromErloes.Enabled = value;
			}
		}

		/// <summary>
		/// Explicit implementation so the presenter can close the dialog through the interface.
		/// </summary>
		void IWirtschaftlichkeitView.Close()
		{
			Close();
		}
		#endregion

		#region Visual Events
		void OkButtonClick(object sender, EventArgs e)
		{
			// Ignores clicks while the presenter has disabled OK through EnableCloseButton.
			if (!okButton.Enabled)
			{
				return;
			}
			presenter.Ok();
		}

		void InputKeyUp(object sender, KeyEventArgs e)
		{
			// Only Return triggers a recalculation here; other keys wait until the editor is left,
			// where LeaveEditor reports the change.
			if (e.KeyCode != Keys.Return)
			{
				return;
			}
			presenter.ValuesChanged();
		}


		/// <summary>
		/// Applies the bold font and the configured caption and separator colours at load time,
		/// replacing the colours set in the designer, and only then asks the presenter to fill in
		/// the values.
		/// </summary>
		void HandleLoaded(object sender, EventArgs e)
		{
			solarsystemLabel.Font = vergleichsSystLabel.Font = warmepumpeLabel.Font = verguetungLabel.Font = GuiConfigurator.BoldFont;
			solarsystemLabel.ForeColor = vergleichsSystLabel.ForeColor = warmepumpeLabel.ForeColor = verguetungLabel.ForeColor = QuareTix.GeoTSol.Properties.Settings.Default.ColorGrpCaption;
			line1.BackColor = line2.BackColor = QuareTix.GeoTSol.Properties.Settings.Default.ColorTxtBorder;

			presenter.ShowValues();
		}

		/// <summary>
		/// Shared Leave handler for all text and numeric editors; the numeric duration editors have
		/// no KeyUp hook, so losing focus is the only way their changes reach the presenter.
		/// </summary>
		void LeaveEditor(object sender, EventArgs e)
		{
			presenter.ValuesChanged();
		}

		void CancelButtonClick(object sender, EventArgs e)
		{
			presenter.Cancel();
		}

		/// <summary>
		/// Shared by all three user-defined checkboxes; it only reports a change and leaves
		/// enabling the matching text editor to the presenter.
		/// </summary>
		void PumpTerminEnergieHandler(object sender, EventArgs e)
		{
			presenter.ValuesChanged();
		}

		void HelpRequestedHandler( object sender, HelpEventArgs e )
		{
			// Opens help for this dialog by passing a fixed page name to HelpIDs.GetUrl.
			HelpStarter.ShowHelp( HelpIDs.GetUrl( "HkomtesdcoVNcmWphY.htm" ) );
		}

		public string WP_VerguetungenBetrag_Unit
		{
			set { wpEinheitLabelVerguetung.Text = value; }
		}

		public string Solar_VerguetungBetrag_Unit
		{
			set { solarEinheitLabelVerguetung.Text = value; }
		}

		public string Vergleich_VerguetungBetrag_Unit
		{
			set { vergleichsSystEinheitLabelVerguetung.Text = value; }
		}
		#endregion

		#region WP
		/// <summary>
		/// The _Valid setters hand the flag to GuiConfigurator.SetVisibleErrorState for the
		/// matching editor; they have no getter.
		/// </summary>
		public bool WP_Zuschuss_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(wp_ZuschussTeuerung, value); }
		}
		public string WP_Zuschuss
		{
			get { return wp_ZuschussTeuerung.Text; }
			set { wp_ZuschussTeuerung.Text = value; }
		}

		public bool WP_VerguetungAnpassung_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(wpStromErloesAnpassung, value); }
		}

		public string WP_VerguetungAnpassung
		{
			get { return wpStromErloesAnpassung.Text; }
			set { wpStromErloesAnpassung.Text = value; }
		}

		public bool WP_VerguetungBetrag_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(wp_Verguetung, value); }
		}

		public string WP_VerguetungBetrag
		{
			get { return wp_Verguetung.Text; }
			set { wp_Verguetung.Text = value; }
		}

		public bool WP_VerguetungEnergie_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(wp_TerminEnergie, value); }
		}
		public string WP_VerguetungEnergie
		{
			get { return wp_TerminEnergie.Text; }
			set { wp_TerminEnergie.Text = value; }
		}

		/// <summary>
		/// Setting this keeps the checkbox and the Enabled state of the energy text editor in step;
		/// a user click only changes the checkbox, so the editor follows only once the presenter
		/// writes this property back.
		/// </summary>
		public bool WP_VerguetungEnergie_UserDefined
		{
			get { return this.wp_TerminEnergieCheckBox.Checked; }
			set
			{
				this.wp_TerminEnergieCheckBox.Checked = value;
				this.wp_TerminEnergie.Enabled = value;
			}
		}

		/// <summary>
		/// Backed by a numeric editor limited to 0 to 100 in steps of 1; the getter casts its
		/// object Value to int.
		/// </summary>
		public int WP_VerguetungDauer
		{
			get { return (int)this.wpVerguetungDauer.Value; }
			set { this.wpVerguetungDauer.Value = value; }
		}

		public bool WP_GesamtInvestitionen_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(invGesamt, value); }
		}

		public string WP_GesamtInvestitionen
		{
			get { return invGesamt.Text; }
			set { invGesamt.Text = value; }
		}
		#endregion

		#region Solarsystem
		public bool Solar_Zuschuss_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(solar_ZuschussTeuerung, value); }
		}
		public string Solar_Zuschuss
		{
			get { return solar_ZuschussTeuerung.Text; }
			set { solar_ZuschussTeuerung.Text = value; }
		}

		public bool Solar_VerguetungAnpassung_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(solarStromErloesAnpassung, value); }
		}

		public string Solar_VerguetungAnpassung
		{
			get { return solarStromErloesAnpassung.Text; }
			set { solarStromErloesAnpassung.Text = value; }
		}

		public bool Solar_VerguetungBetrag_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(solar_Verguetung, value); }
		}

		public string Solar_VerguetungBetrag
		{
			get { return solar_Verguetung.Text; }
			set { solar_Verguetung.Text = value; }
		}

		public bool Solar_VerguetungEnergie_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(solarStromErloes, value); }
		}
		public string Solar_VerguetungEnergie
		{
			get { return solarStromErloes.Text; }
			set { solarStromErloes.Text = value; }
		}

		public bool Solar_VerguetungEnergie_UserDefined
		{
			get { return this.solarStromErloesCheckBox.Checked; }
			set
			{
				this.solarStromErloesCheckBox.Checked = value;
				this.solarStromErloes.Enabled = value;
			}
		}

		public int Solar_VerguetungDauer
		{
			get { return (int)this.solarVerguetungDauer.Value; }
			set { this.solarVerguetungDauer.Value = value; }
		}

		public bool Solar_GesamtInvestitionen_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(solarsystemBox, value); }
		}

		public string Solar_GesamtInvestitionen
		{
			get { return solarsystemBox.Text; }
			set { solarsystemBox.Text = value; }
		}
		#endregion

		#region Vergleichsystem
		public bool Vergleich_Zuschuss_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(vergleichsSystZuschuss, value); }
		}
		public string Vergleich_Zuschuss
		{
			get { return vergleichsSystZuschuss.Text; }
			set { vergleichsSystZuschuss.Text = value; }
		}

		public bool Vergleich_VerguetungAnpassung_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(vergleichsSystVerguetungAnpassung, value); }
		}

		public string Vergleich_VerguetungAnpassung
		{
			get { return vergleichsSystVerguetungAnpassung.Text; }
			set { vergleichsSystVerguetungAnpassung.Text = value; }
		}

		public bool Vergleich_VerguetungBetrag_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(vergleichsSystEinsparung, value); }
		}

		public string Vergleich_VerguetungBetrag
		{
			get { return vergleichsSystEinsparung.Text; }
			set { vergleichsSystEinsparung.Text = value; }
		}

		public bool Vergleich_VerguetungEnergie_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(vergleichsSystStromErloes, value); }
		}
		public string Vergleich_VerguetungEnergie
		{
			get { return vergleichsSystStromErloes.Text; }
			set { vergleichsSystStromErloes.Text = value; }
		}

		public bool Vergleich_VerguetungEnergie_UserDefined
		{
			get { return this.vergleichsSystStromErloesCheckBox.Checked; }
			set
			{
				this.vergleichsSystStromErloesCheckBox.Checked = value;
				this.vergleichsSystStromErloes.Enabled = value;
			}
		}

		/// <summary>
		/// Reads and writes the vergleichsSystEnergieUnabhaengig numeric editor, which the designer
		/// places in the duration row of the comparison column with the same 0 to 100 range.
		/// </summary>
		public int Vergleich_VerguetungDauer
		{
			get { return (int)this.vergleichsSystEnergieUnabhaengig.Value; }
			set { this.vergleichsSystEnergieUnabhaengig.Value = value; }
		}

		/// <summary>
		/// The comparison system's total investment lives in solarsystemInput, which the designer
		/// places in the comparison column (column 7) of the investment row.
		/// </summary>
		public bool Vergleich_GesamtInvestitionen_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(solarsystemInput, value); }
		}

		public string Vergleich_GesamtInvestitionen
		{
			get { return solarsystemInput.Text; }
			set { solarsystemInput.Text = value; }
		}
		#endregion
	}
}
