using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Outputs
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to isolate the output point.
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class IsolateOutputCommand : OutputCommand
    {
        #region << Variable(s) >>
        /// <summary>
        /// Zero until set. Only the isolate command has a time; the deisolate command has none.
        /// </summary>
        private int isolateTime;
        #endregion

        #region << Property(s) >>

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
            // This is the type code for the isolate command.
            get { return "IsolateOutputCommand"; }
        }
        #endregion

        #region << IsolateTime >>
        /// <summary>
        /// <para>
        /// Gets and sets the isolate time.
        /// </para>
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_IsolateOutput_IsolateTime_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_IsolateOutput_IsolateTime_Description")]
        [LocCategoryAttribute("CommandManagement_IsolateOutput_IsolateTime_Category")]
        public int IsolateTime
        {
            // The isolate time is stored as given, with no range check.
            get { return isolateTime; }
            set { isolateTime = value; }
        }
        #endregion

        #region << HelpString >>
        /// <summary>
        /// <para>
        /// Returns the name of the file containing details of the purpose of the command.
        /// </para>
        /// <para>
        /// Setter of this property is not available.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override String HelpString
        {
            // This is the same output help page as the base class.
            get { return "OutputCommands.htm"; }
        }
        #endregion

        #endregion

    }
}
