// Stand-in for the CAD host's geometry types (see Host.cs).
namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public Point() { }

        public Point(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Point(Point point) : this(point.X, point.Y, point.Z) { }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }
}
