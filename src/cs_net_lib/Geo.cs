using System.Collections.Generic;
using Tekla.Structures.Geometry3d;

using Polygon = Tekla.Structures.Model.Polygon;

namespace cs_net_lib
{
	/// <summary>
	/// Conversions between the host's polygons and point lists, and simple point arithmetic.
	/// </summary>
	public static class Geo
	{
		/// <summary>
		/// The points of the polygon, in order, as a new list.
		/// </summary>
		public static List<Point> ConvertPolygon(Polygon polygon)
		{
			List<Point> points = new List<Point>();
			foreach (Point point in polygon.Points)
				points.Add(point);
			return points;
		}

		/// <summary>
		/// A new polygon holding the points, in order.
		/// </summary>
		public static Polygon ConvertPolygon(List<Point> points)
		{
			Polygon polygon = new Polygon();
			polygon.Points.AddRange(points);
			return polygon;
		}

		/// <summary>
		/// The point halfway between the two points.
		/// </summary>
		public static Point GetCenterPoint3D(Point p1, Point p2)
		{
			return new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2, (p1.Z + p2.Z) / 2);
		}
	}
}
