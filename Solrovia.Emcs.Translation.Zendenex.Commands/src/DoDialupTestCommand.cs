using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a do dial up test command
    /// </summary>
    [Serializable]
    public sealed class DoDialupTestCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private DoDialupTestCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="DoDialupTestCommand"/> class
        /// </summary>
        /// <param name="testType">The <see cref="DialupTestType"/> for this command</param>
        public DoDialupTestCommand(DialupTestType testType)
            : base(SystemCommandType.RequestDialupTest, new byte[] { (byte)testType })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="DoDialupTestCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public DoDialupTestCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The test type for this command
        /// </summary>
        public DialupTestType TestType { get { return (DialupTestType)GetMessageByte(SystemCommandData.FirstDataOffset); } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// The single data byte is the DialupTestType value, written and read without any offset.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "testType" };
    }
}
