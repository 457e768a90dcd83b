// Stand-in for the calculation chain of the climate engine (the generation of monthly, daily,
// hourly and minute values that LegacyAccess.StartCalculation starts). Plain textbook methods:
// Kasten clear-sky radiation with the Linke turbidity, monthly means spread into hourly values in
// proportion to the clear-sky radiation (each day's share drawn with the random seed), Erbs'
// diffuse fraction, the isotropic sky on the tilted plane, the beam blocked below the horizon for
// the values with horizon, a daily cosine for the temperature around its monthly mean, the dew point
// at the daily minimum and Magnus' relative humidity, wind from the latitude belt and roughness.
using System;

namespace ClimateModel
{
    public static class Generator
    {
        /// <summary>Clear-sky share of the monthly radiation when no measured monthly values are given.</summary>
        public const double DefaultClearness = 0.7;

        public static void Run()
        {
            var year = globaldefinitions.yearx > 0 ? globaldefinitions.yearx : 2005;
            var leap = DateTime.IsLeapYear(year);
            var days = leap ? 366 : 365;
            globaldefinitions.ndays = (short) days;
            double lat = globaldefinitions.latitude, lon = globaldefinitions.longitude, alt = globaldefinitions.altitude, tz = globaldefinitions.IZZone;
            // the plane's azimuth in the sun's convention (0 = south, east positive)
            double tilt = globaldefinitions.FlNeigDeg * Math.PI / 180, planeAzimuth = globaldefinitions.FlAziDeg * Math.PI / 180;
            var albedo = globaldefinitions.Fix_Albedo > -999f ? globaldefinitions.Fix_Albedo : 0.2f;
            FillCalendar(leap);
            Array.Clear(globaldefinitions.sau, 0, globaldefinitions.sau.Length);

            var monthOfDay = new int[days];
            for (var d = 0; d < days; d++)
                monthOfDay[d] = new DateTime(year, 1, 1).AddDays(d).Month - 1;

            // day-to-day weather: each day's share of its clear-sky radiation varies by a random
            // factor 0.6..1.4 drawn with the random seed (the month keeps its mean)
            var random = new Random(globaldefinitions.RandomSeed);
            var dayFactor = new double[days];
            for (var d = 0; d < days; d++)
                dayFactor[d] = 0.6 + 0.8 * random.NextDouble();

            // clear-sky radiation of every hour (sun at mid-hour) and its monthly mean
            var clearSky = new double[days, 24];
            var clearSkyMonth = new double[12];
            var weightedClearSkyMonth = new double[12];
            var hoursOfMonth = new int[12];
            for (var m = 0; m < 12; m++)
                if (globaldefinitions.tli[m] <= 0)
                    globaldefinitions.tli[m] = Turbidity.TLxx_scs(globaldefinitions.datadir, m, lat, lon, alt);
            for (var d = 0; d < days; d++)
            for (var h = 0; h < 24; h++)
            {
                Sonne.Position(lat, lon, tz, d, h + 0.5, out var elevation, out var azimuth);
                globaldefinitions.sunelev[d, h] = (float) elevation;
                globaldefinitions.sunazi[d, h] = (float) azimuth;
                globaldefinitions.g0h[d, h] = (float) Math.Max(0, Sonne.I0(d) * Math.Sin(elevation));
                clearSky[d, h] = Turbidity.ClearSkyGlobal(d, elevation, alt, globaldefinitions.tli[monthOfDay[d]]);
                clearSkyMonth[monthOfDay[d]] += clearSky[d, h];
                weightedClearSkyMonth[monthOfDay[d]] += clearSky[d, h] * dayFactor[d];
                hoursOfMonth[monthOfDay[d]]++;
            }

            var monthlyGh = new double[12];
            var monthlyTa = new double[12];
            for (var m = 0; m < 12; m++)
            {
                clearSkyMonth[m] /= hoursOfMonth[m];
                weightedClearSkyMonth[m] /= hoursOfMonth[m];
                monthlyGh[m] = globaldefinitions.gh_import[m] > -999f ? globaldefinitions.gh_import[m] : DefaultClearness * clearSkyMonth[m];
                monthlyTa[m] = globaldefinitions.ta_import[m] > -999f ? globaldefinitions.ta_import[m] : ClimatologicalTemperature(lat, alt, m);
            }

            // global radiation and temperature of every hour (measured hours where imported), and
            // Erbs' diffuse part, scaled to the measured monthly diffuse where one is given
            var dailyAmplitude = new double[days];
            var diffuseMonth = new double[12];
            for (var d = 0; d < days; d++)
            {
                var m = monthOfDay[d];
                var share = weightedClearSkyMonth[m] > 0 ? monthlyGh[m] / weightedClearSkyMonth[m] * dayFactor[d] : 0;
                dailyAmplitude[d] = 4.0 + 6.0 * Math.Min(1, share); // K, larger on clear days
                for (var h = 0; h < 24; h++)
                {
                    var gh = clearSky[d, h] * share;
                    var ta = monthlyTa[m] + dailyAmplitude[d] / 2 * Math.Cos(2 * Math.PI * (h + 0.5 - 15) / 24);
                    if (globaldefinitions.imp_hourly && globaldefinitions.gh_hourly_import[d, h] > -999f)
                        gh = globaldefinitions.gh_hourly_import[d, h];
                    if (globaldefinitions.imp_hourly && globaldefinitions.ta_hourly_import[d, h] > -999f)
                        ta = globaldefinitions.ta_hourly_import[d, h];
                    var g0 = globaldefinitions.g0h[d, h];
                    globaldefinitions.Gh[d, h] = (float) gh;
                    globaldefinitions.ta[d, h] = (float) ta;
                    globaldefinitions.dh[d, h] = (float) (gh > 0 ? gh * ErbsDiffuseFraction(g0 > 0 ? gh / g0 : 1) : 0);
                    diffuseMonth[m] += globaldefinitions.dh[d, h] / hoursOfMonth[m];
                }
            }
            for (var d = 0; d < days; d++)
            for (var h = 0; h < 24; h++)
            {
                var m = monthOfDay[d];
                if (globaldefinitions.dh_import[m] > -999f && diffuseMonth[m] > 0)
                    globaldefinitions.dh[d, h] = Math.Min(globaldefinitions.Gh[d, h], (float) (globaldefinitions.dh[d, h] * globaldefinitions.dh_import[m] / diffuseMonth[m]));
            }

            Array.Clear(globaldefinitions.ghd, 0, globaldefinitions.ghd.Length);
            Array.Clear(globaldefinitions.tad, 0, globaldefinitions.tad.Length);
            for (var d = 0; d < days; d++)
            {
                var m = monthOfDay[d];
                var share = weightedClearSkyMonth[m] > 0 ? monthlyGh[m] / weightedClearSkyMonth[m] * dayFactor[d] : 0;
                // dew point: the measured monthly mean, else the day's minimum temperature (FAO 56)
                var dewPoint = globaldefinitions.td_import[m] > -999f ? globaldefinitions.td_import[m] : monthlyTa[m] - dailyAmplitude[d] / 2;
                var windMonth = globaldefinitions.ff_import[m] > -999f ? globaldefinitions.ff_import[m] : WindSpeed(lat, alt, globaldefinitions.lage, m);
                var windFrom = PrevailingWindDirection(lat, Sonne.Declination(d) * 180 / Math.PI);
                for (var h = 0; h < 24; h++)
                {
                    var elevation = globaldefinitions.sunelev[d, h];
                    var azimuth = globaldefinitions.sunazi[d, h];
                    var gh = globaldefinitions.Gh[d, h];
                    var diffuse = globaldefinitions.dh[d, h];
                    var beamNormal = gh > 0 && elevation > 0.01 ? (gh - diffuse) / Math.Sin(elevation) : 0;
                    var cosIncidence = Math.Cos(elevation) * Math.Sin(tilt) * Math.Cos(azimuth - planeAzimuth) + Math.Sin(elevation) * Math.Cos(tilt);
                    var diffuseTilted = diffuse * (1 + Math.Cos(tilt)) / 2;
                    var tilted = beamNormal * Math.Max(0, cosIncidence) + diffuseTilted + gh * albedo * (1 - Math.Cos(tilt)) / 2;
                    // with the horizon: no beam while the sun is below it
                    var beamWithHorizon = elevation * 180 / Math.PI < HorizonElevation(azimuth * 180 / Math.PI) ? 0 : beamNormal;
                    var ghWithHorizon = diffuse + beamWithHorizon * Math.Max(0, Math.Sin(elevation));
                    var tiltedWithHorizon = beamWithHorizon * Math.Max(0, cosIncidence) + diffuseTilted + ghWithHorizon * albedo * (1 - Math.Cos(tilt)) / 2;

                    var ta = globaldefinitions.ta[d, h];
                    var td = Math.Min(ta, dewPoint);
                    var rh = RelativeHumidity(ta, td);
                    // wind: stronger in the afternoon, from the prevailing direction turning with the day
                    var ff = windMonth * (1 + 0.25 * Math.Cos(2 * Math.PI * (h + 0.5 - 14) / 24));
                    var dd = (windFrom + (lat >= 0 ? 15 : -15) * Math.Cos(2 * Math.PI * (h + 0.5 - 14) / 24) + 360) % 360;
                    var cloudOctas = Math.Max(0, Math.Min(8, 8 * (1 - share) / (1 - 0.3)));
                    var skyEmissivity = 0.787 + 0.764 * Math.Log((td + 273.15) / 273.0); // Berdahl and Fromberg
                    var longwaveIn = (skyEmissivity + (1 - skyEmissivity) * cloudOctas / 8 * 0.8) * 5.670374e-8 * Math.Pow(ta + 273.15, 4);

                    globaldefinitions.Gkh[d, h] = (float) tilted;
                    globaldefinitions.Dkh[d, h] = (float) diffuseTilted;
                    globaldefinitions.Bm[d, h] = (float) beamNormal;
                    globaldefinitions.BMh[d, h] = (float) beamWithHorizon;
                    globaldefinitions.ghhor[d, h] = (float) ghWithHorizon;
                    globaldefinitions.gkhor[d, h] = (float) tiltedWithHorizon;
                    globaldefinitions.td[d, h] = (float) td;
                    globaldefinitions.rh[d, h] = (float) rh;
                    globaldefinitions.ff[d, h] = (float) ff;
                    globaldefinitions.dd[d, h] = (float) dd;
                    // east and north components of the wind vector (it blows towards dd + 180)
                    globaldefinitions.FFE[d, h] = (float) (-ff * Math.Sin(dd * Math.PI / 180));
                    globaldefinitions.FFN[d, h] = (float) (-ff * Math.Cos(dd * Math.PI / 180));
                    globaldefinitions.prs[d, h] = (float) (1013.25 * Math.Exp(-alt / 8434.5));
                    globaldefinitions.bew[d, h] = (float) cloudOctas;
                    globaldefinitions.ird[d, h] = (float) longwaveIn;
                    globaldefinitions.iru[d, h] = (float) (0.97 * 5.670374e-8 * Math.Pow(ta + 273.15, 4));
                    globaldefinitions.ghlum[d, h] = (float) (gh * 110); // lux, luminous efficacy 110 lm/W
                    globaldefinitions.dhlum[d, h] = (float) (diffuse * 120);
                    globaldefinitions.sd[d, h] = beamNormal > 120 ? 60f : 0f; // minutes of sunshine (WMO threshold)
                    globaldefinitions.precw[d, h] = (float) (10 * Math.Exp(0.07 * td - 0.075)); // mm, Leckner (1978)
                    globaldefinitions.ghd[d] += (float) gh / 24f;
                    globaldefinitions.tad[d] += (float) ta / 24f;
                }
                globaldefinitions.aot_daily[d] = Turbidity.aot_scs(globaldefinitions.datadir, m, lat, lon, alt);
                if (Sonne.SunriseSunset(lat, lon, tz, d, out var sunrise, out var sunset))
                {
                    // hours of the day in local standard time (8.5 = 08:30)
                    globaldefinitions.sau[0, d] = (float) sunrise;
                    globaldefinitions.sau[1, d] = (float) sunset;
                }
            }
            MonthlyMeans(days, monthOfDay);
        }

