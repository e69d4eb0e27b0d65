/*
 * Area command holding one restore option, starting at Soak. Command(false) makes it neither a
 * context command nor publishable.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Areas
    {
        [Serializable]
        [Attributes.Command(false)]
        public class AreaRestoreOptionsCommand : AreaCommand
        {
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "AreaRestoreOptionsCommand"; } }

            /// <summary>
            /// With no access modifier the field is private. Its initializer makes Soak the value a
            /// new command carries.
            /// </summary>
            AreaRestoreOptions areaRestoreOptions = AreaRestoreOptions.Soak;
            /// <summary>
            /// The property has the same name as its enum type, which C# allows. No AllowedValues
            /// list is given here.
            /// </summary>
            [LocDisplayName("CommandManagement_AreaRestoreOptions_AreaRestoreOptions_DisplayName")]
            [LocDescription("CommandManagement_AreaRestoreOptions_AreaRestoreOptions_Description")]
            [LocCategory("CommandManagement_AreaRestoreOptions_AreaRestoreOptions_Category")]
            [CLSCompliant(false)]
            [SolroviaResourceEnum("AreaRestoreOptions_Enum_{0}")]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            public AreaRestoreOptions AreaRestoreOptions
            {
                get
                {
                    return areaRestoreOptions;
                }
                set
                {
                    areaRestoreOptions = value;
                }
            }
        }
    }
}
