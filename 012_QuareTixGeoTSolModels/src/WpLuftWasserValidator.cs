using System.Collections.Generic;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;


namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Validator für die Datenüberprüfung einer Luft-Wasser-Wärmepumpe.
    /// </summary>
    public class WpLuftWasserValidator : ModelItemValidator<FbWaermepumpe>, IModelCheckable
    {
        private FbWaermepumpe candidate;


        /// <summary>
        /// Candidate, der überprüft werden soll.
        /// </summary>
        public FbWaermepumpe Candidate { private get => candidate; set => candidate = value; }


        /// <summary>
        /// Konstruktor.
        /// </summary>
        public WpLuftWasserValidator() : base()
        {
        }


        /// <summary>
        /// Adds no messages, so Check on the heat pump reports nothing from this validator.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
        }


        /// <summary>
        /// Page number this validator reports to its base class.
        /// </summary>
        protected override int _pageId => 5;
    }
}
