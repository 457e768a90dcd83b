/*
 * Exercises the drawing library by rendering to bitmaps and probing pixel colours. Plant pictures
 * are loaded from an XML layout and component SVGs written to a temp folder, prepared, then drawn
 * or queried for port positions. A pipe gets its bends rounded, and a year-long series is drawn as
 * a diagram. A fixed style set with pure red flow and blue return pipes lets the tests find drawn
 * parts by colour alone.
 */
using System.Drawing;
using System.IO;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing;
using QuareTix.Drawing.Anlagenbilder;
using QuareTix.Drawing.DiagramBuilder;
using QuareTix.Drawing.SVG;
using Xunit;

namespace GeoTSol.Tests.Drawing
{
    public class DrawingTests
    {
        /// <summary>
        /// Zero corner radius and plain colours make the rendered pipe pixels predictable enough to
        /// test by colour thresholds.
        /// </summary>
        private class Styles : IDrawingStyles
        {
            public SvgStyle Ruecklauf => new SvgStyle { Stroke = RuecklaufColor, StrokeWidth = 4 };
            public SvgStyle Vorlauf => new SvgStyle { Stroke = VorlaufColor, StrokeWidth = 4 };
            public SvgStyle Stromversorgung => new SvgStyle { Stroke = Color.Black, StrokeWidth = 1 };
            public Color VorlaufColor => Color.Red;
            public Color RuecklaufColor => Color.Blue;
            public Color DefaultDarkColor => Color.Black;
            public Color SpeicherWarmColor => Color.Red;
            public Color SpeicherKaltColor => Color.Blue;
            public double RohreEckenradius => 0;
            public double RohreStrokeWidth => 4;
        }

        /// <summary>
        /// Scans every pixel column by column and returns on the first match. It is false when no
        /// pixel passes, including for an empty bitmap.
        /// </summary>
        private static bool HasColor(Bitmap bitmap, System.Func<Color, bool> test)
        {
            for (int x = 0; x < bitmap.Width; x++)
                for (int y = 0; y < bitmap.Height; y++)
                    if (test(bitmap.GetPixel(x, y)))
                        return true;
            return false;
        }

