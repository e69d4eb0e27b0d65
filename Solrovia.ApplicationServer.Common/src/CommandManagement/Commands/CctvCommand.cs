/*
 * Base for CCTV commands. It sets the window type to Cctv and puts CCTV labels on ObjectId, with
 * no Code or Command attribute of its own.
 */
using System;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Cctvs
    {
        [Serializable]
        public class CctvCommand : AbstractCommand
        {
            /// <summary>
            /// The getter and setter forward to AbstractCommand, so the value lives there. The
            /// category key is the shared AbstractCommand one.
            /// </summary>
            [LocDisplayName("CommandManagement_Cctv_ObjectId_DisplayName")]
            [LocDescription("CommandManagement_Cctv_ObjectId_Description")]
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
            public override CommandWindowType WndType { get { return CommandWindowType.Cctv; } }
        }
    }
}
