namespace JaldeMex.Automation.SoMachineBasic.Tests.CommonTestHelper
{
    using JaldeMex.Automation.SoMachineBasic.Entities;

    /// <summary>
    /// Keeps the project it watches until disposed.
    /// </summary>
    public class ProjectDirtyService : IProjectDirtyService
    {
        private ProjectDescriptor _project;

        /// <summary>
        /// Creates a service that watches no project yet.
        /// </summary>
        public static ProjectDirtyService CreateInstance()
        {
            return new ProjectDirtyService();
        }

        /// <inheritdoc/>
        public void StartMonitoring(ProjectDescriptor project)
        {
            this._project = project;
        }

        /// <summary>
        /// Stops watching the project.
        /// </summary>
        public void Dispose()
        {
            this._project = null;
        }
    }
}
