namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore.UserNotification
{
    using System;

    /// <summary>
    /// Tells the user what happened.
    /// </summary>
    public interface INotifyUser
    {
        /// <summary>
        /// Reports an error to the user.
        /// </summary>
        void NotifyError(string message);
    }

    /// <summary>
    /// Notifies the user on the console.
    /// </summary>
    public class UserNotification : INotifyUser
    {
        /// <summary>
        /// Gets or sets a value indicating whether the user may be asked questions.
        /// </summary>
        public bool CanAskUser { get; set; }

        /// <inheritdoc/>
        public void NotifyError(string message)
        {
            Console.WriteLine(message);
        }
    }
}
