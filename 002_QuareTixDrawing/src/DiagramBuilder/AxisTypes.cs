namespace QuareTix.Drawing.DiagramBuilder;


/// <summary>
/// Side of the plotting area an axis belongs to.
/// </summary>
public enum YAchseLocation
{
	Left,
	Right
}

/// <summary>
/// How a series is drawn: connected line, grouped bar or single dots.
/// </summary>
public enum DiagramType
{
	Line,
	Bar,
	Dot
}
