/*
 * Contract for the system-selection dialog. The columns are set first, then the candidate systems
 * for a given heat-source type, and the current system is marked by its ID. Wrapping these refills
 * in SuspendEvents and ResumeEvents keeps selection events from firing midway.
 */
using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol {
    public interface ISystemSelectionView {
        /// <summary>
        /// Deaktiviert UltraGridRowSelected- und SelectedRadioButtonChanged-Events
        /// </summary>
        void SuspendEvents();

        /// <summary>
        /// Schaltet SelectedRow- und SelectedRadioButtonChanged-Events wieder ein
        /// </summary>
        void ResumeEvents();
        void SetFormTitle( string txt );
        void Close();
        void SetColumns( IEnumerable< SelectionColumn > columnInfos );
        void SetSystems( IEnumerable< WpAnlageInfo > systems, WaermequellenTyp quelle );
        SystemSelectionFilter Filter { get; set; }
        void ShowSystems( bool asList );
        void SetCurrentSystem( string systemID );
    }
}
