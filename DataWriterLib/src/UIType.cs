using System;

namespace DataWriterLib
{
    /// <summary>
    /// This enum is used to define the type of user interface
    /// </summary>
    public enum UIType
    {
        /// <summary>
        /// This mode is used to start a Graphical user interface
        /// </summary>
        WinForms,

        /// <summary>
        /// This mode is used to start the Mellenex datawriter in Console mode
        /// </summary>
        Console,
    }
}
