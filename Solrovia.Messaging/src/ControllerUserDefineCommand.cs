/*
 * Defines a controller command that carries a numeric function code and a free-form parameter
 * string. The shorter constructor forwards to the longer one with MessageFormat.None and a null
 * payload. The longer one hands the addresses, time to live, object id and the Controller object
 * type to CommandMessage, then stores the two extra values. One private name string feeds both
 * CommandTypeString and DefaultDescription.
 */
namespace Solrovia.Messaging
{
    using System;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Messaging.Enums;

    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    [ExternalApplicationUse("Unison.P2")]
    public class ControllerUserDefineCommand : CommandMessage
	{
		public ControllerUserDefineCommand()
			: base(OpenAlveVikType.Controller)
		{}

		public ControllerUserDefineCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
												ushort functionCode,
						string parameters)
			: this(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						objectId,
						functionCode,
						parameters,
						MessageFormat.None,
						null)
		{}

		public ControllerUserDefineCommand(LogicalAddress logicalSourceAddress,
						LogicalAddress logicalTargetAddress,
						TimeSpan timeToLive,
						int objectId,
												ushort functionCode,
						string parameters,
						MessageFormat format,
						byte[] payload)
			: base(logicalSourceAddress,
						logicalTargetAddress,
						timeToLive,
						OpenAlveVikType.Controller,
						objectId,
						format,
						payload)
		{
								// These are assigned only after the base constructor finishes.
								// Nothing checks Parameters, so null or empty text is stored as
								// given.
								FunctionCode = functionCode;
						Parameters = parameters;
									}

                /// <summary>
                /// Holds the same text as the PropertyPrivateImplementer argument below, so lookups
                /// by property name can use the constant.
                /// </summary>
                public const string FunctionCodeTag = "FunctionCode";
        [PropertyPrivateImplementer("FunctionCode")]
        [DescriptionFormatProperty(false)]
		public ushort FunctionCode { get; set; }

                public const string ParametersTag = "Parameters";
        [PropertyPrivateImplementer("Parameters")]
        [DescriptionFormatProperty(false)]
		public string Parameters { get; set; }

				        public override OpenSolroviaCommandType CommandType
        {
            get
            {
				                return OpenSolroviaCommandType.Others;
            }
        }

        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }
        
        [DoNotLog]
        public override string DefaultDescription
        {
            // Produces 'Command: ' and the fixed name, then ' - ' plus the object type only when
            // its text is non-empty, then the object id between spaces; for ObjectId 12 the text
            // ends with ' 12 '.
            get
            {
                string defaultDescription = string.Empty;
                StringBuilder builder = new StringBuilder();
                builder.Append("Command: ");
                builder.Append(getCommandType());
                builder.Append(defaultDescription);
                if (ObjectType.ToString().Length > 0)
                {
                    builder.Append(" - ");
                    builder.Append(ObjectType.ToString());
                }

                builder.AppendFormat(" {0} ", ObjectId);
                return builder.ToString();
            }
        }
		
		protected override void GetTopic(StringBuilder builder)
		{
			// The base topic text comes first, so this method's entry,
			// 'className=ControllerUserDefineCommand;', is appended last.
			base.GetTopic(builder);
			builder.Append("className=ControllerUserDefineCommand");
			builder.Append(';');
		}

        private static string getCommandType()
        {
			            return "TransactionProvider_ControllerUserDefineCommand";
		    }
	}
}
