// Stand-in for ComponentOne's C1.C1Preview render objects, styles, units and enums: each render
// object builds the WPF element that C1PrintDocument places on its pages.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace C1.C1Preview
{
    public enum AlignHorzEnum { Left, Center, Right, Justify }
    public enum AlignVertEnum { Top, Center, Bottom }
    public enum ImageAlignHorzEnum { Left, Center, Right }
    public enum ImageAlignVertEnum { Top, Center, Bottom }
    /// <summary>
    /// Only Page is acted on by the layout in this stub; the library also breaks for Line and
    /// Column.
    /// </summary>
    public enum BreakEnum { None, Line, Column, Page }
    public enum TableSizingModeEnum { Default, Stretch, Distribute }
    public enum SplitBehaviorEnum { Never, SplitIfNeeded, SplitIfLarge }
    public enum TableHeaderEnum { None, Page, Column, All }

    /// <summary>A length such as "2cm", "3mm", "3pt", "1in" or "50%" (of the room available).</summary>
    public class Unit
    {
        private readonly string _text;

        public Unit(string text) => _text = text?.Trim() ?? "";

        public static implicit operator Unit(string text) => new Unit(text);

        public bool IsAuto => _text.Length == 0;

        public double ToDip(double available)
        {
            if (IsAuto) return 0;
            var units = new (string suffix, double factor)[] { ("%", available / 100), ("mm", 96 / 25.4), ("cm", 96 / 2.54), ("pt", 96 / 72.0), ("in", 96), ("px", 1) };
            foreach (var (suffix, factor) in units)
                if (_text.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    return double.Parse(_text.Substring(0, _text.Length - suffix.Length), CultureInfo.InvariantCulture) * factor;
            return double.Parse(_text, CultureInfo.InvariantCulture) * 96 / 25.4;
        }

        public override string ToString() => _text;
    }

    public class LineDef
    {
        public LineDef(Color color) : this("1pt", color) { }

        public LineDef(Unit width, Color color)
        {
            Width = width;
            Color = color;
        }

        public Unit Width { get; }
        public Color Color { get; }

        public static LineDef Empty => new LineDef("0pt", Colors.Transparent);
        public static LineDef Default => new LineDef("1pt", Colors.Black);
    }

    public class Borders
    {
        /// <summary>
        /// Only a bottom border exists in this stub; the library's borders also have Left, Top,
        /// Right and All.
        /// </summary>
        public LineDef Bottom { get; set; }
    }

    public class Spacing
    {
        public Unit Top { get; set; } = "";
        public Unit Bottom { get; set; } = "";
        /// <summary>
        /// Setting All changes only Top and Bottom here, because this stub has no left or right
        /// spacing; in the library it sets all four sides.
        /// </summary>
        public Unit All { set { Top = value; Bottom = value; } }
    }

    public class ImageAlign
    {
        public ImageAlignHorzEnum AlignHorz { get; set; }
        public ImageAlignVertEnum AlignVert { get; set; }
        public bool StretchHorz { get; set; } = true;
        public bool StretchVert { get; set; } = true;
    }

    public class Style
    {
        public AlignHorzEnum? TextAlignHorz { get; set; }
        public AlignVertEnum? TextAlignVert { get; set; }
        public ImageAlign ImageAlign { get; } = new ImageAlign();
        public Spacing Spacing { get; } = new Spacing();
        public Spacing Padding { get; } = new Spacing();
        public Borders Borders { get; } = new Borders();
        public System.Drawing.Font Font { get; set; }

        /// <summary>This style's own settings where given, else those of the outer style.</summary>
        internal Style Over(Style outer)
        {
            if (outer == null) return this;
            var s = new Style
            {
                TextAlignHorz = TextAlignHorz ?? outer.TextAlignHorz,
                TextAlignVert = TextAlignVert ?? outer.TextAlignVert,
                Font = Font ?? outer.Font,
            };
            s.Borders.Bottom = Borders.Bottom ?? outer.Borders.Bottom;
            s.Padding.Top = Padding.Top.IsAuto ? outer.Padding.Top : Padding.Top;
            s.Padding.Bottom = Padding.Bottom.IsAuto ? outer.Padding.Bottom : Padding.Bottom;
            return s;
        }
    }

    public abstract class RenderObject
    {
        public Unit Width { get; set; } = "";
        public Unit Height { get; set; } = "";
        public Style Style { get; } = new Style();
        public BreakEnum BreakAfter { get; set; }

        internal abstract FrameworkElement Build(Style inherited, double width);

        internal FrameworkElement Sized(FrameworkElement e, double width)
        {
            if (!Width.IsAuto) e.Width = Width.ToDip(width);
            if (!Height.IsAuto) e.Height = Height.ToDip(width);
            return e;
        }
    }

    public class RenderText : RenderObject
    {
        internal static (int page, int count) PageNumbers;

        public RenderText(string text, System.Drawing.Font font)
        {
            Text = text;
            Style.Font = font;
        }

        public string Text { get; set; }

        internal override FrameworkElement Build(Style inherited, double width)
        {
            var s = Style.Over(inherited);
            var block = new TextBlock
            {
                Text = (Text ?? "").Replace("[PageNo]", PageNumbers.page.ToString()).Replace("[PageCount]", PageNumbers.count.ToString()),
                TextWrapping = TextWrapping.Wrap,
                TextAlignment = s.TextAlignHorz == AlignHorzEnum.Right ? TextAlignment.Right : s.TextAlignHorz == AlignHorzEnum.Center ? TextAlignment.Center : TextAlignment.Left,
                VerticalAlignment = s.TextAlignVert == AlignVertEnum.Center ? VerticalAlignment.Center : s.TextAlignVert == AlignVertEnum.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Top,
            };
            if (s.Font != null)
            {
                block.FontFamily = new FontFamily(s.Font.Name);
                block.FontSize = s.Font.SizeInPoints * 96 / 72;
                block.FontWeight = s.Font.Bold ? FontWeights.Bold : FontWeights.Normal;
                block.FontStyle = s.Font.Italic ? FontStyles.Italic : FontStyles.Normal;
            }
            return Sized(block, width);
        }
    }

    public class RenderImage : RenderObject
    {
        public RenderImage(System.Drawing.Image image) => Image = image;

        public System.Drawing.Image Image { get; }

        internal override FrameworkElement Build(Style inherited, double width)
        {
            var bitmap = new BitmapImage();
            using (var stream = new MemoryStream())
            {
                Image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                stream.Position = 0;
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
            }
            var align = Style.ImageAlign;
            var image = new Image
            {
                Source = bitmap,
                Stretch = align.StretchHorz || align.StretchVert ? Stretch.Uniform : Stretch.None,
                MaxWidth = width,
                HorizontalAlignment = align.AlignHorz == ImageAlignHorzEnum.Left ? HorizontalAlignment.Left : align.AlignHorz == ImageAlignHorzEnum.Right ? HorizontalAlignment.Right : HorizontalAlignment.Center,
                VerticalAlignment = align.AlignVert == ImageAlignVertEnum.Top ? VerticalAlignment.Top : align.AlignVert == ImageAlignVertEnum.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Center,
            };
            return Sized(image, width);
        }
    }

    public class RenderRectangle : RenderObject
    {
        private readonly LineDef _line;
        private readonly Color _fill;

        public RenderRectangle(Unit width, Unit height, LineDef line, Color fill)
        {
            Width = width;
            Height = height;
            _line = line;
            _fill = fill;
        }

        internal override FrameworkElement Build(Style inherited, double width) =>
            Sized(new Rectangle { Fill = new SolidColorBrush(_fill), Stroke = new SolidColorBrush(_line.Color), StrokeThickness = _line.Width.ToDip(width) }, width);
    }

    public class RenderEmpty : RenderObject
    {
        public RenderEmpty(Unit height) => Height = height;

        public RenderEmpty(BreakEnum breakBefore) => Break = breakBefore;

        internal BreakEnum Break { get; }

        internal override FrameworkElement Build(Style inherited, double width) => Sized(new Border(), width);
    }

    public class TableCell
    {
        public RenderObject RenderObject { get; set; }
        public string Text { get; set; }
        public Style Style { get; } = new Style();
    }

    public class TableVector
    {
        public Unit Width { get; set; } = "";
        public Style Style { get; } = new Style();
        public Style CellStyle { get; } = new Style();
    }

    public class TableVectorGroup
    {
        public TableHeaderEnum Header { get; set; }
    }

    public class RenderTable : RenderObject
    {
        private readonly TableCell[,] _cells;

        public RenderTable(int rows, int cols)
        {
            _cells = new TableCell[rows, cols];
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++) _cells[r, c] = new TableCell();
            Rows = Enumerable.Range(0, rows).Select(i => new TableVector()).ToArray();
            Cols = Enumerable.Range(0, cols).Select(i => new TableVector()).ToArray();
        }

        public TableCell[,] Cells => _cells;
        public TableVector[] Rows { get; }
        public TableVector[] Cols { get; }
        public Style CellStyle { get; } = new Style();
        /// <summary>
        /// ColumnSizingMode and SplitHorzBehavior are stored but never read by Build in this stub;
        /// in the library they change how columns are sized and how a table too wide for the page
        /// is split.
        /// </summary>
        public TableSizingModeEnum ColumnSizingMode { get; set; }
        public SplitBehaviorEnum SplitHorzBehavior { get; set; }
        /// <summary>
        /// Each call gives a new group that nothing keeps, so setting Header has no effect in this
        /// stub; in the library it marks those rows as a header that is repeated on later pages.
        /// </summary>
        public TableVectorGroup this[int first, int count] => new TableVectorGroup();
        public RenderTable RowGroups => this;

        internal override FrameworkElement Build(Style inherited, double width)
        {
            var grid = new Grid();
            var tableWidth = Width.IsAuto ? width : Width.ToDip(width);
            grid.Width = tableWidth;
            foreach (var col in Cols)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = col.Width.IsAuto ? new GridLength(1, GridUnitType.Star) : new GridLength(col.Width.ToDip(tableWidth)) });
            foreach (var row in Rows) grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var tableStyle = Style.Over(inherited);
            for (int r = 0; r < Rows.Length; r++)
                for (int c = 0; c < Cols.Length; c++)
                {
                    var cell = _cells[r, c];
                    var style = cell.Style.Over(Rows[r].CellStyle.Over(Rows[r].Style.Over(Cols[c].Style.Over(CellStyle.Over(tableStyle)))));
                    var content = cell.RenderObject ?? (cell.Text == null ? null : new RenderText(cell.Text, null));
                    var line = style.Borders.Bottom;
                    var border = new Border
                    {
                        BorderBrush = line == null ? null : new SolidColorBrush(line.Color),
                        BorderThickness = new Thickness(0, 0, 0, line?.Width.ToDip(width) ?? 0),
                        Padding = new Thickness(0, style.Padding.Top.ToDip(width), 0, style.Padding.Bottom.ToDip(width)),
                        Child = content?.Build(style, width),
                    };
                    Grid.SetRow(border, r);
                    Grid.SetColumn(border, c);
                    grid.Children.Add(border);
                }
            return grid;
        }
    }
}
