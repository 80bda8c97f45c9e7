namespace MyShapes.SDK
{
    /// <summary>
    /// Represents an interaction context.
    /// A interaction context is aa concrete storage for events and data.
    /// </summary>
    public interface IInteractionContext
    {
        /// <summary>
        /// Start the interaction context.
        /// This will be the fisrt event after MouseDown event
        /// occurs.
        /// </summary>
        /// <param name="starterEvent"></param>
        void Begin(InteractionEvent starterEvent);

        /// <summary>
        /// Process the interaction events.
        /// </summary>
        /// <param name="processedEvent"></param>
        void ProcessEvent(InteractionEvent processedEvent); 

        /// <summary>
        /// Commit all changes made in the concreate interaction context.
        /// </summary>
        void Commit();

        /// <summary>
        /// Rollback all changes made in the concreate interaction context.
        /// </summary>
        void Rollback();
    }
}
