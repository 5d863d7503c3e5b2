namespace JaldeMex.Automation.SoMachineBasic.PersistenceLayer
{
    /// <summary>
    /// Saves and loads project metadata.
    /// </summary>
    public interface IMetadataPersistence
    {
    }

    /// <summary>
    /// Metadata persistence.
    /// </summary>
    public class MetadataPersistence : IMetadataPersistence
    {
        private readonly ITypeSerializerProvider _serializerProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="MetadataPersistence"/> class.
        /// </summary>
        public MetadataPersistence(ITypeSerializerProvider serializerProvider)
        {
            this._serializerProvider = serializerProvider;
        }
    }
}
