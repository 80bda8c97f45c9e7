/*
 * Holds the diagram's layers. Layer 0 keeps the shapes, and layer 1 is the transaction layer that
 * holds preview copies.
 */
using System.Collections.Generic;

namespace MyShapes.SDK
{ 
  public class Diagram
  {
    private List<Layer> layers = new List<Layer>();
    public Layer TransactionLayer { get { return layers[1];} }

    public List<Layer> Layers { get { return layers; } }

    public Diagram()
    {
      layers.Add(new Layer());
      layers.Add(new Layer());
    }
  }
}
