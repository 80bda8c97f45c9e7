/*
 * Runs at most one interaction context at a time, using the view's rules to start, finish or abort
 * it and forwarding events in between.
 */
using System.Windows.Forms;

namespace MyShapes.SDK
{
  public class InteractionManager
  {
    private IInteractionContext currentcontext;
    private View view;

    public View View
    {
      get { return view; }
    }
    
    public InteractionManager(View targetView)
    {
      view = targetView;
    }

    /// <summary>
    /// Fonction used to processes the event. Is the core of interactions
    /// </summary>
    public void ProcessEvent(InteractionEvent e)
    {    
     //--- Se nao tem contexto
      if (currentcontext == null)
      {
        // When no context is active, events that do not start a transaction, such as a move with
        // no button down, are dropped.
        if (view.IsTransactionStarter(e))
        {
          currentcontext = view.GetContext(e);
          currentcontext.Begin(e);
        }

      }
      else
      {
        // Any mouse up commits. The transaction layer is then cleared so that preview copies stop
        // being drawn.
        if (view.IsTransactionFinalizer(e))
        {
          currentcontext.Commit();
          this.View.Diagram.TransactionLayer.Shapes.Clear();
          currentcontext = null;
        }
        else if (view.IsTransactionAborter(e))
        {
          currentcontext.Rollback();
          currentcontext = null;
        }
        else
          currentcontext.ProcessEvent(e);
      }

    }

    internal void CancelTransaction()
    {
      // The transaction layer is cleared even when no context was active.
      if (currentcontext != null)
        currentcontext.Rollback();
      currentcontext = null;
      this.View.Diagram.TransactionLayer.Shapes.Clear();
    }
  }
}
