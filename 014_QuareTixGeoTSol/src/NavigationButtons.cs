using QuareTix.GeoTSol.Deklarationen.Properties;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Steuerelement mit Navigationsbuttons.
    /// </summary>
    public partial class NavigationButtons : UserControl
    {
        /// <summary>
        /// Ereignis, das beim Klick der nächsten Seite ausgelöst wird.
        /// </summary>
        public event ButtonSelectedEventHandler NextPageSelectedEvent;

        /// <summary>
        /// Ereignis, das beim Klick der vorherigen Seite ausgelöst wird.
        /// </summary>
        public event ButtonSelectedEventHandler PreviousPageSelectedEvent;

        /// <summary>
        /// Ereignis, das beim Klick auf einen Navigationsbutton ausgelöst wird.
        /// </summary>
        public event PageSelectedEventHandler PageSelectedEvent;

        /// <summary>
        /// Liste der Navigationsbuttons.
        /// </summary>
        List<UltraButton> navigationButtons;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="NavigationButtons"/> Klasse.
        /// Der Navigationsbuttons Control wird erstellt.
        /// </summary>
        public NavigationButtons()
        {
            this.InitializeComponent();
            dictionary = new Dictionary<Int32, UltraButton>();

            // These heights run after InitializeComponent so that they override the sizes applied
            // from resources.
            this.btnPrevious.Height = 50;
            this.btnNext.Height = 50;
            // Only the previous and next buttons get their tooltips here; page button tooltips are
            // set through AddNavigationButton.
            this.Retranslate();

            // The keys 0 to 14 follow the page order and match each button's designer Tag, so the
            // index raised by PosClick is the same key the host uses for AddNavigationButton and
            // EnableNavigationButton.
            this.dictionary.Add(0, BTN_Startseite);
            this.dictionary.Add(1, BTN_Projektdaten);
            this.dictionary.Add(2, BTN_Anlagenauswahl);
            this.dictionary.Add(3, BTN_Heizung);
            this.dictionary.Add(4, BTN_Trinkwarmwasser);
            this.dictionary.Add(5, BTN_Waermepumpe);
            this.dictionary.Add(6, BTN_Waermequelle);
            this.dictionary.Add(7, BTN_Betriebsweise);
            this.dictionary.Add(8, BTN_Speicher);
            this.dictionary.Add(9, BTN_Kollektor);
            this.dictionary.Add(10, BTN_Photovoltaik);
            this.dictionary.Add(11, BTN_Simulationsergebnisse);
            this.dictionary.Add(12, BTN_Wirtschaftlichkeit);
            this.dictionary.Add(13, BTN_GraphViewer);
            this.dictionary.Add(14, BTN_Projektbericht);

        }

        /// <summary>
        /// Fügt einen Zuweisung des Navigationsbuttons im Control hinzu.
        /// </summary>
        /// <param name="position">Zuweisung des Buttons im Navigationsformular.</param>
        /// <param name="bmpPressed">Bild des gedrückten Navigationsbuttons.</param>
        /// <param name="bmpHover">Bild des Navigationsbuttons beim Überfahren mit der Maus.</param>
        /// <param name="tooltip">Tooltip des Navigationsbuttons.</param>
        public void AddNavigationButton(int position, Bitmap bmpPressed, Bitmap bmpHover, String tooltip)
        {
            // Valid positions are only 0 to 14; any other key makes the dictionary indexer throw
            // KeyNotFoundException.
            dictionary[position].UseOsThemes = DefaultableBoolean.False;
            dictionary[position].HotTrackAppearance.Image = bmpHover;
            dictionary[position].PressedAppearance.Image = bmpPressed;

            dictionary[position].Cursor = Cursors.Hand;
            // Tag is replaced by the int position, so a later click reports the key used here, not
            // the designer string.
            dictionary[position].Tag = position;
            toolTipControl.SetToolTip(dictionary[position], tooltip);

            // Height is set again after the resource layout from InitializeComponent, which keeps
            // page buttons the same 50 pixels as the previous and next buttons.
            dictionary[position].Height = 50;
        }

        /// <summary>
        /// Methode, um einen Navigationsbutton zu aktivieren.
        /// </summary>
        /// <param name="position">Zuweisung des Buttons im Formular.</param>
        /// <param name="enabled">Boolescher Wert, ob der Button aktiviert werden soll.</param>
        /// <param name="currentBitmap">Bild, das der Button anzeigen soll.</param>
        public void EnableNavigationButton(int position, Boolean enabled, Bitmap currentBitmap)
        {
            dictionary[position].Enabled = enabled;
            // Only the normal image is replaced; the hover and pressed images set by
            // AddNavigationButton stay as they are, so the caller passes the bitmap that matches
            // the enabled state.
            dictionary[position].Appearance.Image = currentBitmap;
        }

        /// <summary>
        /// Aktiviert oder deaktiviert den Button für die vorherige Seite.
        /// </summary>
        /// <param name="enable">True: Button aktivieren; False: Button deaktivieren.</param>
        public void EnableButtonPreviousPage(Boolean enable)
        {
            // The enabled state and the image are changed together so that a disabled button looks
            // and behaves disabled.
            this.btnPrevious.Enabled = enable;

            if (enable)
            {
                this.btnPrevious.Cursor = Cursors.Hand;
                this.btnPrevious.Appearance.Image = Resources.nav_zurueck;
                this.btnPrevious.HotTrackAppearance.Image = Resources.nav_zurueck_ro;
            }
            else
            {
                // The default cursor shows that the disabled button takes no click.
                this.btnPrevious.Cursor = Cursors.Default;
                this.btnPrevious.Appearance.Image = Resources.nav_zurueck_dis;
            }
        }

        /// <summary>
        /// Aktiviert oder deaktiviert den Button für die nächste Seite.
        /// </summary>
        /// <param name="enable">True: Button aktivieren; False: Button deaktivieren.</param>
        public void EnableButtonNextPage(Boolean enable)
        {
            // Same rule as EnableButtonPreviousPage: state, cursor and image are changed together.
            this.btnNext.Enabled = enable;
            if (enable)
            {
                btnNext.Cursor = Cursors.Hand;
                this.btnNext.Appearance.Image = Resources.nav_vor;
                this.btnNext.HotTrackAppearance.Image = Resources.nav_vor_ro;
            }
            else
            {
                btnNext.Cursor = Cursors.Default;
                this.btnNext.Appearance.Image = Resources.nav_vor_dis;
            }
        }


        /// <summary>
        /// Ereignis, dass beim Klick des Vorher-Buttons aufgetreten ist.
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis ausgelöst hat.</param>
        /// <param name="e">Die <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonPreviousClick(object sender, EventArgs e)
        {
            this.PreviousPageSelectedEvent();
        }

        /// <summary>
        /// Ereignis, das beim Klick auf den Weiter-Button aufgetreten ist.
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis ausgelöst hat.</param>
        /// <param name="e">Die <see cref="EventArgs"/> instance containing the event data.</param>
        public void BTN_Next_Click(object sender, EventArgs e)
        {
            this.NextPageSelectedEvent();
        }

        /// <summary>
        /// Ereignis, dass bei Klick des Navigationsbuttons aufgetreten ist.
        /// </summary>
        /// <param name="sender">Objekt, das das Ereignis ausgelöst hat.</param>
        /// <param name="e">Die <see cref="EventArgs"/> instance containing the event data.</param>
        void PosClick(object sender, EventArgs e)
        {
            // Tag holds either the designer string ("10" for BTN_Photovoltaik) or the int set in
            // AddNavigationButton; Convert.ToInt32 turns both into the same page index, 10.
            this.PageSelectedEvent(Convert.ToInt32(((Control)sender).Tag));
        }

        /// <summary>
        /// Setzt die Tooltips der Weiter- und Zurück-Buttons in der aktuellen Sprache.
        /// </summary>
        public void Retranslate()
        {
            this.toolTipControl.SetToolTip(this.btnNext, Resources.RS_Weiter);
            this.toolTipControl.SetToolTip(this.btnPrevious, Resources.RS_Zurueck);
            // the button texts in the current UI culture
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigationButtons));
            foreach (var button in new List<UltraButton>(dictionary.Values) { btnNext, btnPrevious })
                button.Text = resources.GetString(button.Name + ".Text");
        }

        /// <summary>
        /// Liste der Navigationsbuttons.
        /// </summary>
        readonly IDictionary<Int32, UltraButton> dictionary;
    }
}
