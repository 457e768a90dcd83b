/*
 * A form page that hands its text editors and labels to a presenter as string properties. The
 * presenter pushes computed results, units and validity flags in through these properties and
 * reads the user's entries back out. Leaving any input editor, pressing Enter in one, or
 * committing a soil choice in the combo box calls the presenter's DataChanged. SetPresenter must
 * run before any of these events fire, because the handlers use the presenter without a null
 * check. The soil ID written through SelectedBodenartID decides whether the three soil property
 * editors can be edited.
 */
using QuareTix.GeoTSol.Database;
using QuareTix.Lm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
	/// <summary>
	/// Page UserControl for "Erdwaermekollektor". This control derives from abstract base class <see cref="AbstractPageView">AbstractPageView</see>.
	/// </summary>
	public partial class ErdwaermekollektorPageView : AbstractPageView, IErdwaermekollektorPageView
	{
		/// <summary>
		/// Stays null until SetPresenter is called, and every event handler below dereferences it.
		/// </summary>
		private ErdwaermekollektorPagePresenter mPresenter;

		public ErdwaermekollektorPageView()
		{
			InitializeComponent();
		}

		#region IErdwaermekollektorPageView implementation

		public void SetPresenter(ErdwaermekollektorPagePresenter presenter)
		{
			mPresenter = presenter;
		}

		/// <summary>
		/// The result values and their units are write-only. They only fill display labels and are
		/// never read back.
		/// </summary>
		public string PKaelteleistung
		{
			set { this.mLabelKaelteleistungValue.Text = value; }
		}

		public string PKaelteleistung_Unit
		{
			set { this.mLabelKaelteleistungUnit.Text = value; }
		}

		public string SpezEntzugsleistung
		{
			set { this.mLabelSpezEntzugsleistungValue.Text = value; }
		}

		public string SpezEntzugsleistung_Unit
		{
			set { this.mLabelSpezEntzugsleistungUnit.Text = value; }
		}

		public string NennleistungSolepumpe
		{
			get { return this.mTextNennleistung.Text; }
			set { mTextNennleistung.Text = value; }
		}

		public string NennleistungSolepumpe_Unit
		{
			get { return this.mLabelNennleistungUnit.Text; }
			set { mLabelNennleistungUnit.Text = value; }
		}

		/// <summary>
		/// Each _Valid setter passes its flag to GuiConfigurator.SetVisibleErrorState for the
		/// matching editor, so the presenter can mark a field without touching its text.
		/// </summary>
		public bool NennleistungSolepumpe_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextNennleistung, value); }
		}

		public string VolumenstromSolepumpe
		{
			get { return this.mTextVolumenstrom.Text; }
			set { mTextVolumenstrom.Text = value; }
		}

		public string VolumenstromSolepumpe_Unit
		{
			get { return this.mLabelVolumenstromUnit.Text; }
			set { mLabelVolumenstromUnit.Text = value; }
		}

		public bool VolumenstromSolepumpe_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextVolumenstrom, value); }
		}

		public string ErdkollektorFlaeche
		{
			get { return this.mTextFlaeche.Text; }
			set { mTextFlaeche.Text = value; }
		}

		public string ErdkollektorFlaeche_Unit
		{
			get { return this.mLabelFlaecheUnit.Text; }
			set { mLabelFlaecheUnit.Text = value; }
		}

		public bool ErdkollektorFlaeche_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextFlaeche, value); }
		}

		public string ErdkollektorVerlegetiefe {
			get { return this.mTextVerlegetiefe.Text; }
			set { mTextVerlegetiefe.Text = value; }
		}

		public string ErdkollektorVerlegetiefe_Unit
		{
			get { return this.mLabelVerlegetiefeUnit.Text; }
			set { mLabelVerlegetiefeUnit.Text = value; }
		}

		public bool ErdkollektorVerlegetiefe_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextVerlegetiefe, value); }
		}

		public string ErdkollektorGlykolanteil
		{
			get { return this.mTextGlykolanteil.Text; }
			set { mTextGlykolanteil.Text = value; }
		}

		public string ErdkollektorGlykolanteil_Unit
		{
			get { return this.mLabelGlykolanteilUnit.Text; }
			set { mLabelGlykolanteilUnit.Text = value; }
		}

		public bool ErdkollektorGlykolanteil_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextGlykolanteil, value); }
		}

		public string ErdreichGrundwassertiefe
		{
			get { return this.mTextGrundwassertiefe.Text; }
			set { mTextGrundwassertiefe.Text = value; }
		}

		public string ErdreichGrundwassertiefe_Unit
		{
			get { return this.mLabelGrundwassertiefeUnit.Text; }
			set { mLabelGrundwassertiefeUnit.Text = value; }
		}

		public bool ErdreichGrundwassertiefe_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextGrundwassertiefe, value); }
		}

		public string ErdreichGrundwassertemperatur
		{
			get { return this.mTextGrundwassertemperatur.Text; }
			set { mTextGrundwassertemperatur.Text = value; }
		}

		/// <summary>
		/// Unlike the other unit properties, this one has no getter.
		/// </summary>
		public string ErdreichGrundwassertemperatur_Unit
		{
			set { mLabelGrundwassertemperaturUnit.Text = value; }
		}

		public bool ErdreichGrundwassertemperatur_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextGrundwassertemperatur, value); }
		}

		public string ErdreichSpezKapazitaet
		{
			get { return this.mTextSpezKapazitaet.Text; }
			set { mTextSpezKapazitaet.Text = value; }
		}

		public string ErdreichSpezKapazitaet_Unit
		{
			get { return this.mLabelSpezKapazitaetUnit.Text; }
			set { mLabelSpezKapazitaetUnit.Text = value; }
		}

		public bool ErdreichSpezKapazitaet_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextSpezKapazitaet, value); }
		}

		public string ErdreichLeitfaehigkeit
		{
			get { return this.mTextLeitfaehigkeit.Text; }
			set { mTextLeitfaehigkeit.Text = value; }
		}

		public string ErdreichLeitfaehigkeit_Unit
		{
			get { return this.mLabelLeitfaehigkeitUnit.Text; }
			set { mLabelLeitfaehigkeitUnit.Text = value; }
		}

		public bool ErdreichLeitfaehigkeit_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextLeitfaehigkeit, value); }
		}

		public string ErdreichWasseranteil
		{
			get { return this.mTextWasseranteil.Text; }
			set { mTextWasseranteil.Text = value; }
		}

		public string ErdreichWasseranteil_Unit
		{
			get { return this.mLabelWasseranteilUnit.Text; }
			set { mLabelWasseranteilUnit.Text = value; }
		}

		public bool ErdreichWasseranteil_Valid
		{
			set { GuiConfigurator.SetVisibleErrorState(mTextWasseranteil, value); }
		}

		/// <summary>
		/// Binds the combo box to the sequence, showing each item's Name and using its ID as
		/// SelectedValue. The drop-down height is set to the item count, and
		/// ComboBox.MaxDropDownItems accepts only 1 to 100, so the sequence must hold that many
		/// items.
		/// </summary>
		public void SetBodenarten(IEnumerable<FbBodenart> bodenarten)
		{
			mCbBoden.Items.Clear();
			mCbBoden.DataSource = bodenarten;
			mCbBoden.DisplayMember = "Name";
			mCbBoden.ValueMember = nameof(FbBodenart.ID);

			mCbBoden.MaxDropDownItems = bodenarten.Count();
		}

		public int SelectedBodenartID
		{
			// Unboxes SelectedValue, so an item must be selected; with no selection the value is
			// null and the cast throws.
			get { return (int)mCbBoden.SelectedValue; }
			set
			{
				mCbBoden.SelectedValue = value;

				// Only ID 0 unlocks the soil property editors. For example, writing 3 selects that
				// entry and sets enable to false, which disables conductivity, specific capacity
				// and water content.
				bool enable = (value == 0);
				SetSoilPropertiesEnabled(enable);
			}
		}

		#endregion

		#region private methods

		/// <summary>
		/// The groundwater depth and temperature editors are not affected and stay editable.
		/// </summary>
		private void SetSoilPropertiesEnabled(bool c)
		{
			mTextLeitfaehigkeit.Enabled = c;
			mTextSpezKapazitaet.Enabled = c;
			mTextWasseranteil.Enabled = c;
		}

		/// <summary>
		/// Unlike the KeyUp and combo box handlers, this does not check EventsAllowed.
		/// </summary>
		private void mTextMenge_Leave(object sender, EventArgs e)
		{
			mPresenter.DataChanged();
		}

		private void mTextMenge_KeyUp(object sender, KeyEventArgs e)
		{
			if (!EventsAllowed)
			{
				return;
			}

			// Other keys are ignored, so typing does not trigger a recalculation on every
			// keystroke; the value is committed on Enter or when focus leaves.
			if (e.KeyCode == Keys.Enter)
			{
				mPresenter.DataChanged();
			}
		}

		/// <summary>
		/// Wired to SelectionChangeCommitted, which is raised by user selection but not when
		/// SelectedValue is assigned in code. Writing SelectedBodenartID therefore does not call
		/// DataChanged again.
		/// </summary>
		private void mCbBoden_SelectionChanged(object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				mPresenter.DataChanged();
			}
		}

		#endregion
	}
}
