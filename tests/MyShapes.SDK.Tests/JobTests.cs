/*
 * Exercises the SDK's View, InteractionManager, Renderizer, Selection and Geometry with xUnit
 * checks that put shapes on the first layer of the view's diagram and feed synthetic pointer
 * events. Each test gets its own View and an InteractionManager built on it, so shapes, offset and
 * selection never carry over between tests. Helpers turn window coordinates into MouseDown,
 * MouseMove and MouseUp events. The tests then check shape bounds and endpoints, the transaction
 * layer that holds previews, the selection and rendered pixels. When a test sets Offset, its
 * expected results shift by that offset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MyShapes.SDK;
using Xunit;

namespace MyShapes.SDK.Tests
{
  /// <summary>
  /// One test a job of JOBS.md, with the classes joined as DashboardBase joins them.
  /// </summary>
  public class JobTests
  {
    /// <summary>
    /// xUnit builds a new class instance per test, so this view starts empty every time.
    /// </summary>
    private View view = new View();
    private InteractionManager interaction;

    public JobTests()
    {
      // Runs after the field initializer, so the manager is given the view that the helpers below
      // fill.
      interaction = new InteractionManager(view);
    }

    /// <summary>
    /// Indexes layer 0, so it relies on a new view's diagram already having a layer; returning the
    /// shape lets callers cast and keep it.
    /// </summary>
    private Shape Add(Shape shape)
    {
      view.Diagram.Layers[0].Shapes.Add(shape);
      return shape;
    }

    private BoxShape Box(int x, int y, int width, int height)
    {
      BoxShape box = new BoxShape();
      box.Bounds = new Rectangle(x, y, width, height);
      Add(box);
      return box;
    }

    /// <summary>
    /// Wraps a MouseEventArgs with click count 1 and wheel delta 0 in a pointer event; the button
    /// defaults to Left.
    /// </summary>
    private void Mouse(InteractionTaskTypes type, int x, int y, MouseButtons button = MouseButtons.Left)
    {
      interaction.ProcessEvent(new InteractionEvent(DeviceTypes.Pointer, type, new MouseEventArgs(button, 1, x, y, 0)));
    }

    /// <summary>
    /// A single move per drag, so the tests expect the whole displacement to come from one
    /// MouseMove.
    /// </summary>
    private void Drag(int x1, int y1, int x2, int y2)
    {
      Mouse(InteractionTaskTypes.MouseDown, x1, y1);
      Mouse(InteractionTaskTypes.MouseMove, x2, y2);
      Mouse(InteractionTaskTypes.MouseUp, x2, y2);
    }

    [Fact]
    public void Job1_RenderPaintsBoxesAndPreviewCopies()
    {
      BoxShape box = Box(10, 10, 30, 30);
      BoxShape copy = (BoxShape)box.Clone();
      copy.Bounds = new Rectangle(50, 10, 30, 30);
      view.Diagram.TransactionLayer.Shapes.Add(copy);
      view.Selection.Select(copy);
      using (Bitmap bitmap = new Bitmap(100, 50))
      using (Graphics graphics = Graphics.FromImage(bitmap))
      {
        graphics.Clear(Color.White);
        new Renderizer(view).Render(new PaintEventArgs(graphics, new Rectangle(0, 0, 100, 50)));
        // Pixel (20,20) lies inside the 10..40 box and is expected in the fill colour, while
        // (10,20) is on its left edge and expected in the outline colour.
        Assert.Equal(Color.SteelBlue.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 20).ToArgb());
        Color preview = bitmap.GetPixel(60, 20);
        // The preview copy's red channel must be above SteelBlue's and below 255, so it is
        // expected to be drawn lighter than the original.
        Assert.InRange(preview.R, Color.SteelBlue.R + 1, 254);
        // The copy is selected, so its left edge at x 50 is expected in the selection colour.
        Assert.Equal(Color.Green.ToArgb(), bitmap.GetPixel(50, 20).ToArgb());
      }
    }

    [Fact]
    public void Job2_DragMovesAPreviewThenTheOriginal()
    {
      BoxShape box = Box(100, 100, 50, 50);
      Mouse(InteractionTaskTypes.MouseDown, 120, 120);
      // Moving from (120,120) to (130,140) is a delta of (10,20); only the preview is expected at
      // (110,120) until release.
      Mouse(InteractionTaskTypes.MouseMove, 130, 140);
      Assert.Equal(new Rectangle(100, 100, 50, 50), box.Bounds);
      Assert.Equal(new Rectangle(110, 120, 50, 50), ((BoxShape)view.Diagram.TransactionLayer.Shapes[0]).Bounds);
      // Release is expected to commit the preview's bounds to the original and empty the
      // transaction layer.
      Mouse(InteractionTaskTypes.MouseUp, 130, 140);
      Assert.Equal(new Rectangle(110, 120, 50, 50), box.Bounds);
      Assert.Empty(view.Diagram.TransactionLayer.Shapes);

      StraightLineShape line = (StraightLineShape)Add(new StraightLineShape(new Point(0, 300), new Point(100, 300)));
      // The press at (50,300) is on the line's middle, so the delta (10,10) is expected to move
      // both endpoints.
      Drag(50, 300, 60, 310);
      Assert.Equal(new Point(10, 310), line.StartPoint);
      Assert.Equal(new Point(110, 310), line.EndPoint);
    }

    [Fact]
    public void Job3_HandleDragResizesAndKeepsTheCorner()
    {
      BoxShape box = Box(100, 100, 50, 50);
      // The press is just inside the bottom-right corner (150,150); the delta (20,10) grows 50x50
      // to 70x60 while the top-left stays fixed.
      Drag(145, 145, 165, 155);
      Assert.Equal(new Rectangle(100, 100, 70, 60), box.Bounds);

      // With an offset the handle is looked for in world coordinates.
      view.Offset = new Point(10, 10);
      // With offset (10,10) the press at window (155,145) becomes world (165,155), near the new
      // corner (170,160); the delta (10,5) gives 80x65.
      Drag(155, 145, 165, 150);
      Assert.Equal(new Rectangle(100, 100, 80, 65), box.Bounds);
    }

    [Fact]
    public void Job4_EndpointDragMovesOnlyThatEndpoint()
    {
      StraightLineShape line = (StraightLineShape)Add(new StraightLineShape(new Point(0, 0), new Point(100, 0)));
      // The endpoint moves by the drag delta (22,28), not to the cursor, so (100,0) becomes
      // (122,28).
      Drag(98, 2, 120, 30);
      Assert.Equal(new Point(0, 0), line.StartPoint);
      Assert.Equal(new Point(122, 28), line.EndPoint);
      Assert.Empty(view.Diagram.TransactionLayer.Shapes);

      view.Offset = new Point(10, 0);
      // Window (112,28) plus offset (10,0) is world (122,28), the endpoint; a move of 20 gives
      // (142,28).
      Drag(112, 28, 132, 28);
      Assert.Equal(new Point(0, 0), line.StartPoint);
      Assert.Equal(new Point(142, 28), line.EndPoint);
    }

    [Fact]
    public void Job5_RubberBandSelectsAndTheSelectionMovesTogether()
    {
      BoxShape box = Box(100, 100, 50, 50);
      StraightLineShape line = (StraightLineShape)Add(new StraightLineShape(new Point(200, 200), new Point(400, 400)));
      BoxShape other = Box(500, 100, 50, 50);
      Drag(90, 90, 210, 210);
      // The box only overlaps the band, and only the line's start is inside it, yet both are
      // expected to be selected, in the order they were added.
      Assert.Equal(new List<Shape> { box, line }, view.Selection.GetSelectedShapes());
      Assert.Equal(Rectangle.Empty, view.Selection.SelectionRectangle);

      // Pressing inside a selected box moves the whole selection by (10,10).
      Drag(120, 120, 130, 130);
      Assert.Equal(new Rectangle(110, 110, 50, 50), box.Bounds);
      Assert.Equal(new Point(210, 210), line.StartPoint);

      view.Offset = new Point(100, 0);
      // With offset (100,0) the band spans world (490,90) to (560,160), which encloses only the
      // box at 500..550.
      Drag(390, 90, 460, 160);
      Assert.Equal(new List<Shape> { other }, view.Selection.GetSelectedShapes());
    }

    [Theory]
    [InlineData(120, 120)]
    [InlineData(145, 145)]
    public void Job6_CancelDuringAMoveOrAResizeDropsTheEdit(int x, int y)
    {
      // The first press moves the box, the second is in its resize handle.
      BoxShape box = Box(100, 100, 50, 50);
      Mouse(InteractionTaskTypes.MouseDown, x, y);
      Mouse(InteractionTaskTypes.MouseMove, x + 20, y + 10);
      // Cancelling between the move and the release is expected to leave nothing for MouseUp to
      // commit.
      interaction.CancelTransaction();
      Mouse(InteractionTaskTypes.MouseUp, x + 20, y + 10);
      Assert.Equal(new Rectangle(100, 100, 50, 50), box.Bounds);
      Assert.Empty(view.Diagram.TransactionLayer.Shapes);
    }

    [Fact]
    public void Job7_RightButtonStartsNoEdit()
    {
      BoxShape box = Box(100, 100, 50, 50);
      // A right-button press is expected to create no preview and no selection.
      Mouse(InteractionTaskTypes.MouseDown, 120, 120, MouseButtons.Right);
      Mouse(InteractionTaskTypes.MouseMove, 130, 140, MouseButtons.Right);
      Assert.Empty(view.Diagram.TransactionLayer.Shapes);
      Assert.Empty(view.Selection.GetSelectedShapes());
      Mouse(InteractionTaskTypes.MouseUp, 130, 140, MouseButtons.Right);
      Assert.Equal(new Rectangle(100, 100, 50, 50), box.Bounds);
    }

    [Fact]
    public void Job8_HitTestSkipsContainersAndPointsConvertBothWays()
    {
      ContainerShapeBase container = new ContainerShapeBase();
      container.Bounds = new Rectangle(0, 0, 200, 200);
      Add(container);
      BoxShape box = Box(50, 50, 20, 20);
      Assert.Same(box, view.GetShapeAtPoint(new Point(60, 60)));
      // (150,150) lies inside the container, yet no shape is expected, so containers are skipped
      // by the hit test.
      Assert.Null(view.GetShapeAtPoint(new Point(150, 150)));

      view.Offset = new Point(10, 0);
      view.ZoomFactor = 2;
      // World is window times zoom plus offset: 5*2+10 = 20, and the inverse is (20-10)/2 = 5.
      Assert.Equal(new Point(20, 0), view.GetWorldPoint(new Point(5, 0)));
      Assert.Equal(new Point(5, 0), view.GetWindowPoint(new Point(20, 0)));
    }

    [Fact]
    public void Job9_GeometryNormalisesAndSimplifies()
    {
      Assert.Equal(new Rectangle(0, 5, 10, 15), Geometry.GetRectangle(new Point(10, 20), new Point(0, 5)));

      List<Point> points = new List<Point> { new Point(0, 0), new Point(5, 1), new Point(10, 8), new Point(20, 0) };
      // (10,8) is 8 from the chord (0,0)-(20,0) and is kept; (5,1) is about 2.3 from (0,0)-(10,8),
      // under 3, and is dropped.
      Assert.Equal(new List<Point> { points[0], points[2], points[3] }, Geometry.DouglasPeuckerReduction(points, 3));

      List<Point> bump = new List<Point> { new Point(0, 0), new Point(5, 3), new Point(10, 0) };
      // The middle point is 3 from the chord, so a tolerance of 5 drops it and a tolerance of 1
      // keeps it.
      Assert.Equal(2, Geometry.SimplifyPoints(bump, 5).Count);
      Assert.Equal(3, Geometry.SimplifyPoints(bump, 1).Count);

      List<Point> still = new List<Point> { new Point(4, 4), new Point(4, 4), new Point(4, 4) };
      // Identical points make a zero-length chord; the ends are kept and the middle point is
      // dropped.
      Assert.Equal(new List<Point> { still[0], still[2] }, Geometry.DouglasPeuckerReduction(still, 1));
    }

    [Fact]
    public void ShapeRules_CopyFromAndRectangleSelection()
    {
      BoxShape box = Box(100, 100, 50, 50);
      StraightLineShape line = new StraightLineShape(new Point(0, 50), new Point(300, 50));
      // CopyFrom between different shape types is expected to throw in both directions.
      Assert.Throws<ArgumentException>(() => box.CopyFrom(line));
      Assert.Throws<ArgumentException>(() => line.CopyFrom(box));

      Rectangle rectangle = new Rectangle(140, 0, 100, 120);
      Assert.True(box.IsInRectangle(rectangle));
      Assert.False(line.IsInRectangle(rectangle));
      line.EndPoint = new Point(200, 50);
      Assert.True(line.IsInRectangle(rectangle));
    }
  }
}
