/*
 * Contract for the storage page. Every member takes a tank number nr, so one view serves several
 * tanks. Volume and losses follow the text, unit and validity pattern, and a getter overload
 * taking only nr reads the entered text back.
 */
using System.Windows.Forms;

namespace QuareTix.GeoTSol {
    public interface ISpeicherPageView : IAbstractPageView {
        void SetPresenter( SpeicherPagePresenter presenter );

        void EnableSpeicher( int nr, bool enabled, bool isStandard );
        void Hersteller( int nr, string txt );
        void Typ( int nr, string txt );
        void Titel( int nr, string txt );
        void Volumen( int nr, string txt );
        void Volumen_Unit( int nr, string einheit );
        void Volumen_Valid( int nr, bool valid );
        string Volumen( int nr );
        void Verluste( int nr, string txt );
        void Verluste_Unit( int nr, string einheit );
        void Verluste_Valid( int nr, bool valid );
        string Verluste( int nr );
    }
}
