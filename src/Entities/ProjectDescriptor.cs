namespace JaldeMex.Automation.SoMachineBasic.Entities
{
    /// <summary>
    /// A project and the controller it is built for.
    /// </summary>
    public class ProjectDescriptor
    {
        private readonly string _name;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectDescriptor"/> class.
        /// </summary>
        public ProjectDescriptor(string name, bool isNew)
        {
            this._name = name;
        }

        /// <summary>
        /// Project name
        /// </summary>
        public string Name
        {
            get
            {
                return this._name;
            }
        }

        /// <summary>
        /// Gets or sets the controller reference.
        /// </summary>
        public string Cpu { get; set; }
    }
}
