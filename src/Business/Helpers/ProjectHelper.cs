namespace JaldeMex.Automation.SoMachineBasic.Business.Helpers
{
    using System;
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore;
    using JaldeMex.Automation.SoMachineBasic.Entities;

    /// <summary>
    /// Loads projects into the application.
    /// </summary>
    public static class ProjectHelper
    {
        /// <summary>
        /// Makes a project the context's current one, once it is known to have a controller.
        /// </summary>
        public static void LoadWithCheckConsistency(ProjectDescriptor project, ISoMachineBasicContext context)
        {
            if (string.IsNullOrEmpty(project.Cpu))
            {
                throw new ArgumentException(string.Format("The project {0} has no controller", project.Name));
            }

            context.CurrentProject = project;
        }
    }
}
