namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore
{
    using System.Globalization;
    using System.Threading;

    /// <summary>
    /// Settings that apply to the whole application.
    /// </summary>
    public class ApplicationContext
    {
        /// <summary>
        /// Gets or sets the culture of the current thread and of the threads started after.
        /// </summary>
        public CultureInfo ApplicationCulture
        {
            get
            {
                return CultureInfo.DefaultThreadCurrentCulture;
            }

            set
            {
                CultureInfo.DefaultThreadCurrentCulture = value;
                Thread.CurrentThread.CurrentCulture = value;
            }
        }

        /// <summary>
        /// Gets or sets the UI culture of the current thread and of the threads started after.
        /// </summary>
        public CultureInfo ApplicationUiCulture
        {
            get
            {
                return CultureInfo.DefaultThreadCurrentUICulture;
            }

            set
            {
                CultureInfo.DefaultThreadCurrentUICulture = value;
                Thread.CurrentThread.CurrentUICulture = value;
            }
        }
    }
}