        /// <summary>Elevation (°) of the horizon at the azimuth (°, 0 = south, east positive), between its whole degrees.</summary>
        public static double HorizonElevation(double azimuth)
        {
            var below = (int) Math.Floor(azimuth);
            var i = ((below + 180) % 360 + 360) % 360;
            var fraction = azimuth - below;
            return globaldefinitions.horizon[i] * (1 - fraction) + globaldefinitions.horizon[(i + 1) % 360] * fraction;
        }

        /// <summary>Means of the hourly values per month (0..11) and for the year (12).</summary>
        private static void MonthlyMeans(int days, int[] monthOfDay)
        {
            var pairs = new (float[,] hourly, float[] monthly)[]
            {
                (globaldefinitions.Gh, globaldefinitions.ghi), (globaldefinitions.ghhor, globaldefinitions.ghhmonth),
                (globaldefinitions.dh, globaldefinitions.DhMonth), (globaldefinitions.dh, globaldefinitions.dhhmonth),
                (globaldefinitions.Bm, globaldefinitions.BmMonth), (globaldefinitions.BMh, globaldefinitions.BmhMonth),
                (globaldefinitions.Gkh, globaldefinitions.gkmonth), (globaldefinitions.gkhor, globaldefinitions.gkhmonth), (globaldefinitions.Dkh, globaldefinitions.DkMonth),
                (globaldefinitions.ta, globaldefinitions.tti), (globaldefinitions.td, globaldefinitions.tdi),
                (globaldefinitions.rh, globaldefinitions.rhi), (globaldefinitions.ff, globaldefinitions.ffi),
                (globaldefinitions.dd, globaldefinitions.ddi), (globaldefinitions.prs, globaldefinitions.ppi),
                (globaldefinitions.bew, globaldefinitions.bgi), (globaldefinitions.ird, globaldefinitions.irdmon),
                (globaldefinitions.iru, globaldefinitions.irumon), (globaldefinitions.ghlum, globaldefinitions.ghlumm),
                (globaldefinitions.dhlum, globaldefinitions.dhlumm), (globaldefinitions.g0h, globaldefinitions.g0month),
                (globaldefinitions.FFE, globaldefinitions.ffei), (globaldefinitions.FFN, globaldefinitions.ffni),
            };
            foreach (var (hourly, monthly) in pairs)
            {
                var sums = new double[13];
                var counts = new int[13];
                for (var d = 0; d < days; d++)
                for (var h = 0; h < 24; h++)
                {
                    sums[monthOfDay[d]] += hourly[d, h];
                    counts[monthOfDay[d]]++;
                    sums[12] += hourly[d, h];
                    counts[12]++;
                }
                for (var m = 0; m < 13; m++)
                    monthly[m] = (float) (sums[m] / counts[m]);
            }
            // sunshine duration in hours per month and year
            Array.Clear(globaldefinitions.sdi, 0, globaldefinitions.sdi.Length);
            for (var d = 0; d < days; d++)
            for (var h = 0; h < 24; h++)
            {
                globaldefinitions.sdi[monthOfDay[d]] += globaldefinitions.sd[d, h] / 60f;
                globaldefinitions.sdi[12] += globaldefinitions.sd[d, h] / 60f;
            }
            float tlYear = 0;
            for (var m = 0; m < 12; m++)
                tlYear += globaldefinitions.tli[m] / 12f;
            globaldefinitions.tli[12] = tlYear;
        }

