/*
 * Draws a filled rectangular shape and decides how the mouse interacts with it. Painting, hit
 * testing, moving and area selection all work on the inherited Bounds. On a mouse down the box
 * makes itself the only selected shape if it is not already selected. It then returns a resize
 * context when the pointer is on its bottom-right glyph, and a selection-move context otherwise.
 * Clone and CopyFrom copy the Allow flags and Bounds in opposite directions, and Clone also
 * records the source in ShapeOrigin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace MyShapes.SDK
{
  public class BoxShape : Shape2D
  {
    /// <summary>
    /// A 10 by 10 square inside the bottom-right corner of Bounds. For the default bounds
    /// (100,100,50,50) it is (140,140,10,10).
    /// </summary>
    public Rectangle ResizeGlyphRectangle
    {
      get
      {
        return new Rectangle(this.Bounds.Right - 10, this.Bounds.Bottom-10, 10, 10);
      }
    }
    /// <summary>
    /// Shapes on the transaction layer get a translucent fill with alpha 120. The outline is green
    /// when the view lists this box as selected.
    /// </summary>
    public override void PaintContent(View view, PaintEventArgs args, bool inTransaction)
    {
      if(!inTransaction)
        args.Graphics.FillRectangle(Brushes.SteelBlue, Bounds);
      else
      {
        using (Brush brush = new SolidBrush(Color.FromArgb(120, Color.SteelBlue)))
          args.Graphics.FillRectangle(brush, Bounds);
      }
      if (view.IsSelected(this))
        args.Graphics.DrawRectangle(Pens.Green, Bounds);
      else
        args.Graphics.DrawRectangle(Pens.Black, Bounds);      
    }

    public override bool ContainsPoint(Point worldPoint)
    {
      return Bounds.Contains(worldPoint);
    }

    public override IInteractionContext GetConext(View view, InteractionEvent e)
    {
      MouseEventArgs mouse = e.GetData<MouseEventArgs>();
      if (e.EventType == InteractionTaskTypes.MouseDown)
      {
        if (!view.IsSelected(this))
        {
          view.Selection.Clear();
          view.Selection.Select(this);
        }
      }
      // The glyph test uses the world point, so the resize context is chosen on any event routed
      // here, not only on mouse down.
      if (this.ResizeGlyphRectangle.Contains(view.GetWorldPoint(mouse.Location)))
        return new ShapeResizeContext(this);

      return new SelectionMoveContext(view);

    }

    public override void OffsetLocation(int dx, int dy)
    {
      this.Bounds = new Rectangle(this.Bounds.X + dx, this.Bounds.Y + dy, this.Bounds.Width, this.Bounds.Height);
    }

    public override Shape Clone()
    {
      BoxShape box = new BoxShape();
      box.AllowMove = this.AllowMove;
      box.AllowResize = this.AllowResize;
      box.AllowRotate = this.AllowRotate;
      box.Bounds = this.Bounds;
      box.ShapeOrigin = this;
      return box;
    }

    /// <summary>
    /// CopyFrom throws ArgumentException for any other shape type, and also for null, because the
    /// as-cast then yields null.
    /// </summary>
    public override void CopyFrom(Shape s)
    {
      BoxShape box = s as BoxShape;
      if (box != null)
      {
        this.AllowMove = box.AllowMove;
        this.AllowResize = box.AllowResize;
        this.AllowRotate = box.AllowRotate;
        this.Bounds = box.Bounds;
      }
      else
        throw new ArgumentException();
    }

    /// <summary>
    /// Any overlap with r counts, so a box only partly inside a selection rectangle is still
    /// selected.
    /// </summary>
    public override bool IsInRectangle(Rectangle r)
    {
      return r.IntersectsWith(this.Bounds);
    }
  }
}
