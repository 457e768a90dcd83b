/*
 * Maps paper coordinates inside a view rectangle to screen pixels and back using one uniform
 * scale, and renders onto a bitmap. Setting View or Screen recomputes the scale _screen2view as
 * the smaller of the two per-axis ratios, so the whole view fits on the screen. When either
 * rectangle has a zero side, the scale falls back to 1. The Y direction given at construction
 * decides whether paper Y is flipped against the screen height. Drawing runs in the order
 * BeginDraw, then Clear and drawing through Graphics, then EndDraw, which disposes the Graphics
 * and hands back the bitmap.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

#endregion

namespace QuareTix.Drawing
{
    public class DrawingContext
    {
        #region Constructors

        public DrawingContext(
            YRichtung yRichtung)
        {
            _yRichtung = yRichtung;
        }

        #endregion

        #region Fields

        private Rect2D _paper;

        private Rect2D _view;

        private Size2D _screen;

        private Bitmap _bitmap;

        private YRichtung _yRichtung;

        /// <summary>
        /// Pixels per paper unit, written only by the View and Screen setters and read by every
        /// PaperToScreen and ScreenToPaper overload.
        /// </summary>
        private double _screen2view;

        #endregion

        #region Properties

        public Rect2D Paper
        {
            get => _paper;
            set => _paper = value;
        }

        public Rect2D View
        {
            get => _view;
            set
            {
                _view = value;

                // A zero side would make a ratio zero or divide by zero, so the scale is reset to
                // 1 instead. Otherwise, with a screen of 800x600 and a view of 200x100, scaleX is
                // 4 and scaleY is 6; 4 is chosen, so the width fills the screen and the height
                // leaves room.
                if (_view.Height == 0 ||
                    _view.Width == 0 ||
                    _screen.Width == 0 ||
                    _screen.Height == 0)
                {
                    _screen2view = 1;
                    return;
                }

                var scaleX = _screen.Width / _view.Width;
                var scaleY = _screen.Height / _view.Height;
                _screen2view = scaleY > scaleX ? scaleX : scaleY;
            }
        }

        public Size2D Screen
        {
            get => _screen;
            set
            {
                _screen = value;

                // This repeats the View setter's computation, so the scale is correct whichever of
                // View and Screen is set last.
                if (_view.Height == 0 ||
                    _view.Width == 0 ||
                    _screen.Width == 0 ||
                    _screen.Height == 0)
                {
                    _screen2view = 1;
                    return;
                }

                var scaleX = _screen.Width / _view.Width;
                var scaleY = _screen.Height / _view.Height;
                _screen2view = scaleY > scaleX ? scaleX : scaleY;
            }
        }

        public Graphics Graphics { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Gibt die Papiergröße in Bildschirmmaß zurück
        /// </summary>
        public double PaperToScreen(
            double paper)
        {
            return paper * _screen2view;
        }

        public Size2D PaperToScreen(
            Size2D paper)
        {
            return new Size2D(PaperToScreen(paper.Width), PaperToScreen(paper.Height));
        }

        public Point2D PaperToScreen(
            Point2D paper)
        {
            // With PointsUpAt_Y1, Y is measured up from view.Bottom and subtracted from the screen
            // height, so larger paper Y moves up; otherwise it is measured down from view.Top. For
            // example, with a scale of 4, a screen height of 600, a view bottom of 0 and a paper Y
            // of 10, the result is 600 - 40 = 560.
            return new Point2D(
                (paper.X - _view.Left) * _screen2view,
                _yRichtung == YRichtung.PointsUpAt_Y1 ?
                    ((_screen.Height) - ((paper.Y - _view.Bottom) * _screen2view)) :
                    ((paper.Y - _view.Top) * _screen2view));
        }

        public Size2D PaperToScreen(
            Rect2D paper)
        {
            return new Size2D(PaperToScreen(paper.Width), PaperToScreen(paper.Height));
        }

        /// <summary>
        ///     Gibt die Bildschirmgröße in Papiermaß zurück
        /// </summary>
        public double ScreenToPaper(
            double screen)
        {
            return screen / _screen2view;
        }

        public Size2D ScreenToPaper(
            Size2D screen)
        {
            return new Size2D(ScreenToPaper(screen.Width), ScreenToPaper(screen.Height));
        }

        public Point2D ScreenToPaper(
            Point2D screen)
        {
            // This inverts the point mapping of PaperToScreen. Screen Y 560 with the values above
            // gives (600 - 560) / 4 + 0 = 10.
            return new Point2D(
                (screen.X / _screen2view) + _view.Left, 
                _yRichtung == YRichtung.PointsUpAt_Y1 ?
                    (((_screen.Height) - screen.Y) / _screen2view) + _view.Bottom : 
                    (screen.Y / _screen2view) + _view.Top);
        }

        public void BeginDraw()
        {
            // Convert.ToInt32 rounds the double screen size to whole pixels, and each call creates
            // a new bitmap.
            _bitmap = new Bitmap(Convert.ToInt32(_screen.Width), Convert.ToInt32(_screen.Height));
            Graphics = Graphics.FromImage(_bitmap);
            Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            Graphics.CompositingQuality = CompositingQuality.HighSpeed;
            Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            Graphics.PageUnit = GraphicsUnit.Pixel;
            Graphics.TextContrast = 0;
        }

        public void Clear(Color color)
        {
            Graphics.Clear(color);
        }

        public Bitmap EndDraw()
        {
            // Only the Graphics is disposed; the bitmap is returned to the caller, and the
            // Graphics property keeps pointing at the disposed object until the next BeginDraw.
            Graphics.Dispose();
            return _bitmap;
        }

        #endregion
    }
}
