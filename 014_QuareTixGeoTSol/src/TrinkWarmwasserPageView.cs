/*
 * Implements a WinForms page, built on Infragistics editors, for hot drinking water inputs in
 * three groups: consumption, cold water temperatures and circulation. The presenter reads and
 * writes plain strings, ints and bools through the properties. Mode properties also enable or
 * disable the dependent inputs, `_Unit` properties map to labels, and `_Valid` setters pass a flag
 * to `GuiConfigurator.SetVisibleErrorState`. The control event handlers forward edits to the
 * presenter's `DataChanged` or `ZirkulationChanged`, and most of them first check `EventsAllowed`.
 * `SetPresenter` must run before any such handler fires while events are allowed, since every
 * handler calls through `mPresenter`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinChart;
using QuareTix.GeoTSol;



namespace QuareTix.GeoTSol
{
	/// <summary>
	/// Relies on `AbstractPageView` for `EventsAllowed`, `HeaderPanel` and `HeaderLabel`.
	/// Implements `ITrinkWarmwasserPageView`, through which the presenter drives the page.
	/// </summary>
	public class TrinkWarmwasserPageView : AbstractPageView, ITrinkWarmwasserPageView
	{



		/// <summary>
		/// Target of every change notification. It stays null until `SetPresenter` is called, and a
		/// handler firing before then throws a `NullReferenceException`.
		/// </summary>
		private TrinkWarmwasserPagePresenter mPresenter;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_3;
		private System.Windows.Forms.Label label_4;
		private System.Windows.Forms.Label label_5;
		private System.Windows.Forms.Label label_19;
		private System.Windows.Forms.Label label_21;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxVerbrauch;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBox_KW_Februar;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBox_KW_August;
		private System.Windows.Forms.Label label15;
		private Infragistics.Win.Misc.UltraGroupBox groupBoxVerbrauch;
		private Infragistics.Win.Misc.UltraGroupBox groupBoxKaltwasser;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxVKapZirkulation;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxVerbrauchPersonTag;
		private System.Windows.Forms.Label label61;
		private Infragistics.Win.UltraWinEditors.UltraNumericEditor numEditBoxPersonen;
		private Infragistics.Win.Misc.UltraGroupBox groupBoxZirkulation;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxVerbrauchBestimmen;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxKWTemperaturBestimmen;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor checkBoxZirkulationVorhanden;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label;
		private System.Windows.Forms.Label label10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor entryBoxZirkSpezVerluste;
		private System.Windows.Forms.Label label_;
		private System.Windows.Forms.Label label28;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxZirkDT;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxZirKWLaenge;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label39;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor comboBoxZirkulationEnde;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor comboBoxZirkulationAnfang;

		public TrinkWarmwasserPageView()
		{
			InitializeComponent();
		}


		public void SetPresenter(TrinkWarmwasserPagePresenter presenter)
		{
			mPresenter = presenter;
		}


		#region PropertiesWarmwasser


		public bool Zirkulation
		{
			get
			{
				return this.checkBoxZirkulationVorhanden.Checked;
			}

			// Setting `Checked` raises `CheckedChanged`, which reaches the presenter only while
			// `EventsAllowed` is true. This setter is the only place the five circulation inputs
			// are enabled or disabled; clicking the check box alone does not toggle them.
			set
			{
				checkBoxZirkulationVorhanden.Checked = value;

				textBoxZirKWLaenge.Enabled = value;
				entryBoxZirkSpezVerluste.Enabled = value;
				textBoxZirkDT.Enabled = value;
				comboBoxZirkulationAnfang.Enabled = value;
				comboBoxZirkulationEnde.Enabled = value;
			}
		}


		public bool VerbrauchBekannt
		{
			get
			{
				return this.checkBoxVerbrauchBestimmen.Checked;
			}

			// Keeps exactly one input route active. With a known value only the daily total is
			// editable; otherwise the per-person value and the person count are editable instead.
			set
			{
				checkBoxVerbrauchBestimmen.Checked = value;

				textBoxVerbrauch.Enabled = value;
				textBoxVerbrauchPersonTag.Enabled = !value;
				numEditBoxPersonen.Enabled = !value;
			}
		}

		#endregion


		#region PropertiesVerbrauch


		public string Tagesverbrauch
		{
			get
			{
				return textBoxVerbrauch.Text;
			}

			set
			{
				this.textBoxVerbrauch.Text = value;
			}
		}


		public string Tagesverbrauch_Unit
		{
			get
			{
				return label39.Text;
			}

			set
			{
				label39.Text = value;
			}
		}


		/// <summary>
		/// Write-only, like the other `_Valid` properties; the page never reads back the error
		/// state.
		/// </summary>
		public bool Tagesverbrauch_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxVerbrauch, value);
			}
		}


		/// <summary>
		/// The annual and specific consumption values are results shown in labels, so they have
		/// setters only.
		/// </summary>
		public string Jahresenergieverbrauch
		{
			set
			{
				label3.Text = value;
			}
		}


		public string Jahresenergieverbrauch_Unit
		{
			set
			{
				label_21.Text = value;
			}
		}

		public string SpezJahresenergieverbrauch
		{
			set
			{
				label4.Text = value;
			}
		}


		public string SpezJahresenergieverbrauch_Unit
		{
			set
			{
				label51.Text = value;
			}
		}


		/// <summary>
		/// Casts the editor's `Value` to `int`. `InitializeComponent` limits the editor to 1
		/// through 1000.
		/// </summary>
		public int AnzahlPersonen
		{
			get
			{
				return (int)this.numEditBoxPersonen.Value;
			}

			set
			{
				numEditBoxPersonen.Value = value;
			}
		}


		public string TagesverbrauchProPerson
		{
			get
			{
				return textBoxVerbrauchPersonTag.Text;
			}

			set
			{
				textBoxVerbrauchPersonTag.Text = value;
			}
		}


		public string TagesverbrauchProPerson_Unit
		{
			get
			{
				return label61.Text;
			}

			set
			{
				label61.Text = value;
			}
		}


		public bool TagesverbrauchProPerson_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxVerbrauchPersonTag, value);
			}
		}


		/// <summary>
		/// Backed by `textBoxVKapZirkulation` in the cold water group, with its unit in `label40`.
		/// </summary>
		public string T_soll
		{
			get
			{
				return textBoxVKapZirkulation.Text;
			}

			set
			{
				textBoxVKapZirkulation.Text = value;
			}
		}


		public string T_soll_Unit
		{
			get
			{
				return label40.Text;
			}

			set
			{
				label40.Text = value;
			}
		}


		public bool T_soll_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxVKapZirkulation, value);
			}
		}


		public bool KWTemperaturBerechnen
		{
			get 
			{
				return this.checkBoxKWTemperaturBestimmen.Checked; 
			}

			// Works the other way round from `VerbrauchBekannt`: when the temperature is
			// calculated, the February and August entries are disabled.
			set
			{
				checkBoxKWTemperaturBestimmen.Checked = value;

				textBox_KW_Februar.Enabled = !value;
				textBox_KW_August.Enabled = !value;
			}
		}


		public string T_KW_Februar
		{
			get
			{
				return textBox_KW_Februar.Text;
			}

			set
			{
				textBox_KW_Februar.Text = value;
			}
		}


		public string T_KW_Februar_Unit
		{
			get
			{
				return label12.Text;
			}

			set
			{
				label12.Text = value;
			}
		}


		public bool T_KW_Februar_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBox_KW_Februar, value);
			}
		}


		public string T_KW_August
		{
			get
			{
				return textBox_KW_August.Text;
			}

			set
			{
				textBox_KW_August.Text = value;
			}
		}


		public string T_KW_August_Unit
		{
			get
			{
				return label15.Text;
			}

			set
			{
				label15.Text = value;
			}
		}

		public bool T_KW_August_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBox_KW_August, value);
			}
		}

		#endregion


		#region PropertiesZirkulations


		public string Zirk_Laenge
		{
			get
			{
				return textBoxZirKWLaenge.Text;
			}

			set
			{
				textBoxZirKWLaenge.Text = value;
			}
		}


		public string Zirk_Laenge_Unit
		{
			get
			{
				return label36.Text;
			}

			set
			{
				label36.Text = value;
			}
		}


		public bool Zirk_Laenge_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxZirKWLaenge, value);
			}
		}


		public string Zirk_Spreizung
		{
			get
			{
				return textBoxZirkDT.Text;
			}

			set
			{
				textBoxZirkDT.Text = value;
			}
		}


		public string Zirk_Spreizung_Unit
		{
			get
			{
				return label28.Text;
			}

			set
			{
				label28.Text = value;
			}
		}


		public bool Zirk_Spreizung_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxZirkDT, value);
			}
		}


		public string Zirk_SpezVerluste
		{
			get
			{
				return entryBoxZirkSpezVerluste.Text;
			}

			set
			{
				entryBoxZirkSpezVerluste.Text = value;
			}
		}


		public string Zirk_SpezVerluste_Unit
		{
			get
			{
				return label.Text;
			}

			set
			{
				label.Text = value;
			}
		}

		public bool Zirk_SpezVerluste_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(entryBoxZirkSpezVerluste, value);
			}
		}


		public string Zirk_Volumenstrom
		{
			set
			{
				label38.Text = value;
			}
		}


		public string Zirk_Volumenstrom_Unit
		{
			set
			{
				label37.Text = value;
			}
		}


		public string Zirk_Jahresverluste
		{
			set
			{
				label29.Text = value;
			}
		}


		public string Zirk_Jahresverluste_Unit
		{
			set
			{
				label30.Text = value;
			}
		}

		/// <summary>
		/// A `SelectedIndex` into the 24 entries that `InitializeComponent` loads from resources;
		/// -1 means no selection. `Zirk_BetriebszeitEnde` uses a second list of 24 entries.
		/// </summary>
		public int Zirk_BetriebszeitAnfang
		{
			get
			{
				return comboBoxZirkulationAnfang.SelectedIndex;
			}

			set
			{
				comboBoxZirkulationAnfang.SelectedIndex = value;
			}
		}


		public int Zirk_BetriebszeitEnde
		{
			get
			{
				return comboBoxZirkulationEnde.SelectedIndex;
			}

			set
			{
				comboBoxZirkulationEnde.SelectedIndex = value;
			}
		}

		#endregion


		#region EventHandler Warmwasser
		
		private void OnClick_GetoForum_pictureBox1(object sender, EventArgs e)
		{
		}

		
		/// <summary>
		/// Also wired to `SelectionChangeCommitted` on both operating-time combos, so picking a
		/// start or end time raises `ZirkulationChanged` just as toggling circulation does.
		/// </summary>
		private void OnClick_checkBoxZirkulationVorhanden( object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				mPresenter.ZirkulationChanged();
			}
		}

		
		/// <summary>
		/// Shared `Leave` handler for the two consumption text boxes, both cold water month boxes
		/// and the `T_soll` box. Each of them reports through `DataChanged`.
		/// </summary>
		private void OnLeave_TextBoxVerbrauch( object sender, EventArgs e)
		{
			if (EventsAllowed)
			{
				mPresenter.DataChanged();
			}
		}


		/// <summary>
		/// Only the Return key commits. Other keystrokes are ignored so the presenter is not called
		/// on every character; otherwise the value is committed when focus leaves the box.
		/// </summary>
		private void OnKeyUp_TextBoxVerbrauch(object sender, KeyEventArgs e)
		{
			if (!EventsAllowed)
			{
				return;
			}

			if (e.KeyCode == Keys.Return) 
			{
                mPresenter.DataChanged();
			}
		}

		
		/// <summary>
		/// Toggles the month boxes straight from the check box before notifying the presenter. When
		/// events are suppressed nothing is toggled here, and the `KWTemperaturBerechnen` setter
		/// has to keep the boxes in step.
		/// </summary>
		private void OnClick_checkBoxKWTemperaturBestimmen( object sender, EventArgs e)
		{
			if (!EventsAllowed)
			{
				return;
			}

			textBox_KW_Februar.Enabled = !checkBoxKWTemperaturBestimmen.Checked;
			textBox_KW_August.Enabled = !checkBoxKWTemperaturBestimmen.Checked;

			mPresenter.DataChanged();
		}


		#endregion


		#region Eventhandler Verbrauch

		/// <summary>
		/// Only notifies the presenter; unlike the cold water handler, it does not change which
		/// consumption inputs are enabled.
		/// </summary>
		private void OnClick_checkBoxVerbrauchBestimmen( object sender, EventArgs e)
		{
            if (EventsAllowed)
			{
				mPresenter.DataChanged();
			}
		}


		
		/// <summary>
		/// Puts back the last valid person count and lets focus leave instead of trapping the user.
		/// Restoring `Value` can raise `ValueChanged` and so `DataChanged` while events are
		/// allowed.
		/// </summary>
		private void OnValidationError_textBoxPersonenzahl( object sender, Infragistics.Win.UltraWinEditors.ValidationErrorEventArgs e)
		{
			numEditBoxPersonen.Value = e.LastValidValue;
			e.RetainFocus = false;
		}


		private void OnValueChanged_numEditBoxPersonen(object sender, System.EventArgs e)
		{
			if (EventsAllowed)
			{
				mPresenter.DataChanged();
			}
		}

		#endregion


		#region EventHandler_Zirkulation


		/// <summary>
		/// Shared by the length, spread and specific-loss boxes in the circulation group; Return
		/// commits the value through `ZirkulationChanged`.
		/// </summary>
		private void OnKeyUp_TextBoxZirkKWLaenge(object sender, KeyEventArgs e)
		{
			if (!EventsAllowed)
			{
				return;
			}

			if (e.KeyCode == Keys.Return) 
			{
				mPresenter.ZirkulationChanged();
			}
		}


		/// <summary>
		/// Also the `Leave` handler for the length and spread boxes. Unlike the other handlers it
		/// does not check `EventsAllowed`, so leaving any of the three boxes always calls the
		/// presenter.
		/// </summary>
		private void OnLeave_entryBoxZirkSpezVerluste(object sender, EventArgs e)
		{
			mPresenter.ZirkulationChanged();
		}


		#endregion EventHandler_Zirkulation


		
		/// <summary>
		/// `components` is only disposed when it is non-null, and only on explicit disposal, before
		/// the base class releases its own resources.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the three group boxes, loads texts, layout and combo entries from the resource
		/// file, and wires every event handler. The event wiring is why later property sets can
		/// reach the presenter. `BeginInit`/`EndInit` and `SuspendLayout`/`ResumeLayout` bracket
		/// the setup so controls are not laid out halfway through. Each `SetChildIndex(…, 0)` call
		/// moves its control to the front, so after this sequence `groupBoxZirkulation` is at index
		/// 0 and `HeaderPanel` ends last.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrinkWarmwasserPageView));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem43 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem44 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem45 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem46 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem47 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem48 = new Infragistics.Win.ValueListItem();
			this.label_3 = new System.Windows.Forms.Label();
			this.label_4 = new System.Windows.Forms.Label();
			this.label_5 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label_19 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.textBox_KW_August = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textBox_KW_Februar = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textBoxVKapZirkulation = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label39 = new System.Windows.Forms.Label();
			this.label52 = new System.Windows.Forms.Label();
			this.groupBoxVerbrauch = new Infragistics.Win.Misc.UltraGroupBox();
			this.label51 = new System.Windows.Forms.Label();
			this.label_21 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.checkBoxVerbrauchBestimmen = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.numEditBoxPersonen = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
			this.label61 = new System.Windows.Forms.Label();
			this.textBoxVerbrauchPersonTag = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.textBoxVerbrauch = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.groupBoxKaltwasser = new Infragistics.Win.Misc.UltraGroupBox();
			this.checkBoxKWTemperaturBestimmen = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.groupBoxZirkulation = new Infragistics.Win.Misc.UltraGroupBox();
			this.comboBoxZirkulationEnde = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.comboBoxZirkulationAnfang = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.label8 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.entryBoxZirkSpezVerluste = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label10 = new System.Windows.Forms.Label();
			this.label = new System.Windows.Forms.Label();
			this.textBoxZirkDT = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label_ = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.textBoxZirKWLaenge = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.checkBoxZirkulationVorhanden = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.HeaderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBox_KW_August)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox_KW_Februar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxVKapZirkulation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxVerbrauch)).BeginInit();
			this.groupBoxVerbrauch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxVerbrauchBestimmen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEditBoxPersonen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxVerbrauchPersonTag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxVerbrauch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxKaltwasser)).BeginInit();
			this.groupBoxKaltwasser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxKWTemperaturBestimmen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxZirkulation)).BeginInit();
			this.groupBoxZirkulation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxZirkulationEnde)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxZirkulationAnfang)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.entryBoxZirkSpezVerluste)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxZirkDT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxZirKWLaenge)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxZirkulationVorhanden)).BeginInit();
			this.SuspendLayout();
			// 
			// headerPanel
			// 
			this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
			resources.ApplyResources(this.HeaderLabel, "headerLabel");
			this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
			resources.ApplyResources(this.label_3, "label_3");
			this.label_3.Name = "label_3";
			resources.ApplyResources(this.label_4, "label_4");
			this.label_4.Name = "label_4";
			resources.ApplyResources(this.label_5, "label_5");
			this.label_5.Name = "label_5";
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			resources.ApplyResources(this.label_19, "label_19");
			this.label_19.Name = "label_19";
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			resources.ApplyResources(this.label25, "label25");
			this.label25.Name = "label25";
			resources.ApplyResources(this.textBox_KW_August, "textBox_KW_August");
			this.textBox_KW_August.Name = "textBox_KW_August";
			this.textBox_KW_August.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxVerbrauch);
			this.textBox_KW_August.Leave += new System.EventHandler(this.OnLeave_TextBoxVerbrauch);
			resources.ApplyResources(this.textBox_KW_Februar, "textBox_KW_Februar");
			this.textBox_KW_Februar.Name = "textBox_KW_Februar";
			this.textBox_KW_Februar.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxVerbrauch);
			this.textBox_KW_Februar.Leave += new System.EventHandler(this.OnLeave_TextBoxVerbrauch);
			// 
			// textBoxVKapZirkulation
			// 
			resources.ApplyResources(this.textBoxVKapZirkulation, "textBoxVKapZirkulation");
			this.textBoxVKapZirkulation.Name = "textBoxVKapZirkulation";
			this.textBoxVKapZirkulation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxVerbrauch);
			this.textBoxVKapZirkulation.Leave += new System.EventHandler(this.OnLeave_TextBoxVerbrauch);
			// 
			// label39
			// 
			resources.ApplyResources(this.label39, "label39");
			this.label39.Name = "label39";
			resources.ApplyResources(this.label52, "label52");
			this.label52.Name = "label52";
			resources.ApplyResources(this.groupBoxVerbrauch, "groupBoxVerbrauch");
			this.groupBoxVerbrauch.Controls.Add(this.label51);
			this.groupBoxVerbrauch.Controls.Add(this.label_21);
			this.groupBoxVerbrauch.Controls.Add(this.label4);
			this.groupBoxVerbrauch.Controls.Add(this.label3);
			this.groupBoxVerbrauch.Controls.Add(this.label7);
			this.groupBoxVerbrauch.Controls.Add(this.label9);
			this.groupBoxVerbrauch.Controls.Add(this.checkBoxVerbrauchBestimmen);
			this.groupBoxVerbrauch.Controls.Add(this.numEditBoxPersonen);
			this.groupBoxVerbrauch.Controls.Add(this.label61);
			this.groupBoxVerbrauch.Controls.Add(this.textBoxVerbrauchPersonTag);
			this.groupBoxVerbrauch.Controls.Add(this.textBoxVerbrauch);
			this.groupBoxVerbrauch.Controls.Add(this.label25);
			this.groupBoxVerbrauch.Controls.Add(this.label52);
			this.groupBoxVerbrauch.Controls.Add(this.label_3);
			this.groupBoxVerbrauch.Controls.Add(this.label39);
			this.groupBoxVerbrauch.Name = "groupBoxVerbrauch";
			// 
			// label51
			// 
			resources.ApplyResources(this.label51, "label51");
			this.label51.Name = "label51";
			// 
			// label_21
			// 
			resources.ApplyResources(this.label_21, "label_21");
			this.label_21.Name = "label_21";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// checkBoxVerbrauchBestimmen
			// 
			resources.ApplyResources(this.checkBoxVerbrauchBestimmen, "checkBoxVerbrauchBestimmen");
			this.checkBoxVerbrauchBestimmen.Name = "checkBoxVerbrauchBestimmen";
			this.checkBoxVerbrauchBestimmen.CheckedChanged += new System.EventHandler(this.OnClick_checkBoxVerbrauchBestimmen);
			// 
			// numEditBoxPersonen
			// 
			this.numEditBoxPersonen.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
			this.numEditBoxPersonen.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
			resources.ApplyResources(this.numEditBoxPersonen, "numEditBoxPersonen");
			this.numEditBoxPersonen.MaxValue = 1000;
			this.numEditBoxPersonen.MinValue = 1;
			this.numEditBoxPersonen.Name = "numEditBoxPersonen";
			this.numEditBoxPersonen.PromptChar = ' ';
			this.numEditBoxPersonen.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
			this.numEditBoxPersonen.SpinIncrement = 1;
			this.numEditBoxPersonen.ValueChanged += new System.EventHandler(this.OnValueChanged_numEditBoxPersonen);
			this.numEditBoxPersonen.ValidationError += new Infragistics.Win.UltraWinEditors.UltraNumericEditorBase.ValidationErrorEventHandler(this.OnValidationError_textBoxPersonenzahl);
			// 
			// label61
			// 
			resources.ApplyResources(this.label61, "label61");
			this.label61.Name = "label61";
			// 
			// textBoxVerbrauchPersonTag
			// 
			resources.ApplyResources(this.textBoxVerbrauchPersonTag, "textBoxVerbrauchPersonTag");
			this.textBoxVerbrauchPersonTag.Name = "textBoxVerbrauchPersonTag";
			this.textBoxVerbrauchPersonTag.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxVerbrauch);
			this.textBoxVerbrauchPersonTag.Leave += new System.EventHandler(this.OnLeave_TextBoxVerbrauch);
			// 
			// textBoxVerbrauch
			// 
			resources.ApplyResources(this.textBoxVerbrauch, "textBoxVerbrauch");
			this.textBoxVerbrauch.Name = "textBoxVerbrauch";
			this.textBoxVerbrauch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxVerbrauch);
			this.textBoxVerbrauch.Leave += new System.EventHandler(this.OnLeave_TextBoxVerbrauch);
			// 
			// groupBoxKaltwasser
			// 
			resources.ApplyResources(this.groupBoxKaltwasser, "groupBoxKaltwasser");
			this.groupBoxKaltwasser.Controls.Add(this.checkBoxKWTemperaturBestimmen);
			this.groupBoxKaltwasser.Controls.Add(this.textBox_KW_August);
			this.groupBoxKaltwasser.Controls.Add(this.textBox_KW_Februar);
			this.groupBoxKaltwasser.Controls.Add(this.label12);
			this.groupBoxKaltwasser.Controls.Add(this.textBoxVKapZirkulation);
			this.groupBoxKaltwasser.Controls.Add(this.label_19);
			this.groupBoxKaltwasser.Controls.Add(this.label40);
			this.groupBoxKaltwasser.Controls.Add(this.label_5);
			this.groupBoxKaltwasser.Controls.Add(this.label_4);
			this.groupBoxKaltwasser.Controls.Add(this.label15);
			this.groupBoxKaltwasser.Name = "groupBoxKaltwasser";
			// 
			// checkBoxKWTemperaturBestimmen
			// 
			resources.ApplyResources(this.checkBoxKWTemperaturBestimmen, "checkBoxKWTemperaturBestimmen");
			this.checkBoxKWTemperaturBestimmen.Name = "checkBoxKWTemperaturBestimmen";
			this.checkBoxKWTemperaturBestimmen.CheckedChanged += new System.EventHandler(this.OnClick_checkBoxKWTemperaturBestimmen);
			// 
			// groupBoxZirkulation
			// 
			resources.ApplyResources(this.groupBoxZirkulation, "groupBoxZirkulation");
			this.groupBoxZirkulation.Controls.Add(this.comboBoxZirkulationEnde);
			this.groupBoxZirkulation.Controls.Add(this.comboBoxZirkulationAnfang);
			this.groupBoxZirkulation.Controls.Add(this.label8);
			this.groupBoxZirkulation.Controls.Add(this.label11);
			this.groupBoxZirkulation.Controls.Add(this.label30);
			this.groupBoxZirkulation.Controls.Add(this.label37);
			this.groupBoxZirkulation.Controls.Add(this.label29);
			this.groupBoxZirkulation.Controls.Add(this.label38);
			this.groupBoxZirkulation.Controls.Add(this.label2);
			this.groupBoxZirkulation.Controls.Add(this.label6);
			this.groupBoxZirkulation.Controls.Add(this.entryBoxZirkSpezVerluste);
			this.groupBoxZirkulation.Controls.Add(this.label10);
			this.groupBoxZirkulation.Controls.Add(this.label);
			this.groupBoxZirkulation.Controls.Add(this.textBoxZirkDT);
			this.groupBoxZirkulation.Controls.Add(this.label_);
			this.groupBoxZirkulation.Controls.Add(this.label28);
			this.groupBoxZirkulation.Controls.Add(this.textBoxZirKWLaenge);
			this.groupBoxZirkulation.Controls.Add(this.label1);
			this.groupBoxZirkulation.Controls.Add(this.label36);
			this.groupBoxZirkulation.Controls.Add(this.checkBoxZirkulationVorhanden);
			this.groupBoxZirkulation.Name = "groupBoxZirkulation";
			// 
			// comboBoxZirkulationEnde
			// 
			resources.ApplyResources(appearance1, "appearance1");
			resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
			appearance1.ForceApplyResources = "FontData|";
			this.comboBoxZirkulationEnde.Appearance = appearance1;
			this.comboBoxZirkulationEnde.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			resources.ApplyResources(this.comboBoxZirkulationEnde, "comboBoxZirkulationEnde");
			this.comboBoxZirkulationEnde.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.comboBoxZirkulationEnde.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			resources.ApplyResources(valueListItem1, "valueListItem1");
			valueListItem1.ForceApplyResources = "";
			resources.ApplyResources(valueListItem2, "valueListItem2");
			valueListItem2.ForceApplyResources = "";
			resources.ApplyResources(valueListItem3, "valueListItem3");
			valueListItem3.ForceApplyResources = "";
			resources.ApplyResources(valueListItem4, "valueListItem4");
			valueListItem4.ForceApplyResources = "";
			resources.ApplyResources(valueListItem5, "valueListItem5");
			valueListItem5.ForceApplyResources = "";
			resources.ApplyResources(valueListItem6, "valueListItem6");
			valueListItem6.ForceApplyResources = "";
			resources.ApplyResources(valueListItem7, "valueListItem7");
			valueListItem7.ForceApplyResources = "";
			resources.ApplyResources(valueListItem8, "valueListItem8");
			valueListItem8.ForceApplyResources = "";
			resources.ApplyResources(valueListItem9, "valueListItem9");
			valueListItem9.ForceApplyResources = "";
			resources.ApplyResources(valueListItem10, "valueListItem10");
			valueListItem10.ForceApplyResources = "";
			resources.ApplyResources(valueListItem11, "valueListItem11");
			valueListItem11.ForceApplyResources = "";
			resources.ApplyResources(valueListItem12, "valueListItem12");
			valueListItem12.ForceApplyResources = "";
			resources.ApplyResources(valueListItem13, "valueListItem13");
			valueListItem13.ForceApplyResources = "";
			resources.ApplyResources(valueListItem14, "valueListItem14");
			valueListItem14.ForceApplyResources = "";
			resources.ApplyResources(valueListItem15, "valueListItem15");
			valueListItem15.ForceApplyResources = "";
			resources.ApplyResources(valueListItem16, "valueListItem16");
			valueListItem16.ForceApplyResources = "";
			resources.ApplyResources(valueListItem17, "valueListItem17");
			valueListItem17.ForceApplyResources = "";
			resources.ApplyResources(valueListItem18, "valueListItem18");
			valueListItem18.ForceApplyResources = "";
			resources.ApplyResources(valueListItem19, "valueListItem19");
			valueListItem19.ForceApplyResources = "";
			resources.ApplyResources(valueListItem20, "valueListItem20");
			valueListItem20.ForceApplyResources = "";
			resources.ApplyResources(valueListItem21, "valueListItem21");
			valueListItem21.ForceApplyResources = "";
			resources.ApplyResources(valueListItem22, "valueListItem22");
			valueListItem22.ForceApplyResources = "";
			resources.ApplyResources(valueListItem23, "valueListItem23");
			valueListItem23.ForceApplyResources = "";
			resources.ApplyResources(valueListItem24, "valueListItem24");
			valueListItem24.ForceApplyResources = "";
			this.comboBoxZirkulationEnde.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3,
            valueListItem4,
            valueListItem5,
            valueListItem6,
            valueListItem7,
            valueListItem8,
            valueListItem9,
            valueListItem10,
            valueListItem11,
            valueListItem12,
            valueListItem13,
            valueListItem14,
            valueListItem15,
            valueListItem16,
            valueListItem17,
            valueListItem18,
            valueListItem19,
            valueListItem20,
            valueListItem21,
            valueListItem22,
            valueListItem23,
            valueListItem24});
			this.comboBoxZirkulationEnde.Name = "comboBoxZirkulationEnde";
			this.comboBoxZirkulationEnde.SelectionChangeCommitted += new System.EventHandler(this.OnClick_checkBoxZirkulationVorhanden);
			// 
			// comboBoxZirkulationAnfang
			// 
			resources.ApplyResources(appearance2, "appearance2");
			resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
			appearance2.ForceApplyResources = "FontData|";
			this.comboBoxZirkulationAnfang.Appearance = appearance2;
			this.comboBoxZirkulationAnfang.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.None;
			resources.ApplyResources(this.comboBoxZirkulationAnfang, "comboBoxZirkulationAnfang");
			this.comboBoxZirkulationAnfang.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
			this.comboBoxZirkulationAnfang.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			resources.ApplyResources(valueListItem25, "valueListItem25");
			valueListItem25.ForceApplyResources = "";
			resources.ApplyResources(valueListItem26, "valueListItem26");
			valueListItem26.ForceApplyResources = "";
			resources.ApplyResources(valueListItem27, "valueListItem27");
			valueListItem27.ForceApplyResources = "";
			resources.ApplyResources(valueListItem28, "valueListItem28");
			valueListItem28.ForceApplyResources = "";
			resources.ApplyResources(valueListItem29, "valueListItem29");
			valueListItem29.ForceApplyResources = "";
			resources.ApplyResources(valueListItem30, "valueListItem30");
			valueListItem30.ForceApplyResources = "";
			resources.ApplyResources(valueListItem31, "valueListItem31");
			valueListItem31.ForceApplyResources = "";
			resources.ApplyResources(valueListItem32, "valueListItem32");
			valueListItem32.ForceApplyResources = "";
			resources.ApplyResources(valueListItem33, "valueListItem33");
			valueListItem33.ForceApplyResources = "";
			resources.ApplyResources(valueListItem34, "valueListItem34");
			valueListItem34.ForceApplyResources = "";
			resources.ApplyResources(valueListItem35, "valueListItem35");
			valueListItem35.ForceApplyResources = "";
			resources.ApplyResources(valueListItem36, "valueListItem36");
			valueListItem36.ForceApplyResources = "";
			resources.ApplyResources(valueListItem37, "valueListItem37");
			valueListItem37.ForceApplyResources = "";
			resources.ApplyResources(valueListItem38, "valueListItem38");
			valueListItem38.ForceApplyResources = "";
			resources.ApplyResources(valueListItem39, "valueListItem39");
			valueListItem39.ForceApplyResources = "";
			resources.ApplyResources(valueListItem40, "valueListItem40");
			valueListItem40.ForceApplyResources = "";
			resources.ApplyResources(valueListItem41, "valueListItem41");
			valueListItem41.ForceApplyResources = "";
			resources.ApplyResources(valueListItem42, "valueListItem42");
			valueListItem42.ForceApplyResources = "";
			resources.ApplyResources(valueListItem43, "valueListItem43");
			valueListItem43.ForceApplyResources = "";
			resources.ApplyResources(valueListItem44, "valueListItem44");
			valueListItem44.ForceApplyResources = "";
			resources.ApplyResources(valueListItem45, "valueListItem45");
			valueListItem45.ForceApplyResources = "";
			resources.ApplyResources(valueListItem46, "valueListItem46");
			valueListItem46.ForceApplyResources = "";
			resources.ApplyResources(valueListItem47, "valueListItem47");
			valueListItem47.ForceApplyResources = "";
			resources.ApplyResources(valueListItem48, "valueListItem48");
			valueListItem48.ForceApplyResources = "";
			this.comboBoxZirkulationAnfang.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem25,
            valueListItem26,
            valueListItem27,
            valueListItem28,
            valueListItem29,
            valueListItem30,
            valueListItem31,
            valueListItem32,
            valueListItem33,
            valueListItem34,
            valueListItem35,
            valueListItem36,
            valueListItem37,
            valueListItem38,
            valueListItem39,
            valueListItem40,
            valueListItem41,
            valueListItem42,
            valueListItem43,
            valueListItem44,
            valueListItem45,
            valueListItem46,
            valueListItem47,
            valueListItem48});
			this.comboBoxZirkulationAnfang.Name = "comboBoxZirkulationAnfang";
			this.comboBoxZirkulationAnfang.SelectionChangeCommitted += new System.EventHandler(this.OnClick_checkBoxZirkulationVorhanden);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label30
			// 
			resources.ApplyResources(this.label30, "label30");
			this.label30.Name = "label30";
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.Name = "label37";
			// 
			// label29
			// 
			resources.ApplyResources(this.label29, "label29");
			this.label29.Name = "label29";
			// 
			// label38
			// 
			resources.ApplyResources(this.label38, "label38");
			this.label38.Name = "label38";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// entryBoxZirkSpezVerluste
			// 
			resources.ApplyResources(this.entryBoxZirkSpezVerluste, "entryBoxZirkSpezVerluste");
			this.entryBoxZirkSpezVerluste.Name = "entryBoxZirkSpezVerluste";
			this.entryBoxZirkSpezVerluste.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxZirkKWLaenge);
			this.entryBoxZirkSpezVerluste.Leave += new System.EventHandler(this.OnLeave_entryBoxZirkSpezVerluste);
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// label
			// 
			resources.ApplyResources(this.label, "label");
			this.label.Name = "label";
			// 
			// textBoxZirkDT
			// 
			resources.ApplyResources(this.textBoxZirkDT, "textBoxZirkDT");
			this.textBoxZirkDT.Name = "textBoxZirkDT";
			this.textBoxZirkDT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxZirkKWLaenge);
			this.textBoxZirkDT.Leave += new System.EventHandler(this.OnLeave_entryBoxZirkSpezVerluste);
			// 
			// label_
			// 
			resources.ApplyResources(this.label_, "label_");
			this.label_.Name = "label_";
			// 
			// label28
			// 
			resources.ApplyResources(this.label28, "label28");
			this.label28.Name = "label28";
			// 
			// textBoxZirKWLaenge
			// 
			resources.ApplyResources(this.textBoxZirKWLaenge, "textBoxZirKWLaenge");
			this.textBoxZirKWLaenge.Name = "textBoxZirKWLaenge";
			this.textBoxZirKWLaenge.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp_TextBoxZirkKWLaenge);
			this.textBoxZirKWLaenge.Leave += new System.EventHandler(this.OnLeave_entryBoxZirkSpezVerluste);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// checkBoxZirkulationVorhanden
			// 
			resources.ApplyResources(this.checkBoxZirkulationVorhanden, "checkBoxZirkulationVorhanden");
			this.checkBoxZirkulationVorhanden.Name = "checkBoxZirkulationVorhanden";
			this.checkBoxZirkulationVorhanden.CheckedChanged += new System.EventHandler(this.OnClick_checkBoxZirkulationVorhanden);
			// 
			// TrinkWarmwasserPageView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.groupBoxZirkulation);
			this.Controls.Add(this.groupBoxVerbrauch);
			this.Controls.Add(this.groupBoxKaltwasser);
			this.Name = "TrinkWarmwasserPageView";
			this.Tag = "TrinkWarmwasser";
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.groupBoxKaltwasser, 0);
			this.Controls.SetChildIndex(this.groupBoxVerbrauch, 0);
			this.Controls.SetChildIndex(this.groupBoxZirkulation, 0);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textBox_KW_August)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBox_KW_Februar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxVKapZirkulation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxVerbrauch)).EndInit();
			this.groupBoxVerbrauch.ResumeLayout(false);
			this.groupBoxVerbrauch.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxVerbrauchBestimmen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEditBoxPersonen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxVerbrauchPersonTag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxVerbrauch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxKaltwasser)).EndInit();
			this.groupBoxKaltwasser.ResumeLayout(false);
			this.groupBoxKaltwasser.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxKWTemperaturBestimmen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBoxZirkulation)).EndInit();
			this.groupBoxZirkulation.ResumeLayout(false);
			this.groupBoxZirkulation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxZirkulationEnde)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxZirkulationAnfang)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.entryBoxZirkSpezVerluste)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxZirkDT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textBoxZirKWLaenge)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBoxZirkulationVorhanden)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
