using System;

namespace QuareTix.Drawing
{
    public static class Vector2DExtensions
    {
        /// <summary>
        /// Vorzeichenbehafteter Winkel (Bogenmaß, -π bis π) von u nach v, positiv gegen den
        /// Uhrzeigersinn bei nach oben zeigender y-Achse; bei YRichtung.Down mit umgekehrtem Vorzeichen.
        /// </summary>
        public static double Angle(this Vector2D u, Vector2D v, YRichtung yRichtung)
        {
            double angle = Math.Atan2(u.Cross(v), u.Dot(v));
            return yRichtung == YRichtung.Down ? -angle : angle;
        }
    }
}
