namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Demand entry mode; Heizlast is 0, the default for unset fields.
    /// </summary>
    public enum HeizungBedarfseingabe
    {
        Heizlast = 0,
        ErzeugerJahressumme = 1,
        ErzeugerMonatswerte = 2,
        // names of the heating page and the report for the same choices
        Jahresenergieabgabe = ErzeugerJahressumme,
        ErzeugerabgabeJahressumme = ErzeugerJahressumme,
        Kesseldaten = ErzeugerMonatswerte,
        ErzeugerabgabeMonatswerte = ErzeugerMonatswerte,
    }
}
