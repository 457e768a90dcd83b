using System;
using System.Net;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// WebClient with a per-request timeout and the system proxy, which uses the logged-in user's
    /// credentials.
    /// </summary>
    public class WebClientWithProxy : WebClient
    {
        /// <summary>
        /// Wartezeit bis eine Internetanfrage abgebrochen wird
        /// </summary>
        private int _timeout;

        /// <summary>
        /// Anzahl der Millisekunden bis zum Request-Timeout
        /// </summary>
        public int TimeOut
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// Konstruktor: Verbindungstimeout und Proxyserver werden konfiguriert.
        /// </summary>
        public WebClientWithProxy()
        {
            // 10,000 ms; GetWebRequest reads TimeOut for every request, so later changes apply to
            // the next request.
            TimeOut = 10000;
            SetProxy();
        }

        /// <summary>
        /// Liefert den TCP/IP-Request mit dem gesetzten und durch diese Klasse
        /// verwalteten TimeOut zurück.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest w = base.GetWebRequest(address);
            if (w != null)
                w.Timeout = TimeOut;
            return w;
        }

        private void SetProxy()
        {
            UseDefaultCredentials = true;
            IWebProxy proxy = WebRequest.GetSystemWebProxy();
            base.Proxy = proxy;
            // The credentials go to the proxy returned by GetSystemWebProxy, so a proxy that
            // requires authentication accepts the current user.
            Proxy.Credentials = CredentialCache.DefaultCredentials;
        }
    }
}
