namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    using JaldeMex.Automation.SoMachineBasic.Business.Services.FunctionnalLevel;

    /// <summary>
    /// Provides the serializers of the project's types.
    /// </summary>
    public interface ITypeSerializerProvider
    {
    }

    /// <summary>
    /// XML serializer provider.
    /// </summary>
    public class XmlSerializerProvider : ITypeSerializerProvider
    {
        private readonly IManagementLevelService _managementLevelService;

        /// <summary>
        /// Initializes a new instance of the <see cref="XmlSerializerProvider"/> class.
        /// </summary>
        public XmlSerializerProvider(IManagementLevelService managementLevelService)
        {
            this._managementLevelService = managementLevelService;
        }
    }
}
