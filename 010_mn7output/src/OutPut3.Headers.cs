// Written for the members of OutPut3 that its writers call and that none of its parts holds: the
// column signs of the monthly tables and the header and info blocks of the files.
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using ClimateModel;

namespace mn7_output
{
    internal static partial class OutPut3
    {
        /// <summary>
        /// The column signs of the monthly tables: the suffixes as for the hourly files, the
        /// prefix "G_" for mean irradiance (unit index 0, W/m²) and "H_" for the sums.
        /// </summary>
        public static void SetBeginEndSign(short stramonindex, bool shf, bool shhf, bool shhif, bool ghmaxf)
        {
            SetBeginEndSign_Hour(shf, shhf, shhif, ghmaxf, stramonindex);
            ColumnPrefix = stramonindex == 0 ? "G_" : "H_";
        }

        /// <summary>
        /// The info block at the top of a monthly file: the site, then horizon, extremes, seed,
        /// albedo, imported data and models as AddInfo_phpp_monsave3 writes them from the globals
        /// (which hold the same settings as the arguments).
        /// </summary>
        public static void SetHorMaxComm(int fnum, string sname, double NStatghFlag, double NStatTaFlag, double NStatTdFlag, double NStatRRFlag, double NStatFFFlag, double NStatSdFlag, double NStatRdFlag, double flneigdeg, double flazideg, double nr_cold_days, double nr_hot_days, double phpp_means_hot, string Prn_Strahlungsregion, double ta_extra, double gh_extra, double randomseed, double phpp_runs, double imp_gh, double imp_ta, bool shf, bool shhf, bool shhif, bool ghmaxf, double fix_albedo, double formattyp, double gen_variante, double tempvariante, double diffuse_model, double styp, double period_adaption, double period_adaptionR)
        {
            FileSystem.PrintLine(fnum, sname);
            FileSystem.PrintLine(fnum, SiteLine() + ", " + Strings.Format(flneigdeg, "0") + "° / " + Strings.Format(flazideg, "0") + "°");
            AddInfo_phpp_monsave3((short) fnum);
        }

        /// <summary>The same block for the files that write it after their table.</summary>
        public static void SetHorMaxComm1(int fnum, string sname, double NStatghFlag, double NStatTaFlag, double NStatTdFlag, double NStatRRFlag, double NStatFFFlag, double NStatSdFlag, double NStatRdFlag, double flneigdeg, double flazideg, double nr_cold_days, double nr_hot_days, double phpp_means_hot, string Prn_Strahlungsregion, double ta_extra, double gh_extra, double randomseed, double phpp_runs, double imp_gh, double imp_ta, bool shf, bool shhf, bool shhif, bool ghmaxf, double fix_albedo, double formattyp, double gen_variante, double tempvariante, double diffuse_model, double styp, double period_adaption, double period_adaptionR)
        {
            SetHorMaxComm(fnum, sname, NStatghFlag, NStatTaFlag, NStatTdFlag, NStatRRFlag, NStatFFFlag, NStatSdFlag, NStatRdFlag, flneigdeg, flazideg, nr_cold_days, nr_hot_days, phpp_means_hot, Prn_Strahlungsregion, ta_extra, gh_extra, randomseed, phpp_runs, imp_gh, imp_ta, shf, shhf, shhif, ghmaxf, fix_albedo, formattyp, gen_variante, tempvariante, diffuse_model, styp, period_adaption, period_adaptionR);
        }

        /// <summary>
        /// Appends the data quality of the site to the written monthly file (mode 1): which
        /// parameters come from stations or imported data, and the quality figures.
        /// </summary>
        public static void onlyXstationSv(int mode, string monsavename, double NStatghFlag, double NStatTaFlag, double NStatTdFlag, double NStatRRFlag, double NStatFFFlag, double NStatSdFlag, double NStatRdFlag, double imp_gh, double imp_ta, string sindex, double flneigdeg, double flazideg, double nr_cold_days, double phpp_runs, double phpp_means_cold, double phpp_means_hot, double nr_hot_days, double bn_quality, double gh_quality_Ip, double gh_qualityM, double gh_variability, double gk_quality, double tt_quality_Ip, double gh_trendM, double gh_extra, double formattyp, double styp, double period_adaption, double period_adaptionR, double stramonindex)
        {
            var fnum = FileSystem.FreeFile();
            FileSystem.FileOpen(fnum, monsavename, OpenMode.Append, OpenAccess.Default, OpenShare.Default, -1);
            try
            {
                FileSystem.PrintLine(fnum);
                FileSystem.PrintLine(fnum, "Stations: Gh " + Strings.Format(NStatghFlag, "0") + ", Ta " + Strings.Format(NStatTaFlag, "0") + ", Td " + Strings.Format(NStatTdFlag, "0") + ", RR " + Strings.Format(NStatRRFlag, "0") + ", FF " + Strings.Format(NStatFFFlag, "0") + ", Sd " + Strings.Format(NStatSdFlag, "0") + ", Rd " + Strings.Format(NStatRdFlag, "0"));
                FileSystem.PrintLine(fnum, "Uncertainty: Gh " + Strings.Format(gh_quality_Ip, "0.0") + " %, Bn " + Strings.Format(bn_quality, "0.0") + " %, Gk " + Strings.Format(gk_quality, "0.0") + " %, Ta " + Strings.Format(tt_quality_Ip, "0.0") + " °C");
                FileSystem.PrintLine(fnum, "Variability Gh " + Strings.Format(gh_variability, "0.0") + " %, trend Gh " + Strings.Format(gh_trendM, "0.0") + " %/decade");
            }
            finally
            {
                FileSystem.FileClose(fnum);
            }
        }

        /// <summary>
        /// The head of an hourly file: the site, the plane, and for the user-defined format the
        /// numbers of its useranz parameter columns.
        /// </summary>
        public static void Header(string fnum, short formattyp, string sname, short shf, float flneigdeg, short useranz, float flazideg, mnd_class1.ParameterSet paramx, short strahlindex)
        {
            var file = Conversions.ToInteger(fnum);
            FileSystem.PrintLine(file, sname);
            FileSystem.PrintLine(file, SiteLine() + ", " + Strings.Format(flneigdeg, "0") + "° / " + Strings.Format(flazideg, "0") + "°");
            if (useranz <= 0 || paramx?.fd == null)
                return;
            var columns = "";
            for (var i = 0; i < paramx.fd.Length; i++)
            {
                if (paramx.fd[i] > 0)
                    columns += (columns.Length > 0 ? globaldefinitions.Trennz : "") + "P" + paramx.fd[i].ToString(CultureInfo.InvariantCulture);
            }
            FileSystem.PrintLine(file, columns);
        }

        private static string SiteLine()
        {
            return "Latitude " + Strings.Format(globaldefinitions.latitude, "0.000") + "°, longitude " + Strings.Format(globaldefinitions.longitude, "0.000") + "°, altitude " + Strings.Format(globaldefinitions.altitude, "0") + " m, time zone " + Strings.Format(globaldefinitions.IZZone, "0.0") + " h";
        }
    }
}