        [Fact]
        public void DrawsPlantPictureFromLayoutAndComponentSvg()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plant-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "components"));
            // The component SVG is a solid green 40 by 60 rectangle, so any pixel inside a placed
            // boiler should read pure green.
            File.WriteAllText(Path.Combine(folder, "components", "Kessel.svg"),
                "<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 40 60\"><rect x=\"0\" y=\"0\" width=\"40\" height=\"60\" fill=\"#00ff00\"/></svg>");
            // Two boilers 120 units apart on x are joined by one flow connection from K1's right
            // outlet to K2's left one. Port names are the component name, a dot and the port.
            File.WriteAllText(Path.Combine(folder, "Test.xml"),
                "<drawing version=\"1.0\"><components>" +
                "<component id=\"Kessel\" name=\"K1\" x=\"20\" y=\"20\"/>" +
                "<component id=\"Kessel\" name=\"K2\" x=\"140\" y=\"20\"/>" +
                "</components><connections>" +
                "<connection typ=\"Vorlauf\"><port name=\"K1.AustrittRechts\"/><port name=\"K2.AustrittLinks\"/></connection>" +
                "</connections></drawing>");

            var properties = new DrawingProperties { ResourceLoader = new FileResourceLoader(folder, "components"), Styles = new Styles() };
            // Only the name is given, so the layout and the component SVGs both come through the
            // loader set in properties.
            DrawingPlant plant = DrawingPlantSerializer.Load("Test", properties);
            plant.PrepareDraw();

            // Paper, screen and view are the same 220 by 100 rectangle with y pointing down, so
            // one drawing unit maps to one pixel.
            var rect = new Rect2D(Point2D.Null, new Size2D(220, 100), YRichtung.Down);
            var dc = new DrawingContext(YRichtung.Down) { Paper = rect, Screen = rect.Size, View = rect };
            dc.BeginDraw();
            dc.Clear(Color.White);
            plant.Draw(dc);
            Bitmap bitmap = dc.EndDraw();

            // K1 sits at (20, 20) and is 40 by 60, covering x 20..60 and y 20..80, so (40, 50)
            // falls inside it.
            Color boiler = bitmap.GetPixel(40, 50);
            Assert.True(boiler.G > 200 && boiler.R < 50 && boiler.B < 50, boiler.ToString());
            // The boilers are green and the background white, so strong red can only come from the
            // flow pipe stroke.
            Assert.True(HasColor(bitmap, c => c.R > 200 && c.G < 50 && c.B < 50), "no flow pipe drawn");
        }

        [Fact]
        public void ValveTurnedRightHasItsFirstConnectionOnTheRight()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plant-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Test.xml"),
                "<drawing version=\"1.0\"><components>" +
                "<component id=\"Dreiwegeventil\" name=\"V\" richtung=\"Right\" x=\"20\" y=\"20\"/>" +
                "</components><connections/></drawing>");

            var properties = new DrawingProperties { ResourceLoader = new FileResourceLoader(folder, "components"), Styles = new Styles() };
            DrawingPlant plant = DrawingPlantSerializer.Load("Test", properties);
            // PrepareDraw runs before the port lookup, just as it runs before Draw in the plant
            // test.
            plant.PrepareDraw();

            // Turned right, the valve has no connection on its left side.
            Assert.Equal(plant.Components["V"].Bounds.Right, plant.GetPort("V.Anschluss_1").Position.X, 9);
        }

        [Fact]
        public void PipeWithTwoBendsKeepsItsLastLeg()
        {
            // Right 100, down 50, right 100 with a bend radius of 10: each bend becomes an arc and
            // the pipe still ends at its last point.
            var pipe = new Verbindung(new SvgStyle(), 10)
            {
                new Segment(new Point2D(0, 0), new Point2D(100, 0), SegmentTyp.Horizontal),
                new Segment(new Point2D(100, 0), new Point2D(100, 50), SegmentTyp.Vertical),
                new Segment(new Point2D(100, 50), new Point2D(200, 50), SegmentTyp.Horizontal)
            };
            // Three straight legs plus one arc per bend give five segments. Index 4 is the last
            // leg, shortened at its start by the arc but not at its end.
            pipe.AddCorners();

            Assert.Equal(5, pipe.Count);
            Assert.Equal(200, pipe[4].P_2.X, 9);
            Assert.Equal(50, pipe[4].P_2.Y, 9);
        }

        [Fact]
        public void DrawsYearDiagramOfGivenSeries()
        {
            // Each colour list holds a single colour; the series gets its own colour explicitly
            // below.
            var builder = new DiagramBuilder(
                new System.Collections.Generic.List<Color> { Color.Orange },
                new System.Collections.Generic.List<Color> { Color.Red },
                new System.Collections.Generic.List<Color> { Color.Blue });
            var reihe = new Datenreihe("Temp") { Quantity = Quantity.Temperatur, Aggregation = DatenreiheAggregation.Gemittelt };
            // Sized for one year of hourly values, matching the loop's 8760 Log and Write calls of
            // 3600 s each.
            reihe.Prepare(2, 8760, 3600);
            for (int h = 0; h < 8760; h++)
            {
                // A sine over the year between 0 and 20 °C, converted to the SI unit before
                // logging. For example, h = 2190 (a quarter year) gives sin(π/2) = 1, so 20 °C.
                reihe.Log(UnitConvert.ToSIvalue(10 + 10 * System.Math.Sin(h / 8760.0 * 2 * System.Math.PI), Unit.Celsius), 3600);
                reihe.Write();
            }

            // The key "A/Temp" ties the series to the colour, diagram type and legend label set on
            // the following lines.
            builder.AddDatenreihe("A/Temp", reihe);
            builder.SetColorAndDiagramtype("A/Temp", Color.Red, DiagramType.Verlauf);
            builder.SetLegendeLabel("A/Temp", "Temperatur");
            // The display range and the diagram are prepared after the series is configured and
            // before the bitmap is requested.
            builder.PrepareAnzeigebereich(Intervall.Jahr, Intervall.Tag);
            builder.PrepareDiagram();

            Bitmap bitmap = builder.GetBitmap(new Size2D(600, 400), 1.0);

            Assert.Equal(600, bitmap.Width);
            Assert.True(HasColor(bitmap, c => c.R > 200 && c.G < 60 && c.B < 60), "no curve drawn");
        }
    }
}
