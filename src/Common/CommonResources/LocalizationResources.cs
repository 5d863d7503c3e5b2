namespace JaldeMex.Automation.SoMachineBasic.Common.CommonResources
{
    /// <summary>
    /// Texts shown to the user.
    /// </summary>
    public static class LocalizationResources
    {
        /// <summary>
        /// Name of a new project.
        /// </summary>
        public const string DefaultProjectName = "NewProject";
    }
}
