/*
 * Base contract for diagram shapes: painting, hit testing, moving, choosing an interaction
 * context, and cloning for transaction previews.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MyShapes.SDK
{
  public abstract class Shape
  {

    /// <summary>
    /// Set by Clone to point a preview copy back at the shape it was made from, so that a commit
    /// can copy the edits back to it.
    /// </summary>
    private Shape shapeorigin;
    public Shape ShapeOrigin
    {
      get { return shapeorigin; }
      set { shapeorigin = value; }
    }

    public abstract bool ContainsPoint(Point worldPoint);

    public void Paint(View view, PaintEventArgs args, bool inTransaction)
    {
      this.PaintContent(view, args, inTransaction);
    }


    public abstract void PaintContent(View view, PaintEventArgs args, bool inTransaction);

    public abstract IInteractionContext GetConext(View view, InteractionEvent e);

    public abstract void OffsetLocation(int dx, int dy);

    public abstract Shape Clone();
    public abstract void CopyFrom(Shape s);

    public abstract bool IsInRectangle(Rectangle r);
  }
}
