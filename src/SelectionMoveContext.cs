using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MyShapes.SDK
{
    /// <summary>
    /// Concreate interaction context for shape moving.
    /// </summary>
    public sealed class SelectionMoveContext : IInteractionContext
    {
        /// <summary>
        /// Captured once at construction, so shapes selected after the context is created are never
        /// moved.
        /// </summary>
        List<Shape> shapestomove;
        View view;
        Point startpoint = Point.Empty;
        public SelectionMoveContext(View myview)
        {
            view = myview;
            shapestomove = view.Selection.GetSelectedShapes();
        }
        /// <summary>
        /// Start the interaction context.
        /// This will be the fisrt event after MouseDown event
        /// occurs.
        /// </summary>
        /// <param name="starterEvent"></param>
        public void Begin(InteractionEvent starterEvent)
        {
            startpoint = starterEvent.GetData<MouseEventArgs>().Location;
            // Clearing first drops preview copies left by an earlier drag, so only this selection
            // is moved and committed.
            view.Diagram.TransactionLayer.Shapes.Clear();
            foreach (Shape shape in shapestomove)
                view.Diagram.TransactionLayer.Shapes.Add( shape.Clone() );
            
        }
        /// <summary>
        /// Process the interaction events.
        /// </summary>
        /// <param name="processedEvent"></param>
        public void ProcessEvent(InteractionEvent processedEvent)
        {
            var mouseEventArgs = processedEvent.GetData<MouseEventArgs>();
            var xdiff = mouseEventArgs.Location.X - startpoint.X;
            var ydiff = mouseEventArgs.Location.Y - startpoint.Y;
            // Equals the current location; storing it makes each event apply only the step since
            // the last one, e.g. 10 then 15 gives offsets 10 and 5.
            startpoint = new Point(startpoint.X + xdiff, startpoint.Y + ydiff);
            foreach (Shape shape in view.Diagram.TransactionLayer.Shapes)
                shape.OffsetLocation(xdiff, ydiff);

        }
        /// <summary>
        /// Commit all changes made in the concreate interaction context.
        /// </summary>
        public void Commit()
        {
            foreach (Shape shape in view.Diagram.TransactionLayer.Shapes)
            {
                // Order matters: the origin must be copied into before the link is cleared, or the
                // move is lost.
                shape.ShapeOrigin.CopyFrom(shape);
                shape.ShapeOrigin = null;
            }
            view.Diagram.TransactionLayer.Shapes.Clear();

        }
        /// <summary>
        /// Rollback all changes made in the concreate interaction context.
        /// </summary>
        public void Rollback()
        {
            // Only the copies are discarded; originals were never touched during the drag.
            view.Diagram.TransactionLayer.Shapes.Clear();

            
        }
    }
}
