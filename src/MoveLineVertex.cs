/*
 * Drags one end of a line by the mouse movement since the previous event. On commit it copies the
 * result back to the shape in ShapeOrigin.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MyShapes.SDK
{
  public sealed class MoveLineVertex : IInteractionContext
  {
    bool movestart;
    private LinearShape targetline;
    private Point startpoint = Point.Empty;
    public MoveLineVertex(LinearShape targetShape, bool movingStart)
    {
      movestart = movingStart;
      targetline= targetShape;
    }

    public void Begin(InteractionEvent starterEvent)
    {
      // Keeps the window point of the mouse down, with no world conversion, as the reference for
      // the first delta.
      startpoint = starterEvent.GetData<MouseEventArgs>().Location;

    }

    public void ProcessEvent(InteractionEvent processedEvent)
    {
      MouseEventArgs e = processedEvent.GetData<MouseEventArgs>();
      
      //--- Calculo o delta baseado na anterior
      int dx = e.Location.X - startpoint.X;
      int dy = e.Location.Y - startpoint.Y;
      // For example, with the reference at (10,10) and the mouse at (15,12), the chosen end moves
      // by (5,2) and the reference becomes (15,12).
      if (movestart)
        targetline.StartPoint = new Point(targetline.StartPoint.X + dx, targetline.StartPoint.Y + dy);
      else
        targetline.EndPoint = new Point(targetline.EndPoint.X + dx, targetline.EndPoint.Y + dy);
      //--- Atualizo a posicao inicial baseada no offset
      startpoint = new Point(startpoint.X + dx, startpoint.Y + dy);

    }

    public void Commit()
    {
      // Needs ShapeOrigin to be set, as Clone sets it. Rollback only unlinks, so the original line
      // keeps its earlier points.
      this.targetline.ShapeOrigin.CopyFrom(targetline);
      this.targetline.ShapeOrigin = null;
    }

    public void Rollback()
    {
      this.targetline.ShapeOrigin = null;
    }
  }
}
