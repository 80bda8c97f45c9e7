/*
 * A line segment between two points with circular handles at its ends. Hit tests accept points
 * within 8 units of either end or points on the line itself. Grabbing an end selects the line
 * alone and puts a clone on the transaction layer. Edits then go to that clone through
 * MoveLineVertex and are copied back to the original only on commit. A grab anywhere else selects
 * the line on mouse down and starts a selection move.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyShapes.SDK
{
  public sealed class StraightLineShape : LinearShape
  {
    public StraightLineShape(Point start, Point end)
      : base(start, end)
    { }

    public override bool ContainsPoint(Point worldPoint)
    {
      // Each test is a square of tolerance 8: both axis distances must be under 8.
      if (Geometry.IsNear(worldPoint, StartPoint, 8))
        return true;
      if (Geometry.IsNear(worldPoint, EndPoint, 8))
        return true;

      // IsOutlineVisible with the 1-pixel black pen decides hits along the segment between the two
      // ends.
      using (GraphicsPath path = new GraphicsPath())
      {
        path.AddLine(StartPoint, EndPoint);
        return path.IsOutlineVisible(worldPoint, Pens.Black);
      }
    }

    private void DrawCircle(Graphics g, Point p, Brush brush)
    {
      // The 8 by 8 box is centred on p, giving a circle of radius 4.
      g.FillEllipse(brush, new Rectangle(p.X - 4, p.Y - 4, 8, 8));
      g.DrawEllipse(Pens.Black, new Rectangle(p.X - 4, p.Y - 4, 8, 8));
    }

    public override void PaintContent(View view, PaintEventArgs args, bool inTransaction)
    {
      if(!inTransaction)
      {
        args.Graphics.DrawLine(Pens.Black, StartPoint, EndPoint);
        DrawCircle(args.Graphics, StartPoint, Brushes.Yellow);
        DrawCircle(args.Graphics, EndPoint, Brushes.Yellow);
      }
      else
      {
        using (Pen pen = new Pen(Color.Red, 2))
          args.Graphics.DrawLine(pen, StartPoint, EndPoint);
        DrawCircle(args.Graphics, StartPoint, Brushes.Gray);
        DrawCircle(args.Graphics, EndPoint, Brushes.Gray);
      }
    }

    public override IInteractionContext GetConext(View view, InteractionEvent e)
    {
      MouseEventArgs mouse = e.GetData<MouseEventArgs>();
      Point worldpoint = view.GetWorldPoint(mouse.Location);
      // The start point is tested first, so on a line shorter than 8 units both ends match and the
      // start wins.
      if (Geometry.IsNear(StartPoint, worldpoint))
      {
        view.Selection.Clear();
        view.Selection.Select(this);
        // Only the clone goes on the transaction layer, so the original stays in place and is
        // drawn normally until commit.
        view.Diagram.TransactionLayer.Shapes.Clear();
        StraightLineShape copy = this.Clone() as StraightLineShape;
        view.Diagram.TransactionLayer.Shapes.Add(copy);
        return new MoveLineVertex(copy, true);
      }
      if (Geometry.IsNear(EndPoint, worldpoint))
      {
        view.Selection.Clear();
        view.Selection.Select(this);
        view.Diagram.TransactionLayer.Shapes.Clear();
        StraightLineShape copy = this.Clone() as StraightLineShape;
        view.Diagram.TransactionLayer.Shapes.Add(copy);
        return new MoveLineVertex(copy, false);
      }
      // Falling through to here means the pointer was on the line body, not on a handle.
      if (e.EventType == InteractionTaskTypes.MouseDown)
      {
        if (!view.IsSelected(this))
        {
          view.Selection.Clear();
          view.Selection.Select(this);
        }
      }
      return new SelectionMoveContext(view);
    }

    public override void OffsetLocation(int dx, int dy)
    {
      this.StartPoint = new Point(this.StartPoint.X + dx, this.StartPoint.Y + dy);
      this.EndPoint = new Point(this.EndPoint.X + dx, this.EndPoint.Y + dy);
    }

    public override Shape Clone()
    {
      StraightLineShape sl = new StraightLineShape(StartPoint, EndPoint);
      sl.ShapeOrigin = this;
      return sl;
    }

    public override void CopyFrom(Shape s)
    {
      StraightLineShape sl = s as StraightLineShape;
      if (sl != null)
      {
        this.StartPoint = sl.StartPoint;
        this.EndPoint = sl.EndPoint;
      }
      else
        throw new ArgumentException();
    }

    public override bool IsInRectangle(Rectangle r)
    {
      // Only the end points count, so a line that crosses the rectangle with both ends outside it
      // is not selected.
      if (r.Contains(StartPoint) ||
        r.Contains(EndPoint))
        return true;
      return false;
    }
  }
}
