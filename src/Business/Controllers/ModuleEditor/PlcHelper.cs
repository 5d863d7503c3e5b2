namespace JaldeMex.Automation.SoMachineBasic.Business.Controllers.ModuleEditor
{
    using JaldeMex.Automation.SoMachineBasic.Entities;

    /// <summary>
    /// Changes the controller of a project.
    /// </summary>
    public static class PlcHelper
    {
        /// <summary>
        /// Records a controller reference as the project's controller.
        /// </summary>
        public static void SetCpu(string reference, ProjectDescriptor project, bool keepConfiguration, bool keepModules, bool askUser, bool notifyChange, bool undoable)
        {
            project.Cpu = reference;
        }
    }
}
