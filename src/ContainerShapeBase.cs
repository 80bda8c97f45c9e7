/*
 * Box shape that also holds a list of child shapes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
namespace MyShapes.SDK
{
  public class ContainerShapeBase : BoxShape
  {
    private List<Shape> shapes = new List<Shape>();
    public List<Shape> Shapes
    {
      get { return shapes; }
    }

  }
}
