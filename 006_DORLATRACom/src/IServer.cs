/*
 * Declares the COM dispatch contract that Server implements: one method takes a single month, day
 * and hour with scalar values and returns a float array; the other passes a 2D float array.
 */
using System;
using System.Runtime.InteropServices;

namespace DORLATRA.Com
{
    [ComVisible(true)]
    [Guid("7683AD60-B013-44ED-8C64-F1F29965EA18")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]

    public interface IServer
    {
        float[] GetMeteoPVSystMin(string codex, string datapath, float lat, float lon, float alt, float tzone, short lage, short randomseedx, short monX, short dayX, short hourX, float GhX, float TdX, float FFx, float TlX);
        float[,] GetMeteoPVSyst(string id, string codex, string datapath, float lat, float lon, float alt, float tzone, short lage, short randomseedx, float[,] data);
    }
}
