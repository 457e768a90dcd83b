/*
 * Contract for the domestic hot-water page, driven by a TrinkWarmwasserPagePresenter. Inputs
 * follow the text, unit and write-only validity pattern. Derived figures such as annual energy,
 * specific annual energy, circulation flow and annual circulation losses are write-only, with
 * units but no validity flag.
 */
namespace QuareTix.GeoTSol {
    public interface ITrinkWarmwasserPageView : IAbstractPageView {
        void SetPresenter( TrinkWarmwasserPagePresenter presenter );
        /// <summary>
        /// VerbrauchBekannt is a plain get/set bool. Next to it are two ways to state consumption:
        /// a daily total, and a per-person value combined with AnzahlPersonen.
        /// </summary>
        bool VerbrauchBekannt { get; set; }
        string Tagesverbrauch { get; set; }
        string Tagesverbrauch_Unit { get; set; }
        bool Tagesverbrauch_Valid { set; }
        string Jahresenergieverbrauch { set; }
        string Jahresenergieverbrauch_Unit { set; }
        string SpezJahresenergieverbrauch { set; }
        string SpezJahresenergieverbrauch_Unit { set; }
        int AnzahlPersonen { get; set; }

        string TagesverbrauchProPerson { get; set; }
        string TagesverbrauchProPerson_Unit { get; set; }
        bool TagesverbrauchProPerson_Valid { set; }
        string T_soll { get; set; }
        string T_soll_Unit { get; set; }
        bool T_soll_Valid { set; }
        /// <summary>
        /// KWTemperaturBerechnen is a get/set bool that stands beside the February and August
        /// cold-water temperatures. Each of those temperatures is editable and has its own unit and
        /// validity flag.
        /// </summary>
        bool KWTemperaturBerechnen { get; set; }
        string T_KW_Februar { get; set; }
        string T_KW_Februar_Unit { get; set; }
        bool T_KW_Februar_Valid { set; }
        string T_KW_August { get; set; }
        string T_KW_August_Unit { get; set; }
        bool T_KW_August_Valid { set; }
        bool Zirkulation { get; set; }
        string Zirk_Laenge { get; set; }
        string Zirk_Laenge_Unit { get; set; }
        bool Zirk_Laenge_Valid { set; }
        string Zirk_Spreizung { get; set; }
        string Zirk_Spreizung_Unit { get; set; }
        bool Zirk_Spreizung_Valid { set; }
        string Zirk_SpezVerluste { get; set; }
        string Zirk_SpezVerluste_Unit { get; set; }
        bool Zirk_SpezVerluste_Valid { set; }
        string Zirk_Volumenstrom { set; }
        string Zirk_Volumenstrom_Unit { set; }
        string Zirk_Jahresverluste { set; }
        string Zirk_Jahresverluste_Unit { set; }
        /// <summary>
        /// The circulation operating window is a pair of ints with no unit text and no validity
        /// flag.
        /// </summary>
        int Zirk_BetriebszeitAnfang { get; set; }
        int Zirk_BetriebszeitEnde { get; set; }
    }
}
