namespace Solrovia.Emcs.DataModemLibrary
{
    using System;

    /// <summary>
    /// The event args we pass to our event handlers
    /// </summary>
    [Serializable]
    public sealed class ModemCounterErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Our message
        /// </summary>
        private readonly string message;

        /// <summary>
        /// Initializes a new instance of the <see cref="ModemCounterErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">The error message</param>
        public ModemCounterErrorEventArgs(string message)
            : base()
        {
            // Stored as given with no null check, so a null message is kept and later returned by
            // Message.
            this.message = message;
        }

        /// <summary>
        /// Gets the message
        /// </summary>
        public string Message
        {
            // The field is readonly, so the text cannot change after construction.
            get { return this.message; }
        }
    }
}
