/*
 * Shows the collector data page. The presenter pushes formatted strings, units, validity flags and
 * bitmaps into labels, text editors and picture boxes through the properties, and reads the
 * user-editable fields back as raw text. Edits in the text editors reach the presenter's
 * DataChanged when Return is released or focus leaves the field. Changes in the count editor also
 * reach DataChanged, and the select button calls SelectKollektor. All these calls go through the
 * presenter field, so SetPresenter must run before any handler fires. The change handlers do
 * nothing while the inherited EventsAllowed is false.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Zeigt die Seite mit den Kollektordaten an.
    /// </summary>
    public class KollektorPageView : AbstractPageView, IKollektorPageView {

        #region Private Data

        /// <summary>
        /// Der zugeordnete Präsentator.
        /// </summary>
        private KollektorPagePresenter presenter;
        #endregion

        #region Konstruktion

        /// <summary>
        /// Konstruktion.
        /// </summary>
        public KollektorPageView() {

            //
            // Erforderlich für die Designerunterstützung
            //
            InitializeComponent();
        }
        #endregion

        #region Interface IKollektorPageView
        /// <summary>
        /// Setzt den Präsentator.
        /// </summary>
        /// <param name="presenter">Der Präsentator.</param>
		public void SetPresenter(KollektorPagePresenter presenter)
		{
			// Only stores the reference. The handlers below dereference it without a null check,
			// so a user event before this call would throw a NullReferenceException.
			this.presenter = presenter;
		}

		/// <summary>
		/// Setzt das Unternehmen.
		/// </summary>
		public string Unternehmen
		{
			set
			{
				// The controls behind Unternehmen, Produkt, Bauart and Gesamtbruttoflaeche are
				// Label controls despite their textBox names. The user cannot edit them, which is
				// why these properties have setters only.
				textBoxUnternehmen.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Produktbezeichnung.
		/// </summary>
		public string Produkt
		{
			set
			{
				textBoxKollektorbezeichnung.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Bauart.
		/// </summary>
		public string Bauart
		{
			set
			{
				textBoxBauart.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Gesamtbruttofläche.
		/// </summary>
		public string Gesamtbruttoflaeche
		{
			set
			{
				textBoxBruttoflaeche.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Einheit der Gesamtbruttofläche.
		/// </summary>
		public string GesamtbruttoflaecheUnit
		{
			set
			{
				labelBruttoflaecheUnit.Text = value;
			}
		}

		/// <summary>
		/// Gibt an, ob der Kollektor ein Solarkeymark hat
		/// </summary>
		public bool HatSolarKeymark
		{
			set
			{
				// The text comes from the Yes/No resources, and the seal picture is shown only
				// when the value is true. Both controls are rewritten on every set, so false hides
				// a picture shown earlier.
				labelKeymark.Text = value ? Deklarationen.Properties.Resources.RS_Ja : Deklarationen.Properties.Resources.RS_Nein;
				pictureBoxKeymark.Visible = value;
			}
		}

		/// <summary>
		/// Anstellwinkel des Kollektors.
		/// </summary>
		public string Aufstellwinkel
		{
			get
			{
				// Returns the text exactly as typed, without parsing. The presenter must parse and
				// check it, then report the result back through Aufstellwinkel_Valid.
				return textBoxAufstellwinkel.Text;
			}
			set
			{
				textBoxAufstellwinkel.Text = value;
			}
		}

		/// <summary>
		/// Einheit des Anstellwinkels.
		/// </summary>
		public string Aufstellwinkel_Unit
		{
			get
			{
				return labelAufstellwinkelUnit.Text;
			}
			set
			{
				labelAufstellwinkelUnit.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Gültigkeit des Anstellwinkels.
		/// <see langword="true"/>: Gültig: Die Gültigkeit des Anstellwinkels wurde bestätigt.
		/// <see langword="false"/>: Ungültig: Die Eingabe des Anstellwinkels wird bemängelt, aber nicht die des Azimuts.
		/// </summary>
		public bool Aufstellwinkel_Valid
		{
			set
			{
                // Hands the editor and the flag on, and the error display itself is decided in
                // GuiConfigurator. The other _Valid setters work the same way for their own
                // editors.
                GuiConfigurator.SetVisibleErrorState(textBoxAufstellwinkel, value);
            }
		}

		/// <summary>
		/// Setzt die Ausrichtung die Kollektors als Ganzzahl.
		/// </summary>
		public string Ausrichtung
		{
			get
			{
				// Like Aufstellwinkel, this returns raw editor text, and any number conversion is
				// left to the caller.
				return textBoxAusrichtung.Text;
			}
			set
			{
				textBoxAusrichtung.Text = value;
			}
		}

		/// <summary>
		/// Einheit der Ausrichtung-
		/// </summary>
		public string Ausrichtung_Unit
		{
			get
			{
				return labelAusrichtungUnit.Text;
			}
			set
			{
				labelAusrichtungUnit.Text = value;
			}
		}


		/// <summary>
		/// Setzt die Gültigkeit der Ausrichtung.
		/// <see langword="true"/>: Gültig: Die Gültigkeit der Ausrichtung wurde bestätigt.
		/// <see langword="false"/>: Ungültig: Die Eingabe der Ausrichtung wird bemängelt.
		/// </summary>
		public bool Ausrichtung_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxAusrichtung, value);
			}
		}

		/// <summary>
		/// Setzt Ausrichtung.
		/// </summary>
		public string Azimut
		{
			set
			{
				// Azimut, its unit and Hemisphaere are plain labels. They are only written here
				// and have no validity flag of their own.
				labelAzimut.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Einheit des Azimuts.
		/// </summary>
		public string Azimut_Unit
		{
			set
			{
				labelAzimutUnit.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Hemisphaere.
		/// </summary>
		public string Hemisphaere
		{
			set
			{
				labelHemisphaere.Text = value;
			}
		}

		/// <summary>
		/// Setzt Rohrlaenge aussen.
		/// </summary>
		public string RohrlaengeAussen
		{
			get
			{
				// Returns raw text, which is checked by the caller and flagged through
				// RohrlaengeAussen_Valid.
				return textBoxRohrlaengeAussen.Text;
			}
			set
			{
				textBoxRohrlaengeAussen.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Einheit der Rohrlaenge aussen.
		/// </summary>
		public string RohrlaengeAussen_Unit
		{
			get
			{
				return labelRohrlaengeAussenUnit.Text;
			}
			set
			{
				labelRohrlaengeAussenUnit.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Gültigkeit der Rohrlaenge aussen.
		/// <see langword="true"/>: Gültig: Die Gültigkeit der Rohrlänge aussen wurde bestätigt.
		/// <see langword="false"/>: Ungültig: Die Eingabe der Rohrlänge aussen wird bemängelt.
		/// </summary>
		public bool RohrlaengeAussen_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxRohrlaengeAussen, value);
			}
		}

		/// <summary>
		/// Bildgröße der Kollektor-Bilder. 
		/// (X Pixelmuster und Y Pixelmusterkacheln).
		/// </summary>
		public int KollektorPicDimension { get { return this.pictureBoxKollektor.Height; } }

		/// <summary>
		/// Setzt die Kollektorausrichtung.
		/// </summary>
		public Bitmap KollektorAusrichtung
		{
			set
			{
				// The value must not be null, because its Width and Height are read before it is
				// assigned. The picture box takes the bitmap's size, so the image is shown at its
				// own pixel size rather than scaled into a fixed box.
				this.pictureBox_kollektorAusrichtung.Width = value.Width;
				this.pictureBox_kollektorAusrichtung.Height = value.Height;
				this.pictureBox_kollektorAusrichtung.Image = value;
			}
		}

		/// <summary>
		/// Setzt die Kollektoraufstellung.
		/// </summary>
		public Bitmap KollektorAufstellung
		{
			set
			{
				// Same resizing for the collector picture. KollektorPicDimension returns this
				// box's Height, so after a 120 by 120 bitmap is set it returns 120. Before any
				// bitmap is set, it returns the height applied from the resources.
				this.pictureBoxKollektor.Width = value.Width;
				this.pictureBoxKollektor.Height = value.Height;
				this.pictureBoxKollektor.Image = value;
			}
		}

		/// <summary>
		/// Setzt Rohrlaenge innen.
		/// </summary>
		public string RohrlaengeInnen
		{
			get
			{
				return textBoxRohrlaengeInnen.Text;
			}
			set
			{
				textBoxRohrlaengeInnen.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Einheit der Rohrlaenge innen.
		/// </summary>
		public string RohrlaengeInnen_Unit
		{
			get
			{
				return labelRohrlaengeInnenUnit.Text;
			}
			set
			{
				labelRohrlaengeInnenUnit.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Gültigkeit der Rohrlaenge innen.
		/// <see langword="true"/>: Gültig: Die Gültigkeit der Rohrlänge innen wurde bestätigt.
		/// <see langword="false"/>: Ungültig: Die Eingabe der Rohrlänge innen wird bemängelt.
		/// </summary>
		public bool RohrlaengeInnen_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxRohrlaengeInnen, value);
			}
		}

		/// <summary>
		/// Setzt die Anzahl.
		/// </summary>
		public int Anzahl
		{
			get
			{
				// The editor's Value is cast to int. The designer limits the editor to 1 through
				// 100 in steps of 1.
				return (int)editorAnzahl.Value;
			}
			set
			{
				// Setting Value raises the editor's ValueChanged, which InitializeComponent wires
				// to layout_changed. Unless EventsAllowed is false, this setter therefore reaches
				// presenter.DataChanged.
				editorAnzahl.Value = value;
			}
		}

		/// <summary>
		/// Wattangabe zur Betriebszeit der Kollektorpumpe.
		/// </summary>
		public string NennleistungSolarkreispumpe
		{
			get
			{
				// Returns the raw text of the pump power editor, which is validated elsewhere and
				// flagged through NennleistungSolarkreispumpe_Valid.
				return textBoxNennleistungSolarkreispumpe.Text;
			}
			set
			{
				textBoxNennleistungSolarkreispumpe.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Einheit der Nennleistung der Solarkreispumpe.
		/// </summary>
		public string NennleistungSolarkreispumpe_Unit
		{
			get
			{
				return labelNennleistungSolarkreispumpeUnit.Text;
			}
			set
			{
				labelNennleistungSolarkreispumpeUnit.Text = value;
			}
		}

		/// <summary>
		/// Setzt die Gültigkeit der Nennleistung der Solarkreispumpe.
		/// <see langword="true"/>: Gültig: Die Gültigkeit der Nennleistung der Solarkreispumpe wurde bestätigt.
		/// <see langword="false"/>: Ungültig: Die Eingabe der Nennleistung der Solarkreispumpe wird bemängelt.
		/// </summary>
		public bool NennleistungSolarkreispumpe_Valid
		{
			set
			{
				GuiConfigurator.SetVisibleErrorState(textBoxNennleistungSolarkreispumpe, value);
			}
		}
		
		#endregion

		#region Event-Handlers

		/// <summary>
		/// Der Anwender möchte einen bestimmten Kollektor auswählen.
		/// </summary>
		/// <param name="sender">Quelle (ignoriert).</param>
		/// <param name="e">Event-Args (ignoriert).</param>
		private void buttonKollektorAuswählen_Click(object sender, EventArgs e)
		{
			// Unlike the change handlers, this one does not check EventsAllowed, so every click
			// calls SelectKollektor.
			this.presenter.SelectKollektor();
		}

		/// <summary>
		/// Irgendetwas wurde geändert.
		/// </summary>
		/// <param name="sender">Quelle (ignoriert).</param>
		/// <param name="e">Event-Args (ignoriert).</param>
		private void data_changed(object sender, EventArgs e)
		{
			// This overload is wired to the Leave event of each text editor, so leaving a field
			// reports a change even if nothing was typed.
			if (this.EventsAllowed)
			{
				this.presenter.DataChanged();
			}
		}

		/// <summary>
		/// Irgendetwas wurde geändert.
		/// </summary>
		/// <param name="sender">Quelle (ignoriert).</param>
		/// <param name="e">Event-Args.</param>
		private void data_changed(object sender, KeyEventArgs e)
		{
			// This overload is wired to KeyUp of the same editors. All keys except Return are
			// ignored, so typing does not report a change per keystroke.
			if (!this.EventsAllowed)
				return;

			//Wenn der Benutzer die Enter-Taste betätigt, wird das DataChanged des Präsentators aufgerufen
			if (e.KeyCode ==  System.Windows.Forms.Keys.Return)
			{
				// For example, typing "45", pressing Return and then tabbing away gives two
				// DataChanged calls. The first comes from Return's KeyUp and the second from
				// Leave, while the keys 4 and 5 give none.
				this.presenter.DataChanged();
            }
		}
        /// <summary>
        /// Irgendetwas wurde geändert.
        /// </summary>
        /// <param name="sender">Quelle (ignoriert).</param>
        /// <param name="e">Event-Args (ignoriert).</param>
        private void layout_changed(object sender, EventArgs e)
		{
			// This handler is wired only to editorAnzahl.ValueChanged and behaves like the
			// EventArgs overload of data_changed.
			if (this.EventsAllowed)
			{
				this.presenter.DataChanged();
			}
		}

		/// <summary>
		/// Falscher Wert für die Anzahl.
		/// </summary>
		/// <param name="sender">Quelle (ignoriert).</param>
		/// <param name="e">Event-Args.</param>
		private void numberOfKollektors_ValidationError(object sender, ValidationErrorEventArgs e)
		{
			// On an invalid entry, such as 0 or 150 outside the 1 to 100 range, the editor gets
			// back its last valid value. RetainFocus is set to false so the user is not kept in
			// the field.
			this.editorAnzahl.Value = e.LastValidValue;
			e.RetainFocus = false;
        }
        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Fields whose names start with textBox are either Label controls for display or
        /// UltraTextEditor inputs. Only the UltraTextEditor fields are editable and wired to
        /// data_changed.
        /// </summary>
        private Label labelKollektorCaption1;
        private Label labelKollektorCaption3;
        private Label textBoxBauart;
        private Label labelKollektorCaption4;
        private UltraGroupBox groupBoxRohrleitung;
        private UltraTextEditor textBoxRohrlaengeInnen;
        private Label labelRohrlaengeInnenUnit;
        private Label labelRohrleitungCaption4;
        private UltraGroupBox groupBoxAufstellung;
        private Label labelAufstellungCaption3;
        private Label labelAufstellungCaption2;
        private Label labelAufstellwinkelUnit;
        private Label labelAusrichtungUnit;
        private Label labelKollektorCaption2;
        private UltraGroupBox groupBoxKollektor;
        /// <summary>
        /// This is the only numeric input on the page. Its range, spin buttons and both event
        /// handlers are set in InitializeComponent.
        /// </summary>
        private UltraNumericEditor editorAnzahl;
        private UltraTextEditor textBoxAufstellwinkel;
        private UltraTextEditor textBoxAusrichtung;
        private Label textBoxUnternehmen;
        private Label textBoxKollektorbezeichnung;
        private UltraButton buttonKollektorAuswählen;
        private Label labelRohrleitungCaption1;
        private Label labelRohrleitungCaption2;
        private Label labelRohrlaengeAussenUnit;
        private UltraTextEditor textBoxRohrlaengeAussen;
        private Label labelRohrleitungCaption3;
        private Label textBoxBruttoflaeche;
        private Label labelKollektorCaption6;
        private PictureBox pictureBox_kollektorAusrichtung;
        private PictureBox pictureBoxKollektor;
        private Label labelAzimut;
        private Label labelHemisphaere;
        private Label labelAufstellungCaption1;
        private Label labelAzimutUnit;
        private UltraGroupBox groupBoxSolarkreispumpe;
        private UltraTextEditor textBoxNennleistungSolarkreispumpe;
        private Label labelNennleistungSolarkreispumpeUnit;
        private Label labelSolarkreispumpeCaption;
        private Label labelKeymark;
        private Label labelKollektorCaption5;
        private PictureBox pictureBoxKeymark;
        private Label labelBruttoflaecheUnit;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not on the finalizer
            // path where disposing is false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class then disposes the control itself, and with it the child controls
            // added in InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KollektorPageView));
            this.labelKollektorCaption1 = new Label();
            this.labelKollektorCaption2 = new Label();
            this.labelKollektorCaption3 = new Label();
            this.textBoxBauart = new Label();
            this.labelKollektorCaption4 = new Label();
            this.groupBoxRohrleitung = new UltraGroupBox();
            this.labelRohrleitungCaption1 = new Label();
            this.labelRohrleitungCaption2 = new Label();
            this.labelRohrlaengeAussenUnit = new Label();
            this.textBoxRohrlaengeAussen = new UltraTextEditor();
            this.labelRohrleitungCaption3 = new Label();
            this.textBoxRohrlaengeInnen = new UltraTextEditor();
            this.labelRohrlaengeInnenUnit = new Label();
            this.labelRohrleitungCaption4 = new Label();
            this.pictureBox_kollektorAusrichtung = new PictureBox();
            this.pictureBoxKollektor = new PictureBox();
            this.groupBoxAufstellung = new UltraGroupBox();
            this.labelAzimutUnit = new Label();
            this.labelAzimut = new Label();
            this.labelHemisphaere = new Label();
            this.labelAufstellungCaption1 = new Label();
            this.textBoxAufstellwinkel = new UltraTextEditor();
            this.textBoxAusrichtung = new UltraTextEditor();
            this.labelAusrichtungUnit = new Label();
            this.labelAufstellungCaption2 = new Label();
            this.labelAufstellwinkelUnit = new Label();
            this.labelAufstellungCaption3 = new Label();
            this.groupBoxKollektor = new UltraGroupBox();
            this.labelBruttoflaecheUnit = new Label();
            this.pictureBoxKeymark = new PictureBox();
            this.labelKeymark = new Label();
            this.labelKollektorCaption5 = new Label();
            this.textBoxBruttoflaeche = new Label();
            this.labelKollektorCaption6 = new Label();
            this.buttonKollektorAuswählen = new UltraButton();
            this.textBoxUnternehmen = new Label();
            this.textBoxKollektorbezeichnung = new Label();
            this.editorAnzahl = new UltraNumericEditor();
            this.groupBoxSolarkreispumpe = new UltraGroupBox();
            this.textBoxNennleistungSolarkreispumpe = new UltraTextEditor();
            this.labelNennleistungSolarkreispumpeUnit = new Label();
            this.labelSolarkreispumpeCaption = new Label();
            this.HeaderPanel.SuspendLayout();
            ((ISupportInitialize)(this.groupBoxRohrleitung)).BeginInit();
            this.groupBoxRohrleitung.SuspendLayout();
            ((ISupportInitialize)(this.textBoxRohrlaengeAussen)).BeginInit();
            ((ISupportInitialize)(this.textBoxRohrlaengeInnen)).BeginInit();
            ((ISupportInitialize)(this.pictureBox_kollektorAusrichtung)).BeginInit();
            ((ISupportInitialize)(this.pictureBoxKollektor)).BeginInit();
            ((ISupportInitialize)(this.groupBoxAufstellung)).BeginInit();
            this.groupBoxAufstellung.SuspendLayout();
            ((ISupportInitialize)(this.textBoxAufstellwinkel)).BeginInit();
            ((ISupportInitialize)(this.textBoxAusrichtung)).BeginInit();
            ((ISupportInitialize)(this.groupBoxKollektor)).BeginInit();
            this.groupBoxKollektor.SuspendLayout();
            ((ISupportInitialize)(this.pictureBoxKeymark)).BeginInit();
            ((ISupportInitialize)(this.editorAnzahl)).BeginInit();
            ((ISupportInitialize)(this.groupBoxSolarkreispumpe)).BeginInit();
            this.groupBoxSolarkreispumpe.SuspendLayout();
            ((ISupportInitialize)(this.textBoxNennleistungSolarkreispumpe)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = Color.FromArgb(245, 240, 227);
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = Color.FromArgb(198, 132, 63);
            // 
            // labelKollektorCaption1
            // 
            resources.ApplyResources(this.labelKollektorCaption1, "labelKollektorCaption1");
            this.labelKollektorCaption1.Name = "labelKollektorCaption1";
            // 
            // labelKollektorCaption2
            // 
            resources.ApplyResources(this.labelKollektorCaption2, "labelKollektorCaption2");
            this.labelKollektorCaption2.Name = "labelKollektorCaption2";
            // 
            // labelKollektorCaption3
            // 
            resources.ApplyResources(this.labelKollektorCaption3, "labelKollektorCaption3");
            this.labelKollektorCaption3.Name = "labelKollektorCaption3";
            // 
            // textBoxBauart
            // 
            resources.ApplyResources(this.textBoxBauart, "textBoxBauart");
            this.textBoxBauart.Name = "textBoxBauart";
            // 
            // labelKollektorCaption4
            // 
            resources.ApplyResources(this.labelKollektorCaption4, "labelKollektorCaption4");
            this.labelKollektorCaption4.Name = "labelKollektorCaption4";
            // 
            // groupBoxRohrleitung
            // 
            resources.ApplyResources(this.groupBoxRohrleitung, "groupBoxRohrleitung");
            this.groupBoxRohrleitung.Controls.Add(this.labelRohrleitungCaption1);
            this.groupBoxRohrleitung.Controls.Add(this.labelRohrleitungCaption2);
            this.groupBoxRohrleitung.Controls.Add(this.labelRohrlaengeAussenUnit);
            this.groupBoxRohrleitung.Controls.Add(this.textBoxRohrlaengeAussen);
            this.groupBoxRohrleitung.Controls.Add(this.labelRohrleitungCaption3);
            this.groupBoxRohrleitung.Controls.Add(this.textBoxRohrlaengeInnen);
            this.groupBoxRohrleitung.Controls.Add(this.labelRohrlaengeInnenUnit);
            this.groupBoxRohrleitung.Controls.Add(this.labelRohrleitungCaption4);
            this.groupBoxRohrleitung.ForeColor = Color.FromArgb(61, 91, 134);
            this.groupBoxRohrleitung.Name = "groupBoxRohrleitung";
            // 
            // labelRohrleitungCaption1
            // 
            resources.ApplyResources(this.labelRohrleitungCaption1, "labelRohrleitungCaption1");
            this.labelRohrleitungCaption1.ForeColor = Color.Black;
            this.labelRohrleitungCaption1.Name = "labelRohrleitungCaption1";
            // 
            // labelRohrleitungCaption2
            // 
            resources.ApplyResources(this.labelRohrleitungCaption2, "labelRohrleitungCaption2");
            this.labelRohrleitungCaption2.ForeColor = Color.Black;
            this.labelRohrleitungCaption2.Name = "labelRohrleitungCaption2";
            // 
            // labelRohrlaengeAussenUnit
            // 
            resources.ApplyResources(this.labelRohrlaengeAussenUnit, "labelRohrlaengeAussenUnit");
            this.labelRohrlaengeAussenUnit.ForeColor = Color.Black;
            this.labelRohrlaengeAussenUnit.Name = "labelRohrlaengeAussenUnit";
            // 
            // textBoxRohrlaengeAussen
            // 
            resources.ApplyResources(this.textBoxRohrlaengeAussen, "textBoxRohrlaengeAussen");
            this.textBoxRohrlaengeAussen.Name = "textBoxRohrlaengeAussen";
            this.textBoxRohrlaengeAussen.KeyUp += new KeyEventHandler(this.data_changed);
            this.textBoxRohrlaengeAussen.Leave += new EventHandler(this.data_changed);
            // 
            // labelRohrleitungCaption3
            // 
            resources.ApplyResources(this.labelRohrleitungCaption3, "labelRohrleitungCaption3");
            this.labelRohrleitungCaption3.ForeColor = Color.Black;
            this.labelRohrleitungCaption3.Name = "labelRohrleitungCaption3";
            // 
            // textBoxRohrlaengeInnen
            // 
            resources.ApplyResources(this.textBoxRohrlaengeInnen, "textBoxRohrlaengeInnen");
            this.textBoxRohrlaengeInnen.Name = "textBoxRohrlaengeInnen";
            this.textBoxRohrlaengeInnen.KeyUp += new KeyEventHandler(this.data_changed);
            this.textBoxRohrlaengeInnen.Leave += new EventHandler(this.data_changed);
            // 
            // labelRohrlaengeInnenUnit
            // 
            resources.ApplyResources(this.labelRohrlaengeInnenUnit, "labelRohrlaengeInnenUnit");
            this.labelRohrlaengeInnenUnit.ForeColor = Color.Black;
            this.labelRohrlaengeInnenUnit.Name = "labelRohrlaengeInnenUnit";
            // 
            // labelRohrleitungCaption4
            // 
            resources.ApplyResources(this.labelRohrleitungCaption4, "labelRohrleitungCaption4");
            this.labelRohrleitungCaption4.ForeColor = Color.Black;
            this.labelRohrleitungCaption4.Name = "labelRohrleitungCaption4";
            // 
            // pictureBox_kollektorAusrichtung
            // 
            resources.ApplyResources(this.pictureBox_kollektorAusrichtung, "pictureBox_kollektorAusrichtung");
            this.pictureBox_kollektorAusrichtung.Name = "pictureBox_kollektorAusrichtung";
            this.pictureBox_kollektorAusrichtung.TabStop = false;
            // 
            // pictureBoxKollektor
            // 
            resources.ApplyResources(this.pictureBoxKollektor, "pictureBoxKollektor");
            this.pictureBoxKollektor.Name = "pictureBoxKollektor";
            this.pictureBoxKollektor.TabStop = false;
            // 
            // groupBoxAufstellung
            // 
            resources.ApplyResources(this.groupBoxAufstellung, "groupBoxAufstellung");
            this.groupBoxAufstellung.Controls.Add(this.labelAzimutUnit);
            this.groupBoxAufstellung.Controls.Add(this.labelAzimut);
            this.groupBoxAufstellung.Controls.Add(this.labelHemisphaere);
            this.groupBoxAufstellung.Controls.Add(this.labelAufstellungCaption1);
            this.groupBoxAufstellung.Controls.Add(this.pictureBox_kollektorAusrichtung);
            this.groupBoxAufstellung.Controls.Add(this.textBoxAufstellwinkel);
            this.groupBoxAufstellung.Controls.Add(this.pictureBoxKollektor);
            this.groupBoxAufstellung.Controls.Add(this.textBoxAusrichtung);
            this.groupBoxAufstellung.Controls.Add(this.labelAusrichtungUnit);
            this.groupBoxAufstellung.Controls.Add(this.labelAufstellungCaption2);
            this.groupBoxAufstellung.Controls.Add(this.labelAufstellwinkelUnit);
            this.groupBoxAufstellung.Controls.Add(this.labelAufstellungCaption3);
            this.groupBoxAufstellung.ForeColor = Color.FromArgb(61, 91, 134);
            this.groupBoxAufstellung.Name = "groupBoxAufstellung";
            // 
            // labelAzimutUnit
            // 
            resources.ApplyResources(this.labelAzimutUnit, "labelAzimutUnit");
            this.labelAzimutUnit.ForeColor = Color.Black;
            this.labelAzimutUnit.Name = "labelAzimutUnit";
            // 
            // labelAzimut
            // 
            resources.ApplyResources(this.labelAzimut, "labelAzimut");
            this.labelAzimut.ForeColor = Color.Black;
            this.labelAzimut.Name = "labelAzimut";
            // 
            // labelHemisphaere
            // 
            resources.ApplyResources(this.labelHemisphaere, "labelHemisphaere");
            this.labelHemisphaere.ForeColor = Color.Black;
            this.labelHemisphaere.Name = "labelHemisphaere";
            // 
            // labelAufstellungCaption1
            // 
            resources.ApplyResources(this.labelAufstellungCaption1, "labelAufstellungCaption1");
            this.labelAufstellungCaption1.ForeColor = Color.Black;
            this.labelAufstellungCaption1.Name = "labelAufstellungCaption1";
            // 
            // textBoxAufstellwinkel
            // 
            resources.ApplyResources(this.textBoxAufstellwinkel, "textBoxAufstellwinkel");
            this.textBoxAufstellwinkel.Name = "textBoxAufstellwinkel";
            this.textBoxAufstellwinkel.KeyUp += new KeyEventHandler(this.data_changed);
            this.textBoxAufstellwinkel.Leave += new EventHandler(this.data_changed);
            // 
            // textBoxAusrichtung
            // 
            resources.ApplyResources(this.textBoxAusrichtung, "textBoxAusrichtung");
            this.textBoxAusrichtung.Name = "textBoxAusrichtung";
            this.textBoxAusrichtung.KeyUp += new KeyEventHandler(this.data_changed);
            this.textBoxAusrichtung.Leave += new EventHandler(this.data_changed);
            // 
            // labelAusrichtungUnit
            // 
            resources.ApplyResources(this.labelAusrichtungUnit, "labelAusrichtungUnit");
            this.labelAusrichtungUnit.ForeColor = Color.Black;
            this.labelAusrichtungUnit.Name = "labelAusrichtungUnit";
            // 
            // labelAufstellungCaption2
            // 
            resources.ApplyResources(this.labelAufstellungCaption2, "labelAufstellungCaption2");
            this.labelAufstellungCaption2.ForeColor = Color.Black;
            this.labelAufstellungCaption2.Name = "labelAufstellungCaption2";
            // 
            // labelAufstellwinkelUnit
            // 
            resources.ApplyResources(this.labelAufstellwinkelUnit, "labelAufstellwinkelUnit");
            this.labelAufstellwinkelUnit.ForeColor = Color.Black;
            this.labelAufstellwinkelUnit.Name = "labelAufstellwinkelUnit";
            // 
            // labelAufstellungCaption3
            // 
            resources.ApplyResources(this.labelAufstellungCaption3, "labelAufstellungCaption3");
            this.labelAufstellungCaption3.ForeColor = Color.Black;
            this.labelAufstellungCaption3.Name = "labelAufstellungCaption3";
            // 
            // groupBoxKollektor
            // 
            resources.ApplyResources(this.groupBoxKollektor, "groupBoxKollektor");
            this.groupBoxKollektor.Controls.Add(this.labelBruttoflaecheUnit);
            this.groupBoxKollektor.Controls.Add(this.pictureBoxKeymark);
            this.groupBoxKollektor.Controls.Add(this.labelKeymark);
            this.groupBoxKollektor.Controls.Add(this.labelKollektorCaption5);
            this.groupBoxKollektor.Controls.Add(this.textBoxBruttoflaeche);
            this.groupBoxKollektor.Controls.Add(this.labelKollektorCaption6);
            this.groupBoxKollektor.Controls.Add(this.buttonKollektorAuswählen);
            this.groupBoxKollektor.Controls.Add(this.textBoxUnternehmen);
            this.groupBoxKollektor.Controls.Add(this.textBoxKollektorbezeichnung);
            this.groupBoxKollektor.Controls.Add(this.textBoxBauart);
            this.groupBoxKollektor.Controls.Add(this.labelKollektorCaption1);
            this.groupBoxKollektor.Controls.Add(this.editorAnzahl);
            this.groupBoxKollektor.Controls.Add(this.labelKollektorCaption3);
            this.groupBoxKollektor.Controls.Add(this.labelKollektorCaption4);
            this.groupBoxKollektor.Controls.Add(this.labelKollektorCaption2);
            this.groupBoxKollektor.Name = "groupBoxKollektor";
            // 
            // labelBruttoflaecheUnit
            // 
            resources.ApplyResources(this.labelBruttoflaecheUnit, "labelBruttoflaecheUnit");
            this.labelBruttoflaecheUnit.Name = "labelBruttoflaecheUnit";
            // 
            // pictureBoxKeymark
            // 
            resources.ApplyResources(this.pictureBoxKeymark, "pictureBoxKeymark");
            this.pictureBoxKeymark.Name = "pictureBoxKeymark";
            this.pictureBoxKeymark.TabStop = false;
            // 
            // labelKeymark
            // 
            resources.ApplyResources(this.labelKeymark, "labelKeymark");
            this.labelKeymark.Name = "labelKeymark";
            // 
            // labelKollektorCaption5
            // 
            resources.ApplyResources(this.labelKollektorCaption5, "labelKollektorCaption5");
            this.labelKollektorCaption5.Name = "labelKollektorCaption5";
            // 
            // textBoxBruttoflaeche
            // 
            resources.ApplyResources(this.textBoxBruttoflaeche, "textBoxBruttoflaeche");
            this.textBoxBruttoflaeche.Name = "textBoxBruttoflaeche";
            // 
            // labelKollektorCaption6
            // 
            resources.ApplyResources(this.labelKollektorCaption6, "labelKollektorCaption6");
            this.labelKollektorCaption6.Name = "labelKollektorCaption6";
            // 
            // buttonKollektorAuswählen
            // 
            resources.ApplyResources(this.buttonKollektorAuswählen, "buttonKollektorAuswählen");
            this.buttonKollektorAuswählen.ButtonStyle = UIElementButtonStyle.Button3D;
            this.buttonKollektorAuswählen.Name = "buttonKollektorAuswählen";
            this.buttonKollektorAuswählen.Click += new EventHandler(this.buttonKollektorAuswählen_Click);
            // 
            // textBoxUnternehmen
            // 
            resources.ApplyResources(this.textBoxUnternehmen, "textBoxUnternehmen");
            this.textBoxUnternehmen.Name = "textBoxUnternehmen";
            // 
            // textBoxKollektorbezeichnung
            // 
            resources.ApplyResources(this.textBoxKollektorbezeichnung, "textBoxKollektorbezeichnung");
            this.textBoxKollektorbezeichnung.Name = "textBoxKollektorbezeichnung";
            // 
            // editorAnzahl
            // 
            this.editorAnzahl.BorderStyle = UIElementBorderStyle.Rounded4;
            this.editorAnzahl.ButtonStyle = UIElementButtonStyle.PopupSoftBorderless;
            resources.ApplyResources(this.editorAnzahl, "editorAnzahl");
            this.editorAnzahl.MaxValue = 100;
            this.editorAnzahl.MinValue = 1;
            this.editorAnzahl.Name = "editorAnzahl";
            this.editorAnzahl.PromptChar = ' ';
            this.editorAnzahl.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.editorAnzahl.SpinIncrement = 1;
            this.editorAnzahl.ValueChanged += new EventHandler(this.layout_changed);
            this.editorAnzahl.ValidationError += new UltraNumericEditorBase.ValidationErrorEventHandler(this.numberOfKollektors_ValidationError);
            // 
            // groupBoxSolarkreispumpe
            // 
            resources.ApplyResources(this.groupBoxSolarkreispumpe, "groupBoxSolarkreispumpe");
            this.groupBoxSolarkreispumpe.Controls.Add(this.textBoxNennleistungSolarkreispumpe);
            this.groupBoxSolarkreispumpe.Controls.Add(this.labelNennleistungSolarkreispumpeUnit);
            this.groupBoxSolarkreispumpe.Controls.Add(this.labelSolarkreispumpeCaption);
            this.groupBoxSolarkreispumpe.ForeColor = Color.FromArgb(61, 91, 134);
            this.groupBoxSolarkreispumpe.Name = "groupBoxSolarkreispumpe";
            // 
            // textBoxNennleistungSolarkreispumpe
            // 
            resources.ApplyResources(this.textBoxNennleistungSolarkreispumpe, "textBoxNennleistungSolarkreispumpe");
            this.textBoxNennleistungSolarkreispumpe.Name = "textBoxNennleistungSolarkreispumpe";
            this.textBoxNennleistungSolarkreispumpe.KeyUp += new KeyEventHandler(this.data_changed);
            this.textBoxNennleistungSolarkreispumpe.Leave += new EventHandler(this.data_changed);
            // 
            // labelNennleistungSolarkreispumpeUnit
            // 
            resources.ApplyResources(this.labelNennleistungSolarkreispumpeUnit, "labelNennleistungSolarkreispumpeUnit");
            this.labelNennleistungSolarkreispumpeUnit.ForeColor = Color.Black;
            this.labelNennleistungSolarkreispumpeUnit.Name = "labelNennleistungSolarkreispumpeUnit";
            // 
            // labelSolarkreispumpeCaption
            // 
            resources.ApplyResources(this.labelSolarkreispumpeCaption, "labelSolarkreispumpeCaption");
            this.labelSolarkreispumpeCaption.ForeColor = Color.Black;
            this.labelSolarkreispumpeCaption.Name = "labelSolarkreispumpeCaption";
            // 
            // KollektorPageView
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(245, 240, 227);
            this.Controls.Add(this.groupBoxSolarkreispumpe);
            this.Controls.Add(this.groupBoxKollektor);
            this.Controls.Add(this.groupBoxAufstellung);
            this.Controls.Add(this.groupBoxRohrleitung);
            this.Name = "KollektorPageView";
            resources.ApplyResources(this, "$this");
            this.Tag = "Kollektor";
            this.Controls.SetChildIndex(this.groupBoxRohrleitung, 0);
            this.Controls.SetChildIndex(this.groupBoxAufstellung, 0);
            this.Controls.SetChildIndex(this.groupBoxKollektor, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.groupBoxSolarkreispumpe, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((ISupportInitialize)(this.groupBoxRohrleitung)).EndInit();
            this.groupBoxRohrleitung.ResumeLayout(false);
            this.groupBoxRohrleitung.PerformLayout();
            ((ISupportInitialize)(this.textBoxRohrlaengeAussen)).EndInit();
            ((ISupportInitialize)(this.textBoxRohrlaengeInnen)).EndInit();
            ((ISupportInitialize)(this.pictureBox_kollektorAusrichtung)).EndInit();
            ((ISupportInitialize)(this.pictureBoxKollektor)).EndInit();
            ((ISupportInitialize)(this.groupBoxAufstellung)).EndInit();
            this.groupBoxAufstellung.ResumeLayout(false);
            this.groupBoxAufstellung.PerformLayout();
            ((ISupportInitialize)(this.textBoxAufstellwinkel)).EndInit();
            ((ISupportInitialize)(this.textBoxAusrichtung)).EndInit();
            ((ISupportInitialize)(this.groupBoxKollektor)).EndInit();
            this.groupBoxKollektor.ResumeLayout(false);
            this.groupBoxKollektor.PerformLayout();
            ((ISupportInitialize)(this.pictureBoxKeymark)).EndInit();
            ((ISupportInitialize)(this.editorAnzahl)).EndInit();
            ((ISupportInitialize)(this.groupBoxSolarkreispumpe)).EndInit();
            this.groupBoxSolarkreispumpe.ResumeLayout(false);
            this.groupBoxSolarkreispumpe.PerformLayout();
            ((ISupportInitialize)(this.textBoxNennleistungSolarkreispumpe)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
