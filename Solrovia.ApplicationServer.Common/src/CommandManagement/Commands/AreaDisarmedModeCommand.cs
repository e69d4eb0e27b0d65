/*
 * Area command carrying one area state that starts at Disarmed. Command(true) makes it a context
 * command that is not publishable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Areas
    {
        [Serializable]
        [Attributes.Command(true)]
        public class AreaDisarmedModeCommand : AreaCommand
        {
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaDisarmedModeCommand"; } }

            /// <summary>
            /// Starts at Disarmed, which is the only value listed in AllowedValues below.
            /// </summary>
            private AreaState areaStateName = AreaState.Disarmed;
            /// <summary>
            /// The display, description and category keys are the AreaArmedMode ones, so this
            /// property shows the same labels as in AreaArmedModeCommand.
            /// </summary>
            [LocDisplayName("CommandManagement_AreaArmedMode_AreaStateName_DisplayName")]
            [LocDescription("CommandManagement_AreaArmedMode_AreaStateName_Description")]
            [LocCategory("CommandManagement_AreaArmedMode_AreaStateName_Category")]
            [CLSCompliant(false)]
            [SolroviaResourceEnum("AreaState_Enum_{0}", AllowedValues = new object[] { AreaState.Disarmed })]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            public AreaState AreaStateName
            {
                get
                {
                    return areaStateName;
                }
                set
                {
                    areaStateName = value;
                }
            }

        }
    }
}
