/*
 * Draws a heating circuit whose shape follows AnteilNT: a radiator branch, a serpentine coil
 * branch, or both side by side, fed from the two bottom ports. DrawHT and DrawNT add their pipes
 * to a shared list, draw their own symbol, and record in the tuple fields where a three-way valve
 * and a pump belong. DrawInternal then computes crossings over all pipes, draws them, and last
 * draws the recorded valves and pumps, so those symbols come after the pipes.
 */
using System.Linq;
using System.Collections.Generic;
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.Anlagenbilder {
    class Heizung : DrawingComponent {
        /// <summary>
        /// Each pair records whether a symbol is needed in this draw and where its center is;
        /// DrawInternal clears them first, so a branch left out this time leaves no symbol from an
        /// earlier draw.
        /// </summary>
        private (bool exists, Point2D position) _dwvHT;
        private (bool exists, Point2D position) _dwvNT;
        private (bool exists, Point2D position) _pumpeHT;
        private (bool exists, Point2D position) _pumpeNT;
        private DrawingResource _radiator;

        public Heizung() {
            // X is a fraction of the 180 width: Eintritt lies 10 units from the left, and 35 / 215
            // of 180 puts Austritt about 29.3 units from the left.
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Eintritt", X = 10.0 / 180.0, Y = 1 });
            AddPort(new DrawingPort(this, Direction.Down) { Name = "Austritt", X = 35.0 / 215.0, Y = 1 });
        }

        public override string Id => "Heizung";

        public override bool PortsMovable => false;

        protected override void LoadResourcesInternal() {
            _radiator = new DrawingResource(_properties, "Radiator");
        }
        public override void PrepareDraw() {
            Size = new Size2D(180, 215);
        }

        protected override void DrawInternal(ModelDrawingContext dc) {
            var eintrittHT = Ports["Eintritt"].Position;
            var austrittHT = Ports["Austritt"].Position;
            var alleVerbindungen = new List<Verbindung>();

            _dwvHT = (false, Point2D.Null);
            _dwvNT = (false, Point2D.Null);
            _pumpeHT = (false, Point2D.Null);
            _pumpeNT = (false, Point2D.Null);
            // AnteilNT 0 draws only the radiator branch and 100 only the coil; any other value,
            // including one outside 0 to 100, takes the combined layout.
            if(_properties.AnteilNT == 0) {
                DrawHT(dc, alleVerbindungen, eintrittHT, austrittHT, false);
            } else if(_properties.AnteilNT == 100) { 
                DrawNT(dc, alleVerbindungen, eintrittHT, austrittHT);
            } else {
                // alles komplett zweimal zeichnen:
                var NTeintritt = eintrittHT.Add(0, -25);
                // Both branches start 25 above the ports, and the coil branch is also shifted 50
                // to the right; the coil receives the points named HT, while the radiator receives
                // the NT ones.
                var NTaustritt = austrittHT.Add(0, -25);
                var HTeintritt = eintrittHT.Add(50, -25);
                var HTaustritt = austrittHT.Add(50, -25);

                DrawNT(dc, alleVerbindungen, HTeintritt, HTaustritt);
                DrawHT(dc, alleVerbindungen, NTeintritt, NTaustritt, true);

                // Short vertical pipes carry the ports up to the radiator branch; the next two
                // pipes start at the port's x, 5 and 20 below the coil's start points, and run
                // over to the coil.
                var v = new Verbindung(_properties.Styles.Vorlauf, _properties.Styles.RohreEckenradius);
                alleVerbindungen.Add(v);
                v.AddSegment(eintrittHT, NTeintritt, Direction.Right);
                v = new Verbindung(_properties.Styles.Ruecklauf, _properties.Styles.RohreEckenradius);
                alleVerbindungen.Add(v);
                v.AddSegment(austrittHT, NTaustritt, Direction.Right);

                v = new Verbindung(_properties.Styles.Vorlauf, _properties.Styles.RohreEckenradius);
                alleVerbindungen.Add(v);
                v.AddSegment(new Point2D(eintrittHT.X, HTeintritt.Y + 5), HTeintritt, Direction.Right);
                v.AddCorners();
                v = new Verbindung(_properties.Styles.Ruecklauf, _properties.Styles.RohreEckenradius);
                alleVerbindungen.Add(v);
                v.AddSegment(new Point2D(austrittHT.X, HTaustritt.Y + 5 + 15), HTaustritt, Direction.Right);
                v.AddCorners();
                alleVerbindungen.Add(v);

            }
            // Every pipe must already be in the list here, because each one gets its crossings
            // against the horizontal segments of all pipes, its own included, before any pipe is
            // drawn.
            var linien = alleVerbindungen.SelectMany(v => v).Where(s => s.Typ == SegmentTyp.Horizontal);
            alleVerbindungen.ForEach(v => v.AddCrossings(linien.ToList()));
            alleVerbindungen.ForEach(v => v.Draw(dc));

            if(_dwvHT.exists) {
                DrawDreiWegeVentil(dc, _dwvHT.position, Direction.Right);
            }
            if(_dwvNT.exists) {
                DrawDreiWegeVentil(dc, _dwvNT.position, Direction.Right);
            }
            if(_pumpeHT.exists) {
                DrawPumpe(dc, _pumpeHT.position, Direction.Down);
            }
            if(_pumpeNT.exists) {
                DrawPumpe(dc, _pumpeNT.position, Direction.Down);
            }
        }

        void DrawHT(ModelDrawingContext dc, List<Verbindung> alleVerbindungen, Point2D eintritt, Point2D austritt, bool mitNT) {
            var dwvPos = eintritt.Add(0, -15);
            var pumpePos = austritt.Add(0, -35);
            // When the coil is present, the radiator sits 175 above its start instead of 95; the
            // coil, which starts at the same height, reaches 100 above it.
            var radiatorPos = mitNT ? eintritt.Add(47, -175) : eintritt.Add(47, -95);
            var rlPos = radiatorPos.Add(0, 25);
            var v = new Verbindung(_properties.Styles.Vorlauf, _properties.Styles.RohreEckenradius);
            alleVerbindungen.Add(v);
            v.AddSegment(eintritt, radiatorPos, Direction.Up);
            v.AddCorners();
            v = new Verbindung(_properties.Styles.Ruecklauf, _properties.Styles.RohreEckenradius);
            alleVerbindungen.Add(v);
            v.AddSegment(austritt, rlPos, Direction.Up);
            v.AddCorners();

            v = new Verbindung(_properties.Styles.Ruecklauf, _properties.Styles.RohreEckenradius);
            alleVerbindungen.Add(v);
            // This horizontal return pipe runs from the valve position across to the return line's
            // x.
            v.AddSegment(dwvPos, new Point2D(austritt.X, dwvPos.Y), Direction.Right);

            _radiator.Draw(dc, radiatorPos.Add(0, -10), new Size2D(122, 64));

            _dwvHT = (true, dwvPos);
            _pumpeHT = (true, pumpePos);
        }
        void DrawNT(ModelDrawingContext dc, List<Verbindung> alleVerbindungen, Point2D eintritt, Point2D austritt) {
            var dwvPos = eintritt.Add(0, -15);
            var pumpePos = austritt.Add(0, -35);
            var rad = 9;
            var n = 3;
            // diff equals the coil's total drop: six 60-unit runs joined by five arcs of rad each,
            // 5 × 9 = 45. The coil therefore starts 45 above steigrohrPos, and its last left run
            // ends exactly where the return pipe meets it.
            var diff = 5 * rad;
            var steigrohrPos = eintritt.Add(35, -55);
            var gliederRohrPos = steigrohrPos.Add(0, -diff);
            var rohrLaenge = 60;
            var v = new Verbindung(_properties.Styles.Vorlauf, _properties.Styles.RohreEckenradius);
            alleVerbindungen.Add(v);
            v.AddSegment(eintritt, gliederRohrPos, Direction.Up);
            v.AddCorners();
            v = new Verbindung(_properties.Styles.Ruecklauf, _properties.Styles.RohreEckenradius);
            alleVerbindungen.Add(v);
            v.AddSegment(austritt, steigrohrPos, Direction.Up);
            v.AddCorners();

            v = new Verbindung(_properties.Styles.Ruecklauf, _properties.Styles.RohreEckenradius);
            alleVerbindungen.Add(v);
            v.AddSegment(dwvPos, new Point2D(austritt.X, dwvPos.Y), Direction.Right);

            var p1 = gliederRohrPos;
            var p2 = p1.Add(rohrLaenge, 0);
            var s = new Size2D(rad / 2, rad / 2);

            for(var i = 0; i < n; i++) {
                dc.AddLine(p1, p2, _properties.Styles.Vorlauf);
                p1 = p2;
                p2 = p1.Add(0, rad);
                dc.AddArc(p1, p2, s, largeFlag: true, sweepFlag: true, _properties.Styles.Vorlauf);
                p1 = p2;
                p2 = p1.Add(-rohrLaenge, 0);
                dc.AddLine(p1, p2, _properties.Styles.Vorlauf);
                p1 = p2;
                p2 = p1.Add(0, rad);
                // The arc after the final left run is skipped, so the coil ends on a run instead
                // of dropping a further rad.
                if(i < n - 1) {
                    dc.AddArc(p1, p2, s, largeFlag: true, sweepFlag: false, _properties.Styles.Vorlauf);
                    p1 = p2;
                    p2 = p1.Add(rohrLaenge, 0);
                }
            }

            _dwvNT = (true, dwvPos);
            _pumpeNT = (true, pumpePos);

        }
    }
}
