/*
 * Lists the plot styles a diagram can use: line, bar, dot and stacked bar.
 */
namespace QuareTix.Drawing.Diagrams
{
    public enum DiagramType
    {
        Line,
        Bar,
        Dot,
        StackedBar
    }
}
