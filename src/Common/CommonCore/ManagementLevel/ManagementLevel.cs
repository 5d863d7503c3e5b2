namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel
{
    /// <summary>
    /// Functional level of a project, as stored in a controller binary.
    /// </summary>
    public enum ManagementLevel
    {
        /// <summary>
        /// No level.
        /// </summary>
        Level0 = 0,

        /// <summary>
        /// First level.
        /// </summary>
        Level1 = 1,

        /// <summary>
        /// Second level.
        /// </summary>
        Level2 = 2,

        /// <summary>
        /// Third level.
        /// </summary>
        Level3 = 3,
    }
}
