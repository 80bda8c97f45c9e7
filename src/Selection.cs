/*
 * Keeps the list of selected shapes and the rubber-band rectangle that the renderer draws when it
 * is not empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace MyShapes.SDK
{
  public class Selection
  {
    private Rectangle selectionrectangle = Rectangle.Empty;
    public Rectangle SelectionRectangle
    {
      get { return selectionrectangle; }
      set { selectionrectangle = value; }
    }

    private List<Shape> selectedshapes = new List<Shape>();
    private View parentview;

    public Selection(View parentView)
    {
      parentview = parentView;
    }

    public void UpdateSelection()
    {
      this.selectedshapes.Clear();
      // Replaces the whole selection with those layer 0 shapes that report being in the current
      // rectangle.
      foreach (Shape s in this.parentview.Diagram.Layers[0].Shapes)
      {
        if (s.IsInRectangle(this.selectionrectangle))
          selectedshapes.Add(s);
      }
    }

    public List<Shape> GetSelectedShapes() 
    { return selectedshapes; }

    internal bool IsSelected(Shape s)
    {
      return selectedshapes.Contains(s);
    }

    public void Clear()
    {
      selectedshapes.Clear();
    }

    public void Select(Shape s)
    {
      // Adds the shape with no duplicate check. The shown callers clear the selection or test
      // IsSelected first.
      selectedshapes.Add(s);
    }
  }
}
