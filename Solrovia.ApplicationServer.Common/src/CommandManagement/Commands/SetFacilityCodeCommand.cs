/*
 * Controller command carrying one facility code. Command(false) makes it neither a context command
 * nor publishable.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Controllers
    {
        [Serializable]
        [Attributes.Command(false)]
        public class SetFacilityCodeCommand : ControllerCommand
        {
            /// <summary>
            /// The field is a ushort, so the code ranges from 0 to 65535 and starts at 0. The
            /// setter stores any value without checks.
            /// </summary>
            private ushort facilityCode = 0;

            /// <summary>
            /// Hidden from property browsers. The code string adds a Controller prefix to the class
            /// name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "ControllerSetFacilityCodeCommand"; } }

            [LocDisplayName("CommandManagement_SetFacilityCode_FacilityCode_DisplayName")]
            [LocDescription("CommandManagement_SetFacilityCode_FacilityCode_Description")]
            [LocCategory("CommandManagement_SetFacilityCode_FacilityCode_Category")]
            public ushort FacilityCode
            {
                get
                {
                    return facilityCode;
                }
                set
                {
                    facilityCode = value;
                }
            }
        }
    }
}
