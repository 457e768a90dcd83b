/*
 * Presenter for the storage page: it copies up to three storage entries from the model into an
 * indexed view and reads edited values back. Values are written back only for standard components,
 * which are then matched to the standard product data. A view event triggers a fixed order of
 * steps: read from the view, check the model through the main presenter, then refresh the view.
 * Choosing a product from the database, or resetting to a standard component, replaces the entry's
 * product values and then redraws the page.
 */
using System.Windows.Forms;


using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;

using Resources = QuareTix.GeoTSol.Deklarationen.Properties.Resources;


namespace QuareTix.GeoTSol
{
    public class SpeicherPagePresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Hides the base View with the page-specific interface, so the cast runs on every access.
        /// </summary>
        private new ISpeicherPageView View => (ISpeicherPageView)base.View;

        #region Construction
        ////////////////////////////////////////////////////////////////////

        public SpeicherPagePresenter( int position, ISpeicherPageView view )
            : base( position, view )
        {
            // This is only the initial state; UpdateView replaces it with the model's storage
            // flag.
            IsEnabled = true;

            view.SetPresenter( this );

            _caption = Resources.RS_Speicher;

            TooltipForButton = Resources.RS_Speicher;

            _buttonBitmap = Resources.speicher;
            HoverButtonBitmap = Resources.speicher_ro;
            PressedButtonBitmap = Resources.speicher_ch;
        }

        #endregion Construction


        #region Event handling
        ////////////////////////////////////////////////////////////////////

        #region Property

        public override bool NeedsSimulation => false;

        public override string HelpTopicId
        {
            get
            {
                return HelpIDs.GetUrl( HelpIDs.SPEICHER_SEITE );
            }
        }

        #endregion Property


        /// <summary>
        /// Die Ansicht (View) wird an diesem Präsenter aktualisiert.
        /// </summary>
        public override void UpdateView()
        {
            // Without storage the page is disabled and the early return leaves the view as it was.
            IsEnabled = _model.WpAnlageInfo.HasSpeicher;

            if( !IsEnabled ) return;

            for( int i = 0; i < _model.Speicher.Count; ++i )
            {
                SpeicherInfo speicher = _model.Speicher[ i ];

                // Eingabeelemente
                View.EnableSpeicher( i, true, speicher.Werte.IsStandard );

                View.Titel( i, speicher.GuiName );
                View.Typ( i, speicher.Werte.Name );
                View.Hersteller( i, speicher.Werte.Hersteller );

                string value;
                string unit;

                // The value and unit variables are reused, so each quantity must be fully written
                // to the view before the next one overwrites them.
                speicher.Volumen.GetGuiTextAndUnit( out value, out unit );
                View.Volumen( i, value );
                View.Volumen_Unit( i, unit );
                View.Volumen_Valid( i, speicher.Validator.CheckVolumen() );

                speicher.Standardverlust.GetGuiTextAndUnit( out value, out unit );
                View.Verluste( i, value );
                View.Verluste_Unit( i, unit );
                View.Verluste_Valid( i, speicher.Validator.CheckStandardverlust() );
            }

            // nicht benötigte Speicher deaktivieren
            for( int i = _model.Speicher.Count; i < 3; ++i )
                View.EnableSpeicher( i, false, false );

            // Benachrichtigung
            _mainPresenter.UpdateStatusPanel();
        }

        /// <summary>
        /// Werte von der Ansicht in das Model übertragen.
        /// </summary>
        public override void ReadFromView()
        {
            // Only standard components take edited values from the view; product entries chosen
            // from the database keep their values.
            for( int i = 0; i < _model.Speicher.Count; ++i )
            {
                SpeicherInfo speicherInfo = _model.Speicher[ i ];

                // Standardbauteile beim Übertragen abgleichen
                if( speicherInfo.Werte.IsStandard )
                {
                    // Both values must be set before AdjustSpeicher so that the adjustment sees
                    // the user's input.
                    speicherInfo.Volumen.SetUserValue( View.Volumen( i ) );
                    speicherInfo.Standardverlust.SetUserValue( View.Verluste( i ) );
                    FbStandardProducts.AdjustSpeicher( speicherInfo.Werte );
                }
            }
        }

        /// <summary>
        /// Benutzer moechte neue Komponente aus der Produktdatenbank auswählen.
        /// </summary>
        /// <param name="nr"></param>
        public void SelectSpeicherRequest( int nr )
        {
            // Datenbankobjekt-Auswahlfenster anzeigen
            DbProductSelectionView view
                = new DbProductSelectionView( HelpIDs.GetUrl( HelpIDs.SPEICHER_SEITE ) );
            // The current product ID is handed over, and the entry's product class is given to
            // Configure as a string.
            DbProductSelectionPresenter presenter
                = new DbProductSelectionPresenter( view, _model.Speicher[ nr ].Werte.ID, true );
            presenter.Configure( new ProductSelectionConfigurator_Speicher( _model, Preferences.DatabaseMaintenanceMode ), false,
                _model.Speicher[ nr ].Werte.ProductClass.ToString() );
            // ShowDialog blocks until the dialog closes, so the view can be disposed while the
            // presenter still holds the result.
            view.ShowDialog();
            view.Dispose();

            // With no product selected, the model and the view stay unchanged.
            if( presenter.SelectedProduct == null ) return;

            // Neues Produkt übernehmen und Model und View aktualisieren.
            _model.Speicher[ nr ].Werte = presenter.SelectedProduct as FbSpeicher;
            _mainPresenter.CheckModel();
            UpdateView();
        }

        /// <summary>
        /// Der Benutzer will ein Standardbauteil als Speicher.
        /// </summary>
        /// <param name="nr"></param>
        public void SetStandardSpeicherRequest( int nr )
        {
            // The replacement keeps the product class of the previous entry, so the slot stays
            // within its class.
            _model.Speicher[ nr ].Werte = FbStandardProducts
                .GetStandardSpeicher( _model.Speicher[ nr ].Werte.ProductClass );
            UpdateView();
        }

        /// <summary>
        /// Each view change runs read, check and refresh in this order, so the check sees the new
        /// input.
        /// </summary>
        public void DataChanged()
        {
            ReadFromView();
            _mainPresenter.CheckModel();
            UpdateView();
        }


        #endregion Event handling
    }
}
