/*
 * Talks to the licensing web service through a WebClient whose proxy comes from WebserviceLayer.
 * Register and Revoke build query-string requests and start them asynchronously. The shared
 * completion handler fills License and LicenseStatus, then raises ServiceCallCompleted, so callers
 * subscribe before calling and read the properties in that handler. IsOnline and CheckSerial make
 * blocking requests and report any failure as false. The endpoint is chosen on every call from the
 * BetaChannel application property.
 */
using Meteonorm.Models.Importers;
using Meteonorm.Properties;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using Meteonorm.Helpers.Misc;
using Newtonsoft.Json.Linq;

namespace Meteonorm.Models
{
    public class LicensingService : WebClient
    {

		public const string LicensingURLProd = "https://licensing.example/api_v1/licencing";
		public const string LicensingURLBeta = "https://licensing-beta.example/api_v1/licencing";
		public const string OnlineCheckURL = "https://licensing.example";

		private static string LicensingURL {
			get {
				return (bool)App.Current.Properties["BetaChannel"] ? LicensingURLBeta : LicensingURLProd;
			}
		}

		#region Ctor, Properties
		public License License { get; private set; }
		public LicenseErrorCodes LicenseStatus { get; private set; }
        public event EventHandler<AsyncCompletedEventArgs> ServiceCallCompleted;
        #endregion

        public LicensingService()
        {
            Proxy = WebserviceLayer.Proxy();
            DownloadStringCompleted += LicenseDownloadCompleted;
        }

        public void Register(string preName, string name, string email, string serial)
        {
            // User-entered fields and the PC identifier are URI-escaped. The serial is passed
            // through Serial.CleanSerialString instead.
            string url = LicensingURL + "?action=register&channel=" + Settings.Default.VersionChannel +
                   "&serial=" + Serial.CleanSerialString(serial) +
                   "&pcident=" + Uri.EscapeDataString(PC.ID()) +
                   "&name=" + Uri.EscapeDataString(name) +
                   "&prename=" + Uri.EscapeDataString(preName) +
                   "&email=" + Uri.EscapeDataString(email);


            // WebClient allows only one pending request per instance, so starting Register or
            // Revoke before the previous call completes throws.
            DownloadStringAsync(new Uri(url));
        }

		public void Revoke(License license)
		{
			// Uses the values already stored on the given license rather than user input.
			string url = LicensingURL + "?action=revoke&channel=" + Settings.Default.VersionChannel +
				   "&serial=" + license.Serial +
				   "&pcident=" + Uri.EscapeDataString(PC.ID()) +
				   "&name=" + Uri.EscapeDataString(license.Name) +
				   "&prename=" + Uri.EscapeDataString(license.PreName) +
				   "&email=" + Uri.EscapeDataString(license.Email);

			DownloadStringAsync(new Uri(url));
		}

		public bool IsOnline()
		{
			try
			{
				// Any exception while opening counts as offline. The stream is disposed at once
				// because only reachability matters.
				using(var client = new WebClient())
				using(client.OpenRead(OnlineCheckURL))
				{
					return true;
				}
			}
			catch
			{
				return false;
			}
		}

		public bool CheckSerial(License license)
		{
			try
			{
				// Blocking call that returns true only when the JSON errorcode token is exactly
				// "0". A missing token makes ToString throw, and the catch turns that into false.
				string url = LicensingURL + "?action=validate&channel=" + Settings.Default.VersionChannel + "&serial=" + license.Serial;

				var client = new WebClient();
				using(Stream stream = client.OpenRead(url))
				{
					using(StreamReader reader = new StreamReader(stream))
					{
						string text = reader.ReadToEnd();
						JObject json = JObject.Parse(text);
						string errorCode = json.SelectToken("$.errorcode").ToString();

						return "0" == errorCode;
					}
				}
			}
			catch(Exception) {
				return false;
			}
		}

        private void LicenseDownloadCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // A transport error clears License and reports ServerError. Otherwise LicenseImporter
            // decides the status from the response text.
            if (e.Error != null)
            {
                License = null;
                LicenseStatus = LicenseErrorCodes.ServerError;
            }
            else
            {
                LicenseErrorCodes status;
                License = LicenseImporter.ConvertJSONToLicense(e.Result, out status);
                LicenseStatus = status;
            }

            // Raised after every completion, successful or not, with the original event arguments.
            ServiceCallCompleted(sender, e);
        }
    }
}
