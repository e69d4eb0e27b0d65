/*
 * Controller command carrying one EEPROM number type, starting at Eeprom1. Command(false) makes it
 * neither a context command nor publishable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Controllers
    {
        [Serializable]
        [Attributes.Command(false)]
        public class WriteToEepromCommand : ControllerCommand
        {
            /// <summary>
            /// Starts at Eeprom1. The setter accepts any EepromNumberType value.
            /// </summary>
            private EepromNumberType numberType = EepromNumberType.Eeprom1;

            /// <summary>
            /// Hidden from property browsers. The code string adds a Controller prefix to the class
            /// name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "ControllerWriteToEepromCommand"; } }

            /// <summary>
            /// Unlike the other enum properties in these commands, this one has no
            /// SolroviaResourceEnum or TypeConverter attribute.
            /// </summary>
            [LocDisplayName("CommandManagement_WriteToEepromCommand_NumberType_DisplayName")]
            [LocDescription("CommandManagement_WriteToEepromCommand_NumberType_Description")]
            [LocCategory("CommandManagement_WriteToEepromCommand_NumberType_Category")]
            [CLSCompliant(false)]
            public EepromNumberType NumberType
            {
                get
                {
                    return numberType;
                }
                set
                {
                    numberType = value;
                }
            }
        }
    }
}
