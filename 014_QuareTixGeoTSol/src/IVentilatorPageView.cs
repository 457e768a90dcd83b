/*
 * Contract for the fan page. Rated power and volume flow are shown as write-only strings with
 * units, and nothing is read back.
 */
namespace QuareTix.GeoTSol {
    public interface IVentilatorPageView : IAbstractPageView {
        void SetPresenter( VentilatorPagePresenter presenter );

        string NennleistungVentilator { set; }
        string NennleistungVentilator_Unit { set; }
        string VolumenstromVentilator { set; }
        string VolumenstromVentilator_Unit { set; }
    }
}
