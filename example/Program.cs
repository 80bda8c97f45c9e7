using System;
using System.Drawing;
using System.Windows.Forms;
using MyShapes.SDK;

namespace MyShapes.Example
{
  /// <summary>
  /// Start program: a form hosting one DashboardBase with a few shapes on it.
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Form form = new Form();
      form.Text = "MyShapes";
      DashboardBase dashboard = new DashboardBase();
      dashboard.Dock = DockStyle.Fill;
      form.Controls.Add(dashboard);

      ContainerShapeBase container = new ContainerShapeBase();
      container.Bounds = new Rectangle(10, 10, 150, 110);
      BoxShape inner = new BoxShape();
      inner.Bounds = new Rectangle(30, 30, 60, 40);
      container.Shapes.Add(inner);
      BoxShape box = new BoxShape();
      box.Bounds = new Rectangle(180, 30, 80, 60);

      // The container goes first so it paints underneath the box inside it.
      dashboard.AddShape(container);
      dashboard.AddShape(inner);
      dashboard.AddShape(box);
      dashboard.AddShape(new StraightLineShape(new Point(30, 200), new Point(250, 200)));

      Application.Run(form);
    }
  }
}
