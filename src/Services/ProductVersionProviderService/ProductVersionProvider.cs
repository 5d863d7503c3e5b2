namespace JaldeMex.Automation.SoMachineBasic.Services.ProductVersionProviderService
{
    /// <summary>
    /// Provides the product version.
    /// </summary>
    public interface IProductVersionProvider
    {
    }

    /// <summary>
    /// Product version provider.
    /// </summary>
    public class ProductVersionProvider : IProductVersionProvider
    {}
}
