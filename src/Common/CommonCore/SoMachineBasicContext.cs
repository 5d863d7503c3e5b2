namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore
{
    using JaldeMex.Automation.SoMachineBasic.Entities;

    /// <summary>
    /// State of the running application.
    /// </summary>
    public interface ISoMachineBasicContext
    {
        /// <summary>
        /// Gets or sets the loaded project; null until one is loaded.
        /// </summary>
        ProjectDescriptor CurrentProject { get; set; }
    }

    /// <summary>
    /// The application's context.
    /// </summary>
    public class SoMachineBasicContext : ISoMachineBasicContext
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        public static SoMachineBasicContext Instance { get; } = new SoMachineBasicContext();

        /// <inheritdoc/>
        public ProjectDescriptor CurrentProject { get; set; }

        /// <summary>
        /// Gets the application-wide settings.
        /// </summary>
        public ApplicationContext ApplicationContext { get; } = new ApplicationContext();
    }
}
