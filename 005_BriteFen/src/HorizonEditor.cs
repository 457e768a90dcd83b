/*
 * Renders an interactive chart in a WPF canvas, with azimuth -180..180 across the width and
 * inclination 0..90 up the height, and lets the user shape a horizon by clicking to add points,
 * dragging squares to move them and using a square's remove action. DrawLines rebuilds everything
 * the editor owns: sun and reflection paths, the filled topographical and user horizons, the final
 * horizon from a Clipper polygon union, the axis scales and the edit squares. Each element it adds
 * goes through DrawOnCanvas into _lineCache, so ClearCanvas removes only those elements. The mouse
 * handlers share _currentlyDraggedElement, _lastSquarePosition and _leftClickStartedOnEditor
 * across the down, move, up and leave events, and user edits raise UserHasModifiedHorizon. A
 * background image can be loaded and re-rendered with brightness and contrast through
 * System.Drawing color matrices, and the canvas can be exported as a PNG stream.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using BriteFen.Support;
using ClipperLib;
using DllAccess.Calculations.Helpers;
using Point = System.Windows.Point;

namespace BriteFen
{
    public partial class HorizonEditor
    {
        #region Properties

        /// <summary>
        /// Changing the path runs ChangeBackgroundImage, which loads the file into the canvas
        /// background; null restores the background captured in the constructor.
        /// </summary>
        public static readonly DependencyProperty BackgroundImageProperty =
            DependencyProperty.Register("BackgroundImage",
                typeof(string),
                typeof(HorizonEditor),
                new FrameworkPropertyMetadata(null, ChangeBackgroundImage));


        /// <summary>
        /// A percentage used as the fill opacity of horizon polygons. DrawHorizon divides it by 100
        /// and clamps the result, so 50 gives 0.5 and 150 gives 1. Any change triggers a full
        /// redraw.
        /// </summary>
        public static readonly DependencyProperty OverlayOpacityProperty =
            DependencyProperty.Register("OverlayOpacity",
                typeof(int),
                typeof(HorizonEditor),
                new FrameworkPropertyMetadata(50, InitiateRedraw));

        /// <summary>
        /// AdjustBrightness adds it to each RGB channel as value/255. It only reaches the image
        /// when ChangeImageBrightnessAndContrast is called, although a change also redraws the
        /// overlay.
        /// </summary>
        public static readonly DependencyProperty ImageBrightnessProperty =
            DependencyProperty.Register("ImageBrightness",
                typeof(int),
                typeof(HorizonEditor),
                new FrameworkPropertyMetadata(0, InitiateRedraw));

        /// <summary>
        /// AdjustContrast turns it into a squared scale factor around mid-gray; 0 leaves the image
        /// unchanged.
        /// </summary>
        public static readonly DependencyProperty ImageContrastProperty =
            DependencyProperty.Register("ImageContrast",
                typeof(int),
                typeof(HorizonEditor),
                new FrameworkPropertyMetadata(0, InitiateRedraw));

        /// <summary>
        /// Set in whole degrees on each mouse move and reset to 0 when the mouse leaves. It has no
        /// change callback, so it never triggers a redraw.
        /// </summary>
        public static readonly DependencyProperty MouseAzimuthProperty =
            DependencyProperty.Register("MouseAzimuth",
                typeof(int),
                typeof(HorizonEditor),
                new PropertyMetadata(0));

        public static readonly DependencyProperty MouseInclinationProperty =
            DependencyProperty.Register("MouseInclination",
                typeof(int),
                typeof(HorizonEditor),
                new PropertyMetadata(0));

        /// <summary>
        /// Holds the "azimuth° / inclination" text built in Canvas_MouseMove. Unlike the two
        /// numeric values, it is not reset when the mouse leaves the canvas.
        /// </summary>
        public static readonly DependencyProperty MousePositionProperty =
            DependencyProperty.Register("MousePosition",
                typeof(string),
                typeof(HorizonEditor),
                new PropertyMetadata(""));

        public string BackgroundImage
        {
            get => (string) GetValue(BackgroundImageProperty);
            // The reset of brightness and contrast happens only when the value is assigned through
            // this wrapper. Bindings and styles set the dependency property directly and skip it.
            set
            {
                SetValue(BackgroundImageProperty, value);
                ImageBrightness = 0;
                ImageContrast = 0;
            }
        }

        public int OverlayOpacity
        {
            get => (int) GetValue(OverlayOpacityProperty);
            set => SetValue(OverlayOpacityProperty, value);
        }

        public int ImageBrightness
        {
            get => (int) GetValue(ImageBrightnessProperty);
            set => SetValue(ImageBrightnessProperty, value);
        }

        public int ImageContrast
        {
            get => (int) GetValue(ImageContrastProperty);
            set => SetValue(ImageContrastProperty, value);
        }


        public int MouseAzimuth
        {
            get => (int) GetValue(MouseAzimuthProperty);
            set => SetValue(MouseAzimuthProperty, value);
        }

        public int MouseInclination
        {
            get => (int) GetValue(MouseInclinationProperty);
            set => SetValue(MouseInclinationProperty, value);
        }

        public string MousePosition
        {
            get => (string) GetValue(MousePositionProperty);
            set => SetValue(MousePositionProperty, value);
        }

        /// <summary>
        /// Gates drawing of the three sun paths in DrawLines.
        /// </summary>
        public static readonly DependencyProperty SunPathsEnabledProperty =
            DependencyProperty.Register("SunPathsEnabled",
                typeof(bool),
                typeof(HorizonEditor),
                new FrameworkPropertyMetadata(true, InitiateRedraw));

        public bool SunPathsEnabled
        {
            get => (bool) GetValue(SunPathsEnabledProperty);
            set => SetValue(SunPathsEnabledProperty, value);
        }

        /// <summary>
        /// Gates drawing of the three reflection paths, which use the same dot-and-label routine as
        /// the sun paths in a different colour.
        /// </summary>
        public static readonly DependencyProperty ReflectionPathsEnabledProperty =
            DependencyProperty.Register("ReflectionPathsEnabled",
                typeof(bool),
                typeof(HorizonEditor),
                new FrameworkPropertyMetadata(false, InitiateRedraw));

        public bool ReflectionPathsEnabled
        {
            get => (bool) GetValue(ReflectionPathsEnabledProperty);
            set => SetValue(ReflectionPathsEnabledProperty, value);
        }

        /// <summary>
        /// Samples read by DrawSunPath, which treats consecutive entries as 15-minute steps
        /// starting at 00:00 and a null entry as a break in the line.
        /// </summary>
        public List<HorizonPoint> SummerSunPath = new List<HorizonPoint>();
        public List<HorizonPoint> EquinoxSunPath = new List<HorizonPoint>();
        public List<HorizonPoint> WinterSunPath = new List<HorizonPoint>();

        /// <summary>
        /// Same layout as the sun path lists; drawn only when ReflectionPathsEnabled is set.
        /// </summary>
        public List<HorizonPoint> SummerReflectionPath = new List<HorizonPoint>();
        public List<HorizonPoint> EquinoxReflectionPath = new List<HorizonPoint>();
        public List<HorizonPoint> WinterReflectionPath = new List<HorizonPoint>();

        /// <summary>
        /// When false, the topographical horizon is neither drawn nor merged, and FinalHorizon is
        /// built from the user horizon alone.
        /// </summary>
        public static readonly DependencyProperty TopographicalHorizonEnabledProperty =
            DependencyProperty.Register("TopographicalHorizonEnabled",
                typeof(bool),
                typeof(HorizonEditor),
                new FrameworkPropertyMetadata(true, InitiateRedraw));

        public bool TopographicalHorizonEnabled
        {
            get => (bool) GetValue(TopographicalHorizonEnabledProperty);
            set => SetValue(TopographicalHorizonEnabledProperty, value);
        }



        #endregion

        /// <summary>
        /// Raised with null arguments after the user adds, moves, removes or drops a point.
        /// </summary>
        public delegate void HorizoneModifiedByUserManipulation(object sender, EventArgs args);

        public event HorizoneModifiedByUserManipulation UserHasModifiedHorizon;

        #region Horizon related properties

        /// <summary>
        /// Recomputed on every read, including the Clipper union, so each drag step that redraws
        /// the final horizon pays that cost again.
        /// </summary>
        public List<HorizonPoint> FinalHorizon => CalculateFinalHorizon();

        /// <summary>
        /// Holds one point per whole degree from -180 to 180, keeping the highest inclination where
        /// several points share a degree.
        /// </summary>
        public List<HorizonPoint> FinalHorizonClean => CalculateFinalHorizonClean();

        /// <summary>
        /// Points are in degrees (X is azimuth, Y is inclination). The mouse handlers edit
        /// UserHorizon in place, and ClearUserHorizon can replace it entirely.
        /// </summary>
        public List<HorizonPoint> TopographicalHorizon = new List<HorizonPoint>();
        public List<HorizonPoint> UserHorizon = new List<HorizonPoint>();
        /// <summary>
        /// Every element added through DrawOnCanvas, so that ClearCanvas removes exactly these and
        /// keeps canvas children declared elsewhere.
        /// </summary>
        private readonly List<UIElement> _lineCache = new List<UIElement>();


        #endregion

        public HorizonEditor()
        {
            InitializeComponent();
            // Remembered so that a null BackgroundImage can restore the canvas to its initial
            // background.
            _originalBackground = Canvas.Background;
        }

        /// <summary>
        /// Public entry used by callers and by the property-changed callback; always a full redraw.
        /// </summary>
        public void Redraw()
        {
            DrawLines();
        }

        /// <summary>
        /// Replaces the list rather than clearing it, so an outside reference to the old list keeps
        /// its points. No modification event is raised.
        /// </summary>
        public void ClearUserHorizon()
        {
            UserHorizon = new List<HorizonPoint>();
            DrawLines();
        }


        /// <summary>
        /// Partial redraw used while dragging. It removes the previous drag-time path and the
        /// squares tagged with the dragged square's Uid. It then draws the final horizon thinly and
        /// recreates the squares with that same Uid, so the next move can find and remove them
        /// again.
        /// </summary>
        private void DrawFinalHorizon()
        {
            var finalHorizonBrush = new SolidColorBrush(Colors.OrangeRed);
            ClearUserHorizonPath();
            // The name userHorizonPath makes DrawHorizonPath give the line Uid "UH", which
            // ClearUserHorizonPath looks for.
            DrawHorizonPath(FinalHorizon, finalHorizonBrush, 1, "userHorizonPath");
            AddHoverEditSquares(UserHorizon, 10, _currentlyDraggedElement.Uid);
        }


        /// <summary>
        /// Full redraw. Later elements sit on top of earlier ones: horizons over sun paths, then
        /// the axis scales, then the edit squares last.
        /// </summary>
        private void DrawLines()
        {
            var height = Canvas.ActualHeight;
            var width = Canvas.ActualWidth;
            //if height is negative, this does not make sense and
            //leads to problem later
            //also valid at design time
            if (!(height > 0) && !(width > 0)) return;

            // Must run first; without it each redraw would stack duplicates over the previous
            // elements.
            ClearCanvas();
            //blue for the coordinate system
            var blueLine = new SolidColorBrush(Colors.Blue);
            //fat orange for user horizon
            //fat red for final horizon

            //thin yellow for sun path
            var sunPathColor = new SolidColorBrush(Colors.Yellow);
            var lightSunPathColor = new SolidColorBrush(Colors.LightYellow);
            var userPathColor = new SolidColorBrush(Colors.BlanchedAlmond);
            var lightUserPathColor = new SolidColorBrush(Colors.LightGray);
            //green for topographical horizon
            var topographicalHorizonColor = new SolidColorBrush(Colors.Green);

            var userHorizonColour = new SolidColorBrush(Colors.OrangeRed);
            var finalHorizonColour = new SolidColorBrush(Colors.Red);

            //sun paths
            if (SunPathsEnabled)
            {
                DrawSunPath(SummerSunPath, SunFontHeight, SunPathPointWidth, SunPathDotWidth, sunPathColor, SunPointScaleLineLength, true);
                DrawSunPath(EquinoxSunPath, SunFontHeight, SunPathPointWidth, SunPathDotWidth, sunPathColor, SunPointScaleLineLength, true);
                DrawSunPath(WinterSunPath, SunFontHeight, SunPathPointWidth, SunPathDotWidth, sunPathColor, SunPointScaleLineLength, true);
            }

            if (ReflectionPathsEnabled)
            {
                DrawSunPath(SummerReflectionPath, SunFontHeight, SunPathPointWidth, SunPathDotWidth, userPathColor, SunPointScaleLineLength, true);
                DrawSunPath(EquinoxReflectionPath, SunFontHeight, SunPathPointWidth, SunPathDotWidth, userPathColor, SunPointScaleLineLength, true);
                DrawSunPath(WinterReflectionPath, SunFontHeight, SunPathPointWidth, SunPathDotWidth, userPathColor, SunPointScaleLineLength, true);
            }

            //draw topographical horizon, if enabled
            if (TopographicalHorizonEnabled)
            {
                DrawHorizon(TopographicalHorizon, HorizonPointWidth, topographicalHorizonColor);
            }

            //draw user horizon
            DrawHorizon(UserHorizon, HorizonPointWidth, userHorizonColour);

            //draw final horizon
            DrawHorizonPath(FinalHorizon, finalHorizonColour);

            //draw coordinate system
            const double increment = 180 / 18;
            // increment is the integer division 180 / 18, which is 10. This loop labels 10° to 80°
            // (eight marks), and the next loop steps 20° from -170° to 170° (eighteen marks).
            for (var counter = 10.0; counter < 90; counter += increment)
            {
                // Same mapping as GetY: with height 450, counter 30 gives 450/90*60 = 300.
                var currentHeight = (height / 90) * (90 - counter);

                var verticalAxis = new Line
                {
                    X1 = 0,
                    X2 = YAxisScaleLineLength,
                    Y1 = currentHeight,
                    Y2 = currentHeight,
                    Stroke = blueLine,
                    StrokeThickness = 1
                };
                DrawOnCanvas(verticalAxis);

                // The label sits above its tick, raised by LabelPadding plus LabelHeight pixels.
                var heightLabel = new TextBlock
                {
                    Text = $"{counter:00}°",
                    Foreground = blueLine,
                    Margin = new Thickness(5, currentHeight - LabelPadding - LabelHeight, 0, 0),
                    FontSize = VerticalLabelFontSize,
                };
                DrawOnCanvas(heightLabel);
            }

            for (var counter = -170.0; counter < 180; counter += 2 * increment)
            {
                // Same mapping as GetX: with width 720, counter -170 gives 2*10 = 20.
                var currentWidth = (width / 360) * (counter + 180);
                var currentLine = new Line
                {
                    X1 = currentWidth,
                    X2 = currentWidth,
                    Y1 = height,
                    Y2 = height - XAxisScaleLineLength,
                    Stroke = blueLine,
                    StrokeThickness = 1
                };
                DrawOnCanvas(currentLine);
                var widthLabel = new TextBlock
                {
                    Text = $"{counter:00}°",
                    Foreground = blueLine,
                    Margin = new Thickness(currentWidth + 3, height - LabelPadding - LabelHeight, 0,
                        height - LabelPadding),
                    FontSize = HorizontalLabelFontSize,
                    VerticalAlignment = VerticalAlignment.Bottom,
                };
                DrawOnCanvas(widthLabel);
            }
            // An empty uid makes each square's Uid "sq" followed by its azimuth.
            AddHoverEditSquares(UserHorizon, 10, "");
        }

        /// <summary>
        /// Draws a path as an open polyline. The first point met at -180 (or 180) is remembered. A
        /// later point on the same edge with Y 0 is skipped. A later one with a nonzero Y removes
        /// the remembered point's canvas position and is added in its place.
        /// </summary>
        private void DrawHorizonPath(ICollection<HorizonPoint> path, Brush color, int thickness = 3, string lineName = "")
        {
            // A null or empty path draws nothing.
            if (path == null || path.Count == 0) return;
            var horizonPolyLine = new Polyline
            {
                Stroke = color,
                StrokeThickness = thickness
            };

            HorizonPoint lhsEdgePoint = null;
            HorizonPoint rhsEdgePoint = null;

            //we want to avoid duplicate points at the middle 180° and -180°
            foreach (var currentHorizonPoint in path)
            {
                var addPoint = true;
                if (currentHorizonPoint.X == -180)
                {
                    if (lhsEdgePoint != null)
                    {
                        if (currentHorizonPoint.Y == 0)
                        {
                            //is -180,0, so nothing to add
                            addPoint = false;
                        }
                        else
                        {
                            // Points.Remove matches by value. For example, (-180,0) followed by
                            // (-180,12) leaves only the raised point at the left edge.
                            horizonPolyLine.Points.Remove(GetPoint(lhsEdgePoint));
                        }
                    }
                    else
                    {
                        lhsEdgePoint = currentHorizonPoint;
                    }
                }
                else if (currentHorizonPoint.X == 180)
                {
                    if (rhsEdgePoint != null)
                    {
                        if (currentHorizonPoint.Y == 0)
                        {
                            addPoint = false;
                        }
                        else
                        {
                            // Mirror of the left-edge case, applied to the 180 edge.
                            horizonPolyLine.Points.Remove(GetPoint(rhsEdgePoint));
                        }
                    }
                    else
                    {
                        rhsEdgePoint = currentHorizonPoint;
                    }
                }

                if (addPoint) horizonPolyLine.Points.Add(GetPoint(currentHorizonPoint));
            }

            horizonPolyLine.Name = lineName;
            //if the lineName is userHorizonPath, the uid has to be UH
            //to be able to delete it again
            if (horizonPolyLine.Name.Equals("userHorizonPath"))
            {
                UIElement ui = horizonPolyLine;
                ui.Uid = "UH";
                DrawOnCanvas(ui);
            }
            else
            {
                DrawOnCanvas(horizonPolyLine);
            }
        }

        /// <summary>
        /// Creates one square per point, centred on it, with the point itself as DataContext so the
        /// handlers can reach the exact instance stored in UserHorizon.
        /// </summary>
        private void AddHoverEditSquares(IEnumerable<HorizonPoint> userHorizon, int pointWidth, string uid = "")
        {
            if (userHorizon == null) return;
            foreach (var x in userHorizon)
            {
                var hoveredPoint = new DraggableSquare
                {
                    Width = pointWidth,
                    Height = pointWidth,
                    Margin = new Thickness(GetX(x) - pointWidth / 2.0, GetY(x) - pointWidth / 2.0, 0, 0),
                    DataContext = x
                };

                // The square's own handler starts a drag, the shared mouse-up handler ends it, and
                // RemoveClick deletes the point.
                hoveredPoint.MouseLeftButtonDown += OnMouseLeftButtonDownOverSquare;
                hoveredPoint.MouseLeftButtonUp += OnMouseLeftButtonUp;
                hoveredPoint.RemoveClick += RemovePointFromUserHorizon;

                // because we need to identify it somehow in OnMouseLeftButtonDown when we are dragging it
                if (uid.Equals(""))
                {
                    // For example, azimuth -45 gives Uid "sq-45".
                    hoveredPoint.Uid = "sq" + x.X;
                }
                else
                {
                    hoveredPoint.Uid = uid;
                }
                DrawOnCanvas(hoveredPoint);
            }
        }

        private void RemovePointFromUserHorizon(object sender, RoutedEventArgs routedEventArgs)
        {
            // Acts only when the sender is a square bound to a HorizonPoint. The point is removed
            // from UserHorizon, listeners are notified and everything is redrawn.
            if (!(sender is DraggableSquare s) || !(s.DataContext is HorizonPoint p)) return;
            UserHorizon.Remove(p);
            UserHasModifiedHorizon(this, null);
            DrawLines();
        }


        /// <summary>
        /// Updates the coordinate readout on every move. While a square is dragged, it snaps the
        /// square to the whole-degree grid, replaces the dragged point in UserHorizon whenever the
        /// rounded position changes, and redraws only the final horizon.
        /// </summary>
        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            var p = TranslateCurrentMousePosition();

            // The casts lose nothing, because TranslateCanvasCoordinates already rounds to whole
            // degrees.
            MouseAzimuth = (int) p.X;
            MouseInclination = (int) p.Y;
            MousePosition = $"{MouseAzimuth}° / {MouseInclination}";

            // Both must be set. A drag begins in OnMouseLeftButtonDownOverSquare and ends on
            // mouse-up or when the mouse leaves the canvas.
            if (!(_currentlyDraggedElement is DraggableSquare square) || _lastSquarePosition == null) return;

            // Uses the rounded position p, so the square jumps in whole-degree steps rather than
            // following the pointer exactly.
            square.Margin = new Thickness(GetX(p) - square.Width / 2, GetY(p) - square.Height / 2, 0, 0);

            var newLocation = TranslateCanvasCoordinates(Mouse.GetPosition(Canvas).X, Mouse.GetPosition(Canvas).Y);
            // Only a change of at least one whole degree replaces the point, so smaller movements
            // neither touch the list nor raise the event.
            if (_lastSquarePosition.X != newLocation.X || _lastSquarePosition.Y != newLocation.Y)
            {
                UserHorizon.Remove(_lastSquarePosition);
                UserHorizon.Add(newLocation);
                UserHasModifiedHorizon(this, null);
                // Tracks the replacement instance so the next move, the mouse-up and leaving the
                // canvas all remove the right point.
                _lastSquarePosition = newLocation;
            }

            // DrawLines is not called here, so the filled user horizon polygon stays as drawn at
            // drag start until mouse-up triggers a full redraw.
            DrawFinalHorizon();
        }

        /// <summary>
        /// Completes a click or a drag. A plain click that began on the editor adds a point at the
        /// mouse position. The end of a drag removes the tracked point and re-adds one at the
        /// release position through TryAddingPointToUserHorizon, which moves it aside if another
        /// point already holds that azimuth.
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops handlers further along the routed event's path,
            // unless they are registered to see handled events.
            e.Handled = true;
            //the click started on the editor and no square was dragged
            if (_currentlyDraggedElement == null && _leftClickStartedOnEditor)
            {
                TryAddingPointToUserHorizon(TranslateCurrentMousePosition());
            }
            else if (_currentlyDraggedElement != null || _lastSquarePosition != null)
            {
                // Requires a square bound to a HorizonPoint; otherwise it returns before the state
                // is reset or the canvas redrawn.
                if (!(_currentlyDraggedElement is DraggableSquare s) || !(s.DataContext is HorizonPoint point)) return;
                // Removing the old copy first lets the re-added point land on its own azimuth
                // instead of being pushed aside by its previous position.
                UserHorizon.Remove(_lastSquarePosition);
                TryAddingPointToUserHorizon(TranslateCurrentMousePosition());
                _currentlyDraggedElement = null;
                _lastSquarePosition = null;
            }

            _leftClickStartedOnEditor = false;
            DrawLines();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets mouse-up tell a click that started on the editor apart from a release after a
            // press elsewhere.
            _leftClickStartedOnEditor = true;
        }

        /// <summary>
        /// The square currently being dragged, or null when no drag is in progress.
        /// </summary>
        private UIElement _currentlyDraggedElement;
        private bool _leftClickStartedOnEditor;
        private readonly Brush _originalBackground;
        /// <summary>
        /// The HorizonPoint instance currently stored in UserHorizon for the dragged square; it is
        /// replaced on each whole-degree move.
        /// </summary>
        private HorizonPoint _lastSquarePosition;

        private void OnMouseLeftButtonDownOverSquare(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            // Captures the square and its bound point; Canvas_MouseMove moves the point from here
            // on.
            _currentlyDraggedElement = sender as UIElement;
            if (_currentlyDraggedElement is DraggableSquare s)
            {
                _lastSquarePosition = (HorizonPoint) s.DataContext;
            }
        }

        /// <summary>
        /// Adds a point unless its azimuth is taken. It makes up to 12 attempts, shifting X one
        /// degree toward 0 each time an existing point lies within 0.1°. For example, adding X=50
        /// when points exist at 50 and 49 lands at 48. After twelve collisions the point is not
        /// added.
        /// </summary>
        private void TryAddingPointToUserHorizon(HorizonPoint point)
        {
            // A null list is replaced by a new one holding just this point, and no modification
            // event is raised.
            if (UserHorizon == null)
            {
                UserHorizon = new List<HorizonPoint> {point};
                return;
            }

            // Positive azimuths step down, while zero and negative ones step up, so the shift
            // moves toward the middle of the range.
            var direction = point.X > 0 ? -1 : 1;
            for (var counter = 0; counter < 12; counter++)
            {
                if (UserHorizon.Any(p => Math.Abs(p.X - point.X) < 0.1))
                {
                    // Mutates the passed-in point, so the caller's instance ends up at the final
                    // azimuth.
                    point.X += direction;
                    continue;
                }

                UserHorizon.Add(point);
                UserHasModifiedHorizon(this, null);
                break;
            }
        }

        /// <summary>
        /// Static, so it holds the last image loaded by any HorizonEditor.
        /// ChangeImageBrightnessAndContrast always starts from this unadjusted brush, so repeated
        /// adjustments do not compound.
        /// </summary>
        private static ImageBrush _currentImage;

        /// <summary>
        /// Fills the area between the horizon and the 0° baseline and puts a dot on each point. The
        /// polygon outline is (-180,0), an optional (-180,y180), the points sorted by azimuth, an
        /// optional (180,y180), then (180,0).
        /// </summary>
        private void DrawHorizon(ICollection<HorizonPoint> horizon, int pointWidth, SolidColorBrush color)
        {
            if (horizon == null || horizon.Count == 0) return;

            var userHorizonOverlayColor = new SolidColorBrush(color.Color);
            // For example, OverlayOpacity 30 gives 0.3; values below 0 or above 100 clamp to 0 or
            // 1.
            var tempOpacity = Math.Max(0, Math.Min(1, OverlayOpacity / 100F));
            userHorizonOverlayColor.Opacity = tempOpacity;

            var horizonPolygon = new Polygon
            {
                Stroke = color,
                StrokeThickness = 1,
                //color at ~ 50% opacity
                Fill = userHorizonOverlayColor,
                FillRule = FillRule.Nonzero,
            };

            // GetY180 and the outline both rely on this left-to-right order.
            var orderedHorizon = horizon.OrderBy(p => p.X);
            //first and last point of the ordered horizon
            var startPoint = new HorizonPoint(orderedHorizon.First().X, orderedHorizon.First().Y);
            var endPoint = new HorizonPoint(orderedHorizon.Last().X, orderedHorizon.Last().Y);

            horizonPolygon.Points.Add(GetPoint(new HorizonPoint(-180, 0)));

            //Close the fill, if horizon ends at 180, no line allowed otherwise fill is not properly closed
            double y180 = 0;
            // The seam points are added unless the horizon already reaches both -180 and 180, so
            // the fill meets both borders at the interpolated seam height.
            if (startPoint.X != -180 || endPoint.X != 180)
            {
                y180 = GetY180(orderedHorizon);
                horizonPolygon.Points.Add(GetPoint(new HorizonPoint(-180, y180)));
            }

            foreach (var currentHorizonPoint in orderedHorizon)
            {
                horizonPolygon.Points.Add(GetPoint(currentHorizonPoint));
                var point = GetCircleAtPoint(currentHorizonPoint, pointWidth, color);
                DrawOnCanvas(point);
            }

            //Close the fill, if horizon ends at 180, no line allowed otherwise fill is not properly closed
            if (startPoint.X != -180 || endPoint.X != 180)
            {
                horizonPolygon.Points.Add(GetPoint(new HorizonPoint(180, y180)));
            }

            horizonPolygon.Points.Add(GetPoint(new HorizonPoint(180, 0)));

            DrawOnCanvas(horizonPolygon);
        }

        /// <summary>
        /// Estimates the inclination at the ±180 seam by drawing a straight line from the last
        /// point, across the seam, to the first point. It expects points ordered by X. When the
        /// horizon already spans both edges, it returns the first point's Y.
        /// </summary>
        private static double GetY180(IEnumerable<HorizonPoint> horizon)
        {
            if (horizon == null) return 0;
            if (!horizon.Any()) return 0;
            var startPoint = new HorizonPoint(horizon.First().X, horizon.First().Y);
            var endPoint = new HorizonPoint(horizon.Last().X, horizon.Last().Y);
            var y180 = startPoint.Y;
            if (startPoint.X != -180 || endPoint.X != 180)
            {
                // The degrees crossed going from the last point through the seam to the first
                // point; this is never 0 inside this branch.
                var rightAbsX = startPoint.X + 180 + (180 - endPoint.X);
                var rightAbsY = startPoint.Y - endPoint.Y;
                var slope = rightAbsY / rightAbsX;
                var distanceTo180 = startPoint.X + 180;
                // Worked example: start (-170,10) and end (160,30) give a run of 30, a rise of
                // -20, a slope of -2/3 and a distance of 10, so y180 = 10 + 6.67 = 16.67. A single
                // point gives a run of 360 and a rise of 0, so it returns its own Y.
                y180 = startPoint.Y - distanceTo180 * slope;
            }

            return y180;
        }

        /// <summary>
        /// Draws a path sample by sample. Consecutive non-null points are joined by lines. Each
        /// sample gets a large dot on the hour or a small dot between, with an HH:mm tooltip taken
        /// from its index. Hour labels are added every second hour when the point is clear of the
        /// axis scales.
        /// </summary>
        private void DrawSunPath(ICollection<HorizonPoint> path, int sunFontHeight, int sunPathPointWidth, int sunPathDotWidth,
            Brush sunPathColor, int scaleLength, bool withHourlyLabels, bool withShadows = true)
        {
            if (path == null || path.Count == 0) return;
            double height = Canvas.ActualHeight;

            //drop shadows for readability
            var effect = withShadows ? new DropShadowEffect {Color = Colors.Black, ShadowDepth = 0.5, BlurRadius = 1} : null;

            var counter = 0;
            HorizonPoint lastPoint = null;
            foreach (var currentPoint in path)
            {
                // The index also counts nulls, so times stay aligned. For example, counter 9 gives
                // hour 2, minute 15 and tooltip "02:15"; curve is true for hours 0, 2, 4 and so
                // on.
                var isHourlyChange = counter % 4 == 0;
                var curve = isHourlyChange && counter / 4 % 2 == 0;
                var hour = Math.Floor(counter / 4.0);
                var minute = (counter - 4 * hour) * 15;
                var toolTipText = $"{hour.ToString("00")}:{minute.ToString("00")}";

                // A null sample breaks the line, so the next point starts fresh with no connecting
                // segment.
                if (currentPoint == null)
                {
                    lastPoint = null;
                    counter++;
                    continue;
                }

                if (lastPoint != null)
                {
                    //I chose 180° as the sign that the previous point and the current point are way too far apart
                    //this obviously works only if a day path is selected, which is the case here - I shouldn't have all paths in one data atucture to begin with
                    if (Math.Abs(lastPoint.X - currentPoint.X) < A180)
                    {
                        DrawOnCanvas(new Line
                        {
                            Stroke = sunPathColor,
                            StrokeThickness = 1,
                            X1 = GetX(lastPoint),
                            X2 = GetX(currentPoint),
                            Y1 = GetY(lastPoint),
                            Y2 = GetY(currentPoint),
                        });
                    }
                    else
                    {
                        // A jump of 180° or more is treated as crossing the ±180 seam and drawn as
                        // two lines, each running off one edge. For example, last at 175° and
                        // current at -175° give direction 1. The first line goes from 175° to the
                        // current point shifted one canvas width right, and the second from the
                        // last point shifted one width left to -175°.
                        var lineDirection = lastPoint.X - currentPoint.X > 0 ? 1 : -1;

                        DrawOnCanvas(new Line
                        {
                            Stroke = sunPathColor,
                            StrokeThickness = 1,
                            X1 = GetX(lastPoint),
                            X2 = GetX(currentPoint) + Canvas.ActualWidth * lineDirection,
                            Y1 = GetY(lastPoint),
                            Y2 = GetY(currentPoint),
                        });

                        DrawOnCanvas(new Line
                        {
                            Stroke = sunPathColor,
                            StrokeThickness = 1,
                            X1 = GetX(lastPoint) - Canvas.ActualWidth * lineDirection,
                            X2 = GetX(currentPoint),
                            Y1 = GetY(lastPoint),
                            Y2 = GetY(currentPoint),
                        });
                    }
                }

                if (isHourlyChange)
                {
                    DrawOnCanvas(GetCircleAtPoint(currentPoint, sunPathPointWidth, sunPathColor, effect), toolTipText);
                }
                else
                {
                    DrawOnCanvas(GetCircleAtPoint(currentPoint, sunPathDotWidth, sunPathColor, effect), toolTipText);
                }

                // Labels are skipped within scaleLength pixels of the left scale or the bottom
                // scale, so they do not overlap the tick labels.
                if (withHourlyLabels & curve && GetX(currentPoint) > scaleLength &&
                    (height - GetY(currentPoint)) > scaleLength)
                {
                    var invariant = CultureInfo.InvariantCulture;
                    // The label goes right of the dot (2 px) when the path is falling or level
                    // since the previous sample, and left of it (-12 px) when rising. Without a
                    // previous sample, the side follows the sign of the azimuth. The vertical
                    // shift of -22 places the text above the dot.
                    var horizontalShift = currentPoint.X > 0 ? sunPathPointWidth - 5 : -(sunPathPointWidth + 5);
                    var verticalShift = -(sunPathPointWidth + sunFontHeight);
                    if (lastPoint != null)
                        horizontalShift = lastPoint.Y - currentPoint.Y >= 0
                            ? sunPathPointWidth - 5
                            : -(sunPathPointWidth + 5);
                    // Invariant culture keeps the hour text the same in every locale.
                    var currentNumber = hour.ToString(invariant);

                    var invariantLabel = new TextBlock
                    {
                        Text = currentNumber,
                        Foreground = sunPathColor,
                        FontSize = sunFontHeight,
                        Margin = new Thickness(GetX(currentPoint) + horizontalShift,
                            GetY(currentPoint) + verticalShift, 0, 0),
                        Effect = effect,
                    };
                    DrawOnCanvas(invariantLabel);
                }

                lastPoint = currentPoint;
                counter++;
            }
        }

    
        /// <summary>
        /// With the topographical layer off, returns the user horizon extended to both edges; with
        /// no user points, returns the topographical horizon extended. Otherwise both are turned
        /// into polygons closed along 0°, added as subjects and merged by a union with non-zero
        /// fill.
        /// </summary>
        private List<HorizonPoint> CalculateFinalHorizon()
        {
            if (!TopographicalHorizonEnabled) return ExtendedHorizon(UserHorizon);

            if (UserHorizon == null || UserHorizon.Count == 0) return ExtendedHorizon(TopographicalHorizon);

            var topographicalPath = ConvertHorizonToClipperPolygon(TopographicalHorizon, false);
            var userPath = ConvertHorizonToClipperPolygon(UserHorizon, true);

            // Clipper works on integer coordinates, so ConvertHorizonToClipperPolygon truncates
            // each value toward zero (for example, 12.7 becomes 12).
            var clipper = new Clipper();
            var solution = new List<List<IntPoint>>();

            clipper.AddPolygon(topographicalPath, PolyType.ptSubject);
            clipper.AddPolygon(userPath, PolyType.ptSubject);

            clipper.Execute(ClipType.ctUnion, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            return ConvertClipperSolutionToHorizon(solution);
        }

        /// <summary>
        /// Samples the final horizon at each whole degree from -180 to 180. Degrees with no point
        /// within 0.1° are omitted, and where several points match, the highest wins. Both ends
        /// then get the higher of the two end inclinations, so the seam matches.
        /// </summary>
        private List<HorizonPoint> CalculateFinalHorizonClean()
        {
            var result = new List<HorizonPoint>();
            var horizon = CalculateFinalHorizon();
            if (horizon == null)
            {
                return result;
            }

            // A180 is 180 and the comparison is <=, so both edges are included, giving up to 361
            // points.
            for (var counter = -180.0; counter <= A180; counter += 1)
            {
                if (horizon.Any(p => Math.Abs(p.X - counter) < 0.1))
                {
                    result.Add(horizon.Where(p => Math.Abs(p.X - counter) < 0.1).OrderByDescending(p => p.Y).First());
                }
            }

            var startPoint = result.First();
            var endPoint = result.Last();
            // For example, ends at (-180,4) and (180,7) both become 7.
            var maxY = Math.Max(startPoint.Y, endPoint.Y);

            endPoint.Y = maxY;
            startPoint.Y = maxY;

            return result;
        }

        /// <summary>
        /// Returns a sorted copy of the horizon bracketed by (-180,y180) and (180,y180), or null
        /// for null input. A single point (30,10) gives (-180,10), (30,10), (180,10).
        /// </summary>
        private List<HorizonPoint> ExtendedHorizon(IEnumerable<HorizonPoint> horizon)
        {
            if (horizon == null) return null;
            var fullHorizon = new List<HorizonPoint>(horizon.OrderBy(pt => pt.X));
            var y180 = GetY180(horizon.OrderBy(pt => pt.X));

            fullHorizon.Insert(0, new HorizonPoint(-A180, y180));
            fullHorizon.Add(new HorizonPoint(A180, y180));

            return SortPointsByX(fullHorizon);
        }

        /// <summary>
        /// Takes the solution polygon with the most vertices and ignores any others. It drops the
        /// baseline corners from it, converts the vertices to HorizonPoints, then puts (-180,0)
        /// first and (180,0) last before sorting by X. Null or empty input returns null.
        /// </summary>
        private static List<HorizonPoint> ConvertClipperSolutionToHorizon(
            IEnumerable<List<IntPoint>> list)
        {
            if (list == null) return null;
            if (!list.Any()) return null;

            var horizonPath = list.OrderByDescending(l => l.Count).First();
            // IndexOf > 0 means a corner is removed only when it is not the first vertex.
            if (horizonPath.IndexOf(new IntPoint(-A180, 0L)) > 0) horizonPath.Remove(new IntPoint(-A180, 0L));
            if (horizonPath.IndexOf(new IntPoint(A180, 0L)) > 0) horizonPath.Remove(new IntPoint(A180, 0L));

            var points = horizonPath.Select(intPoint => new HorizonPoint(Math.Round((double) intPoint.X), Math.Round((double) intPoint.Y)))
                .ToList();

            points.Insert(0, new HorizonPoint(-A180, 0));
            points.Add(new HorizonPoint(A180, 0));

            // OrderBy is stable, so the inserted (-180,0) stays ahead of other -180 points and the
            // appended (180,0) stays last among the 180 points.
            return SortPointsByX(points);
        }

        private static List<HorizonPoint> SortPointsByX(IEnumerable<HorizonPoint> h)
        {
            return h.OrderBy(p => p.X).ToList();
        }

        /// <summary>
        /// Builds a polygon that starts at (-180,0), follows the sorted points and ends at (180,0),
        /// enclosing the area below the horizon. For the user horizon, points at the interpolated
        /// seam height are added at both edges when that height is nonzero; the topographical
        /// horizon gets none.
        /// </summary>
        private static List<IntPoint> ConvertHorizonToClipperPolygon(IEnumerable<HorizonPoint> horizon, bool isUserHorizon)
        {
            var polygon = new List<IntPoint> {new IntPoint(-A180, 0)};
            var y180 = GetY180(horizon.OrderBy(pt => pt.X));
            if (y180 != 0 && isUserHorizon) polygon.Add(new IntPoint(-A180, (long) y180));

            polygon.AddRange(horizon.OrderBy(point => point.X).Select(point => new IntPoint((long) point.X, (long) point.Y)));

            //Close the fill, if horizon ends at 180, no line allowed otherwise fill is not properly closed
            if (y180 != 0 && isUserHorizon) polygon.Add(new IntPoint(A180, (long) y180));
            polygon.Add(new IntPoint(A180, 0));
            return polygon;
        }

        /// <summary>
        /// A filled circle of the given width, centred on the point; Margin positions the top-left
        /// corner, hence the half-width offset.
        /// </summary>
        private Ellipse GetCircleAtPoint(HorizonPoint point, int width, Brush color, Effect effect = null)
        {
            return new Ellipse
            {
                Width = width,
                Height = width,
                Stroke = color,
                StrokeThickness = 1,
                Fill = color,
                Effect = effect,
                Margin = new Thickness(GetX(point) - width / 2.0, GetY(point) - width / 2.0, 0, 0),
            };
        }

        /// <summary>
        /// Every drawn element passes through here so that it is recorded in _lineCache. A blank
        /// tooltip text adds no tooltip.
        /// </summary>
        private void DrawOnCanvas(UIElement element, string toolTipText = "")
        {
            if (!string.IsNullOrWhiteSpace(toolTipText))
            {
                var toolTip = new ToolTip {Content = toolTipText};
                ToolTipService.SetToolTip(element, toolTip);
            }

            _lineCache.Add(element);
            Canvas.Children.Add(element);
        }

        /// <summary>
        /// Removes only the cached elements, then empties the cache.
        /// </summary>
        private void ClearCanvas()
        {
            foreach (var element in _lineCache)
            {
                Canvas.Children.Remove(element);
            }

            _lineCache.Clear();
        }

        /// <summary>
        /// Removes the drag-time path (Uid starting "UH") and every element sharing the dragged
        /// square's Uid, including that square. ToList collects the matches first, because Children
        /// cannot be changed while it is being enumerated. Requires _currentlyDraggedElement to be
        /// non-null.
        /// </summary>
        private void ClearUserHorizonPath()
        {
            foreach (var toRemove in Canvas.Children.Cast<UIElement>()
                .Where(ui => ui.Uid.StartsWith("UH") || ui.Uid.Equals(_currentlyDraggedElement.Uid)).ToList())
                Canvas.Children.Remove(toRemove);
        }

        /// <summary>
        /// Maps azimuth -180..180 to 0..ActualWidth; width 720 and X 90 give 540.
        /// </summary>
        private double GetX(HorizonPoint p)
        {
            return Canvas.ActualWidth / 360 * (p.X + 180);
        }

        /// <summary>
        /// Places inclination 90 at the top and 0 at the bottom; height 450 and Y 10 give 400.
        /// </summary>
        private double GetY(HorizonPoint p)
        {
            return (Canvas.ActualHeight / 90) * (90 - p.Y);
        }

        private Point GetPoint(HorizonPoint p)
        {
            var x = GetX(p);
            var y = GetY(p);
            return new Point(x, y);
        }

        /// <summary>
        /// Inverse of GetX and GetY, rounded to whole degrees. On a 720×450 canvas, (544,100) gives
        /// azimuth 92 and inclination 70.
        /// </summary>
        private HorizonPoint TranslateCanvasCoordinates(double x, double y)
        {
            var azimuth = Math.Round(x / (Canvas.ActualWidth / 360) - 180);
            var height = Math.Round(90 - y / (Canvas.ActualHeight / 90));

            return new HorizonPoint(azimuth, height);
        }

        private HorizonPoint TranslateCurrentMousePosition()
        {
            var mousePosition = Mouse.GetPosition(Canvas);
            return TranslateCanvasCoordinates(mousePosition.X, mousePosition.Y);
        }


        /// <summary>
        /// OnLoad reads the whole image at load time, so the file is not held open.
        /// IgnoreImageCache forces a fresh read even if the same URI was loaded before. The string
        /// must parse as an absolute URI or file path.
        /// </summary>
        private static void ChangeBackgroundImage(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (!(source is HorizonEditor editor)) return;

            if (e.NewValue != null)
            {
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.CreateOptions |= BitmapCreateOptions.IgnoreImageCache;
                bitmap.CreateOptions |= BitmapCreateOptions.IgnoreColorProfile;
                bitmap.UriSource = new Uri((string) e.NewValue);
                bitmap.EndInit();
                editor.Canvas.Background = new ImageBrush(bitmap);
                // A second brush over the same bitmap, kept as the unadjusted source for later
                // brightness and contrast changes.
                _currentImage = new ImageBrush(bitmap);
            }
            else
            {
                editor.Canvas.Background = editor._originalBackground;
            }
        }

        /// <summary>
        /// Rebuilds the background from the unadjusted _currentImage. Brightness is applied first,
        /// then contrast through System.Drawing, and the result goes back to a WPF BitmapSource
        /// through a GDI HBITMAP. Does nothing unless the background is an ImageBrush; any
        /// exception leaves the current background as it is.
        /// </summary>
        public void ChangeImageBrightnessAndContrast()
        {
            if (Canvas.Background.GetType() != typeof(ImageBrush)) return;
            try
            {
                var resultBrush = new ImageBrush();
                var bitmap = BitmapImage2Bitmap((BitmapImage) _currentImage.ImageSource);
                bitmap = AdjustBrightness(bitmap, ImageBrightness);
                bitmap = AdjustContrast(bitmap, ImageContrast);
                // GetHbitmap creates a GDI object that has to be released with DeleteObject; the
                // finally below frees it even if the conversion throws.
                var hBitmap = bitmap.GetHbitmap();
                BitmapSource newImage;
                try
                {
                    newImage = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty,
                        BitmapSizeOptions.FromEmptyOptions());
                }
                finally
                {
                    DeleteObject(hBitmap);
                }
                bitmap.Dispose();
                resultBrush.ImageSource = newImage;
                Canvas.Background = resultBrush;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Releases the HBITMAP handle created by GetHbitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>Adjusts the brightness.</summary>
        private System.Drawing.Bitmap AdjustBrightness(System.Drawing.Bitmap im, int value)
        {
            var bmp = im;
            // Brightness works as an offset on the matrix's 0..1 channel scale. A value of 51
            // gives 0.2, so every red, green and blue value rises by 51 out of 255.
            var sliderValue = value / 255F;

            // Create a new bitmap with the same size as the source bitmap
            var newBmp = new System.Drawing.Bitmap(bmp.Width, bmp.Height);

            // Create a graphics object based on the new bitmap
            var graph = System.Drawing.Graphics.FromImage(newBmp);

            // Define an array that contains the values that will transform the colors of the source image
            var cm = new System.Drawing.Imaging.ColorMatrix(new[]
            {
                new float[] {1, 0, 0, 0, 0}, // this line preserves the red channel of each color
                new float[] {0, 1, 0, 0, 0}, // this line preserves the green channel of each color
                new float[] {0, 0, 1, 0, 0}, // this line preserves the blue channel of each color
                new float[] {0, 0, 0, 1, 0}, // this line preserves the alpha channel of each color
                new[] {sliderValue, sliderValue, sliderValue, 0, 1}
            });

            var attributes = new System.Drawing.Imaging.ImageAttributes();
            // Set the value of the color matrix
            attributes.SetColorMatrix(cm);
            // Draws the source through the matrix into the new bitmap. The input is not modified;
            // the new bitmap is returned.
            graph.DrawImage(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height,
                System.Drawing.GraphicsUnit.Pixel, attributes);

            attributes.Dispose();
            graph.Dispose();
            return newBmp;
        }

        /// <summary>Adjusts the contrast.</summary>
        private static System.Drawing.Bitmap AdjustContrast(System.Drawing.Bitmap im, int value)
        {
            var bmp = im;
            // Contrast scale s = ((100+value)/100)². A value of 20 gives 1.44 and an offset of
            // -0.22, so a channel at 0.75 becomes 0.86. A value of -100 gives 0, turning every
            // pixel mid-gray.
            var sliderValue = (100 + value) / 100F;
            sliderValue *= sliderValue; // I dont know why but scalar is the square value of the other editors

            // Create a new bitmap with the same size as the source bitmap
            var newBmp = new System.Drawing.Bitmap(bmp.Width, bmp.Height);

            // Create a graphics object based on the new bitmap
            var graph = System.Drawing.Graphics.FromImage(newBmp);
            // 0.5·s + (1−s)/2 = 0.5 for any s, so mid-gray stays fixed while other values spread
            // away from it or toward it.
            var tempValue = (1F - sliderValue) / 2;

            // Define an array that contains the values that will transform the colors of the source image
            var cm = new System.Drawing.Imaging.ColorMatrix(new float[][]
            {
                new[] {sliderValue, 0, 0, 0, 0}, // this line preserves the red channel of each color
                new[] {0, sliderValue, 0, 0, 0}, // this line preserves the green channel of each color
                new[] {0, 0, sliderValue, 0, 0}, // this line preserves the blue channel of each color
                new float[] {0, 0, 0, 1, 0}, // this line preserves the alpha channel of each color
                new[] {tempValue, tempValue, tempValue, 0, 1}
            });

            var attributes = new System.Drawing.Imaging.ImageAttributes();
            // Set the value of the color matrix
            attributes.SetColorMatrix(cm);
            graph.DrawImage(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, bmp.Width, bmp.Height,
                System.Drawing.GraphicsUnit.Pixel, attributes);

            attributes.Dispose();
            graph.Dispose();
            return newBmp;
        }

        /// <summary>
        /// Moves a WPF bitmap into System.Drawing by encoding it as BMP into memory and decoding
        /// it. Copying into a new Bitmap lets the stream and the first bitmap be disposed, since a
        /// GDI+ bitmap built from a stream needs that stream kept open.
        /// </summary>
        private static System.Drawing.Bitmap BitmapImage2Bitmap(BitmapImage bitmapImage)
        {
            using (var outStream = new MemoryStream())
            {
                var enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(bitmapImage));
                enc.Save(outStream);
                using (var bitmap = new System.Drawing.Bitmap(outStream))
                {
                    return new System.Drawing.Bitmap(bitmap);
                }
            }
        }

        /// <summary>
        /// Shared property-changed callback: a change to any property registered with it triggers a
        /// full redraw.
        /// </summary>
        private static void InitiateRedraw(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            if (!(source is HorizonEditor editor)) return;
            editor.Redraw();
        }

        /// <summary>
        /// All positions depend on ActualWidth and ActualHeight, so every resize redraws.
        /// </summary>
        private void SizeChanged(object sender, SizeChangedEventArgs e)
        {
            DrawLines();
        }

        /// <summary>
        /// Leaving during a drag discards the dragged point rather than placing it at the edge,
        /// then redraws and notifies listeners.
        /// </summary>
        private void OnMouseLeaveCanvas(object sender, MouseEventArgs e)
        {
            if (_currentlyDraggedElement != null)
            {
                UserHorizon.Remove(_lastSquarePosition);
                _lastSquarePosition = null;
                _currentlyDraggedElement = null;
                DrawLines();
                UserHasModifiedHorizon(this, null);
            }

            MouseAzimuth = 0;
            MouseInclination = 0;
        }

        /// <summary>
        /// Exports the canvas as PNG. It renders at 300 DPI (800 × 400 DIPs becomes 2500 × 1250
        /// pixels), re-decodes at 1800 pixels wide, and returns a new stream positioned at 0 for
        /// the caller to use.
        /// </summary>
        public MemoryStream GetHorizonImage()
        {
            // first save as png
            var rtb = new RenderTargetBitmap(
                (int) (Canvas.ActualWidth * 300 / 96),
                (int) (Canvas.ActualHeight * 300 / 96),
                300,
                300,
                PixelFormats.Pbgra32);
            rtb.Render(Canvas);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(rtb));

            var memoryStream = new MemoryStream();
            encoder.Save(memoryStream);
            
            //clip away unnecessary white space and have a valid aspect ratio for printing
            memoryStream.Seek(0, SeekOrigin.Begin);
            var resizedImage = new BitmapImage();
            resizedImage.BeginInit();
            resizedImage.StreamSource = memoryStream;
            // Only the width is set, so decoding scales the height to keep the aspect ratio.
            resizedImage.DecodePixelWidth = 1800;
            resizedImage.EndInit();

            var resultingEncoder = new PngBitmapEncoder();
            resultingEncoder.Frames.Add(BitmapFrame.Create(resizedImage));
            
            memoryStream = new MemoryStream();
            resultingEncoder.Save(memoryStream);
            memoryStream.Seek(0, SeekOrigin.Begin);
            return memoryStream;
        }

        #region Rendering Constants

        private const double YAxisScaleLineLength = 15;
        private const double XAxisScaleLineLength = 15;
        private const int LabelPadding = 5;
        private const int LabelHeight = 10;
        private const int VerticalLabelFontSize = 10;
        private const int HorizontalLabelFontSize = 10;

        /// <summary>
        /// Marks the ±180 azimuth seam. It is used for the edge points and as the jump threshold in
        /// DrawSunPath.
        /// </summary>
        private const int A180 = 180;
        
        /// <summary>
        /// Pixel sizes for sun paths: label font 15, hourly dots 7, quarter-hour dots 5.
        /// SunPointScaleLineLength is the margin that keeps hour labels clear of the axis scales.
        /// </summary>
        private const int SunFontHeight = 15;
        private const int SunPathPointWidth = 7;
        private const int SunPointScaleLineLength = 15;
        private const int SunPathDotWidth = 5;
        private const int HorizonPointWidth = 5;

        #endregion
    }
}
