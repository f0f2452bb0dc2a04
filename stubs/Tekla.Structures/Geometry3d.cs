// Stand-in for the CAD host's geometry types (see Host.cs).
using System;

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

        public static Point operator +(Point first, Point second)
        {
            return new Point(first.X + second.X, first.Y + second.Y, first.Z + second.Z);
        }
    }

    public class Vector : Point
    {
        public Vector(double x, double y, double z) : base(x, y, z) { }

        public Vector Cross(Vector other)
        {
            return new Vector(Y * other.Z - Z * other.Y, Z * other.X - X * other.Z, X * other.Y - Y * other.X);
        }

        /// <summary>Rescales this vector in place to the length given and returns that length.</summary>
        public double Normalize(double length)
        {
            double current = Math.Sqrt(X * X + Y * Y + Z * Z);
            if (current == 0)
                return 0;
            X *= length / current;
            Y *= length / current;
            Z *= length / current;
            return length;
        }
    }

    public class LineSegment
    {
        public LineSegment(Point point1, Point point2)
        {
            Point1 = point1;
            Point2 = point2;
        }

        public Point Point1 { get; set; }
        public Point Point2 { get; set; }
    }

    /// <summary>The program names this type in a using alias only.</summary>
    public class Line
    {
    }

    public class CoordinateSystem
    {
        public CoordinateSystem()
        {
            Origin = new Point();
            AxisX = new Vector(1, 0, 0);
            AxisY = new Vector(0, 1, 0);
        }

        public Point Origin { get; set; }
        public Vector AxisX { get; set; }
        public Vector AxisY { get; set; }
    }
}
