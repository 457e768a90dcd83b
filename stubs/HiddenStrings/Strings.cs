// Stand-in for the hidden log texts `Strings.*` of 014's DlgCheckSpeicher (maintenance only):
// each member returns a placeholder made from its own name, never the real text.
public static class Strings
{
    public static readonly string DGWXyoMsaY3oJ2dHA = "DGWXyoMsaY3oJ2dHA";
    public static readonly string EpXbpjxiVvjJx68agIP = "EpXbpjxiVvjJx68agIP";
    public static readonly string HY3fs48ilWoJrsFamto = "HY3fs48ilWoJrsFamto";
    public static readonly string I7Uxh4menFwQ6TOm5s = "I7Uxh4menFwQ6TOm5s";
    public static readonly string IJ6N4a9qCCBEPtTcPFL = "IJ6N4a9qCCBEPtTcPFL";
    public static readonly string Ii8fjH5VBnS = "Ii8fjH5VBnS";
    public static readonly string JYBe0ibyLZpARFG22nI7 = "JYBe0ibyLZpARFG22nI7";
    public static readonly string KDYkC41kiPfEStmHrA = "KDYkC41kiPfEStmHrA";
    public static readonly string MO7Q3Y2ibcmazxM = "MO7Q3Y2ibcmazxM";
    public static readonly string NFYFgHQYtGRrITlhCCa = "NFYFgHQYtGRrITlhCCa";
    public static readonly string OIqmRLjvZG1fzceHMP = "OIqmRLjvZG1fzceHMP";
    public static readonly string PB7CqWKXLjsFsfcHIL = "PB7CqWKXLjsFsfcHIL";
    public static readonly string PBkr3EabfPiFblOaQP0 = "PBkr3EabfPiFblOaQP0";
    public static readonly string Qi4TSn8GrfCgtW4SGaU = "Qi4TSn8GrfCgtW4SGaU";
    public static readonly string RGo9JuSmOCwkd8T5w3Q = "RGo9JuSmOCwkd8T5w3Q";
    public static readonly string TJGrsA9xbuu = "TJGrsA9xbuu";
    public static readonly string fS16WVVnBRw = "fS16WVVnBRw";
    public static readonly string fZofyyhwoaS0Bh30nC = "fZofyyhwoaS0Bh30nC";
    public static readonly string fdXdv4O1Ca61gLo0oCo = "fdXdv4O1Ca61gLo0oCo";
    public static readonly string j7AcQnuFjK5S99RHeGw = "j7AcQnuFjK5S99RHeGw";
    public static readonly string jMdgzE5XMtNVDSkYQ = "jMdgzE5XMtNVDSkYQ";
    public static readonly string jToWfHAaqEciWh = "jToWfHAaqEciWh";
    public static readonly string kDcPyg4bIhqsKbFua7 = "kDcPyg4bIhqsKbFua7";
    public static readonly string m3mLSaVRSRTmA = "m3mLSaVRSRTmA";
    public static readonly string moQv0i9i76uU0PzkaSyg = "moQv0i9i76uU0PzkaSyg";
    public static readonly string myH8pywC3pb = "myH8pywC3pb";
    public static readonly string plD1HOEJoqhyaPBVe4 = "plD1HOEJoqhyaPBVe4";
    public static readonly string r1yvrJObomDIk9aEasy = "r1yvrJObomDIk9aEasy";
    public static readonly string roseaKUHoRbxi49rPbvV = "roseaKUHoRbxi49rPbvV";
    public static readonly string rsMeMolVDIe = "rsMeMolVDIe";
    public static readonly string yfHKcw6FDTaOkr3oY3 = "yfHKcw6FDTaOkr3oY3";
    public static readonly string zc90HwAEkhrCajsRDbc = "zc90HwAEkhrCajsRDbc";
}
