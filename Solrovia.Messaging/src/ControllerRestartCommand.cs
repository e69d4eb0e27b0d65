using Solrovia.Attributes;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Messaging.Enums;
using System;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Solrovia.Messaging
{
    /// <summary>
    ///     Represents a <see cref="CommandMessage" /> for the restart of a controller.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute]
    [ExternalApplicationUse("Unison.P1")]
    [ResultingEvent("ControllerEventType.Restarted")]
    public class ControllerRestartCommand : CommandMessage
    {
        /// <summary>
        ///     Initializes a new instance of the ControllerRestartCommand class.
        /// </summary>
        public ControllerRestartCommand()
            : base(OpenAlveVikType.GenericController)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the ControllerRestartCommand class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        ///     The <see cref="LogicalAddress"/> of the Sender.
        /// </param>
        /// <param name="logicalTargetAddress">
        ///     The <see cref="LogicalAddress"/> of the Target.
        /// </param>
        /// <param name="timeToLive">
        ///     A <see cref="TimeSpan"/> representing the time to live that
        ///     is used to provide a timeout or a past indication.
        /// </param>
        /// <param name="objectId">
        ///     The id of the represented controller.
        /// </param>
        /// <param name="restartType">
        ///     The <see cref="ControllerRestartType"/> indication the chip to restart.
        /// </param>
        public ControllerRestartCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ControllerRestartType restartType)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                restartType,
                null,
                null,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the ControllerRestartCommand class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        ///     The <see cref="LogicalAddress"/> of the Sender.
        /// </param>
        /// <param name="logicalTargetAddress">
        ///     The <see cref="LogicalAddress"/> of the Target.
        /// </param>
        /// <param name="timeToLive">
        ///     A <see cref="TimeSpan"/> representing the time to live that
        ///     is used to provide a timeout or a past indication.
        /// </param>
        /// <param name="objectId">
        ///     The id of the represented controller.
        /// </param>
        /// <param name="versionNumberMajor">
        ///     The major version indication the chip image to restart
        /// </param>
        /// <param name="versionNumberMinor">
        ///     The minor version indication the chip image to restart
        /// </param>
        public ControllerRestartCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            int versionNumberMajor,
            int versionNumberMinor)
            : this(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                objectId,
                ControllerRestartType.SpecifiedVersion,
                versionNumberMajor,
                versionNumberMinor,
                CauseType.RemoteCommand,
                MessageFormat.None,
                null)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the ControllerRestartCommand class.
        /// </summary>
        /// <param name="logicalSourceAddress">
        ///     The <see cref="LogicalAddress"/> of the Sender.
        /// </param>
        /// <param name="logicalTargetAddress">
        ///     The <see cref="LogicalAddress"/> of the Target.
        /// </param>
        /// <param name="timeToLive">
        ///     A <see cref="TimeSpan"/> representing the time to live that
        ///     is used to provide a timeout or a past indication.
        /// </param>
        /// <param name="objectId">
        ///     The id of the represented controller.
        /// </param>
        /// <param name="restartType">
        ///     The <see cref="ControllerRestartType"/> indication the chip image to restart.
        /// </param>
        /// <param name="versionNumberMajor">
        ///     The major version indication the chip image to restart
        /// </param>
        /// <param name="versionNumberMinor">
        ///     The minor version indication the chip image to restart
        /// </param>
        /// <param name="cause">
        ///     The <see cref="CauseType"/> indicating why this message is being sent.
        /// </param>
        /// <param name="format">
        ///     The <see cref="MessageFormat"/> of the Message.
        /// </param>
        /// <param name="payload">
        ///     The payload containing the actually MessageContent.
        /// </param>
        public ControllerRestartCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            ushort objectId,
            ControllerRestartType restartType,
            int? versionNumberMajor,
            int? versionNumberMinor,
            CauseType cause,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.GenericController,
                objectId,
                cause,
                format,
                payload)
        {
            // RestartType is stored in the underlying RestartCommand, not in a field. It is only
            // kept if the base has already created that command.
            RestartType = restartType;
            // The version numbers live only on this wrapper. Null means no specific version was
            // asked for, which is what the restart-type overload passes.
            VersionNumberMajor = versionNumberMajor;
            VersionNumberMinor = versionNumberMinor;
        }

        #region Constants

        /// <summary>
        ///     The XML tag for the RestartType property.
        /// </summary>
        public const string RestartTypeTag = "RestartType";

        /// <summary>
        ///     The XML tag for the VersionNumberMajor property.
        /// </summary>
        public const string VersionNumberMajorTag = "VersionNumberMajor";

        /// <summary>
        ///     The XML tag for the VersionNumberMinor property.
        /// </summary>
        public const string VersionNumberMinorTag = "VersionNumberMinor";

        #endregion Constants

        [DoNotLog]
        public override Type WrappedType
        {
            // The RestartType getter and setter depend on this being RestartCommand. If the
            // wrapped type changes, the restart type silently falls back to LatestVersion.
            get { return typeof(RestartCommand); }
        }

        /// <summary>
        /// The value round-trips through the integer ImageId, so each enum value maps one-to-one
        /// onto an image id.
        /// </summary>
        [PropertyPrivateImplementer("RestartType")]
        [DescriptionFormatProperty(false)]
        public ControllerRestartType RestartType
        {
            get
            {
                var restartCommand = CommandMessageBase as RestartCommand;
                if (restartCommand != null)
                {
                    // Any integer stored in ImageId is cast without a range check, so unknown ids
                    // come back as unnamed enum values.
                    return (ControllerRestartType) restartCommand.ImageId;
                }

                // This default applies when there is no underlying RestartCommand. In that case a
                // setter call is dropped, and reading the value back gives LatestVersion.
                return ControllerRestartType.LatestVersion;
            }

            set
            {
                var restartCommand = CommandMessageBase as RestartCommand;
                if (restartCommand != null)
                {
                    restartCommand.ImageId = (int) value;
                }
            }
        }

        [PropertyPrivateImplementer("VersionNumberMajor")]
        [DescriptionFormatProperty(false)]
        public int? VersionNumberMajor { get; set; }

        [PropertyPrivateImplementer("VersionNumberMinor")]
        [DescriptionFormatProperty(false)]
        public int? VersionNumberMinor { get; set; }

        /// <summary>
        /// The command type is used for lookup, so Restart must stay unique to this command type.
        /// </summary>
        [RequiredForLookup]
        [DescriptionFormatProperty(false)]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Restart; }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                // This stays empty unless both versions are set and neither is -1. In that case
                // the text reads like " in SpecifiedVersion:  ".
                var versionInfo = string.Empty;

                var versionString = string.Empty;

                // Restart types not listed below leave versionString empty, so the description
                // skips the " in ..." part.
                switch (RestartType)
                {
                    // These restart types need no version, so only the type name is shown.
                    case ControllerRestartType.LatestVersion:
                    case ControllerRestartType.Chip1:
                    case ControllerRestartType.Chip2:
                        versionString = string.Format(Thread.CurrentThread.CurrentCulture, 
                            " in {0} ", RestartType);
                        break;
                    case ControllerRestartType.SpecifiedVersion:
                        
                        // Both null and -1 mean "version not given". Both parts must be present,
                        // or no version is printed.
                        if (VersionNumberMajor != null 
                            && VersionNumberMinor != null
                            && VersionNumberMajor != -1
                            && VersionNumberMinor != -1)
                            versionInfo = string.Format(Thread.CurrentThread.CurrentCulture, 
                                " {0:X2}.{1:X2} ",  VersionNumberMajor, VersionNumberMinor);
                        versionString = string.Format(Thread.CurrentThread.CurrentCulture, 
                            " in {0}: {1} ", RestartType, versionInfo);
                        break;
                }    
                
                var displayText = new StringBuilder();
 
                displayText.Append("Command: ");
                displayText.Append(getCommandType());
                displayText.Append(versionString);
                if (ObjectType.ToString().Length > 0)
                {
                    displayText.Append(" - ");
                    displayText.Append(ObjectType);
                }

                displayText.AppendFormat(CultureInfo.CurrentCulture, " {0} ", ObjectId);

                return displayText.ToString();
            }
        }

        /// <summary>
        /// The class name is appended after the base topic, ending with ';', in the same key=value
        /// form as the other controller commands.
        /// </summary>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=ControllerRestartCommand");
            builder.Append(';');
        }


        private static string getCommandType()
        {
            return "TransactionProvider_ControllerRestartCommand";

        }
    }
}
