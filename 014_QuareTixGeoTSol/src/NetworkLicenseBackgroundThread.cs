/*
 * Runs one background thread that requests a network license from a server over HTTP and keeps
 * renewing it while resumed. The thread waits on an auto-reset event. Each time it wakes, it sends
 * an acquire request, stores the answer in Status, then waits up to 30 seconds on a cancellable
 * delay before looping. Resume and Suspend cut that wait short by cancelling the token, and
 * Suspended decides whether the event is set again for another round or reset so the thread
 * blocks. One session GUID identifies this client in both acquire and release requests.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace QuareTix.GeoTSol
{
    public class NetworkLicenseBackgroundThread
    {
        public bool Suspended { get; private set; }
        public string ServerUrl { private get; set; }
        public string ProgramName { private get; set; }
        public string ProgramVersion { private get; set; }
        public string UserNameForTesting { private get; set; }
        public NetworkLicenseStatus Status { get; private set; }

        /// <summary>
        /// Cancelled by Resume and Suspend to end the current Ping delay. Run replaces it after a
        /// cancellation, because a cancelled source stays cancelled.
        /// </summary>
        private CancellationTokenSource _ct;

        /// <summary>
        /// An AutoResetEvent clears itself as soon as it releases a waiting thread, so each Set
        /// allows exactly one round.
        /// </summary>
        private readonly EventWaitHandle _wh;
        private readonly Thread _thread;
        private readonly Guid _sessionId;
        /// <summary>
        /// Checked only at the top of the Run loop, so a round already under way finishes before
        /// the thread exits.
        /// </summary>
        private bool _close;       

        public NetworkLicenseBackgroundThread()
        {
            _wh = new AutoResetEvent(false);
            _close = false;
            _ct = new CancellationTokenSource();
            _thread = new Thread(Run) {IsBackground = true};
            Suspended = true;
            _sessionId = Guid.NewGuid();
            // The thread starts at once but blocks on the unset event. Status begins as
            // RequestInProgress, so a caller waiting for a result keeps waiting until the first
            // request completes.
            Status = NetworkLicenseStatus.RequestInProgress;
            _thread.Start();
        }

        private string GetUserName()
        {
            // A non-empty test name overrides the account name sent to the server.
            if (!String.IsNullOrEmpty(UserNameForTesting))
            {
                return UserNameForTesting;
            }

            return Environment.UserName;
        }

        /// <summary>
        /// Normalizes an entered server address. It trims the text, strips one of two known endings
        /// of four or three characters, and prepends a fixed prefix when the first seven
        /// characters, lower-cased, differ from the expected start. It then drops one trailing
        /// slash and appends a fixed path. An empty input fails every length check and simply gets
        /// the prefix and path.
        /// </summary>
        private static string FixURL(string url)
        {
            var result = url.Trim();

            if ((result.Length > 4) && result.Substring(result.Length - 4, 4).ToLower().Equals(ObfuscatedDeclarations.ObfuscatedStringLiteral6))

            {
                result = result.Substring(0, result.Length - 4);
            }
            else if ((result.Length > 3) && result.Substring(result.Length - 3, 3).ToLower().Equals(ObfuscatedDeclarations.ObfuscatedStringLiteral7))
            {
                result = result.Substring(0, result.Length - 3);
            }

            if ((result.Length < 7) || !result.Substring(0, 7).ToLower().Equals(ObfuscatedDeclarations.ObfuscatedStringLiteral8))
            {
                result = ObfuscatedDeclarations.ObfuscatedStringLiteral9 + result;
            }

            if (result.Length > 1)
            {
                if (result.Last().Equals('/'))
                {
                    result = result.Substring(0, result.Length-1);
                }
            }

            return result+ObfuscatedDeclarations.ObfuscatedStringLiteral10;
        }

        private NetworkLicenseStatus AcquireLicense()
        {
            // Set before sending so that a caller spinning in GetLizenz keeps waiting until Run
            // stores this method's result.
            Status = NetworkLicenseStatus.RequestInProgress;
            var reqId = Guid.NewGuid();
            var request = BuildLicenseServerAquireRequest(ServerUrl, ProgramName, ProgramVersion, GetUserName(), _sessionId, reqId);

            var response = SendRequest(request, 5000);

            // An empty reply means a timeout or any other failure inside SendRequest.
            if (String.IsNullOrEmpty(response))
            {
                return NetworkLicenseStatus.InvalidServerResponse;
            }

            try
            {
                var json = JObject.Parse(response);

                // The reply must have exactly two properties. Wrong shapes, parse errors and hash
                // mismatches all end as InvalidServerResponse.
                if (json.Count != 2)
                {
                    return NetworkLicenseStatus.InvalidServerResponse;
                }

                var hash = (string) json[ObfuscatedDeclarations.ObfuscatedStringLiteral11];

                if (VerifyChecksum(reqId, hash))
                {
                    return NetworkLicenseStatus.Valid;
                }
            }
            catch
            {
                return NetworkLicenseStatus.InvalidServerResponse;
            }

            return NetworkLicenseStatus.InvalidServerResponse;
        }

        /// <summary>
        /// Sends the release for this session and ignores the reply. Status stays RequestInProgress
        /// until the next acquire.
        /// </summary>
        public void ReleaseLicense()
        {
            Status = NetworkLicenseStatus.RequestInProgress;
            var request = BuildLicenseServerReleaseRequest(ServerUrl, _sessionId);
            SendRequest(request, 5000);
        }

        private bool VerifyChecksum(Guid requestId, string receivedHash)
        {
            using (var md5 = MD5.Create())
            {
                // The expected hash is the Base64 of an MD5 over the upper-case request GUID text
                // followed by the upper-case session GUID text, both in the default hyphenated
                // format. The string comparison is ordinal and case-sensitive.
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(requestId.ToString().ToUpper() + _sessionId.ToString().ToUpper()));
                var calculatedHash = Convert.ToBase64String(hash);

                var verified = calculatedHash.Equals(receivedHash);
                return verified;
            }
        }

        private string SendRequest(string request, int timeoutInMilliseconds)
        {
            try
            {
                using (var webClient = new WebClientWithProxy())
                {
                    // Bypassing the cache makes every renewal reach the server, and the current
                    // Windows credentials are sent. Any exception, including a timeout, becomes an
                    // empty string.
                    webClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                    webClient.UseDefaultCredentials = true;
                    webClient.TimeOut = timeoutInMilliseconds;
                    var buffer = webClient.DownloadData(request);
                    var encodedString = Encoding.Default.GetString(buffer);

                    return encodedString;
                }
            }
            catch
            {
                return String.Empty;
            }
        }

        public static string BuildLicenseServerAquireRequest(
            string serverUrl, 
            string programName, 
            string programVersion, 
            string username,
            Guid sessionId,
            Guid requestId)
        {
            // Fills the template's placeholders 0 to 5 with the normalized URL, program name, user
            // name, upper-case session GUID, upper-case request GUID and version.
            return String.Format(
                ObfuscatedDeclarations.ObfuscatedStringLiteral12,
                FixURL(serverUrl),
                programName,
                username,
                sessionId.ToString().ToUpper(),
                requestId.ToString().ToUpper(),
                programVersion);
        }

        public static string BuildLicenseServerReleaseRequest(
            string serverUrl, 
            Guid sessionId)
        {
            return String.Format(
                ObfuscatedDeclarations.ObfuscatedStringLiteral13,
                FixURL(serverUrl),
                sessionId.ToString().ToUpper(),
                ObfuscatedDeclarations.ObfuscatedStringLiteral14);
        }

        private void Run()
        {
            while (!_close)
            {
                // Released by Resume or by the loop's own Set at the end of the previous round.
                _wh.WaitOne();                
                Status = AcquireLicense();
                // Ping holds the thread about 30 seconds between renewals. If the token is
                // cancelled, Wait throws AggregateException, and a fresh token source is created
                // for the next delay.
                var pingTask = Task.Run(Ping);

                try
                {
                    pingTask.Wait();
                }
                catch (AggregateException)
                {
                    _ct = new CancellationTokenSource();
                }

                // Setting the event when not suspended makes the next WaitOne return immediately,
                // giving a renewal roughly every 30 seconds plus request time.
                if (Suspended)
                {
                    _wh.Reset();
                }
                else
                {
                    _wh.Set();
                }
            }
        }

        public void Close()
        {
            // Order matters: Suspend ends any running delay, and _close is set before Resume wakes
            // a blocked thread so the loop can see it and stop. The empty loop then blocks the
            // caller until the thread has finished.
            Suspend();
            _close = true;
            ReleaseLicense();
            Resume();

            do
            {
            } while (_thread.IsAlive);
        }

        public void Resume()
        {
            Suspended = false;
            // Cancelling ends a running Ping delay at once, so Run loops without waiting out the
            // 30 seconds.
            _ct.Cancel();
            _wh.Set();
        }

        public void Suspend()
        {
            Suspended = true;
            _ct.Cancel();
            // Reset only affects the next wait. A round already in progress finishes, and Run then
            // resets the event because Suspended is true.
            _wh.Reset();
        }

        private async Task Ping()
        {
            // Task.Delay throws TaskCanceledException when the token is cancelled, which Wait in
            // Run wraps in AggregateException.
            await Task.Delay(TimeSpan.FromSeconds(30), _ct.Token);            
        }
    }
}
