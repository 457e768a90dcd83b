namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Die Standard-PV-Module. Die Wirkungsgradklassen benennen dieselben Module:
    /// Siemens 270 W auf 1,64 m² (etwa 16 %), Panasonic 310 W auf 1,63 m² (etwa 19 %),
    /// CasXntD3B 360 W auf 1,63 m² (etwa 22 %).
    /// </summary>
    public enum StandardPvModul
    {
        Siemens,
        Panasonic,
        CasXntD3B,
        StdEta16Prozent = Siemens,
        StdEta18Prozent = Panasonic,
        StdEta20Prozent = CasXntD3B,
        LowEfficiency = Siemens,
        MediumEfficiency = Panasonic,
        HighEfficiency = CasXntD3B,
        Nummer2 = Panasonic
    }
}
