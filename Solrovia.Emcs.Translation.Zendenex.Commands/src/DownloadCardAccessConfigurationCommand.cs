/*
 * Forms the base for card-access configuration downloads. The payload is a leading zero byte, the
 * DownloadCard configuration type, a card-access record type byte, then the record data.
 * GetCommandType reads the record type from offset 2 of received data and picks the concrete
 * subclass that should decode it. It is reached from DownloadConfigurationCommand.GetCommandType
 * once the configuration type is known to be a card type.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.Commands.Access;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public abstract class DownloadCardAccessConfigurationCommand : DownloadConfigurationCommand
    {
        private readonly static string[] tags =
            new string[] {"unused", "configurationType", "record", "data" };

        protected DownloadCardAccessConfigurationCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected DownloadCardAccessConfigurationCommand(byte[] messageData)
            : base(messageData)
        {
        }

        /// <summary>
        /// The record type is prepended here, and the base constructor then prepends the zero byte
        /// and the configuration type. The record therefore lands at offset 2, where Record and
        /// GetCommandType expect it.
        /// </summary>
        protected DownloadCardAccessConfigurationCommand(CardAccessRecordType type, byte[] data)
            : base(ConfigurationType.DownloadCard,
                BytePacker.ByteConcatenate(new[] { (byte)type }, data))
        {
        }

        public CardAccessRecordType Record
        {
            get { return ((CardAccessRecordType)GetMessageByte(2)); }
        }

        /// <summary>
        /// The data must hold at least three bytes, because offset 2 is indexed directly and a
        /// shorter array throws IndexOutOfRangeException. A record type not listed here returns
        /// this abstract type itself, which cannot be instantiated directly.
        /// </summary>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            CardAccessRecordType recType = (CardAccessRecordType)(data[2]);
            switch (recType)
            {
                case CardAccessRecordType.BlockCardRange:
                    return typeof(BlockCardRangeCommand);

                case CardAccessRecordType.UnblockCardRange:
                    return typeof(UnblockCardRangeCommand);

                case CardAccessRecordType.ExpireCardRange:
                    return typeof(ExpireCardRangeCommand);

                case CardAccessRecordType.UnexpireCardRange:
                    return typeof(UnexpireCardRangeCommand);

                case CardAccessRecordType.TimeZoneConfiguration:
                    return typeof(UpdateCardTimeZoneConfigurationCommand);

                case CardAccessRecordType.UpdateCard:
                    return typeof(UpdateCardConfigurationCommand);

                case CardAccessRecordType.DeleteCardRange:
                    return typeof(DeleteCardRangeCommand);

                default: return typeof(DownloadCardAccessConfigurationCommand);
            }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
