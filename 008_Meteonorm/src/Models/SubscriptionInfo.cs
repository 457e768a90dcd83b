/*
 * Builds the one-line, translated subscription summary for the user from the expiration date and
 * the number of remaining requests.
 */
using DORLATRA.Shared.Translation;
using System;

namespace Meteonorm.Models
{
    public class SubscriptionInfo
    {
        public string SubscriptionName { get; set; }
        public DateTime? Expiration { get; set; }
        public int RequestLimit { get; set; }
        public int RequestCounter { get; set; }
        public bool RequestingAllowed { get; set; }

        public string GetInfoString()
        {
            string subinf = "";
            // Remaining requests; for example, a limit of 500 with 450 used gives 50.
            int counter = RequestLimit - RequestCounter;

            if (Expiration != null)
            {
                var textbox = ((DateTime)Expiration).ToString("yyyy-MM-dd");
                // The count joins the date only when fewer than 100 requests remain, so 50 left
                // prints both and 150 left prints just the date.
                if (counter < 100)
                {
                    subinf = string.Format("Expires on {0}, {1} requests left.".Translate(), textbox, counter);
                }
                else
                {
                    subinf = string.Format("Expires on {0}.".Translate(), textbox);
                }
            }
            else
            {
                subinf = string.Format("{0} requests left.".Translate(), counter);
            }

            return subinf;
        }
    }
}
