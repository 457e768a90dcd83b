/*
 * Carries a hit position into DrawingPlant.HitTest and holds what it found: a component, a port
 * with its owning component, or an intermediate point of a connection.
 */
namespace QuareTix.Drawing.Anlagenbilder
{
    public class HitTestInfo
    {
        public HitTestInfo(Point2D paperPos)
        {
            this.PaperPos = paperPos;
        }

        public DrawingComponent Component { get; set; }
        public DrawingPort Port { get; set; }
        public Point2D PaperPos { get; }
        public bool PortSelected => Port != null;

        /// <summary>
        /// A port hit also sets Component, so this is true only for hits on the component body.
        /// </summary>
        public bool ComponentSelected => Component != null && !PortSelected;
        /// <summary>
        /// (null, -1) means no intermediate point was hit.
        /// </summary>
        public (DrawingConnection, int) IntermediatePoint { get; set; } = (null, -1);

        public bool IntermediatePointSelected => IntermediatePoint.Item1 != null;
    }
}
