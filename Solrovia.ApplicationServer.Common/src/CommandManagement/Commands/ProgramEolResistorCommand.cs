/*
 * Controller command carrying two unsigned 16-bit values, an alarm value and a secure value.
 * Command(false) makes it neither a context command nor publishable.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Controllers
    {
        [Serializable]
        [Attributes.Command(false)]
        public class ProgramEolResistorCommand : ControllerCommand
        {
            /// <summary>
            /// Both values start at 0 and can range from 0 to 65535. The setters accept any value,
            /// with no check that the alarm and secure values differ or are in any order.
            /// </summary>
            private ushort alarmValue;
            private ushort secureValue;

            /// <summary>
            /// Hidden from property browsers. The code string equals the class name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "ProgramEolResistorCommand"; } }

            /// <summary>
            /// The two properties each use their own resource keys for label, description and
            /// category.
            /// </summary>
            [LocDisplayName("CommandManagement_ProgramEolResistor_AlarmValue_DisplayName")]
            [LocDescription("CommandManagement_ProgramEolResistor_AlarmValue_Description")]
            [LocCategory("CommandManagement_ProgramEolResistor_AlarmValue_Category")]
            public ushort AlarmValue
            {
                get
                {
                    return alarmValue;
                }
                set
                {
                    alarmValue = value;
                }
            }

            [LocDisplayName("CommandManagement_ProgramEolResistor_SecureValue_DisplayName")]
            [LocDescription("CommandManagement_ProgramEolResistor_SecureValue_Description")]
            [LocCategory("CommandManagement_ProgramEolResistor_SecureValue_Category")]
            public ushort SecureValue
            {
                get
                {
                    return secureValue;
                }
                set
                {
                    secureValue = value;
                }
            }
        }
    }
}
