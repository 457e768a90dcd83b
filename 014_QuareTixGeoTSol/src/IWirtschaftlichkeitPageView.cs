/*
 * Contract for the economics page, driven by a WirtschaftlichkeitPagePresenter. Rates, prices,
 * running costs and the comparison aufwandszahl are read back as text, each with a write-only
 * validity flag. Computed annuities, heat prices and return figures are pushed in as write-only
 * strings. The chart arrives as a finished Bitmap through SetDiagramm, and DiagrammWidth and
 * DiagrammHeight expose the size it should have.
 */
namespace QuareTix.GeoTSol {
    public interface IWirtschaftlichkeitPageView : IAbstractPageView {
        void SetPresenter( WirtschaftlichkeitPagePresenter presenter );

        /// <summary>
        /// SuspendLayout and ResumeLayout are meant to be called as a pair around a batch of
        /// property writes, with Suspend coming first.
        /// </summary>
        void SuspendLayout();
        void ResumeLayout();

        void SetDiagramm( System.Drawing.Bitmap bmp );
        int DiagrammWidth { get; }
        int DiagrammHeight { get; }

        string CurrencySymbol { set; }

        /// <summary>
        /// Lebensdauer is an int, so unlike the text inputs it has no unit or validity companions.
        /// </summary>
        int Lebensdauer { get; set; }

        string SummeErzeugerenergien { set; }

        string Preissteigerungsrate { get; set; }
        bool Preissteigerungsrate_Valid { set; }
        string Zinsfuss { get; set; }
        bool Zinsfuss_Valid { set; }
        string Wiederanlagezins { get; set; }
        bool Wiederanlagezins_Valid { set; }
        string Strompreis { get; set; }
        string Strompreis_Unit { set; }
        bool Strompreis_Valid { set; }
        string Vergleich_Brennstoffpreis { get; set; }
        string Vergleich_Brennstofpreis_Unit { set; }
        bool Vergleich_Brennstoffpreis_Valid { set; }
        string Vergleich_PreissteigerungBrennstoff { get; set; }
        bool Vergleich_PreissteigerungBrennstoff_Valid { set; }
        string WP_PreissteigerungStrom { get; set; }
        bool WP_PreissteigerungStrom_Valid { set; }

        string WP_BetriebskostenProJahr { get; set; }
        string WP_BetriebskostenProJahr_Unit { set; }
        bool WP_BetriebskostenProJahr_Valid { set; }
        string Vergleich_BetriebskostenProJahr { get; set; }
        string Vergleich_BetriebskostenProJahr_Unit { set; }
        bool Vergleich_BetriebskostenProJahr_Valid { set; }

        /// <summary>
        /// For the comparison system the aufwandszahl is an editable input, while the heat-pump
        /// counterpart is display-only.
        /// </summary>
        string Vergleich_Anlagenaufwandszahl { get; set; }
        bool Vergleich_Anlagenaufwandszahl_Valid { set; }
        string WP_Anlagenaufwandszahl { set; }

        /// <summary>
        /// Annuities come in pairs, one for the heat-pump system and one for the comparison system.
        /// The pairs cover investment, consumption costs, operating costs and remuneration.
        /// </summary>
        string AnnuitaetInvestitionWPSystem { set; }
        string AnnuitaetInvestitionVergleichsSystem { set; }
        string AnnuitaetVerbrauchskostenWPSystem { set; }
        string AnnuitaetVerbrauchskostenVergleichsSystem { set; }
        string AnnuitaetBetriebskostenWPSystem { set; }
        string AnnuitaetBetriebskostenVergleichsSystem { set; }
        string AnnuitaetVerguetungenWPSystem { set; }
        string AnnuitaetVerguetungenVergleichsSystem { set; }

        string WaermepreisWPSystem { set; }
        string WaermepreisWPSystem_Unit { set; }
        string WaermepreisVergleichsSystem { set; }
        string WaermepreisVergleichsSystem_Unit { set; }

        /// <summary>
        /// These result figures are display-only strings with no unit members of their own.
        /// </summary>
        string MIRR { set; }
        string Gewinn { set; }
        string Restinvestition { set; }
        string Kapitalwert { set; }
    }
}
