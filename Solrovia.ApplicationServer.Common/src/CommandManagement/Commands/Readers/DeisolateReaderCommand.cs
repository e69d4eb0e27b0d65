using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to deisolate a reader.
    /// </summary>   
    [Command(false)]
    [Serializable]
    public class DeisolateReaderCommand : ReaderCommand
    {

        #region << Code >>
        /// <summary>
        /// <para>
        /// Returns the type string of the command.
        /// </para>
        /// <para>
        /// Setter of this property is not available.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override string Code
        {
            // This is the type code. The class does not override HelpString, so it shows the help
            // page inherited from ReaderCommand. It is marked Command(false), unlike most reader
            // commands.
            get { return "DeisolateReaderCommand"; }
        }
        #endregion
    }
}
