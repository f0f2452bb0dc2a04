/*
 * Static helpers that draw temporary graphics in the Tekla model view through GraphicsDrawer. They
 * draw line segments, text markers prefixed with "●", the three axes of a coordinate system,
 * polygon outlines with optional vertex labels, and filled polygons. Most overloads pass their
 * work to DrawLine(p1, p2, color) or DrawPoint(point, text, color) and use the red field as the
 * default colour. Each drawing call creates its own GraphicsDrawer. Filled polygons are drawn by
 * calling GraphicsDrawer's non-public DrawFilledPolygon through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Geometry3d;

using Line = Tekla.Structures.Geometry3d.Line;
using Polygon = Tekla.Structures.Model.Polygon;
using Color = Tekla.Structures.Model.UI.Color;

namespace cs_net_lib
{
	#region UI
	public static class UI
	{
		#region Fields
		/// <summary>
		/// These are public, mutable static fields. Reassigning red or blue changes the colours
		/// that the default overloads use. Colour components are in the 0..1 range.
		/// </summary>
		public static Color black = new Color();
		public static Color blue = new Color();
		public static Color green = new Color();
		public static Color Pink = new Color();
		public static Color purple = new Color();
		public static Color red = new Color();
		public static Color white = new Color();
		#endregion

		static UI()
		{
			black = new Tekla.Structures.Model.UI.Color(0.0, 0.0, 0.0);
			blue = new Tekla.Structures.Model.UI.Color(0.0, 0.0, 1.0);
			green = new Tekla.Structures.Model.UI.Color(0.0, 1.0, 0.0);
			Pink = new Tekla.Structures.Model.UI.Color(1.0, 0.0, 1.0);
			purple = new Tekla.Structures.Model.UI.Color(0.3, 0.1, 0.3);
			red = new Tekla.Structures.Model.UI.Color(1.0, 0.0, 0.0);
			white = new Tekla.Structures.Model.UI.Color(1.0, 1.0, 1.0);
		}

		#region Methods
		/// <param name="polygon">ポリゴンを渡し、メインウィンドウに塗りつぶしたポリゴンが描写される。</param>
		/// <param name="doubleSided">
		/// trueで両面描写
		/// falseで表面描写
		/// </param>
		public static bool DrawFilledPolygon(Tekla.Structures.Model.Polygon polygon, Tekla.Structures.Model.UI.Color color, Boolean doubleSided = true)
		{
			// Passes the polygon through Geo.ConvertPolygon and uses the List<Point> overload.
			return DrawFilledPolygon(Geo.ConvertPolygon(polygon), color, doubleSided);
		}
		public static bool DrawFilledPolygon(List<Point> polygon, Tekla.Structures.Model.UI.Color color, Boolean doubleSided = true)
		{
			bool result = false;
			try
			{
				var type = typeof(Tekla.Structures.Model.UI.GraphicsDrawer);
				// The reflected method is looked up as a non-public instance method. It is called
				// with an ArrayList of points and a colour, so the argument array must keep that
				// shape.
				var method = type.GetMethod("DrawFilledPolygon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

				var target = new Tekla.Structures.Model.UI.GraphicsDrawer();
				var array = new System.Collections.ArrayList(polygon.ToList<Point>());
				// Any exception, including a failed lookup that leaves method null, is caught
				// below, and the method returns false.
				result = (Boolean)method.Invoke(target, new object[] { array, color });

				// 裏面を描写
				if (doubleSided)
				{
					// Reversing the point order draws the opposite face. The result is true only
					// if both calls return true.
					array.Reverse();
					result = result && (Boolean)method.Invoke(target, new object[] { array, color });
				}

			}
			catch (Exception e)
			{
				e.ToString();
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Draws labelled markers at both ends, then a red segment between them.
		/// </summary>
		public static void DrawLine(Point p1, Point p2, string comment1, string comment2)
		{
			DrawPoint(p1, comment1);
			DrawPoint(p2, comment2);
			DrawLine(p1, p2, red);
		}

		public static void DrawLine(Point p1, Point p2, Color textColor)
		{
			var graphics = new Tekla.Structures.Model.UI.GraphicsDrawer();
			graphics.DrawLineSegment(p1, p2, textColor);
		}

		public static void DrawLine(LineSegment lineSegment)
		{
			DrawLine(lineSegment.Point1, lineSegment.Point2, red);
		}

		public static void DrawLine(LineSegment lineSegment, string text)
		{
			var graphics = new Tekla.Structures.Model.UI.GraphicsDrawer();
			DrawLine(lineSegment.Point1, lineSegment.Point2, red);
			// The label is placed at the point that Geo.GetCenterPoint3D returns for the segment's
			// two ends.
			graphics.DrawText(Geo.GetCenterPoint3D(lineSegment.Point1, lineSegment.Point2), "●" + text, red);
		}

		public static void DrawLine(Point p1, Point p2)
		{
			DrawLine(p1, p2, red);
		}
		/// <summary>
		/// The Z axis is the cross product of X and Y. All three axes are then scaled to length
		/// 1500, so each line is 1500 model units long whatever the input axis lengths were.
		/// </summary>
		public static void DrawPlane(Tekla.Structures.Geometry3d.CoordinateSystem planeCoord, Tekla.Structures.Model.UI.Color lineColor, Tekla.Structures.Model.UI.Color textColor, string comment)
		{
			Vector axisZ = planeCoord.AxisX.Cross(planeCoord.AxisY);

			planeCoord.AxisX.Normalize(1500);
			planeCoord.AxisY.Normalize(1500);

			axisZ.Normalize(1500);

			var graphics = new Tekla.Structures.Model.UI.GraphicsDrawer();

			// Casting an axis vector to a Point and adding it to the origin gives the tip of that
			// axis, which is where its X/Y/Z label goes.
			var pointX = new Point(planeCoord.Origin + (Point)planeCoord.AxisX);
			var pointY = new Point(planeCoord.Origin + (Point)planeCoord.AxisY);
			var pointZ = new Point(planeCoord.Origin + (Point)axisZ);
			graphics.DrawLineSegment(planeCoord.Origin, pointX, lineColor);
			graphics.DrawLineSegment(planeCoord.Origin, pointY, lineColor);
			graphics.DrawLineSegment(planeCoord.Origin, pointZ, lineColor);

			graphics.DrawText(pointX, "X", textColor);
			graphics.DrawText(pointY, "Y", textColor);
			graphics.DrawText(pointZ, "Z", textColor);
			graphics.DrawText(planeCoord.Origin, comment, textColor);

		}

		public static void DrawPlane(Tekla.Structures.Model.UI.Color lineColor, Tekla.Structures.Model.UI.Color textColor)
		{
			// Uses a default-constructed CoordinateSystem with no comment text.
			var planeCoord = new Tekla.Structures.Geometry3d.CoordinateSystem();

			DrawPlane(planeCoord, lineColor, textColor, string.Empty);
		}

		public static void DrawPlane(string comment)
		{
			var planeCoord = new Tekla.Structures.Geometry3d.CoordinateSystem();

			DrawPlane(planeCoord, red, blue, comment);
		}
		#region other

		public static void DrawPlane(Tekla.Structures.Geometry3d.CoordinateSystem planeCoord)
		{
			DrawPlane(planeCoord, red, blue, string.Empty);
		}
		public static void DrawPlane()
		{
			var planeCoord = new Tekla.Structures.Geometry3d.CoordinateSystem();

			DrawPlane(planeCoord, red, blue, string.Empty);
		}

		#endregion


		public static void DrawPoint(Point point, string text)
		{
			DrawPoint(point, text, red);
		}

		public static void DrawPoint(Point point, string text, Color textColor)
		{
			var graphics = new Tekla.Structures.Model.UI.GraphicsDrawer();

			graphics.DrawText(point, "●" + text, textColor);
		}

		public static void DrawPoint(double x, double y, double z, string text)
		{
			DrawPoint(new Point(x, y, z), text);
		}

		/// <summary>
		/// Draws a closed outline, with the last vertex joined back to the first. For 4 points the
		/// segments are 0-1, 1-2, 2-3 and 3-0. Each segment's start vertex gets a label chosen by
		/// type. With PointIndex the labels are ●0 to ●3. With InputTextAndPointIndex and the text
		/// "A", vertex 2 is labelled ●A-2.
		/// </summary>
		public static void DrawPolygon(Polygon polygon, Tekla.Structures.Model.UI.Color color, DrawPolygonTextType type = DrawPolygonTextType.None, string inputText = "", double offsetX = 0, double offsetY = 0, double offsetZ = 0)
		{
			var points = polygon.Points;
			int i = 0;

			while (i < points.Count)
			{
				// The vertices are copied into new Points, and the offsets are applied to the
				// copies. The outline and its labels shift together.
				Point p = new Point((Point)points[i]);
				Point q;

				// 最後の点は最初の点とつなぐ
				if (i != points.Count - 1)
				{
					q = new Point(points[i + 1] as Point);
				}
				else
				{
					q = new Point(points[0] as Point);
				}
				p.X += offsetX; p.Y += offsetY; p.Z += offsetZ;
				q.X += offsetX; q.Y += offsetY; q.Z += offsetZ;
				DrawLine(p, q, color);

				// 文字も描く
				switch (type)
				{
					case DrawPolygonTextType.PointIndex:
						DrawPoint(p, i.ToString(), color);
						break;

					case DrawPolygonTextType.InputText:
						DrawPoint(p, inputText, color);
						break;

					case DrawPolygonTextType.InputTextAndPointIndex:
						DrawPoint(p, inputText + "-" + i.ToString(), color);
						break;

					default:
						break;
				}

				i++;
			}
		}
		#endregion


		/// <summary>
		/// Passes the list through Geo.ConvertPolygon and uses the Polygon overload with the same
		/// options.
		/// </summary>
		public static void DrawPolygon(List<Point> polygon, Tekla.Structures.Model.UI.Color color, DrawPolygonTextType type = DrawPolygonTextType.None, string inputText = "", double offsetX = 0, double offsetY = 0, double offsetZ = 0)
		{
			DrawPolygon(Geo.ConvertPolygon(polygon), color, type, inputText, offsetX, offsetY, offsetZ);

		}

		/// <summary>
		/// Selects the label DrawPolygon writes at each vertex: none, its index, the given text, or
		/// text-dash-index.
		/// </summary>
		public enum DrawPolygonTextType
		{
			None,
			PointIndex,
			InputText,
			InputTextAndPointIndex
		}
	}
	#endregion

}
