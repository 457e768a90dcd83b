/*
 * Holds four 3D vertices with one normal per vertex. When no normals are passed, each is the
 * normalized cross product of the edge to the next vertex and the edge to the previous one, so the
 * winding order decides which side they face. That path needs at least four vertices.
 */
namespace QuareTix.Drawing
{
    public class Quadrilateral
    {
        public Point3D[] Vertices { get; private set; }

        public Vector3D[] Normals { get; private set; }

        public Quadrilateral(
            Point3D[] vertices,
            Vector3D[] normals)
        {
            Vertices = vertices;

            if (normals == null)
            {
                Normals = new Vector3D[4];
                Vector3D v;
                Normals[0] = (v = (Vertices[1] - Vertices[0]).Cross(Vertices[3] - Vertices[0])).Normalized;
                Normals[1] = (v = (Vertices[2] - Vertices[1]).Cross(Vertices[0] - Vertices[1])).Normalized;
                Normals[2] = (v = (Vertices[3] - Vertices[2]).Cross(Vertices[1] - Vertices[2])).Normalized;
                Normals[3] = (v = (Vertices[0] - Vertices[3]).Cross(Vertices[2] - Vertices[3])).Normalized;
            }
            else
            {
                Normals = normals;
            }
        }
    }
}
