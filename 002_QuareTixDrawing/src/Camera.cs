/*
 * Models a camera that maps world points to film pixel coordinates and turns pixel coordinates
 * back into world-space rays. The constructor chains LookAt (camera to world), a four-point affine
 * map, a fixed matrix that does the perspective divide, and a scale and offset onto the film
 * resolution. In every product the right factor applies first. GenerateRay runs the
 * camera-to-screen chain backwards for one pixel.
 */
using System;

namespace QuareTix.Drawing
{
    public class Camera
    {
        public Point3D Position { get; }
        public Point3D Look { get; }
        public Vector3D Up { get; }
        public Vector3D Right { get; }
        public double FOV { get; }

        public Transformation CameraToWorld { get; }
        public Transformation WorldToScreen { get; }
        public Film Film { get; }

        protected Transformation _perspective;
        protected Transformation _parallel;
        protected Transformation _cameraToView;
        protected Transformation _viewToScreen;
        protected Transformation _cameraToScreen;

        public Camera(Point3D position, Point3D look, Vector3D up, double fov, Film film)
        {
            Position = position;
            Look = look;
            Up = up;
            FOV = fov;

            Vector3D right = look - position;
            right = right.Cross(up);
            Right = right.Normalized;

            CameraToWorld = Transformation.LookAt(position, look, up);
            Film = film;

            double z_f = 1000;
            double z_n = 0.01;
            Vector3D k = new Vector3D(0, 0, -1);
            Vector3D r = new Vector3D(0, 1, 0);
            Vector3D s = new Vector3D(1, 0, 0);

            // With z_f = 1000 and fov = π/2, b = (0,0,-1000) and c = (1000,0,-1000); for an
            // 800×600 film (Aspect 0.75), d = (0,750,-1000).
            Point3D a = new Point3D(0, 0, 0);
            Point3D b = a + z_f * k;
            Point3D c = b + z_f * Math.Tan(fov / 2.0) * s;
            Point3D d = b + z_f * Math.Tan(fov / 2.0) * r * film.Resolution.Aspect;

            _perspective = Transformation.PointsToPoints
            (
                new[] { a, b, c, d },
                new[]
                {
                    new Point3D(0, 0, 0), new Point3D(0, 0, -1), new Point3D(1, 0, -1),
                    new Point3D(0, 1, -1)
                }
            );
            // Its last row gives w = -(z_f - z_n)·z, so after the divide x and y become x/-z and
            // y/-z. A point at z = -1 keeps its x and y and gets z = -1.
            _parallel = Transformation.FromMatrix
            (
                new Matrix4D
                (
                    z_f - z_n, 0, 0, 0,
                    0, z_f - z_n, 0, 0,
                    0, 0, z_f, z_n,
                    0, 0, -(z_f - z_n), 0
                )
            );
            _cameraToView = _parallel * _perspective;
            // Translation runs first, then scaling. So x = -1 → 0 and x = 1 → Width, while y = 1 →
            // 0 and y = -1 → Height.
            _viewToScreen =
                Transformation.Scale(film.Resolution.Width / 2, -film.Resolution.Height / 2, 1) *
                Transformation.Translation(new Vector3D(1, -1, 0));
            _cameraToScreen = _viewToScreen * _cameraToView;

            WorldToScreen = _cameraToScreen * CameraToWorld.Inverse();
        }

        public Ray GenerateRay(Point2D screen)
        {
            // Unprojects at screen depth 0. Any point on the pixel's line of sight gives the same
            // direction from the camera origin.
            Point3D p_screen = _cameraToScreen.ApplyInverse(new Point3D(screen.X, screen.Y, 0));
            Point3D p_camera = new Point3D(0, 0, 0);

            Vector3D v_camera = (p_screen - p_camera).Normalized;

            Ray ray = new Ray(CameraToWorld.Apply(p_camera), CameraToWorld.Apply(v_camera));

            return ray;
        }
    }
}
