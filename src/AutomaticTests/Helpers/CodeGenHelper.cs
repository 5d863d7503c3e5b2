namespace JaldeMex.Automation.SoMachineBasic.AutomaticTests.Helpers
{
    using JaldeMex.Automation.SoMachineBasic.CodeGeneratorService;

    /// <summary>
    /// Holds what code generation uses.
    /// </summary>
    public static class CodeGenHelper
    {
        private static BinaryParser _parser;

        /// <summary>
        /// Gets the binary parser, created on first use.
        /// </summary>
        public static BinaryParser Parser
        {
            get
            {
                return _parser ?? (_parser = new BinaryParser());
            }
        }

        /// <summary>
        /// Releases the binary parser.
        /// </summary>
        public static void Dispose()
        {
            _parser = null;
        }
    }
}
