/*
 * Contract for the monthly-values dialog. The MonthlyValuesPresenter reads and writes one text per
 * month, marking each as valid or invalid, and writes a separate yearly total.
 */
namespace QuareTix.GeoTSol {
    interface IMonatswerteView {
        void SetPresenter(GeoTSolClient.Presenters.MonthlyValuesPresenter p);
        void Close();
        string GetMonatswert( int monat );
        void SetMonatswert( int monat, string txt, bool gueltig );
        void SetJahreswert( string txt );
        void EnableCloseButton(bool enabled);
    }
    
}
