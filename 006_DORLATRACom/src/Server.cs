/*
 * Forwards each COM call to mnd_70.mnd_module1, adds a freshly generated GUID string as meteoid,
 * and returns only the fd field of the result.
 */
using System;
using System.Runtime.InteropServices;
using DORLATRA.Com;

namespace DORLATRA.Com
{
    [ComVisible(true)]
    [Guid("2AB89BA4-0C86-4DC0-B143-3946559EFFFC")]
    public class Server : IServer
    {
        public float[] GetMeteoPVSystMin(string codex, string datapath, float lat, float lon, float alt, float tzone, short lage, short randomseedx, short monX, short dayX, short hourX, float GhX, float TdX, float FFx, float TlX)
        {
            string meteoid;
            // Each call gets its own meteoid.
            meteoid = Guid.NewGuid().ToString();

            return mnd_70.mnd_module1.get_meteo_pvsyst_min(lat, lon, alt, tzone, lage, datapath, randomseedx, monX, dayX, hourX, GhX, TdX, FFx, TlX, codex, meteoid).fd;
        }

        public float[,] GetMeteoPVSyst(string id, string codex, string datapath, float lat, float lon, float alt, float tzone, short lage, short randomseedx, float[,] data)
        {
            string meteoid;
            meteoid = Guid.NewGuid().ToString();

            mnd_70.mnd_class1.impdata4 rmax;
            rmax = new mnd_70.mnd_class1.impdata4();
            rmax.Initialize();
            // The caller's array replaces whatever Initialize placed in fd, so Initialize must run
            // first.
            rmax.fd = data;

            return mnd_70.mnd_module1.get_meteo_pvsyst(id, lat, lon, alt, tzone, lage, rmax, datapath, randomseedx, codex, meteoid).fd;
        }


    }
}
