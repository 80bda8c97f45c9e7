/*
 * Rubber-band selection: tracks a rectangle from the mouse-down world point and selects the shapes
 * it catches on commit.
 */
using System.Drawing;
using System.Windows.Forms;
namespace MyShapes.SDK
{
  public sealed class SelectRextangleContext : IInteractionContext
  {

    private View view;
    private Point startpoint = Point.Empty;
    public SelectRextangleContext(View targetView)
    {
      view = targetView;
    }

    public void Begin(InteractionEvent starterEvent)
    {
      startpoint = view.GetWorldPoint(starterEvent.GetData<MouseEventArgs>().Location);

    }

    public void ProcessEvent(InteractionEvent processedEvent)
    {
      view.Selection.SelectionRectangle =
        Geometry.GetRectangle(startpoint, 
        view.GetWorldPoint(processedEvent.GetData<MouseEventArgs>().Location));
    }

    public void Commit()
    {
      // The rectangle is reset after the selection is taken from it, so it stops being drawn.
      view.Selection.UpdateSelection();
      view.Selection.SelectionRectangle = Rectangle.Empty;
    }

    public void Rollback()
    {
      view.Selection.SelectionRectangle = Rectangle.Empty;
    }
  }
}
