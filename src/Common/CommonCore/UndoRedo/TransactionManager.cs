namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.UndoRedo
{
    /// <summary>
    /// Groups changes into undoable transactions.
    /// </summary>
    public interface ITransactionManager
    {
    }

    /// <summary>
    /// Transaction manager.
    /// </summary>
    public class TransactionManager : ITransactionManager
    {}
}
