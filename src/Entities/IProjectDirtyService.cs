namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    using System;

    /// <summary>
    /// Watches a project for unsaved changes.
    /// </summary>
    public interface IProjectDirtyService : IDisposable
    {
        /// <summary>
        /// Starts watching a project.
        /// </summary>
        void StartMonitoring(ProjectDescriptor project);
    }
}
