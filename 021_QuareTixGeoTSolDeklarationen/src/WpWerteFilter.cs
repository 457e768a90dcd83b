namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Prüfpunkte einer Wärmepumpe (Quelle/Senke, z. B. B0_W35 = Sole 0 °C, Wasser 35 °C).
    /// W35 wählt einen beliebigen Prüfpunkt mit 35 °C Senkentemperatur.
    /// </summary>
    public enum WpWerteFilter
    {
        A7_W35,
        B0_W35,
        B0_W55,
        B10_W35,
        W7_W35,
        W35
    }
}