        /// <summary>Days before each month (tnr[month 1..13, leap 0/1]) and the leap flag of each month's year (sy).</summary>
        private static void FillCalendar(bool leap)
        {
            int[] lengths = {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};
            for (var s = 0; s < 2; s++)
            {
                short before = 0;
                for (var m = 1; m <= 13; m++)
                {
                    globaldefinitions.tnr[m, s] = before;
                    if (m <= 12)
                        before += (short) (lengths[m - 1] + (m == 2 ? s : 0));
                }
            }
            for (var m = 0; m < globaldefinitions.sy.Length; m++)
                globaldefinitions.sy[m] = (short) (leap ? 1 : 0);
        }

        /// <summary>Erbs, Klein and Duffie (1982): diffuse fraction of the hourly clearness index.</summary>
        public static double ErbsDiffuseFraction(double kt)
        {
            if (kt <= 0.22)
                return 1 - 0.09 * kt;
            if (kt <= 0.8)
                return 0.9511 - 0.1604 * kt + 4.388 * kt * kt - 16.638 * Math.Pow(kt, 3) + 12.336 * Math.Pow(kt, 4);
            return 0.165;
        }

        /// <summary>Magnus formula: relative humidity (%) of the air temperature and dew point (°C).</summary>
        public static double RelativeHumidity(double ta, double td)
        {
            const double a = 17.62, b = 243.12;
            return 100 * Math.Exp(a * td / (b + td) - a * ta / (b + ta));
        }

