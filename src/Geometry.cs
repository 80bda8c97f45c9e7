using System;
using System.Collections.Generic;
using System.Drawing;

namespace MyShapes.SDK
{
  public sealed class Geometry
  {
    /// <summary>
    /// Verifica se um ponto esta perto de outro, baseado em uma tolerancia
    /// </summary>
    /// <param name="p"></param>
    /// <param name="tp"></param>
    /// <param name="tolerance"></param>
    /// <returns></returns>
    public static bool IsNear(Point p, Point tp, int tolerance)
    {
      if ((Math.Abs(p.X - tp.X) < tolerance) &&
        (Math.Abs(p.Y - tp.Y) < tolerance))
        return true;

      return false;
    }

    public static bool IsNear(Point p, Point tp)
    {
      // Eight pixels matches the size of the endpoint circles drawn on lines.
      return IsNear(p, tp, 8);
    }

    public static Rectangle GetRectangle(Point p1, Point p2)
    {
      int x1 = Math.Min(p1.X, p2.X);
      int y1 = Math.Min(p1.Y, p2.Y);
      int x2 = Math.Max(p1.X, p2.X);
      int y2 = Math.Max(p1.Y, p2.Y);
      return Rectangle.FromLTRB(x1, y1, x2, y2);
    }

    /// <summary>
    /// Bounding box of all points; an empty array throws on the first access.
    /// </summary>
    public static Rectangle GetRectangle(Point[] points)
    {
      int x1 = points[0].X;
      int y1 = points[0].Y;
      int x2 = points[0].X;
      int y2 = points[0].Y;

      // Starting at index 0 rechecks the seed point, which changes nothing.
      for (int i = 0; i < points.Length; i++)
      {
        if (points[i].X < x1)
          x1 = points[i].X;

        if (points[i].Y < y1)
          y1 = points[i].Y;

        if (points[i].X > x2)
          x2 = points[i].X;

        if (points[i].Y > y2)
          y2 = points[i].Y;
      }

      return Rectangle.FromLTRB(x1, y1, x2, y2);
    }

    public static RectangleF GetRectangle(PointF p1, PointF p2)
    {
      float x1 = Math.Min(p1.X, p2.X);
      float y1 = Math.Min(p1.Y, p2.Y);
      float x2 = Math.Max(p1.X, p2.X);
      float y2 = Math.Max(p1.Y, p2.Y);
      return RectangleF.FromLTRB(x1, y1, x2, y2);
    }

    private static double CalculateHeight(Point p0, Point p1, Point p2)
    {

      double fBase = p1.X - p0.X;

      double fHeightBase = p1.Y - p0.Y;

      double fNormalVectorX = p2.X - p0.X;

      double fNormalVectorY = p2.Y - p0.Y;

      double fBaseLength = fBase * fBase + fHeightBase * fHeightBase;

      double fNormalLeng = fNormalVectorX * fNormalVectorX + fNormalVectorY * fNormalVectorY;
      // For p2 at (4,0), p1 at (2,3) and p0 at (0,0) this gives sqrt(13 - 4) = 3.
      double fHeight = Math.Sqrt(Math.Abs(fBaseLength - fNormalLeng / 4));
      return fHeight;
    }

    public static List<Point> SimplifyPoints(List<Point> points, double heightTolerance)
    {
      return Geometry.DouglasPeuckerReduction(points, heightTolerance);

    }

    #region source: http://stackoverflow.com/questions/849211/shortest-distance-between-a-point-and-a-line-segment
    /// <summary>
    /// Keeps the first and last point and recursively every point farther than Tolerance from the
    /// chord of its span.
    /// </summary>
    public static List<Point> DouglasPeuckerReduction(List<Point> Points, Double Tolerance)
    {
      // Lists with fewer than three points, and null, come back unchanged as the same object.
      if (Points == null || Points.Count < 3)
        return Points;

      Int32 firstPoint = 0;
      Int32 lastPoint = Points.Count - 1;
      List<Int32> pointIndexsToKeep = new List<Int32>();

      //Add the first and last index to the keepers
      pointIndexsToKeep.Add(firstPoint);
      pointIndexsToKeep.Add(lastPoint);

      //The first and the last point cannot be the same
      while (lastPoint > firstPoint && Points[firstPoint].Equals(Points[lastPoint]))
      {
        lastPoint--;
      }

      DouglasPeuckerReduction(Points, firstPoint, lastPoint, Tolerance, ref pointIndexsToKeep);

      List<Point> returnPoints = new List<Point>();
      // Indexes are added in recursion order, so sorting restores path order.
      pointIndexsToKeep.Sort();
      foreach (Int32 index in pointIndexsToKeep)
      {
        returnPoints.Add(Points[index]);
      }

      return returnPoints;
    }
    /// <summary>
    /// Douglases the peucker reduction.
    /// </summary>
    /// <param name="points">The points.</param>
    /// <param name="firstPoint">The first point.</param>
    /// <param name="lastPoint">The last point.</param>
    /// <param name="tolerance">The tolerance.</param>
    /// <param name="pointIndexsToKeep">The point index to keep.</param>
    private static void DouglasPeuckerReduction(List<Point> points, Int32 firstPoint, Int32 lastPoint,
        Double tolerance, ref List<Int32> pointIndexsToKeep)
    {
      Double maxDistance = 0;
      Int32 indexFarthest = 0;

      // The end index is excluded; distances from the endpoints to their own chord are zero.
      for (Int32 index = firstPoint; index < lastPoint; index++)
      {
        Double distance = PerpendicularDistance
            (points[firstPoint], points[lastPoint], points[index]);
        if (distance > maxDistance)
        {
          maxDistance = distance;
          indexFarthest = index;
        }
      }

      // Index 0 doubles as "none found", so a span starting at 0 can never split at its own first
      // point.
      if (maxDistance > tolerance && indexFarthest != 0)
      {
        //Add the largest point that exceeds the tolerance
        pointIndexsToKeep.Add(indexFarthest);

        DouglasPeuckerReduction(points, firstPoint,
                                indexFarthest, tolerance, ref pointIndexsToKeep);
        // The split point is shared by both halves but was added once above.
        DouglasPeuckerReduction(points, indexFarthest,
                                lastPoint, tolerance, ref pointIndexsToKeep);
      }
    }
    /// <summary>
    /// The distance of a point from a line made from point1 and point2.
    /// </summary>
    /// <param name="pt1">The PT1.</param>
    /// <param name="pt2">The PT2.</param>
    /// <param name="p">The p.</param>
    /// <returns></returns>
    /// based on: http://stackoverflow.com/questions/849211/shortest-distance-between-a-point-and-a-line-segment
    public static Double PerpendicularDistance(Point Point1, Point Point2, Point Point)
    {
      //http://www.faqs.org/faqs/graphics/algorithms-faq/
      //Subject 1.02: How do I find the distance from a point to a line?
      double area = Math.Abs(0.5 * (Point1.X * Point2.Y +
          Point2.X * Point.Y +
          Point.X * Point1.Y -
          Point2.X * Point1.Y -
          Point.X * Point2.Y - Point1.X * Point.Y));
      double bottom = Math.Sqrt(Math.Pow(Point1.X - Point2.X, 2)
          + Math.Pow(Point1.Y - Point2.Y, 2));

      //altura do triangulo essencial
      double height = area / bottom * 2;

      return height;
    }
    #endregion

  }
}
