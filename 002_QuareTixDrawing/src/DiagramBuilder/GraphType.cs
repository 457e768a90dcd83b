/*
 * Distinguishes a diagram plotted over time from one plotted over temperature.
 */
namespace QuareTix.Drawing.DiagramBuilder
{
    public enum GraphType
    {
        TimeDiagram,
        TemperatureDiagram
    }
}