        /// <summary>
        /// Monthly mean wind speed (m/s) 10 m above ground where none is given: the wind above the
        /// surface layer (60 m), strongest in the westerlies near 50° and in winter, growing with
        /// altitude, brought down to 10 m by the logarithmic profile over the roughness of the
        /// situation (LocationSituations: 3 sea, 4 city, 0 open land, others sheltered).
        /// </summary>
        public static double WindSpeed(double latitude, double altitude, int situation, int month)
        {
            var upper = (4 + 3 * Math.Exp(-Math.Pow((Math.Abs(latitude) - 50) / 15, 2))) * (1 + Math.Max(0, altitude) / 4000);
            var winter = latitude >= 0 ? 0 : 6;
            upper *= 1 + 0.2 * Math.Cos(2 * Math.PI * (month - winter) / 12.0);
            var roughness = situation == 3 ? 0.0002 : situation == 4 ? 1.0 : situation == 0 ? 0.03 : 0.1; // m
            return upper * Math.Log(10 / roughness) / Math.Log(60 / roughness);
        }

        /// <summary>
        /// Direction (°, from north, clockwise, where the wind comes from) of the prevailing wind of
        /// the latitude belt: trade winds below 30°, westerlies to 60°, polar easterlies beyond; the
        /// belts follow the sun by half its declination (°).
        /// </summary>
        public static double PrevailingWindDirection(double latitude, double declination)
        {
            var belt = Math.Abs(latitude - declination / 2);
            var westerlies = belt >= 30 && belt < 60;
            return latitude >= 0 ? westerlies ? 225 : 45 : westerlies ? 315 : 135;
        }

        /// <summary>
        /// Monthly mean air temperature (°C) where none is given: a zonal mean falling with
        /// latitude, a seasonal swing growing with latitude (warmest in July in the north, January
        /// in the south), and the standard lapse rate of 6.5 K/km.
        /// </summary>
        public static double ClimatologicalTemperature(double latitude, double altitude, int month)
        {
            var absLat = Math.Abs(latitude);
            var annual = 27 - 0.45 * Math.Max(0, absLat - 10) - 0.0065 * altitude;
            var amplitude = 0.22 * absLat;
            var warmest = latitude >= 0 ? 6 : 0;
            return annual + amplitude / 2 * Math.Cos(2 * Math.PI * (month - warmest) / 12.0);
        }
    }
}
