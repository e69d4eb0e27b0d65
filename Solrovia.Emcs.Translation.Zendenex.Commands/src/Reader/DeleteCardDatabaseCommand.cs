/*
 * Builds and reads the clear-data command for a reader's card store. The short layout starts with
 * the marker 0xa5 followed by the delete options. The extended layout starts with 0xa7 and adds a
 * model byte. DeleteOptions reads message byte 3. Model reads byte 4 only when the data is at
 * least five bytes long, and otherwise reports MediumMemoryModel, so short-form messages still
 * yield a model.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class DeleteCardDatabaseCommand : AccessControlCommand
    {
        DeleteCardDatabaseCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        const byte clearDataGmsByte = 0xa5;
        const byte clearDataEmcsByte = 0xa7;
        public DeleteCardDatabaseCommand(DeleteAllOptions deleteOptions) :
            base(AccessControlCommandType.ClearDataReset, new[]{ clearDataGmsByte, (byte)deleteOptions })
        {
        }

        public DeleteCardDatabaseCommand(DeleteAllOptions deleteOptions, ModelType model) :
            base(AccessControlCommandType.ClearDataReset, new[] { clearDataEmcsByte, (byte) deleteOptions, (byte) model })
        {
        }

        public DeleteCardDatabaseCommand(byte[] data) : base(data)
        {
        }

        static string[] tags = { "commandNumber", "commandType", "clearDataByte", "flag" };
        protected override ReadOnlyCollection<string> FieldTags => new ReadOnlyCollection<string>(tags);

        public DeleteAllOptions DeleteOptions => (DeleteAllOptions) GetMessageByte(3);
        public ModelType Model => DataLength >= 5 ? (ModelType)GetMessageByte(4) : ModelType.MediumMemoryModel;
    }
}
