using System;
using System.IO;
using System.Net;
using DORLATRA.Shared.Translation;
using Newtonsoft.Json.Linq;

namespace DORLATRA.Shared
{
    public class Utils
    {
        /// <summary>
        /// The message of a failed web service call for the user: the "message" of the JSON
        /// error body when there is one, else the HTTP status. Null when the error did not come
        /// from an HTTP answer (offline, DNS), so the caller shows its own text.
        /// </summary>
        public string GetWebExceptionMessage(Exception exception)
        {
            var webException = exception as WebException ?? exception?.InnerException as WebException;
            if (!(webException?.Response is HttpWebResponse response))
                return null;

            try
            {
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    var message = (string) JObject.Parse(reader.ReadToEnd())["message"];
                    if (!string.IsNullOrEmpty(message))
                        return message;
                }
            }
            catch (Exception)
            {
                // no JSON body: the status below
            }
            return string.Format("The webservice answered with error {0}: {1}".Translate(), (int) response.StatusCode, response.StatusDescription);
        }
    }
}
