/*
 * Base for shapes defined by a start and an end point. Both points start as Point.Empty unless the
 * constructor sets them.
 */
using System.Drawing;

namespace MyShapes.SDK
{
  public abstract class LinearShape : Shape
  {
    private Point startpoint = Point.Empty;
    private Point endpoint = Point.Empty;
    

    public Point StartPoint 
    {
      get { return startpoint; }
      set { startpoint = value; }
    }

    public Point EndPoint
    {
      get { return endpoint; }
      set { endpoint = value; }
    }

    public LinearShape(Point start, Point end)
    {
      startpoint = start;
      endpoint = end;
    }
  }
}
