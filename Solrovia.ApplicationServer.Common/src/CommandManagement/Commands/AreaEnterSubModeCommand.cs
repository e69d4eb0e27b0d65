/*
 * Area command naming an area sub-state to enter. Command(true) makes it a context command that is
 * not publishable.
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
        public class AreaEnterSubModeCommand : AreaCommand
        {
            /// <summary>
            /// Hidden from property browsers. The code string equals the class name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaEnterSubModeCommand"; } }

            /// <summary>
            /// The field has no initializer, so a new command holds the AreaSubState value 0 until
            /// it is set.
            /// </summary>
            private AreaSubState areaSubStateName;
            /// <summary>
            /// Unlike the armed and disarmed commands, no AllowedValues list is passed, so the
            /// attribute receives no restriction on sub-states.
            /// </summary>
            [LocDisplayName("CommandManagement_AreaEnterSubMode_AreaSubStateName_DisplayName")]
            [LocDescription("CommandManagement_AreaEnterSubMode_AreaSubStateName_Description")]
            [LocCategory("CommandManagement_AreaEnterSubMode_AreaSubStateName_Category")]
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
