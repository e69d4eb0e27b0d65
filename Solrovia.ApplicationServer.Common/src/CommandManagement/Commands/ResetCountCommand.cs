/*
 * Area command carrying a pair of area numbers, FromArea and ToArea, on top of the inherited
 * ObjectId. Its code is AreaResetCountCommand rather than the class name, and Command(false) makes
 * it neither a context command nor publishable.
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
        public class ResetCountCommand : AreaCommand
        {
            /// <summary>
            /// Both bounds start at 0. The setters accept any int, including negatives or a
            /// FromArea above ToArea, so nothing here puts the pair in order.
            /// </summary>
            int fromArea = 0;
            int toArea = 0;

            /// <summary>
            /// Hidden from property browsers.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaResetCountCommand"; } }

            /// <summary>
            /// Each bound has its own display, description and category keys under the
            /// ResetCountCommand prefix.
            /// </summary>
            [LocDisplayName("CommandManagement_ResetCountCommand_FromArea_DisplayName")]
            [LocDescription("CommandManagement_ResetCountCommand_FromArea_Description")]
            [LocCategory("CommandManagement_ResetCountCommand_FromArea_Category")]
            [CLSCompliant(false)]
            public int FromArea
            {
                get
                {
                    return fromArea;
                }
                set
                {
                    fromArea = value;
                }
            }

            [LocDisplayName("CommandManagement_ResetCountCommand_ToArea_DisplayName")]
            [LocDescription("CommandManagement_ResetCountCommand_ToArea_Description")]
            [LocCategory("CommandManagement_ResetCountCommand_ToArea_Category")]
            [CLSCompliant(false)]
            public int ToArea
            {
                get
                {
                    return toArea;
                }
                set
                {
                    toArea = value;
                }
            }
        }
    }
}
