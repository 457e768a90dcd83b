namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Numbering skips 0 and 2, so default(WpBetriebsweise) matches no named member.
    /// The further names are those the program uses for the same modes. Monoenergetic modes run
    /// the heat pump with an electric heater (Zusatzheizer, Heizstab, AZH), bivalent ones with a
    /// boiler (Kessel). Teilparallel is the mode in which the heat pump switches off below a
    /// temperature (TempWpAusUnterMitHeizstab / TempWpAusUnterMitKessel).
    /// </summary>
    public enum WpBetriebsweise
    {
        Monovalent = 1,
        MonoenergetischParallel = 3,
        MonoenergetischAlternativ = 4,
        MonoenergetischTeilparallel = 5,
        BivalentParallel = 6,
        BivalentAlternativ = 7,
        BivalentTeilparallel = 8,

        // heat pump alone
        Einzelbetrieb = Monovalent,
        Hp_Solo = Monovalent,
        ElektrischAngetriebene_WP = Monovalent,
        WW_MONO = Monovalent,
        monoenergetic = Monovalent,

        // heat pump and electric heater
        Monoenergetisch = MonoenergetischParallel,
        electric = MonoenergetischParallel,
        Bivalenz = MonoenergetischParallel,
        Parallel_WP_Zusatzheizer = MonoenergetischParallel,
        WP_AZH2_WQoff = MonoenergetischParallel,
        Alternativ = MonoenergetischAlternativ,
        Alternativ_WP_Zusatzheizer = MonoenergetischAlternativ,
        WP_AZH1 = MonoenergetischAlternativ,
        BivalentTeilsystem = MonoenergetischTeilparallel,
        WP_oder_Zusatzheizer_oder_Parallel = MonoenergetischTeilparallel,
        WP_Hz = MonoenergetischTeilparallel,
        // the operating-mode page asks for the heat pump's switch-off temperature in this mode
        WP_AZH2_WQon = MonoenergetischTeilparallel,

        // heat pump and boiler
        Monovalenzpann = BivalentParallel,
        BivalentTeilsystemMitKessel = BivalentParallel,
        Parallel_WP_Kessel = BivalentParallel,
        WP_Kessel_WP_On = BivalentParallel,
        AlternativMitKessel = BivalentAlternativ,
        Alternativ_WP_Kessel = BivalentAlternativ,
        WP_Kessel_Direktanschluss = BivalentAlternativ,
        BivalenzMitKessel = BivalentTeilparallel,
        WP_oder_Kessel_oder_Parallel = BivalentTeilparallel,
        WP_K = BivalentTeilparallel,
        WP_Kessel_ext_With_Bivalent = BivalentTeilparallel,
    }
}
