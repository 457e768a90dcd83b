/*
 * Holds an immutable start point and direction; the direction is stored exactly as given.
 */
namespace QuareTix.Drawing
{
    public class Ray
    {
        public Point3D Origin { get; }
        public Vector3D Direction { get; }

        public Ray(Point3D position, Vector3D direction)
        {
            Origin = position;
            Direction = direction;
        }
    }
}
