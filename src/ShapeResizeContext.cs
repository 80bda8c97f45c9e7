using System.Windows.Forms;
using System.Drawing;

namespace MyShapes.SDK
{
  /// <summary>
  /// Resizes the target shape directly by the mouse movement since the last event, not on a preview
  /// copy; rollback puts back the bounds it had at begin.
  /// </summary>
  public sealed class ShapeResizeContext : IInteractionContext
  {

    private Shape2D shapetoresize;
    private Point startpoint = Point.Empty;
    private Rectangle startbounds;
    public ShapeResizeContext(Shape2D targetShape)
    {
      shapetoresize = targetShape;
    }

    public void Begin(InteractionEvent starterEvent)
    {
      // Kept so each later event is measured against the previous mouse position.
      startpoint = starterEvent.GetData<MouseEventArgs>().Location;
      startbounds = shapetoresize.Bounds;
    }

    public void ProcessEvent(InteractionEvent processedEvent)
    {
      MouseEventArgs e = processedEvent.GetData<MouseEventArgs>();
      
      //--- Calculo o delta baseado na anterior
      int dx = e.Location.X - startpoint.X;
      int dy = e.Location.Y - startpoint.Y;
      //--- Atualizo a posicao inicial baseada no offset
      startpoint = new Point(startpoint.X + dx, startpoint.Y + dy);

      // Width and height are not clamped here, so dragging past the top-left corner can make them
      // zero or negative.
      shapetoresize.Inflate(dx, dy);

    }

    public void Commit()
    {
    }

    public void Rollback()
    {
      shapetoresize.Bounds = startbounds;
    }
  }
}
