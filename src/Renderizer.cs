using System.Windows.Forms;
using System.Drawing;

namespace MyShapes.SDK
{
  /// <summary>
  /// Paints every layer in order and then the selection rectangle over them.
  /// </summary>
  public sealed class Renderizer
  {
    private View view;
    private SolidBrush selectionrectanglebrush = 
      new SolidBrush(Color.FromArgb(50,Color.SteelBlue));

    public View View
    {
      get { return view; }
      set { view = value; }
    }
    public Renderizer(View targetView)
    {
      view = targetView;
    }
    public void Render(PaintEventArgs e)
    {
      // The offset is subtracted here as View.GetWorldPoint adds it back, but the zoom is divided
      // out of a window point here and multiplied in there, so the two agree only at zoom one.
      e.Graphics.TranslateTransform(-view.Offset.X, -view.Offset.Y);
      e.Graphics.PageScale = view.ZoomFactor;

      int c = 0;
      foreach (Layer l in view.Diagram.Layers)
      {
        foreach (Shape shape in l.Shapes)
        {
          // Layer 0 paints as committed content; every later layer paints as an edit preview.
          bool intransaction = (c > 0);
          shape.Paint(view,e, intransaction);
        }
        c++;
      }

      // Drawn last so the rubber band stays on top of all shapes.
      if (view.Selection.SelectionRectangle != Rectangle.Empty)
      {
        e.Graphics.FillRectangle(selectionrectanglebrush, view.Selection.SelectionRectangle);
        e.Graphics.DrawRectangle(Pens.Gray, view.Selection.SelectionRectangle);
      }
    }
  }
}
