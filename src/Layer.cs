/*
 * Plain container for the shapes in one diagram layer.
 */
using System.Collections.Generic;

namespace MyShapes.SDK
{
  public sealed class Layer
  {
    private List<Shape> shapes = new List<Shape>();

    public List<Shape> Shapes 
    {
      get { return shapes; }
    }
  }
}
