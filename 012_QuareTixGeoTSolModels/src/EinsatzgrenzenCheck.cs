/*
 * Checks whether the operating-limit points, read in list order as (T_GrenzQuelle, T_GrenzSenke)
 * pairs and wrapping around at the end, turn only left or straight at every vertex; an empty list
 * passes.
 */
using System;
using System.Collections.Generic;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;


namespace QuareTix.GeoTSol.Models
{
    public static class EinsatzgrenzenCheck
    {
        public static bool TemperaturenLinksHerumKonvexesPolygon(IList<FbEinsatzgrenze> einsatzgrenzen)
        {
            bool OK = true;
            FbEinsatzgrenze[] temp = new FbEinsatzgrenze[einsatzgrenzen.Count];
            einsatzgrenzen.CopyTo(temp, 0);

            for (int i = 0; i < temp.Length; ++i)
            {
                int j = (i + 1) % temp.Length;
                int k = (i + 2) % temp.Length;

                // A repeated consecutive point has no direction, so it is skipped.
                if (temp[i].T_GrenzQuelle == temp[j].T_GrenzQuelle && temp[i].T_GrenzSenke == temp[j].T_GrenzSenke)
                {
                    continue;
                }

                double deltaSenkeIJ = -(temp[j].T_GrenzSenke - temp[i].T_GrenzSenke);
                double deltaQuelleIJ = temp[j].T_GrenzQuelle - temp[i].T_GrenzQuelle;

                double deltaQuelleJK = temp[k].T_GrenzQuelle - temp[j].T_GrenzQuelle;
                double deltaSenkeJK = temp[k].T_GrenzSenke - temp[j].T_GrenzSenke;

                // This is the cross product of edge i→j and edge j→k, with T_GrenzQuelle on x and
                // T_GrenzSenke on y; for (0,0),(1,0),(1,1) it is 0·0 + 1·1 = 1, a left turn.
                OK &= (deltaSenkeIJ * deltaQuelleJK + deltaQuelleIJ * deltaSenkeJK) >= 0;
            }

            return OK;
        }
    }
}
