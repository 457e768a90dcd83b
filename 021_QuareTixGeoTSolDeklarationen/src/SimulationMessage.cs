using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Eine Meldung des Rechenkerns nach der Simulation; in der Ergebnisdatei der Text eines
    /// &lt;message&gt;-Elements.
    /// </summary>
    public class SimulationMessage
    {
        [XmlText]
        public string Message { get; set; }
    }
}
