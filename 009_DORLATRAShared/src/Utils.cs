using System;
using System.IO;
using System.Net;

namespace DORLATRA.Shared
{
    public class Utils
    {
        /// <summary>
        /// The message of a web service call that failed with an answer of the server: its status
        /// and the text it sent. Null for other errors (no connection, not a web error), so the
        /// caller shows its own message.
        /// </summary>
        public string GetWebExceptionMessage(Exception exception)
        {
            if (!(exception is WebException webException) || !(webException.Response is HttpWebResponse response)) return null;

            string body;
            using (var reader = new StreamReader(response.GetResponseStream() ?? Stream.Null))
            {
                body = reader.ReadToEnd().Trim();
            }

            var status = $"{(int) response.StatusCode} {response.StatusDescription}";
            return string.IsNullOrEmpty(body) ? status : status + ": " + body;
        }
    }
}
