/*
 * Contract for the heat-generator page. Heat pump and boiler details are display-only strings.
 * Kesselleistung is the only value read back, with a write-only unit and validity flag, and
 * EnableKessel and IsStandardKessel switch the boiler block.
 */
namespace QuareTix.GeoTSol {
    public interface IWaermerzeugerPageView : IAbstractPageView {
        void SetPresenter( WaermeerzeugerPagePresenter presenter );

        string WpUnternehmen { set; }
        string WpProdukt { set; }
        string WpNennheizleistung { set; }
        string WpBauart { set; }

        string KesselUnternehmen { set; }
        string KesselProdukt { set; }
        string KesselBauart { set; }
        void EnableKessel( bool enabled );
        void IsStandardKessel( bool isStandard );
        string Kesselleistung { get; set; }
        string Kesselleistung_Unit { set; }
        bool Kesselleistung_Valid { set; }
    }
}
