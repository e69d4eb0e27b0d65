/*
 * Area context command naming an area sub-state to leave. It mirrors AreaEnterSubModeCommand
 * except for its code string and resource keys.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Areas
    {
        [Serializable]
        [Attributes.Command(true)]
        public class AreaExitSubModeCommand : AreaCommand
        {
            /// <summary>
            /// Hidden from property browsers. The code string equals the class name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaExitSubModeCommand"; } }

            /// <summary>
            /// Starts at the AreaSubState value 0, since the field has no initializer.
            /// </summary>
            private AreaSubState areaSubStateName;
            /// <summary>
            /// No AllowedValues list is passed to the attribute, unlike in AreaSetStateCommand.
            /// </summary>
            [LocDisplayName("CommandManagement_AreaExitSubMode_AreaSubStateName_DisplayName")]
            [LocDescription("CommandManagement_AreaExitSubMode_AreaSubStateName_Description")]
            [LocCategory("CommandManagement_AreaExitSubMode_AreaSubStateName_Category")]
            [CLSCompliant(false)]
            [SolroviaResourceEnum("AreaSubState_Enum_{0}")]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            public AreaSubState AreaSubStateName
            {
                get
                {
                    return areaSubStateName;
                }
                set
                {
                    areaSubStateName = value;
                }
            }
        }
    }
}
