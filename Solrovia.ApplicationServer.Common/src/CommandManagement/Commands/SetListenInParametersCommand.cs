/*
 * Controller command carrying listen-in settings: a retry count, a stay time and a telephone
 * number. Command(false) makes it neither a context command nor publishable, and its code string
 * adds a Controller prefix to the class name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Controllers
    {
        [Serializable]
        [Attributes.Command(false)]
        public class SetListenInParametersCommand : ControllerCommand
        {
            /// <summary>
            /// The retry count ranges from 0 to 65535 and starts at 0. No minimum is enforced.
            /// </summary>
            private ushort numOfRetry = 0;
            /// <summary>
            /// The stay time is also a ushort starting at 0. This class does not fix its unit.
            /// </summary>
            private ushort timeToStay = 0;
            /// <summary>
            /// Starts empty rather than null, but the setter stores whatever it is given, null
            /// included, and applies no format check to the number.
            /// </summary>
            private string telephoneNumber = "";

            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "ControllerSetListenInParametersCommand"; } }

            /// <summary>
            /// Suppresses the code analysis spelling rule CA1704 for the abbreviation Num in the
            /// property name.
            /// </summary>
            [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num")] 
            [LocDisplayName("CommandManagement_SetListenInParameters_NumOfRetry_DisplayName")]
            [LocDescription("CommandManagement_SetListenInParameters_NumOfRetry_Description")]
            [LocCategory("CommandManagement_SetListenInParameters_NumOfRetry_Category")]
            public ushort NumOfRetry
            {
                get
                {
                    return numOfRetry;
                }
                set
                {
                    numOfRetry = value;
                }
            }

            [LocDisplayName("CommandManagement_SetListenInParameters_TimeToStay_DisplayName")]
            [LocDescription("CommandManagement_SetListenInParameters_TimeToStay_Description")]
            [LocCategory("CommandManagement_SetListenInParameters_TimeToStay_Category")]
            public ushort TimeToStay
            {
                get
                {
                    return timeToStay;
                }
                set
                {
                    timeToStay = value;
                }
            }

            [LocDisplayName("CommandManagement_SetListenInParameters_TelephoneNumber_DisplayName")]
            [LocDescription("CommandManagement_SetListenInParameters_TelephoneNumber_Description")]
            [LocCategory("CommandManagement_SetListenInParameters_TelephoneNumber_Category")]
            public string TelephoneNumber
            {
                get
                {
                    return telephoneNumber;
                }
                set
                {
                    telephoneNumber = value;
                }
            }
        }
    }
}
