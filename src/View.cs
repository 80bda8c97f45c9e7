/*
 * Holds the diagram, the selection, and the offset and zoom that map window points to world
 * points. It also decides which interaction context an event starts and which events start or end
 * a transaction.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MyShapes.SDK
{
  public class View
  {
    private Point offset = Point.Empty;
    private Size size = new Size(100,100);

    private float zoomfactor = 1.0F;
    private Diagram diagram = new Diagram();
    private Selection selection;
    private Matrix transformmatrix;
    private Matrix invertedmatrix;

    public Diagram Diagram
    {
      get { return diagram; }
    }

    public Selection Selection { get { return selection; } }

    public Point Offset
    {
      get { return offset; }
      set 
      { 
        offset = value;
        this.CalculateMatrix();
      }
    }

    public Size Size { get { return size; } }

    public float ZoomFactor
    {
      get { return zoomfactor; }
      set 
      { 
        zoomfactor = value;
        this.CalculateMatrix();
      }
    }

    public View()
    {
      selection = new Selection(this);
      this.CalculateMatrix();
    }

    private void CalculateMatrix() 
    {
      if (transformmatrix == null)
        transformmatrix = new Matrix();
      transformmatrix.Reset();
      transformmatrix.Translate(offset.X, offset.Y);
      // With the default prepend order the scale is applied to points before the translation, so a
      // window point p maps to p times zoom plus offset.
      transformmatrix.Scale(zoomfactor,zoomfactor);
      invertedmatrix = transformmatrix.Clone();
      invertedmatrix.Invert();
    }

    /// <summary>
    /// For example, with zoom 1 and offset (10,5), the window point (3,4) becomes the world point
    /// (13,9).
    /// </summary>
    public Point GetWorldPoint(Point windowPoint)
    {
      Point[] points = new Point[] { windowPoint };
      transformmatrix.TransformPoints(points);
      return points[0];
    }

    public Point GetWindowPoint(Point worldPoint)
    {
      Point[] points = new Point[] { worldPoint };
      invertedmatrix.TransformPoints(points);
      return points[0];
    }

    public Shape GetShapeAtPoint(Point windowPoint)
    {
      //--- Transformo o ponto da Janela Nativa, para o Mundo definido pelo usuario
      Point worldpoint = this.GetWorldPoint(windowPoint);

      // The scan runs through the layers in order and through each layer's list in order,
      // including the transaction layer, and returns the first non-container hit.
      foreach (Layer layer in diagram.Layers)
      {
        foreach (Shape shape in layer.Shapes)
        {
          if (shape.ContainsPoint(worldpoint))
          {
            // Containers are skipped even when hit, so the search goes on to the next shape.
            ContainerShapeBase container = shape as ContainerShapeBase;
            //--- Se nao for um container
            if (container == null)
              return shape;
          }
        }

      }

      return null;
    }

    /// <summary>
    /// Returns null for non-pointer devices. A pointer event that hits a shape gets that shape's
    /// context.
    /// </summary>
    public IInteractionContext GetContext(InteractionEvent e)
    {
      if (e.DeviceType == DeviceTypes.Pointer)
      {
        MouseEventArgs mouse = e.GetData<MouseEventArgs>();
        Point mousepoint = mouse.Location;
        Shape shapepicked = this.GetShapeAtPoint(mousepoint);
        if (shapepicked != null)
          return shapepicked.GetConext(this, e);

        // A press on empty space starts a rubber-band selection.
        return new SelectRextangleContext(this);
      }
      return null;
    }

    internal bool IsTransactionStarter(InteractionEvent e)
    {
      if (e.EventType == InteractionTaskTypes.MouseDown)
      {
        MouseEventArgs m = e.GetData<MouseEventArgs>();
        // Any mouse down except one with the right button starts a transaction.
        if (m.Button != MouseButtons.Right)
          return true;

      }

      return false;
    }

    /// <summary>
    /// Every mouse up ends a transaction, whatever the button.
    /// </summary>
    internal bool IsTransactionFinalizer(InteractionEvent e)
    {
      if (e.EventType == InteractionTaskTypes.MouseUp)
        return true;

      return false;
    }

    internal bool IsTransactionAborter(InteractionEvent e)
    {
      return false;
    }

    public bool IsSelected(Shape s)
    {
      return selection.IsSelected(s);
    }
  }
}
