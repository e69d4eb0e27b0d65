/*
 * Area command carrying a target area number and a count, on top of the inherited ObjectId.
 * Command(false) makes it neither a context command nor publishable.
 */
using System;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Areas
    {
        [Serializable]
        [Attributes.Command(false)]
        public class SetCountCommand : AreaCommand
        {
            /// <summary>
            /// TargetAreaNumber starts at 0 and CountTo at 1. The setters store any int, including
            /// zero or negatives, without checks.
            /// </summary>
            int targetAreaNumber = 0;
            int countTo = 1;

            /// <summary>
            /// Hidden from property browsers. The code string adds an Area prefix to the class
            /// name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaSetCountCommand"; } }

            /// <summary>
            /// Each property has its own display, description and category keys under the
            /// SetCountCommand prefix.
            /// </summary>
            [LocDisplayName("CommandManagement_SetCountCommand_TargetAreaNumber_DisplayName")]
            [LocDescription("CommandManagement_SetCountCommand_TargetAreaNumber_Description")]
            [LocCategory("CommandManagement_SetCountCommand_TargetAreaNumber_Category")]
            [CLSCompliant(false)]
            public int TargetAreaNumber
            {
                get
                {
                    return targetAreaNumber;
                }
                set
                {
                    targetAreaNumber = value;
                }
            }

            [LocDisplayName("CommandManagement_SetCountCommand_CountTo_DisplayName")]
            [LocDescription("CommandManagement_SetCountCommand_CountTo_Description")]
            [LocCategory("CommandManagement_SetCountCommand_CountTo_Category")]
            [CLSCompliant(false)]
            public int CountTo
            {
                get
                {
                    return countTo;
                }
                set
                {
                    countTo = value;
                }
            }
        }
    }
}
