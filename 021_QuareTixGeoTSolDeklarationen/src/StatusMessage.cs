namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Eine Meldung der Statusleiste. Eine PageId kleiner 0 verweist auf keine Seite.
    /// </summary>
    public class StatusMessage
    {
        /// <summary>
        /// Seitennummern (Position der Seite in der Navigation), auf die eine Meldung verweist.
        /// </summary>
        public enum Page
        {
            PV = 10
        }

        public int PageId { get; set; }

        public MessageCategory Category { get; set; }

        public MessageSource Source { get; set; }

        public string Text { get; set; }
    }
}
