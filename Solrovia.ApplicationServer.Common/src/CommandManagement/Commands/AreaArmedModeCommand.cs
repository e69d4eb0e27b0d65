/*
 * Area command that carries one area state, starting at Armed. Command(true) binds to the
 * two-argument constructor, so this is a context command and is not publishable.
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
        public class AreaArmedModeCommand : AreaCommand
        {
            /// <summary>
            /// Hidden from property browsers. The code string equals the class name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaArmedModeCommand"; } }

            private AreaState areaStateName = AreaState.Armed;
            /// <summary>
            /// AllowedValues lists only Armed, the same value the field starts with, so the offered
            /// choice and the default agree.
            /// </summary>
            [LocDisplayName("CommandManagement_AreaArmedMode_AreaStateName_DisplayName")]
            [LocDescription("CommandManagement_AreaArmedMode_AreaStateName_Description")]
            [LocCategory("CommandManagement_AreaArmedMode_AreaStateName_Category")]
            [CLSCompliant(false)]
            [SolroviaResourceEnum("AreaState_Enum_{0}", AllowedValues = new object[] { AreaState.Armed })]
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
