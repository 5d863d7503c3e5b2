namespace JaldeMex.Automation.SoMachineBasic.Business.Services
{
    /// <summary>
    /// Application settings.
    /// </summary>
    public interface ISettingsService
    {
    }

    /// <summary>
    /// Settings service.
    /// </summary>
    public class SettingsService : ISettingsService
    {}
}
