namespace JaldeMex.CustomerSoftware.IdqsFoundations.Undo
{
    /// <summary>
    /// Undo and redo of user actions.
    /// </summary>
    public interface IUndoManager
    {
    }

    /// <summary>
    /// Undo manager.
    /// </summary>
    public class UndoManager : IUndoManager
    {}
}
