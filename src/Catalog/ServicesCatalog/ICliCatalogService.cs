namespace JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog
{
    /// <summary>
    /// Finds devices by the hardware id that a controller reports.
    /// </summary>
    public interface ICliCatalogService
    {
        /// <summary>
        /// Finds the reference of a device.
        /// </summary>
        bool LookupDevice(string deviceType, ushort hardwareId, out string reference);
    }
}
