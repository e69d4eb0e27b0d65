/*
 * Base for area commands. It pins the command window type to Area and fixes the help page, and it
 * re-declares ObjectId only to attach area-specific labels.
 */
using System;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Areas
    {
        [Serializable]
        public class AreaCommand : AbstractCommand
        {
            /// <summary>
            /// The getter and setter pass straight to the base, so AbstractCommand still holds the
            /// value. The category key is the shared AbstractCommand one, while the display and
            /// description keys are area-specific.
            /// </summary>
            [LocDisplayName("CommandManagement_Area_ObjectId_DisplayName")]
            [LocDescription("CommandManagement_Area_ObjectId_Description")]
            [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
            public override int ObjectId
            {
                get
                {
                    return base.ObjectId;
                }
                set
                {
                    base.ObjectId = value;
                }
            }

            [System.ComponentModel.Browsable(false)]
            public override CommandWindowType WndType { get { return CommandWindowType.Area; } }

            [System.ComponentModel.Browsable(false)]
            public override string HelpString { get { return "AreaCommands.htm"; } }
        }
    }
}
