/*
 * Hosts the diagram as a WinForms control. It turns mouse and key events into interaction events,
 * hands them to the interaction manager, and repaints through the renderer after each one.
 */
using System;
using System.Windows.Forms;
using MyShapes.SDK;


namespace MyShapes.SDK
{
  public sealed class DashboardBase : UserControl
  {

    private View view;
    private Renderizer renderizer;
    private InteractionManager interaction;

    /// <summary>
    /// A single event object is reused and overwritten for every mouse event. Anything that keeps a
    /// reference to it sees later data.
    /// </summary>
    private InteractionEvent currentevent = new InteractionEvent(DeviceTypes.Pointer,InteractionTaskTypes.MouseMove, null);

    private System.ComponentModel.IContainer components = null;

    public DashboardBase()
    {
      this.InitializeComponent();
      view = new View();
      renderizer = new Renderizer(view);
      interaction = new InteractionManager(view);

      // Every mouse handler calls Invalidate after processing, so the Paint handler redraws each
      // change through the renderer.
      this.Paint += new PaintEventHandler(DashboardBase_Paint);
      this.Click += new EventHandler(DashboardBase_Click);
      this.MouseDown += new MouseEventHandler(DashboardBase_MouseDown);
      this.MouseMove += new MouseEventHandler(DashboardBase_MouseMove);
      this.MouseUp += new MouseEventHandler(DashboardBase_MouseUp);
      this.KeyDown += new KeyEventHandler(DashboardBase_KeyDown);

    }

    void DashboardBase_KeyDown(object sender, KeyEventArgs e)
    {
      // Escape rolls back any running interaction and clears the transaction layer before
      // repainting.
      if (e.KeyCode == Keys.Escape)
      {
        interaction.CancelTransaction();
        this.Invalidate();
      }
    }

    void DashboardBase_MouseUp(object sender, MouseEventArgs e)
    {
      currentevent.DeviceType = DeviceTypes.Pointer;
      currentevent.EventType = InteractionTaskTypes.MouseUp;
      currentevent.EventData = e;
      interaction.ProcessEvent(currentevent);
      this.Invalidate();
    }

    void DashboardBase_MouseMove(object sender, MouseEventArgs e)
    {
      currentevent.DeviceType = DeviceTypes.Pointer;
      currentevent.EventType = InteractionTaskTypes.MouseMove;
      currentevent.EventData = e;
      interaction.ProcessEvent(currentevent);
      this.Invalidate();
    }

    void DashboardBase_MouseDown(object sender, MouseEventArgs e)
    {
      currentevent.DeviceType = DeviceTypes.Pointer;
      currentevent.EventType = InteractionTaskTypes.MouseDown;
      currentevent.EventData = e;
      interaction.ProcessEvent(currentevent);
      this.Invalidate();

    }

    void DashboardBase_Click(object sender, EventArgs e)
    {
    }

    public void DashboardBase_Paint(object sender, PaintEventArgs e)
    {
      renderizer.Render(e);
    }

    public void AddShape(Shape shape)
    {
      // New shapes always go to layer 0, the layer that selection scans.
      view.Diagram.Layers[0].Shapes.Add(shape);
      this.Invalidate();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.DoubleBuffered = true;
      this.Name = "DashboardBase";
      this.ResumeLayout(false);
    }
  }
}
