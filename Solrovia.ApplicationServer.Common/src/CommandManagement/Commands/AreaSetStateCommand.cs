/*
 * Area command carrying a target area state limited to three values. Command(false) makes it
 * neither a context command nor publishable.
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
        [Attributes.Command(false)]
        public class AreaSetStateCommand : AreaCommand
        {
            /// <summary>
            /// Hidden from property browsers. The code string equals the class name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaSetStateCommand"; } }

            /// <summary>
            /// Starts at Uninitialised, the first of the three values that AllowedValues lists.
            /// </summary>
            private AreaState areaStateName = AreaState.Uninitialised;
            /// <summary>
            /// AllowedValues offers only Uninitialised, Soak and Unsoak. The Armed and Disarmed
            /// states are offered by AreaArmedModeCommand and AreaDisarmedModeCommand instead.
            /// </summary>
            [LocDisplayName("CommandManagement_AreaSetStateCommand_AreaStateName_DisplayName")]
            [LocDescription("CommandManagement_AreaSetStateCommand_AreaStateName_Description")]
            [LocCategory("CommandManagement_AreaSetStateCommand_AreaStateName_Category")]
            [CLSCompliant(false)]
            [SolroviaResourceEnum("AreaState_Enum_{0}", AllowedValues = new object[] { AreaState.Uninitialised, AreaState.Soak, AreaState.Unsoak })]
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
