/*
 * Base for BMS device commands. It fixes the window type to BmsDevice and relabels ObjectId, and
 * it leaves HelpString to AbstractCommand.
 */
using System;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace BmsDevices
    {
        [Serializable]
        public class BmsDeviceCommand : AbstractCommand
        {
            /// <summary>
            /// Passes straight through to AbstractCommand. Only the display and description keys
            /// are BMS-specific; the category key is shared.
            /// </summary>
            [LocDisplayName("CommandManagement_BmsDevice_ObjectId_DisplayName")]
            [LocDescription("CommandManagement_BmsDevice_ObjectId_Description")]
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

            /// <summary>
            /// Hidden from property browsers. The value is fixed for every subclass unless one
            /// overrides it again.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override CommandWindowType WndType { get { return CommandWindowType.BmsDevice; } }
        }
    }
}
