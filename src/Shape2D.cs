/*
 * Base for shapes laid out by a bounding rectangle. It has move, resize and rotate flags, all true
 * by default.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MyShapes.SDK
{
  public abstract class Shape2D : Shape
  {

    private bool allowmove = true;
    private bool allowresize = true;
    private bool allowrotate = true;

    public bool AllowMove
    {
      get { return allowmove; }
      set { allowmove = value; }
    }

    public bool AllowResize
    {
      get { return allowresize; }
      set { allowresize = value; }
    }

    public bool AllowRotate
    {
      get { return allowrotate; }
      set { allowrotate = value; }
    }


    private Rectangle bounds = new Rectangle(100,100,50,50);
    public Rectangle Bounds
    {
      get { return bounds; }
      set { bounds = value; }
    }

    /// <summary>
    /// Changes only the width and height, so the top-left corner stays fixed while resizing.
    /// </summary>
    public void Inflate(int dx, int dy)
    {
      bounds.Width += dx;
      bounds.Height += dy;
    }



  }
}
