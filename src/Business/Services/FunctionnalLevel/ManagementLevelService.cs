namespace JaldeMex.Automation.SoMachineBasic.Business.Services.FunctionnalLevel
{
    using JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

    /// <summary>
    /// Sets the functional level that the application works on.
    /// </summary>
    public interface IManagementLevelService
    {
        /// <summary>
        /// Puts the catalogue on a functional level.
        /// </summary>
        void Load(ManagementLevel level);

        /// <summary>
        /// Gets the text that names a functional level.
        /// </summary>
        string GetManagementLevelDescription(ManagementLevel level);
    }

    /// <summary>
    /// Functional level service.
    /// </summary>
    public class ManagementLevelService : IManagementLevelService
    {
        private readonly ICatalogueService _catalogueService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementLevelService"/> class.
        /// </summary>
        public ManagementLevelService(ICatalogueService catalogueService)
        {
            this._catalogueService = catalogueService;
        }

        /// <inheritdoc/>
        public void Load(ManagementLevel level)
        {
            this._catalogueService.SetManagementLevel(level);
        }

        /// <inheritdoc/>
        public string GetManagementLevelDescription(ManagementLevel level)
        {
            return level.ToString();
        }
    }
}
