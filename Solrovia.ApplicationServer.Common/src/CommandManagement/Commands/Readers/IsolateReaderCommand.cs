using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to isolate a reader.
    /// </summary>
    [Command(false)]
    [Serializable]
    public class IsolateReaderCommand : ReaderCommand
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
            // This is the type code. HelpString is inherited from ReaderCommand, and the class is
            // marked Command(false) like DeisolateReaderCommand.
            get { return "IsolateReaderCommand"; }
        }
        #endregion

    }
}
