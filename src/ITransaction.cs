namespace MyShapes.SDK
{
    /// <summary>
    /// Transaction-style interaction between View and Model.
    /// Provides basic functions to control the interaction.
    /// </summary>
    public interface ITransaction
    {
        /// <summary>
        /// Commit all changes made during the transaction interaction.
        /// </summary>
        void Commit();

        /// <summary>
        /// Rollback all changes made during the transaction interaction.
        /// </summary>
        void Rollback();
    }
}
