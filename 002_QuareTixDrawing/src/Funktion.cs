using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.Common;

namespace QuareTix.Drawing
{
    /// <summary>
    /// Eine Funktion, die aus beliebigen aber stetigen Stützstellen besteht.
    /// </summary>
    public class Funktion
    {
        /// <summary>
        /// Erzeugt die Funktion aus einem stetigen Funktionsabschnitt.
        /// </summary>
        /// <param name="punkte"></param>
        public Funktion(IEnumerable<Point2D> punkte) { Stuetzpunkte = new List<Point2D>(punkte); }

        /// <summary>
        /// Das erste X der Funktion.
        /// </summary>
        public double MinX => Empty ? throw new Exception("Die Funktion enthält keine Punkte.") : Stuetzpunkte.First().X;

        /// <summary>
        /// Das letzte X der Funktion.
        /// </summary>
        public double MaxX => Empty ? throw new Exception("Die Funktion enthält keine Punkte.") : Stuetzpunkte.Last().X;
        
        /// <summary>
        /// Das maximale Y der Funktion.
        /// </summary>
        public double MaxY => Empty ? throw new Exception("Die Funktion enthält keine Punkte.") : Stuetzpunkte.Max(p => p.Y);

        /// <summary>
        /// Alle Stützpunkte der Funktion.
        /// </summary>
        public List<Point2D> Stuetzpunkte { get; private set; }

        /// <summary>
        /// Supporting points are assumed sorted by ascending X.
        /// </summary>
        private bool Empty => !Stuetzpunkte.Any();

        /// <summary>
        /// Verringert die Funktion auf den Abschnitt bis X_max.
        /// </summary>
        /// <param name="x_max"></param>
        public void ReduceMaxX(double x_max) 
        {
            // Nothing happens if x_max is not below the end; below the start it throws.
            if (x_max >= MaxX) return;
            if (x_max < MinX) throw new ArgumentException($"x_max = {x_max} ist kleiner als das aktuelle X_min {MinX}");

            // Evaluated before removal, because removal destroys the segment that holds x_max.
            var y_max = Y(x_max);

            int index = 0;
            while ((index < Stuetzpunkte.Count - 1) && (x_max > Stuetzpunkte[index].X))
            {
                index++;
            }
                      
            // Removes every point from the first with X >= x_max onward; a point exactly at x_max
            // is removed and added again.
            for (int i = Stuetzpunkte.Count - 1; i >= index; i--)
            {
                Stuetzpunkte.RemoveAt(i);    
            }

            Stuetzpunkte.Add(new Point2D(x_max, y_max));
        }

        /// <summary>
        /// Verringert die Funktion auf den Abschnitt ab X_min.
        /// </summary>
        /// <param name="x_min"></param>
        public void IncreaseMinX(double x_min)
        {
            if (x_min <= MinX) return;
            if (x_min > MaxX) throw new ArgumentException($"x_min = { x_min } ist größer als das aktuelle MaxX {MaxX}");
            
            // Read before removal, for the same reason.
            var y_min = Y(x_min);

            int index = 0;
            while ((index < Stuetzpunkte.Count - 1) && (x_min > Stuetzpunkte[index].X))
            {
                index++;
            }

            // Keeps the first point with X >= x_min; a point exactly at x_min serves as the new
            // start point.
            Stuetzpunkte.RemoveRange(0, index);

            if (Stuetzpunkte[0].X > x_min) Stuetzpunkte.Insert(0, new Point2D(x_min, y_min));
        }

        /// <summary>
        /// Liefert die Ordinate an der gesuchten Stelle X.
        /// </summary>
        /// <param name="X"></param>
        /// <returns></returns>
        public double Y(double X)
        {
            if (X < MinX || X > MaxX) throw new ArgumentException($"X = {X} außerhalb des gültigen Bereiches {MinX}..{MaxX}");
            int Stelle = 0;
            // Linear scan for the segment; equal neighbouring X values give a division by zero.
            while (X > Stuetzpunkte[Stelle + 1].X) { Stelle++; }
            Point2D p1 = Stuetzpunkte[Stelle];
            Point2D p2 = Stuetzpunkte[Stelle + 1];
            return p1.Y + (X - p1.X) * (p2.Y - p1.Y) / (p2.X - p1.X);
        }
        
        /// <summary>
        /// Liefert den Schnittpunkt zweier Funktionen.
        /// </summary>
        /// <param name="f"></param>
        /// <param name="deltaY"></param>
        /// <returns></returns>
        public (bool, Point2D) Schnittpunkt(Funktion f, double deltaY)
        {
            // Searches only over the shared X range; if it is empty, Y throws.
            double x_unten = Math.Max(MinX, f.MinX);
            double x_oben = Math.Min(MaxX, f.MaxX);

            double delta_y_unten = Y(x_unten);
            double delta_y_oben = Y(x_oben);

            double g_y_unten = f.Y(x_unten);
            double g_y_oben = f.Y(x_oben);

            bool xHatGroesserEY = delta_y_unten > g_y_unten;
            var IstAufGleicherSeite = (delta_y_oben > g_y_oben) == xHatGroesserEY;
            // With no sign change at the ends there is no search; an even number of crossings
            // stays undetected.
            if (IstAufGleicherSeite) return (false, Point2D.Null);

            double x = 0, delta_y_x = 0, g_y_x = 0;
            // Bisection ends when the Y values agree within deltaY or after 1000 steps; the last
            // midpoint is returned either way.
            int iteration = 1000;
            do
            {
                x = (x_unten + x_oben) / 2;
                delta_y_x = Y(x);
                g_y_x = f.Y(x);
                var IstGleicherFehler = (delta_y_x > g_y_x) == xHatGroesserEY;
                if (IstGleicherFehler)
                {
                    x_unten = x;
                }
                else
                {
                    x_oben = x;
                }
                iteration--;
            } while (!MathHelper.AreClose(delta_y_x, g_y_x, deltaY) && (iteration > 0));
            return ((true, new Point2D(x, delta_y_x)));
        }
    }
}
