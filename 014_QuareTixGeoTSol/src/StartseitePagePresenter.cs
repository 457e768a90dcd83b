/*
 * Presenter for the welcome page: the constructor takes caption, tooltip and three button bitmaps
 * from resources and registers itself with the view. The page needs no simulation, and its help
 * topic points to the start page. The registration request from the view is passed on unchanged to
 * the main presenter.
 */
using QuareTix.GeoTSol.Deklarationen.Properties;


namespace QuareTix.GeoTSol
{
    public class StartseitePagePresenter : AbstractPagePresenter
    {
        #region Construction
        ////////////////////////////////////////////////////////////////////

        public StartseitePagePresenter( int position, IStartseitePageView view )
            : base( position, view )
        {
            IsEnabled = true;

            // Titel und Buttontext
            _caption = Resources.RS_Willkommen;

            // Grafiken
            _buttonBitmap = Resources.willkommen;
            HoverButtonBitmap = Resources.willkommen_ro;
            PressedButtonBitmap = Resources.willkommen_ch;
            TooltipForButton = Resources.RS_Willkommen;

            // The view gets the presenter only once all page properties are set.
            view.SetPresenter( this );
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
                return HelpIDs.GetUrl( HelpIDs.STARTSEITE );
            }
        }
        #endregion Property


        /// <summary>
        /// Benutzer fordert Programmanmeldung auf.
        /// </summary>
        public void RunRegistrationRequest()
        {
            // No logic here; the main presenter runs the registration.
            _mainPresenter.RunRegistrationRequest();
        }

        #endregion Event handling
    }
}
