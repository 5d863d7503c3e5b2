namespace JaldeMex.Automation.SoMachineBasic.Business.Services.IoProvider
{
    /// <summary>
    /// Provides the controller's inputs and outputs.
    /// </summary>
    public interface IIoProviderManager
    {
    }

    /// <summary>
    /// I/O provider manager.
    /// </summary>
    public class IoProviderManager : IIoProviderManager
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        public static IoProviderManager Instance { get; } = new IoProviderManager();
    }
}
