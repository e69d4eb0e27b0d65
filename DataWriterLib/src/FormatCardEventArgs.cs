using System;

namespace DataWriterLib
{
    /// <summary>
    /// Аргументы события форматирования карты
    /// </summary>
    public class FormatCardEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Message null; listeners must handle a missing message.
        /// </summary>
        public FormatCardEventArgs() { }

        /// <summary>
        /// Stores the message as given, null included, without copying or validation.
        /// </summary>
        public FormatCardEventArgs(string message) { this.Message = message; }

        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message { get; set; }
    }
}
