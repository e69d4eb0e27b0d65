using System;
using System.Collections.Generic;
using System.Text;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The priority lists travel as BinaryFormatter bytes in Bytes. PreAsn1 fills Bytes before
    /// encoding and PostAsn1 rebuilds the lists after decoding.
    /// </summary>
    [Serializable]
    [SimulateMessage]
    [FormatMessageDescription]
    public class ManagementSetPriorityListsCommand : CommandMessage, IAsn1Wrapper
    {
        /// <summary>
        /// Holds the serialized lists only between PreAsn1 and PostAsn1; at other times it may not
        /// match NewPriorityLists.
        /// </summary>
        public byte[] Bytes { get; set; }
        private List<ActiveActivePriorityList> newPriorityLists;
        /// <summary>
        /// List of lists of components - where component priority equals index in the
        /// entire list.
        /// There should be the same number of elements in this list as the current service.
        /// </summary>
        [PropertyPrivateImplementer("newPriorityLists")]
        [DescriptionFormatProperty(false)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public List<ActiveActivePriorityList> NewPriorityLists
        {
            get { return newPriorityLists; }
            // Private setter, so only the constructor and PostAsn1 replace the lists.
            private set { newPriorityLists = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementSetPriorityListsCommand"/> class.
        /// </summary>
        public ManagementSetPriorityListsCommand()
            : base(OpenAlveVikType.Management)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementSetPriorityListsCommand"/> class.
        /// </summary>
        /// <param name="logicalSourceAddress">The logical source address.</param>
        /// <param name="logicalTargetAddress">The logical target address.</param>
        /// <param name="timeToLive">The time to live.</param>
        /// <param name="newPriorityLists">The new priority lists.</param>
        public ManagementSetPriorityListsCommand(LogicalAddress logicalSourceAddress, LogicalAddress logicalTargetAddress, TimeSpan timeToLive, List<ActiveActivePriorityList> newPriorityLists)
            : base(logicalSourceAddress, logicalTargetAddress, timeToLive, OpenAlveVikType.Management, 0, MessageFormat.None, null)
        {
            this.newPriorityLists = newPriorityLists;
        }

        /// <summary>
        /// Gets the command type.
        /// </summary>
        /// <value>The command type.</value>
        [RequiredForLookup]
        [DescriptionFormatProperty]
        public override OpenSolroviaCommandType CommandType
        {
            get { return OpenSolroviaCommandType.Others; }
        }

        //The same as the RTN it's replaced for
        [DoNotLog]
        public override string CommandTypeString
        {
            get { return getCommandType(); }
        }

        /// <summary>
        /// Gets the default description.
        /// </summary>
        /// <value>The default description.</value>
        [DoNotLog]
        public override string DefaultDescription
        {
            get
            {
                StringBuilder returnStr = new StringBuilder();
                returnStr.Append("Command: " + getCommandType());

                if (ObjectType.ToString().Length > 0)
                {
                    returnStr.Append(" - ");
                    returnStr.Append(ObjectType);
                }

                returnStr.AppendFormat(" {0} ", ObjectId);
                return returnStr.ToString();
            }
        }

        /// <summary>
        /// Retrieves the Wire topic to send on
        /// </summary>
        /// <param name="builder">Builder to add topics to</param>
        protected override void GetTopic(StringBuilder builder)
        {
            base.GetTopic(builder);
            builder.Append("className=ManagementSetPriorityListsCommand");
            builder.Append(';');
        }

        //The same as the RTN it's replaced for
        private static string getCommandType()
        {
            return "TransactionProvider_ManagementSetPriorityListsCommand";
        }

        public void PreAsn1()
        {
            // Must run before the message is encoded. Lists changed after this call are not
            // reflected in Bytes.
            Bytes = newPriorityLists.SerializeToByteArrayUsingBinaryFormatter();
        }

        /// <summary>
        /// Replaces the current lists wholesale with whatever Bytes holds.
        /// </summary>
        public void PostAsn1()
        {
            // Null or empty bytes give no lists.
            if (Bytes == null || Bytes.Length == 0)
            {
                newPriorityLists = null;
                return;
            }
            // The stream wraps Bytes directly and is disposed once reading ends.
            using (var stream = new System.IO.MemoryStream(Bytes))
            {
                // The binder limits which types the formatter may create from the incoming bytes.
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new PriorityListsBinder() };
                newPriorityLists = (List<ActiveActivePriorityList>)formatter.Deserialize(stream);
            }
        }

        private sealed class PriorityListsBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Every type reachable from the lists must appear here. Adding a field of a new type
            /// to these classes makes deserialization throw until that type is listed.
            /// </summary>
            private static readonly Type[] allowedTypes =
            {
                typeof(List<ActiveActivePriorityList>), typeof(ActiveActivePriorityList), typeof(ActiveActivePriorityList[]),
                typeof(KeyValuePair<ActiveActiveComponent, int>), typeof(KeyValuePair<ActiveActiveComponent, int>[]),
                typeof(ActiveActiveComponent), typeof(ActiveActiveClass), typeof(NodeType)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Type.GetType returns null for a name it cannot resolve. Null is not in the list,
                // so an unresolved type also ends in the exception below.
                var type = System.Type.GetType(typeName + ", " + assemblyName);
                // Any type outside the list aborts the whole deserialization; nothing is partly
                // assigned.
                if (Array.IndexOf(allowedTypes, type) < 0) throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
                return type;
            }
        }
    }
}
