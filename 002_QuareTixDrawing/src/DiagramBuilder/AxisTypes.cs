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
	Dot,
	StackedBar,
	// Names of the other program version: a time curve, sums per month or year as bars side by
	// side, and the alignments of the legend context menu.
	Verlauf = Line,
	Monatssumme = Bar,
	Jahressumme = Bar,
	Compact = StackedBar,
	Overlay = Line,
	Split = Bar
}
