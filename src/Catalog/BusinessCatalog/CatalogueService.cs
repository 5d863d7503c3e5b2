namespace JaldeMex.Automation.SoMachineBasic.Catalog.BusinessCatalog
{
    using System.Linq;
    using System.Xml.Linq;
    using JaldeMex.Automation.SoMachineBasic.Business.Services;
    using JaldeMex.Automation.SoMachineBasic.Catalog.ServicesCatalog;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

    /// <summary>
    /// Catalogue read from the data file embedded in the program.
    /// </summary>
    public class CatalogueService : ICatalogueService
    {
        /// <summary>
        /// The catalogue data file's root element.
        /// </summary>
        internal static readonly XElement Data = XElement.Load(typeof(CatalogueService).Assembly.GetManifestResourceStream("Catalogue.xml"));

        private readonly ISettingsService _settingsService;

        private ManagementLevel _level;

        private CatalogueService(ISettingsService settingsService)
        {
            this._settingsService = settingsService;
        }

        /// <summary>
        /// Creates a catalogue on no functional level.
        /// </summary>
        public static CatalogueService CreateInstance(ISettingsService settingsService)
        {
            return new CatalogueService(settingsService);
        }

        /// <inheritdoc/>
        public void SetManagementLevel(ManagementLevel level)
        {
            this._level = level;
        }

        /// <inheritdoc/>
        public XElement GetCatalogueItem(string reference)
        {
            return Data.Elements().FirstOrDefault(d => (string)d.Attribute("Reference") == reference && (int)d.Attribute("Level") <= (int)this._level);
        }
    }
}
