/*
 * A WinForms control that shows a heat pump's test points as rows of a table. Each row has an
 * editable Q field, an editable COP field, labels for the Q unit, Pel, the Pel unit and a point
 * name, and a checkbox. The presenter calls ClearPruefpunkte, then AddPruefpunkt once per point,
 * then ShowPruefpunkt by index; ReadPruefpunkt reads the same index back. The seven row lists run
 * in parallel, so index i in each list belongs to the same row. Leaving an edited field notifies
 * the presenter through DataChanged.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;

namespace QuareTix.GeoTSol
{
	using System.Collections.Generic;
	using Common;
	using Deklarationen.Properties;

	/// <summary>
	/// Beschreibung für PruefpunkteWaermepumpeFrame.
	/// </summary>
	public partial class PruefpunkteWaermepumpeFrame : ProductFrame, IPruefpunkteWaermepumpeFrame
	{
		/// <summary>
		/// Captured once in the constructor, so every row that AddPruefpunkt creates later takes
		/// its checkbox visibility from this value.
		/// </summary>
		private readonly bool DebugModeFeatures;
		/// <summary>
		/// The lists stay null until ClearPruefpunkte runs, so it must be called before
		/// AddPruefpunkt or the Editable setter is used.
		/// </summary>
		private IList<UltraTextEditor> panelsQ;
		private IList<UltraTextEditor> panelsCOP;
		private IList<Label> panelsQunit;
		private IList<Label> panelsPelUnit;
		private IList<Label> panelsPel;
		private IList<Label> panelsPunktName;
		private IList<CheckBox> panelsNennleistungspunktGenerieren;

		/// <summary>
		/// Set through SetPresenter after construction. The event handlers dereference it, so it
		/// must be set before the user can edit anything.
		/// </summary>
		private PruefpunkteWaermepumpeFramePresenter _presenter;

		public PruefpunkteWaermepumpeFrame()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			Text = Resources.RS_Pruefpunkte;

			// These controls and the generate button are shown only while DebugMode is active.
			cbBafaListe.Visible = DebugMode.IsActive;

			cbIsInverter.Visible = DebugMode.IsActive;
			tbHeizstabLeistung.Visible = DebugMode.IsActive;
			label1.Visible = DebugMode.IsActive;

			labelSelect.Visible = DebugMode.IsActive;
			buttonPruefpunkteGenerieren.Visible = DebugMode.IsActive;
			DebugModeFeatures = DebugMode.IsActive;

			GuiConfigurator.ConfigureParentWithChildren(this);
		}

		public void SetPresenter(PruefpunkteWaermepumpeFramePresenter presenter)
		{
			_presenter = presenter;
		}

		/// <summary>
		/// Legt fest, ob die Werte der Prüfpunkte bearbeitet werden können.
		/// </summary>
		public override bool Editable
		{
			set
			{
				// Indexes panelsCOP with the panelsQ index, which relies on AddPruefpunkt always
				// adding to both lists together.
				for (var i = 0; i < panelsQ.Count; i++)
				{
					panelsQ[i].Enabled = value;
					panelsCOP[i].Enabled = value;
				}
			}
		}

		public void ClearPruefpunkte()
		{
			// On the first call the lists are still null, so no row styles are removed.
			if (panelsQ != null)
			{
				// Removes one style per existing point from the end, which are the styles
				// AddPruefpunkt appended, and stops early if no styles are left. For example, with
				// three points it removes the last three styles.
				for (var i = 0; i < panelsQ.Count && tlpPruefpunkte.RowStyles.Count > 0; i++)
				{
					tlpPruefpunkte.RowStyles.RemoveAt(tlpPruefpunkte.RowStyles.Count - 1);
				}
			}
			// Disposing a WinForms control also removes it from its parent's Controls, so this
			// takes the old rows out of the table.
			DisposeRowControls(panelsQ);
			DisposeRowControls(panelsCOP);
			DisposeRowControls(panelsQunit);
			DisposeRowControls(panelsPelUnit);
			DisposeRowControls(panelsPel);
			DisposeRowControls(panelsPunktName);
			DisposeRowControls(panelsNennleistungspunktGenerieren);
			// Keeps only row 0, which holds the header labels labelQ, labelCOP and labelPel.
			tlpPruefpunkte.RowCount = 1;
			panelsQ = new List<UltraTextEditor>();
			panelsCOP = new List<UltraTextEditor>();
			panelsQunit = new List<Label>();
			panelsPelUnit = new List<Label>();
			panelsPel = new List<Label>();
			panelsPunktName = new List<Label>();
			panelsNennleistungspunktGenerieren = new List<CheckBox>();
		}

		/// <summary>
		/// A null list is accepted because the first ClearPruefpunkte call runs before any list
		/// exists.
		/// </summary>
		private static void DisposeRowControls<T>(IList<T> controls) where T : Control
		{
			if (controls == null)
			{
				return;
			}
			foreach (var control in controls)
			{
				control.Dispose();
			}
		}

		public void AddPruefpunkt(string name)
		{
			// Layout is suspended so the table is laid out once after the whole row has been
			// built.
			SuspendLayout();
			tlpPruefpunkte.RowCount++;
			// After a clear, RowCount goes from 1 to 2 and newRow is 1, so list index 0 maps to
			// table row 1.
			var newRow = tlpPruefpunkte.RowCount - 1;

			Label label;
			UltraTextEditor panel;

			tlpPruefpunkte.RowStyles.Add(new RowStyle(SizeType.AutoSize));

			//Name des Prüfpunktes
			label = new Label
			{
				Text = name + ":",
				AutoSize = true,
				Anchor = AnchorStyles.Left,
				TextAlign = System.Drawing.ContentAlignment.MiddleLeft				
			};
			// Columns used: 0 for the name, 1 for Q, 2 for the Q unit, 4 for COP, 6 for Pel, 7 for
			// the Pel unit, 8 for the point name and 9 for the checkbox; columns 3 and 5 stay
			// empty.
			tlpPruefpunkte.Controls.Add(label, 0, newRow);

			//Q
			panel = new UltraTextEditor
			{
				Width = 120,
				Anchor = AnchorStyles.Left | AnchorStyles.Right
			};
			// The value is reported on Leave, not on each keystroke.
			panel.Leave += QParameterChanged;
			panel.KeyUp += QParameterKeyUp;
			panel.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
			panel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			tlpPruefpunkte.Controls.Add(panel, 1, newRow);
			panelsQ.Add(panel);

			label = new Label
			{
				AutoSize = true,
				Anchor = AnchorStyles.Left | AnchorStyles.Right,
				TextAlign = System.Drawing.ContentAlignment.MiddleLeft
			};
			tlpPruefpunkte.Controls.Add(label, 2, newRow);
			panelsQunit.Add(label);

			//COP
			panel = new UltraTextEditor
			{
				Width = 120,
				Anchor = AnchorStyles.Left | AnchorStyles.Right
			};
			// The COP editor shares the Q handlers, so both fields report changes the same way.
			panel.Leave += QParameterChanged;
			panel.KeyUp += QParameterKeyUp;
			panel.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
			panel.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			tlpPruefpunkte.Controls.Add(panel, 4, newRow);
			panelsCOP.Add(panel);

			//PEl
			label = new Label
			{
				AutoSize = true,
				Anchor = AnchorStyles.Left | AnchorStyles.Right,			
			};
			tlpPruefpunkte.Controls.Add(label, 6, newRow);
			panelsPel.Add(label);

			label = new Label
			{
				AutoSize = true,
				Anchor = AnchorStyles.Left | AnchorStyles.Right,
				TextAlign = System.Drawing.ContentAlignment.MiddleLeft
			};
			tlpPruefpunkte.Controls.Add(label, 7, newRow);
			panelsPelUnit.Add(label);

			label = new Label
			{
				AutoSize = true,
				Anchor = AnchorStyles.Left | AnchorStyles.Right
			};
			tlpPruefpunkte.Controls.Add(label, 8, newRow);
			panelsPunktName.Add(label);

			var cbNennleistungspunktGenerieren = new CheckBox();
			tlpPruefpunkte.Controls.Add(cbNennleistungspunktGenerieren, 9, newRow);
			panelsNennleistungspunktGenerieren.Add(cbNennleistungspunktGenerieren);
			// The checkbox is created even when hidden so the list indexes stay aligned. It starts
			// checked.
			cbNennleistungspunktGenerieren.Visible = DebugModeFeatures;
			cbNennleistungspunktGenerieren.Checked = true;

			tlpPruefpunkte.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Zeigt den Prüfpunkt nr an.
		/// </summary>
		/// <param name="nr">Nummer des Prüfpunkts</param>
		/// <param name="Q">Wert für Q</param>
		/// <param name="Qunit">Einheit für Q</param>
		/// <param name="Qvalid">Wert für Q gültig</param>
		/// <param name="Pel">Wert für Pel</param>
		/// <param name="PelUnit">Einheit für Pel</param>
		/// <param name="PelValid">Wert für Pel gültig</param>
		/// <param name="COP">Wert für COP</param>
		/// <param name="Nennleistungspunkt">Prüfpunkt ist Nennleistungspunkt</param>
		public void ShowPruefpunkt(int nr, string Q, string Qunit, bool Qvalid, string Pel, string PelUnit, bool PelValid, string COP, bool Nennleistungspunkt)
		{
			// nr is the zero-based list index, and a value past the added rows throws.
			panelsQ[nr].Text = Q;
			panelsQunit[nr].Text = Qunit;
			panelsCOP[nr].Text = COP;
			panelsPelUnit[nr].Text = PelUnit;
			panelsPel[nr].Text = Pel;
			panelsNennleistungspunktGenerieren[nr].Enabled = !Nennleistungspunkt;
			// For the nominal point the checkbox is disabled and cleared. The &= leaves other rows
			// unchanged, so a user's choice there survives a redisplay.
			panelsNennleistungspunktGenerieren[nr].Checked &= !Nennleistungspunkt;

			panelsPunktName[nr].Text = Nennleistungspunkt ? Resources.RS_WaermepumpeNennleistungspunkt : string.Empty;

			GuiConfigurator.SetVisibleErrorState(panelsQ[nr], Qvalid);
			// The COP field's error state follows PelValid, because the presenter derives Pel from
			// Q and COP.
			GuiConfigurator.SetVisibleErrorState(panelsCOP[nr], PelValid);
		}

		/// <summary>
		/// Liest die Daten zum Prüfpunkt nr aus dem Frame aus.
		/// </summary>
		/// <param name="nr">Nummer des Prüfpunkts</param>
		/// <param name="Q">Wert für Q</param>
		/// <param name="Qunit">Einheit für Q</param>
		/// <param name="COP">Wert für COP</param>
		public void ReadPruefpunkt(int nr, out string Q, out string Qunit, out string COP)
		{
			// Only Q, its unit and COP are read back; Pel is derived by the presenter.
			Q = panelsQ[nr].Text;
			Qunit = panelsQunit[nr].Text;
			COP = panelsCOP[nr].Text;
		}

		private void QParameterChanged(object c, EventArgs d)
		{
			_presenter.DataChanged();
		}

		private void QParameterKeyUp(object c, KeyEventArgs d)
		{
			if (d.KeyCode == Keys.Return)
			{
				// Return moves focus on, which fires Leave and therefore DataChanged.
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// Gibt oder setzt an, ob das Produkt im BAFA-Fördermittel angezeigt wird. 
		/// </summary>
		public bool BAFAListe
		{
			get { return cbBafaListe.Checked; }
			set { cbBafaListe.Checked = value; }
		}

		public bool Inverter
		{
			get { return cbIsInverter.Checked; }
			set { cbIsInverter.Checked = value; }
		}

		public string HeizstabLeistung
		{
			get { return tbHeizstabLeistung.Text; }
			set { tbHeizstabLeistung.Text = value; }
		}
		
		/// <summary>
		/// Used by the generation step to skip rows whose checkbox is cleared.
		/// </summary>
		public bool PruefpunktGenerieren(int nr)
		{
			return panelsNennleistungspunktGenerieren[nr].Checked;
		}

		private void cbBafaListe_CheckedChanged(object sender, EventArgs e)
		{
			_presenter.DataChanged();
		}

        private void buttonPruefpunkteGenerieren_Click(object sender, EventArgs e)
        {
            // The view is refreshed so the generated values appear.
            _presenter.PruefpunkteGenerierenRequest();
            _presenter.ShowProduct();
        }
	}
}
