namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    using JaldeMex.Automation.SoMachineBasic.Business.Services.FunctionnalLevel;

    /// <summary>
    /// Saves and loads projects.
    /// </summary>
    public interface IProjectPersistence
    {
    }

    /// <summary>
    /// Project persistence service.
    /// </summary>
    public class ProjectPersistenceService : IProjectPersistence
    {
        private readonly ITypeSerializerProvider _serializerProvider;

        private readonly IManagementLevelService _managementLevelService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectPersistenceService"/> class.
        /// </summary>
        public ProjectPersistenceService(ITypeSerializerProvider serializerProvider, IManagementLevelService managementLevelService)
        {
            this._serializerProvider = serializerProvider;
            this._managementLevelService = managementLevelService;
        }
    }
}
