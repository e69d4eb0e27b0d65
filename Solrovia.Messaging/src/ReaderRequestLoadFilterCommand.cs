using System;
using System.Text;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Core;

namespace Solrovia.Messaging
{
    /// <summary>
    /// Represents a command that can be used to activate/deactivate a filter that modifies a readers access behaviour
    /// by requesting the targeted reader to upload load a filter onto controllers that have a credential loaded by the specified
    /// readers
    /// </summary>
    [global::System.Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ReaderRequestLoadFilterCommand : ReaderCommand
    {
        /// <summary>
        /// The array is held by reference, not copied. Later changes the caller makes to it show
        /// through ReadersToReport.
        /// </summary>
        private ushort[] readersToReport;

        /// <summary>
        /// The tag of the activation time property.
        /// </summary>
        public const string ActivationTimeTag = "ActivationTime";

        /// <summary>
        /// The tag of the readers to report property.
        /// </summary>
        public const string ReadersToReportTag = "ReadersToReport";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ReaderRequestLoadFilterCommand
        /// </summary>
        public ReaderRequestLoadFilterCommand()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderRequestLoadFilterCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="readersToReport">The readers to report.</param>
        /// <param name="activationTime">The activation time.</param>
        public ReaderRequestLoadFilterCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort[] readersToReport, TimeSpan? activationTime)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, readersToReport, false, activationTime, MessageFormat.None, null)       
        {
            // Assigns the same array the chained constructor has already stored.
            ReadersToReport = readersToReport;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderRequestLoadFilterCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="readersToReport">The readers to report.</param>
        /// <param name="restore">If set to <c>true</c> the reader is disabled.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will disable the reader.
        /// </remarks>
        public ReaderRequestLoadFilterCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, ushort[] readersToReport, bool restore)
            : this(logicalSourceAddress, logicalTargetAddress, timeToLive, readersToReport, restore, new TimeSpan(0, 0, 255), MessageFormat.None, null)
        {
            // The chained call passes new TimeSpan(0, 0, 255), which is 255 seconds or 4 min 15 s,
            // as the activation time for this overload.
            ReadersToReport = readersToReport;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderRequestLoadFilterCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="readersToReport">The readers to report.</param>
        /// <param name="restore">If set to <c>true</c> the reader should start a filter.</param>
        /// <param name="activationTime">The activation time.</param>
        /// <param name="format">The format.</param>
        /// <param name="payload">The payload.</param>
        /// <remarks>
        /// Setting the restore parameter to <c>true</c> will force the remote device to stop requesting token information.
        /// </remarks>
        public ReaderRequestLoadFilterCommand(
            LogicalAddress logicalSourceAddress, 
            LogicalAddress logicalTargetAddress, 
            TimeSpan timeToLive, 
            ushort[] readersToReport, 
            bool restore, 
            TimeSpan? activationTime, 
            MessageFormat format,
            byte[] payload)
            :
            base(logicalSourceAddress, logicalTargetAddress, timeToLive, 0, restore, CauseType.RemoteCommand, format, payload) 
        {
            // The base is given object id 0 because this command targets the readers listed in
            // readersToReport, not a single reader id.
            ActivationTime = activationTime;
            ReadersToReport = readersToReport;
        }

        #endregion
        /// <summary>
        /// Gets the topic.
        /// </summary>
        /// <param name="builder">The builder.</param>
        protected override void GetTopic(StringBuilder builder)
        {
            // The base topic entries go first, then this class's name entry ended by ';'.
            base.GetTopic(builder);

            builder.Append("className=ReaderRequestLoadFilterCommand");

            builder.Append(';');
        }
        #region Properties

        /// <summary>
        /// Gets or sets the activation time.
        /// </summary>
        /// <value>The activation time.</value>
        [Solrovia.Attributes.PropertyPrivateImplementer(ActivationTimeTag)]
        [Solrovia.Attributes.DescriptionFormatProperty(false)]
        public TimeSpan? ActivationTime
        {
            get;
            // Null means no activation time. The restore overload never passes null; it always
            // gives 255 seconds.
            set;
        }
        /// <summary>
        /// Gets /Sets the readers this reader is requested to report to in case of an access
        /// </summary>
        /// <value>The readers to report.</value>
        [Solrovia.Attributes.PropertyPrivateImplementer(ReadersToReportTag)]
        [Solrovia.Attributes.DescriptionFormatProperty(false)]
        public ushort[] ReadersToReport
        {
            get { return readersToReport; }
            // Any array, null included, is accepted as is, with no copy and no check.
            set { readersToReport = value; }
        }

        /// <summary>
        /// Gets the type of the command as string.
        /// </summary>
        /// <value>The type of the command as string.</value>
        [Solrovia.Attributes.DoNotLog]
        public override String CommandTypeString
        {
            get
            {
                return getCommandType();
            }
        }

        /// <summary>
        /// Gets the default text description of the command.
        /// </summary>
        /// <value>The default text description.</value>
        [Solrovia.Attributes.DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder builder = new StringBuilder();


                builder.Append("Command: ");
                // Shape: "Command: <type> - <ObjectType> <ObjectId> ". ObjectId here is the 0
                // passed to the base, not a reader from the list.
                builder.Append(getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                // The id is padded with a space on each side, so the text ends in " 0 ".
                builder.AppendFormat(" {0} ", ObjectId);

                return builder.ToString();
            }
        }
        #endregion

        private string getCommandType()
        {
            // Restore selects the disable key; false selects the enable key.
            return Restore ? "TransactionProvider_DisableRequestLoadFilter" : "TransactionProvider_EnableRequestLoadFilter";
        }
    }
}
