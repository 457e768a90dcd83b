/*
 * Contract for the tariff and blocking-time dialog, driven by a TarifeUndSperrzeitenPresenter.
 * Prices follow the text, unit and write-only validity pattern. Time boundaries are plain ints
 * with no per-field validity flag. Instead, CheckHochtarifBeginn and CheckHochtarifEnde return a
 * result, and EnableOkButton lets the presenter block confirmation.
 */
namespace QuareTix.GeoTSol {
    public interface ITarifeUndSperrzeitenView {
        /// <summary>
        /// Verknüpft einen Controller mit dieser View
        /// </summary>
        void SetPresenter( TarifeUndSperrzeitenPresenter pres );

        void Close();

        void SuspendEvents();
        void ResumeEvents();

        void EnableOkButton( bool enabled );

        #region Stromtarife

        string CurrencySymbol { set; }

        /// <summary>
        /// MitNachttarif can be read back, while EnableHochNiedertarif only pushes an enabled state
        /// into the view.
        /// </summary>
        bool MitNachttarif { get; set; }
        void EnableHochNiedertarif( bool enabled );

        string GrundpreisProMonat { get; set; }
        string GrundpreisProMonat_Unit { get; set; }
        bool GrundpreisProMonat_Valid { set; }
        string StrompreisHochtarif { get; set; }
        string StrompreisHochtarif_Unit { get; set; }
        bool StrompreisHochtarif_Valid { set; }
        string StrompreisNiedertarif { get; set; }
        string StrompreisNiedertarif_Unit { get; set; }
        bool StrompreisNiedertarif_Valid { set; }
        int HochtarifBeginn { get; set; }
        int HochtarifEnde { get; set; }
        bool CheckHochtarifBeginn();
        bool CheckHochtarifEnde();

        #endregion

        #region Sperrzeiten

        /// <summary>
        /// Each of the three blocking periods has its own on flag and its own Beginn and Ende ints.
        /// SperrzeitenValid carries a single flag for the whole set rather than one flag per
        /// period.
        /// </summary>
        bool MitSperrzeit1 { get; set; }
        bool MitSperrzeit2 { get; set; }
        bool MitSperrzeit3 { get; set; }
        bool SperrzeitenValid { set; }
        int Sperrzeit1Beginn { get; set; }
        int Sperrzeit1Ende { get; set; }
        int Sperrzeit2Beginn { get; set; }
        int Sperrzeit2Ende { get; set; }
        int Sperrzeit3Beginn { get; set; }
        int Sperrzeit3Ende { get; set; }

        #endregion
    }
}
