/*
 * Controller command that describes a panel setup through four enum settings: panel type, users
 * type, language type and custom code type. Command(false) makes it neither a context command nor
 * publishable. All four properties share one category key, and each has its own resource key
 * pattern for its enum values.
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
        public class SetPanelTypeCommand : ControllerCommand
        {
            /// <summary>
            /// Only panelType has an initializer, Pathway_SP_89. The other three fields start at
            /// their enum's value 0 until set.
            /// </summary>
            ControllerPanelType panelType = ControllerPanelType.Pathway_SP_89;
            /// <summary>
            /// The field is named userType while the property is UsersType. Both names refer to the
            /// same stored value.
            /// </summary>
            PanelUsersType userType;
            PanelLanguageType languageType;
            CustomCodeType customCodeType;

            /// <summary>
            /// Hidden from property browsers. The code string adds a Controller prefix to the class
            /// name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "ControllerSetPanelTypeCommand"; } }

            /// <summary>
            /// AllowedValues lists only Pathway_SP_87 and Pathway_SP_89, and the default is the
            /// second of them.
            /// </summary>
            [LocDisplayName("CommandManagement_SetPanelTypeCommand_PanelType_DisplayName")]
            [LocDescription("CommandManagement_SetPanelTypeCommand_PanelType_Description")]
            [SolroviaResourceEnum("CommandManagement_SetPanelTypeCommand_Enum_PanelType_{0}", AllowedValues = new object[] { ControllerPanelType.Pathway_SP_87, ControllerPanelType.Pathway_SP_89 })]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            [LocCategory("CommandManagement_SetPanelTypeCommand_Category")]
            [CLSCompliant(false)]
            public ControllerPanelType PanelType
            {
                get
                {
                    return panelType;
                }
                set
                {
                    panelType = value;
                }
            }

            /// <summary>
            /// No AllowedValues list is passed, so the attribute gets no restriction list for
            /// PanelUsersType.
            /// </summary>
            [LocDisplayName("CommandManagement_SetPanelTypeCommand_UsersType_DisplayName")]
            [LocDescription("CommandManagement_SetPanelTypeCommand_UsersType_Description")]
            [SolroviaResourceEnum("CommandManagement_SetPanelTypeCommand_Enum_UsersType_{0}")]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            [LocCategory("CommandManagement_SetPanelTypeCommand_Category")]
            [CLSCompliant(false)]
            public PanelUsersType UsersType
            {
                get
                {
                    return userType;
                }
                set
                {
                    userType = value;
                }
            }

            /// <summary>
            /// Like UsersType, the language setting passes no AllowedValues list. Its enum values
            /// use the LanguageType key pattern.
            /// </summary>
            [LocDisplayName("CommandManagement_SetPanelTypeCommand_LanguageType_DisplayName")]
            [LocDescription("CommandManagement_SetPanelTypeCommand_LanguageType_Description")]
            [SolroviaResourceEnum("CommandManagement_SetPanelTypeCommand_Enum_LanguageType_{0}")]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            [LocCategory("CommandManagement_SetPanelTypeCommand_Category")]
            [CLSCompliant(false)]
            public PanelLanguageType LanguageType
            {
                get
                {
                    return languageType;
                }
                set
                {
                    languageType = value;
                }
            }

            /// <summary>
            /// The property shares its name with its enum type, CustomCodeType, which C# allows.
            /// The value is stored in the field customCodeType.
            /// </summary>
            [LocDisplayName("CommandManagement_SetPanelTypeCommand_CustomCodeType_DisplayName")]
            [LocDescription("CommandManagement_SetPanelTypeCommand_CustomCodeType_Description")]
            [SolroviaResourceEnum("CommandManagement_SetPanelTypeCommand_Enum_CustomCodeType_{0}")]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            [LocCategory("CommandManagement_SetPanelTypeCommand_Category")]
            [CLSCompliant(false)]
            public CustomCodeType CustomCodeType
            {
                get
                {
                    return customCodeType;
                }
                set
                {
                    customCodeType = value;
                }
            }
        }
    }
}
