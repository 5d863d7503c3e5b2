namespace JaldeMex.Automation.SoMachineBasic.Business.ProgramValidation
{
    /// <summary>
    /// Validates the user program.
    /// </summary>
    public interface IValidationService
    {
    }

    /// <summary>
    /// Validation service.
    /// </summary>
    public class ValidationService : IValidationService
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        public static ValidationService Instance { get; } = new ValidationService();
    }
}
