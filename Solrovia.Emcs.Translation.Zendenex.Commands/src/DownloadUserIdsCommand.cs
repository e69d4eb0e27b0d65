using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Requests a download of user information from A1000PSP, based upon the userId.</summary>
    [Serializable]
    public abstract class DownloadUserIdsCommand : ZendenexMessageBase
    {
        /// <summary>
        /// Indexed by the download-type byte at data[1]. Only index 0 has a concrete class; a null
        /// entry means no class handles that type.
        /// </summary>
        private static Type[] commandTypeLookupTable =
        {
            typeof(DownloadUserPinCommand),
            null,
            null
        };

        /// <summary>
        /// Fields in message order: byte 0 is the user id and byte 1 is the download type.
        /// </summary>
        private static string[] tags = {
                                           "userId", "downloadType"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        protected DownloadUserIdsCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) 
        { }

        /// <param name="userId">The id of the user.</param>
        /// <param name="type">The type of id to request from the SP.</param>
        protected DownloadUserIdsCommand(int userId, UserIdDownloadType type)
            : base(new[]
                {
                    userId > 0 ? (byte) (userId - 1) : (byte) 0,
                    (byte) type
                }) 
        { }

        /// <param name="data">Sets the message data.</param>
        protected DownloadUserIdsCommand(byte[] data)
            : base(data) 
        { }

        /// <summary>User Id associated with this request.</summary>
        public int UserId
        {
            // The message stores the user id less one, so byte 0 reads back as user 1. The
            // constructors write 0 for ids of zero or below, so those ids also read back as 1.
            get { return GetMessageByte(0) + 1; }
        }

        /// <summary>
        /// The type of data that is being requested in regard to the user 
        /// attached to UserId
        /// </summary>
        public UserIdDownloadType DownloadType
        {
            get { return (UserIdDownloadType) GetMessageByte(1); }
        }

        /// Determines the type of user id command class that corresponds
        /// with a user access verification message.
        /// <param name="data">The command data including the CRC.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     if <paramref name="data" /> is <c>null</c>.
        /// </exception>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // The type is the second byte. Data shorter than two bytes throws
            // IndexOutOfRangeException here.
            byte userIdType = data[1];

            Type type = null;
            // Types past the end of the table return null rather than throwing.
            if (userIdType < commandTypeLookupTable.Length)
            {
                type = commandTypeLookupTable[userIdType];
            }

            return type;
        }

        /// <summary>The zendenex function code associated with this command.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.DownloadUserIdRequest; }
        }
    }
}
