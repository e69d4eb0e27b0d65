/*
 * Controller command carrying a firmware restart type. Command(true) makes it a context command
 * that is not publishable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Controllers
    {
        [Serializable]
        [Attributes.Command(true)]
        public class RestartControllerCommand : ControllerCommand
        {
            /// <summary>
            /// Hidden from property browsers. The code string equals the class name.
            /// </summary>
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "RestartControllerCommand"; } }

            /// <summary>
            /// Implicitly private. Starts at LatestVersion, one of the three values that
            /// AllowedValues lists.
            /// </summary>
            FirmwareRestartType restartType = FirmwareRestartType.LatestVersion;
            /// <summary>
            /// AllowedValues lists ActiveVersion, StandbyVersion and LatestVersion. The enum
            /// resource key pattern belongs to this command rather than being a shared enum
            /// pattern.
            /// </summary>
            [LocDisplayName("CommandManagement_RestartController_RestartType_DisplayName")]
            [LocDescription("CommandManagement_RestartController_RestartType_Description")]
            [SolroviaResourceEnum("CommandManagement_RestartController_Enum_FirmwareRestartType_{0}", AllowedValues = new object[] { FirmwareRestartType.ActiveVersion, FirmwareRestartType.StandbyVersion, FirmwareRestartType.LatestVersion })]
            [TypeConverter(typeof(SolroviaResourceEnumConverter))]
            [LocCategory("CommandManagement_RestartController_RestartType_Category")]
            [CLSCompliant(false)]
            public FirmwareRestartType RestartType
            {
                get
                {
                    return restartType;
                }
                set
                {
                    restartType = value;
                }
            }
        }
    }
}
