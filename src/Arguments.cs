namespace JaldeMex.Automation.SoMachineBasic.ConsoleApplication
{
    using JaldeMex.Automation.SoMachineBasic.Common.CommonCore.ManagementLevel;

    /// <summary>
    /// Immutable set of inputs for one parser run, built only after the file's level and controller
    /// reference have been checked against the catalogue.
    /// </summary>
    public class Arguments
    {
        #region Private members

        private readonly string _filePath;

        private readonly string _plcTarget;

        private readonly ManagementLevel _levelChosen;

        #endregion Private members

        #region Properties

        /// <summary>
        /// File path
        /// </summary>
        public string FilePath
        {
            get
            {
                return this._filePath;
            }
        }

        /// <summary>
        /// PLC Name
        /// </summary>
        public string PlcTarget
        {
            get
            {
                return this._plcTarget;
            }
        }

        /// <summary>
        /// Level chosen
        /// </summary>
        public ManagementLevel LevelChosen
        {
            get
            {
                return this._levelChosen;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Arguments"/> class.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="plcTarget">plc reference</param>
        /// <param name="levelChosen">Level chosen</param>
        public Arguments(string filePath, string plcTarget, ManagementLevel levelChosen)
        {
            // Values are stored as given; the caller has already checked them, so no null or range
            // checks are made here.
            this._filePath = filePath;
            this._plcTarget = plcTarget;
            this._levelChosen = levelChosen;
        }

        #endregion Methods
    }
}
