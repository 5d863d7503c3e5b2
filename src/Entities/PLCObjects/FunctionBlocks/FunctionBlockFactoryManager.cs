namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects.FunctionBlocks
{
    /// <summary>
    /// Creates function blocks.
    /// </summary>
    public interface IFunctionBlockFactoryManager
    {
    }

    /// <summary>
    /// Function block factory manager.
    /// </summary>
    public class FunctionBlockFactoryManager : IFunctionBlockFactoryManager
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        public static FunctionBlockFactoryManager Instance { get; } = new FunctionBlockFactoryManager();
    }
}
