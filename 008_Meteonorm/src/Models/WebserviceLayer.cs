/*
 * Static HTTP layer that builds service URLs from location and settings values, downloads
 * responses and converts them into model objects. Every download goes through FetchURL, which
 * tries twice with a proxy from Proxy() and returns null instead of throwing, so each converter or
 * caller must cope with null text. The converters for horizon XML, monthly XML and tab-separated
 * import text throw on malformed input, while FetchTopographicalHorizon, FetchUpdateInformation
 * and FetchSubscriptionInformation catch and log failures and return empty or default-filled
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Linq;
using DllAccess;
using DllAccess.Calculations.Helpers;
using DORLATRA.Shared.Logging;
using Newtonsoft.Json.Linq;

namespace Meteonorm.Models
{
    public static class WebserviceLayer
    {
        /// <summary>
        /// Starts from the system proxy with the current user's default credentials; when a proxy
        /// is enabled in settings it is replaced by the configured server, port and credentials. A
        /// port setting that is not an integer throws inside the try, which is logged, and the
        /// system proxy is kept.
        /// </summary>
        public static IWebProxy Proxy()
        {
            var proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = CredentialCache.DefaultCredentials;

            if (Properties.Settings.Default.proxyEnabled)
            {
                try
                {
                    proxy = new WebProxy(Properties.Settings.Default.proxyServer,
                        int.Parse(Properties.Settings.Default.proxyPort))
                    {
                        Credentials = new NetworkCredential(Properties.Settings.Default.proxyUsername, Properties.Settings.Default.proxyPassword)
                    };
                }
                catch (Exception e)
                {
                    Logger.Exception(e);
                }
            }

            return proxy;
        }


        public static List<HorizonPoint> FetchTopographicalHorizon(Location l)
        {
            var result = new List<HorizonPoint>();

            try
            {
                // Any failure, including a null download reaching XElement.Parse or a service
                // error element, is logged and yields an empty list, so callers cannot tell no
                // horizon from a failed request.
                result = ConvertResponseToTopographicalHorizon(FetchURL(FetchTopographicalHorizonURL(l)));
            }
            catch (Exception e)
            {
                Logger.Exception(e);
            }

            return result;
        }

        public static string FetchTopographicalHorizonURL(Location l)
        {
            // Invariant culture keeps a decimal point in the coordinates, e.g. 46.5 rather than
            // 46,5 under a comma-decimal culture.
            return string.Format(CultureInfo.InvariantCulture, WebserviceLayerUrls.HorizonService, l.Coordinates.Latitude, l.Coordinates.Longitude, Properties.Settings.Default.MDXKey);
        }

        public static List<HorizonPoint> ConvertResponseToTopographicalHorizon(string response)
        {
            var result = new List<HorizonPoint>();
            var x = XElement.Parse(response);
            if (x.Descendants("info").Descendants("error").Any())
            {
                // An error element inside info means the service found no horizon; this converter
                // throws rather than returning an empty list.
                throw new Exception("No topographic horizon found");
            }
            foreach (var elem in x.Descendants("row"))
            {
                var valueAzimuth = elem.Element("value_azimuth");
                var valueElevation = elem.Element("value_elevation");
                // Rows missing either value are skipped; values are parsed as integers, so a
                // fractional value such as 12.5 throws FormatException. Points keep the row order
                // of the response.
                if (valueAzimuth != null && valueElevation != null)
                {
                    result.Add(new HorizonPoint(
                        int.Parse(valueAzimuth.Value, CultureInfo.InvariantCulture),
                            int.Parse(valueElevation.Value, CultureInfo.InvariantCulture)));
                }
            }
            return result;
        }

        #region Importing timeseries data

        public static string FetchTimeSeriesDataURL(Location l, int year, int month, string periodicity, string serial)
        {
            // The period runs from the first day of the given month to the first day of the same
            // month one year later, with the month zero-padded, e.g. month 3 gives 03 on both
            // ends.
            var period = string.Format("01-{0:00}-{1} to 01-{2:00}-{3}", month, year, month, year + 1);

            // Month, year and timezone are passed again as separate arguments after the period
            // string and the serial; their positions must match the placeholders in the
            // TimeseriesService template.
            return string.Format(CultureInfo.InvariantCulture, WebserviceLayerUrls.TimeseriesService,
                l.Coordinates.Latitude, l.Coordinates.Longitude, period, periodicity, serial, month, year, l.timezone);
        }

        public static ImportedData ConvertResponseToImportedData(string response)
        {
            ImportedData data = new ImportedData();

            XElement x = XElement.Parse(response);

            // Each results element is read for months 1 to 12; an absent element leaves that
            // month's value unset, and if several results elements exist, later ones overwrite
            // earlier ones for the same month and header. Parse errors are not caught.
            foreach (var elem in x.Descendants("results"))
            {
                for (int i = 1; i <= 12; i++)
                {
                    var tempelem = elem.Element(String.Format("temperature_{0}", i));
                    if (tempelem != null)
                        data.SetValue(ImportedDataHeaders.tt, i, float.Parse(tempelem.Value, CultureInfo.InvariantCulture).AsNullable());

                    var radelem = elem.Element(String.Format("radiation_{0}", i));
                    if (radelem != null)
                        data.SetValue(ImportedDataHeaders.gh, i, float.Parse(radelem.Value, CultureInfo.InvariantCulture).AsNullable());

                    var tmin = elem.Element(String.Format("temp_min_{0}", i));
                    if (tmin != null)
                        data.SetValue(ImportedDataHeaders.tddmin, i, float.Parse(tmin.Value, CultureInfo.InvariantCulture).AsNullable());

                    var tmax = elem.Element(String.Format("temp_max_{0}", i));
                    if (tmax != null)
                        data.SetValue(ImportedDataHeaders.tddmax, i, float.Parse(tmax.Value, CultureInfo.InvariantCulture).AsNullable());

                    var tabsmin = elem.Element(String.Format("temp_absmin_{0}", i));
                    if (tabsmin != null)
                        data.SetValue(ImportedDataHeaders.thmin, i, float.Parse(tabsmin.Value, CultureInfo.InvariantCulture).AsNullable());

                    var tabsmax = elem.Element(String.Format("temp_absmax_{0}", i));
                    if (tabsmax != null)
                        data.SetValue(ImportedDataHeaders.thmax, i, float.Parse(tabsmax.Value, CultureInfo.InvariantCulture).AsNullable());

                    var lowPrecipitation = elem.Element($"rr_{i}");
                    if (lowPrecipitation != null)
                        data.SetValue(ImportedDataHeaders.rr, i, float.Parse(lowPrecipitation.Value, CultureInfo.InvariantCulture).AsNullable());

                    var highPrecipitation = elem.Element($"rd_{i}");
                    if (highPrecipitation != null)
                        data.SetValue(ImportedDataHeaders.rd, i, float.Parse(highPrecipitation.Value, CultureInfo.InvariantCulture).AsNullable());
                }

                var qualGh = elem.Element("quality_gh");
                // The quality integer is cast straight to the enum without a range check.
                if (qualGh != null)
                    data.RadiationDataQuality = (ImportedDataQuality)int.Parse(qualGh.Value);

                var qualTt = elem.Element("quality_tt");
                if (qualTt != null)
                    data.TemperatureDataQuality = (ImportedDataQuality)int.Parse(qualTt.Value);
            }

            return data;
        }

        public static ImportedData ConvertCSVResponseToImportedData(string response)
        {
            ImportedData data = new ImportedData();

            var lines = response.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            // The first line must start with the import-file marker (mn, one digit, then " import
            // file"); an empty response splits into a single empty line and fails here.
            var r = new Regex(@"^mn\d import file");

            if (!r.IsMatch(lines[0]))
                throw new Exception($"Not a valid Meteonorm import file, first line was: {lines[0]}");

            // The rest of the first line holds semicolon-separated key=value pairs; keys are
            // matched case-insensitively, pieces without exactly one '=' (such as the marker
            // itself) are skipped and unknown keys are ignored. For example qa_gh_m=95.5 sets
            // RadiationDataQualityPercentage to 95.5.
            foreach (var kv in lines[0].Split(new char[] { ';' }))
            {
                var kvSplit = kv.Split(new char[] { '=' });
                if (kvSplit.Length != 2)
                    continue;

                string key = kvSplit[0];

                string value = kvSplit[1];

                switch (key.ToLower())
                {
                    case "year":
                        data.Year = int.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "qa_gh_m":
                        data.RadiationDataQualityPercentage = float.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "qa_ta_m":
                        data.TemperatureDataQualityPercentage = float.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        break;
                }
            }

            // Line two holds tab-separated column headers and lines three to fourteen hold one row
            // per month, so input with fewer than fourteen lines throws IndexOutOfRangeException.
            var columnHeadersFull = lines[1].Split(new char[] { '\t' });


            var dataStart = 2;

            for (int i = 1; i <= 12; i++)
            {
                var columns = lines[dataStart + i - 1].Split(new char[] { '\t' });

                // A row with more cells than headers is skipped; a shorter row is kept and pairs
                // its cells with the first headers. Headers are lower-cased, and a repeated header
                // makes Dictionary.Add throw.
                if (columns.Length > columnHeadersFull.Length)
                    continue;

                var column = new Dictionary<string, string>();

                for (int index = 0; index < columns.Length; index++)
                {
                    var columnHeader = columnHeadersFull[index].ToLowerInvariant();

                    column.Add(columnHeader, columns[index]);
                }

                // The month comes from the row's m cell, not from the loop counter, so rows may
                // appear in any order; rows without y and m, or whose m does not parse, are
                // skipped.
                if (!column.ContainsKey("y") || !column.ContainsKey("m"))
                    continue;
                    
                var year = Helpers.Misc.ParseToNumber.ToNullableFloat(column["y"]);
                var month = Helpers.Misc.ParseToNumber.ToNullableInt(column["m"]);
                if (!month.HasValue)
                    continue;

                var monthParsed = month.AsNonNullable();

                data.SetValue(ImportedDataHeaders.y, monthParsed, year);

                foreach (var entry in column)
                {
                    var v = Helpers.Misc.ParseToNumber.ToNullableFloat(entry.Value);
                    // Keys are the lower-cased headers; tt and ta both map to temperature, and
                    // columns other than those listed are ignored.
                    switch (entry.Key)
                    {
                        case "tt":
                        case "ta":
                            data.SetValue(ImportedDataHeaders.tt, monthParsed, v);
                            break;
                        case "gh":
                            data.SetValue(ImportedDataHeaders.gh, monthParsed, v);
                            break;
                        case "td":
                            data.SetValue(ImportedDataHeaders.td, monthParsed, v);
                            break;
                        case "ff":
                            data.SetValue(ImportedDataHeaders.ff, monthParsed, v);
                            break;
                        case "rr":
                            data.SetValue(ImportedDataHeaders.rr, monthParsed, v);
                            break;
                    }
                }
            }

            return data;
        }

        #endregion

        #region Importing updateinfo

        public static UpdateInfo FetchCurrentUpdateInformation()
        {
            return FetchUpdateInformation(false);
        }

        public static UpdateInfo FetchCurrentBetaUpdateInformation()
        {
            return FetchUpdateInformation(true);
        }

        public static UpdateInfo FetchUpdateInformation(bool beta)
        {
            // Both variants pass the configured version channel; only the action differs.
            var webservice = beta ? $"{WebserviceLayerUrls.UpdateService}?action=currentbeta&channel={Properties.Settings.Default.VersionChannel}"
                : $"{WebserviceLayerUrls.UpdateService}?action=currentversion&channel={Properties.Settings.Default.VersionChannel}";

            var response = new UpdateInfo();

            var text = FetchURL(webservice);

            // The download is not checked for null; a null or unparsable response, or a missing
            // field, throws here and is logged, and the UpdateInfo is returned with the fields set
            // before the failure and defaults for the rest.
            try
            {
                JObject o = JObject.Parse(text);

                response.Version = new Version((string)o["version"]);
                response.URL = (string)o["url"];
                response.Size = (int)o["filesize"];
                response.ReleaseDate = DateTime.Parse((string)o["releasedate"], CultureInfo.InvariantCulture);
                response.SHA256Hash = (string)o["sha256hash"];
                response.InfoUrl = (string)o["infourl"];
            }
            catch (Exception e)
            {
                Logger.Exception(e);
            }

            return response;
        }

        #endregion

        #region Importing subscription info

        public static SubscriptionInfo FetchSubscriptionInformation(string subscriptionName, string serial)
        {
            var response = new SubscriptionInfo();
            response.SubscriptionName = subscriptionName;
            // Starts as not allowed, so any early return or failure denies requests.
            response.RequestingAllowed = false;

            var text = FetchURL(String.Format(WebserviceLayerUrls.SubscriptionCheckService, "subscriptionstatus", subscriptionName, serial));

            try
            {
                // The service answers with the literal text null when it has no record; the
                // default response is returned.
                if (text == "null")
                {
                    return response;
                }

                var json = JObject.Parse(text);

                if (json == null)
                    return response;

                // Fields are read in order; if a conversion throws, for example on a missing
                // requestlimit, requestingallowed is never read and RequestingAllowed stays false.
                response.SubscriptionName = (string)json["subscriptionname"];
                response.RequestCounter = (int)json["requestcounter"];
                response.RequestLimit = (int)json["requestlimit"];
                response.RequestingAllowed = (bool)json["requestingallowed"];

                if ((string)json["expirationdate"] != null)
                {
                    response.Expiration = DateTime.Parse((string)json["expirationdate"], CultureInfo.InvariantCulture);
                }
                else
                {
                    response.Expiration = null;
                }
            }
            catch (Exception e)
            {
                Logger.Exception(e);
            }

            return response;
        }
        #endregion 

        /// <summary>
        /// Makes at most two attempts, each with a new WebClient and a freshly built proxy and no
        /// delay between them; both failures are logged and null is returned, never an exception.
        /// </summary>
        public static string FetchURL(string url)
        {
            string response;

            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Proxy = Proxy();
                    response = wc.DownloadString(url);
                }
            }
            catch (Exception e)
            {
                Logger.Exception(e);

                // retry

                try
                {
                    using (WebClient wc = new WebClient())
                    {
                        wc.Proxy = Proxy();
                        response = wc.DownloadString(url);
                    }
                }
                catch (Exception secondE)
                {
                    Logger.Exception(secondE);
                    response = null;
                }
            }

            return response;
        }
    }

}
