/*
 * Defines a controller command that carries a license id, a license count and license code bytes.
 * Neither addressed constructor chains to the other: each calls the base directly and then assigns
 * the same three properties. The seven-argument form passes MessageFormat.None and a null payload.
 * None of the constructors sets NoAcknowledgeRequired or passes a cause. Each of the three fields
 * has a tag constant that is passed to its PropertyPrivateImplementer attribute and is also
 * included in description formatting.
 */
using System;
using System.Text;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;

namespace Solrovia.Messaging
{
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescriptionAttribute()]
    public class ControllerLicenseCommand : CommandMessage
    {
        /// <summary>
        /// This constructor leaves LicenseId at its enum default, LicenseCount at 0 and LicenseCode
        /// null until the setters are used.
        /// </summary>
        public ControllerLicenseCommand()
            : base(OpenAlveVikType.Controller)
        {
        }

        /// <summary>
        /// Equivalent to the full constructor called with MessageFormat.None and a null payload,
        /// but written out separately; changes to one constructor must be copied to the other.
        /// </summary>
        public ControllerLicenseCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ControllerLicenseType licenseId,
            int licenseCount,
            byte[] licenseCode)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.Controller,
                objectId,
                MessageFormat.None,
                null
                )
        {
            LicenseId = licenseId;
            LicenseCount = licenseCount;
            // The array is stored by reference, not cloned.
            LicenseCode = licenseCode;
        }
        /// <summary>
        /// The format and payload are handed to the base class; the three license fields are set
        /// afterwards.
        /// </summary>
        public ControllerLicenseCommand(
            LogicalAddress logicalSourceAddress,
            LogicalAddress logicalTargetAddress,
            TimeSpan timeToLive,
            int objectId,
            ControllerLicenseType licenseId,
            int licenseCount,
            byte[] licenseCode,
            MessageFormat format,
            byte[] payload)
            : base(
                logicalSourceAddress,
                logicalTargetAddress,
                timeToLive,
                OpenAlveVikType.Controller,
                objectId,
                format,
                payload
                )
        {
            LicenseId = licenseId;
            LicenseCount = licenseCount;
            LicenseCode = licenseCode;
        }

        /// <summary>
        /// Each tag equals the name of the property it labels, so renaming a property without its
        /// tag breaks that match.
        /// </summary>
        public const string LicenseIdTag = "LicenseId";
        [PropertyPrivateImplementer(LicenseIdTag)]
        [DescriptionFormatPropertyAttribute()]
        public ControllerLicenseType LicenseId { get; set; }

        public const string LicenseCountTag = "LicenseCount";
        [PropertyPrivateImplementer(LicenseCountTag)]
        [DescriptionFormatPropertyAttribute()]
        public int LicenseCount { get; set; }

        /// <summary>
        /// These tags are public constants, so other code can refer to the property keys without
        /// using literal strings.
        /// </summary>
        public const string LicenseCodeTag = "LicenseCode";
        [PropertyPrivateImplementer(LicenseCodeTag)]
        [DescriptionFormatPropertyAttribute()]
        public byte[] LicenseCode { get; set; }

        /// <summary>
        /// Returns the command type thats being sent
        /// </summary>
        public override OpenSolroviaCommandType CommandType
        {
            // Reports Others; this override has no RequiredForLookup attribute, unlike some
            // sibling commands.
            get { return OpenSolroviaCommandType.Others; }
        }

        [DoNotLog]
        public override string CommandTypeString { get { return GetCommandType(); } }

        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                string s = String.Empty;
                StringBuilder sb = new StringBuilder();
                sb.Append("Command: ");
                sb.Append(GetCommandType());
                sb.Append(s);
                // The output has the form "Command: TransactionProvider_ControllerLicenseCommand",
                // then " - " and the ObjectType text when that text is non-empty, then "
                // <ObjectId> ".
                if (ObjectType.ToString().Length > 0)
                {
                    sb.Append(" - ");
                    sb.Append(ObjectType.ToString());
                }
                sb.AppendFormat(" {0} ", ObjectId);
                return sb.ToString();
            }
        }

        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            // The className entry is appended after the base topic entries and ends with ';'.
            builder.Append("className=ControllerLicenseCommand");
            builder.Append(';');
        }

        /// <summary>
        /// The Command Type that this object will report.
        /// </summary>
        /// <returns></returns>
        private static String GetCommandType()
        {
            return "TransactionProvider_ControllerLicenseCommand";
        }
    }
}
