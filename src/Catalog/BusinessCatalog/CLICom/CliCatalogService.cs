namespace JaldeMex.Automation.SoMachineBasic.Catalog.BusinessCatalog.CLICom
{
    using System.Linq;
    using JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog;

    /// <summary>
    /// Finds devices by hardware id in the catalogue data file, whatever the level.
    /// </summary>
    public class CliCatalogService : ICliCatalogService
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        public static CliCatalogService Instance { get; } = new CliCatalogService();

        /// <inheritdoc/>
        public bool LookupDevice(string deviceType, ushort hardwareId, out string reference)
        {
            reference = CatalogueService.Data.Elements()
                .Where(d => (string)d.Attribute("Type") == deviceType && (int)d.Attribute("HardwareId") == hardwareId)
                .Select(d => (string)d.Attribute("Reference"))
                .FirstOrDefault();
            return reference != null;
        }
    }
}
