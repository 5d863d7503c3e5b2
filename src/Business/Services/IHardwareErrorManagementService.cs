namespace JaldeMex.Automation.SoMachineBasic.Business.Services
{
    /// <summary>
    /// Tracks the hardware errors of the connected controller.
    /// </summary>
    public interface IHardwareErrorManagementService
    {
        /// <summary>
        /// Clears the global hardware error.
        /// </summary>
        void ClearGlobalHardwareError();
    }
}
