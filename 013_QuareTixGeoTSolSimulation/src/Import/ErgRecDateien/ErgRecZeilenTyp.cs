/*
 * Classifies each kind of line an ErgRec file can hold, down to blank lines and end of file.
 */
namespace QuareTix.GeoTSol.Simulation.Import.ErgRecDateien;

public enum ErgRecZeilenTyp
{
    StrukturAnfang,
    DefinitionGruppe,
    DefinitionDatenreihe,
    StrukturEnde,
    UeberschriftLangnamen,
    UeberschriftKurznamen,
    UeberschriftEinheiten,
    UeberschriftGroessen,
    Daten,
    Leer,
    Eof
}
