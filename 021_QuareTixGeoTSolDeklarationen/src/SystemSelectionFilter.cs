namespace QuareTix.GeoTSol.Deklarationen
{
    /// <summary>
    /// Filterzustand einer Eigenschaft in der Anlagenauswahl: Annyway = nur Anlagen mit,
    /// Noway = nur Anlagen ohne, Mixed = beide.
    /// </summary>
    public enum SelectionFilterStatus
    {
        Annyway,
        Noway,
        Mixed
    }

    /// <summary>
    /// Filter der Anlagenauswahl (Heizung, Trinkwarmwasser, Solaranlage, bivalent).
    /// </summary>
    public class SystemSelectionFilter
    {
        public SelectionFilterStatus Heizung { get; set; } = SelectionFilterStatus.Annyway;

        public SelectionFilterStatus Trinkwarmwasser { get; set; } = SelectionFilterStatus.Mixed;

        public SelectionFilterStatus Solaranlage { get; set; } = SelectionFilterStatus.Mixed;

        public SelectionFilterStatus Bivalent { get; set; } = SelectionFilterStatus.Mixed;

        /// <summary>
        /// Ob eine Anlage, die die Eigenschaft hat oder nicht hat, den Filterzustand erfüllt.
        /// </summary>
        public static bool Check(SelectionFilterStatus status, bool vorhanden)
        {
            switch (status)
            {
                case SelectionFilterStatus.Annyway:
                    return vorhanden;
                case SelectionFilterStatus.Noway:
                    return !vorhanden;
                default:
                    return true;
            }
        }
    }
}
