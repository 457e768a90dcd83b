/*
 * Picks service endpoint templates from application properties on every access, so changing the
 * flags affects later reads. The "BetaChannel" flag selects the endpoints, except for
 * UpdateService, which follows "DevMode". The numbered placeholders are left for the caller to
 * fill.
 */
using System.Windows;

namespace Meteonorm.Models
{
    /// <summary>
    /// This class keeps all the webservice urls
    /// so they can be changed in one place easily
    /// </summary>
    public static class WebserviceLayerUrls
    {
        /// <summary>
        /// Going by the query names, {0} is latitude, {1} is longitude and {2} is the key.
        /// </summary>
        public static string HorizonService => (bool)Application.Current.Properties["BetaChannel"] ? @"https://horizon-beta.example/api_v1?key={2}&service=meteonorm&action=legacyhorizon&lat={0}&lon={1}" : @"https://horizon.example/api_v1?key={2}&service=meteonorm&action=legacyhorizon&lat={0}&lon={1}";

        public static string UpdateService => (bool)Application.Current.Properties["DevMode"] ? @"https://secure-beta.example/api_v1/update" : @"https://secure.example/api_v1/update";

        public static string SubscriptionCheckService =>
            ((bool)Application.Current.Properties["BetaChannel"]
                ? @"https://secure-beta.example/api_v1/subscription?action={0}&subscriptionname={1}&serial={2}"
                : @"https://secure.example/api_v1/subscription?action={0}&subscriptionname={1}&serial={2}");

        /// <summary>
        /// Only the host depends on the channel; the shared query template is appended after it is
        /// chosen.
        /// </summary>
        public static string TimeseriesService =>
            (((bool)global::System.Windows.Application.Current.Properties[@"BetaChannel"])
                ? @"https://timeseries-beta.example" : @"https://timeseries.example")
            + @"/api/timeseries?lat={0}&lon={1}&timeperiod={2}&periodicity={3}&key={4}&format=csv&month={5}&year={6}&timezone={7}";
    }
}
