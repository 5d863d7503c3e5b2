namespace JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog
{
    using System.Xml.Linq;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

    /// <summary>
    /// Catalogue of the devices available on the loaded functional level.
    /// </summary>
    public interface ICatalogueService
    {
        /// <summary>
        /// Puts the catalogue on a functional level.
        /// </summary>
        void SetManagementLevel(ManagementLevel level);

        /// <summary>
        /// Gets a device's entry.
        /// </summary>
        XElement GetCatalogueItem(string reference);
    }
}
