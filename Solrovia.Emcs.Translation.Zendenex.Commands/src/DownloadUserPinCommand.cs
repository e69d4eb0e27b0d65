using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Requests a download of a user's pin from A1000PSP.</summary>
    [Serializable]
    public sealed class DownloadUserPinCommand : DownloadUserIdsCommand
    {
        /// <summary>
        /// The PIN follows the two header bytes as four big-endian bytes, with one tag for each
        /// byte.
        /// </summary>
        private static string[] tags = {
                                           "userId", "downloadType", "pin1", "pin2", "pin3", "pin4"
                                       };

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Writes user byte 0 and the PIN type but no PIN bytes, so the message is only two bytes
        /// long.
        /// </summary>
        public DownloadUserPinCommand()
            : base(0, UserIdDownloadType.Pin)
        {
        }
        
        /// <param name="userId">The id of the user.</param>
        public DownloadUserPinCommand(int userId, int pin) 
            : base(BytePacker.ByteConcatenate(
                new []
                    {
                        userId > 0 ? (byte) (userId - 1) : (byte) 0,
                        (byte) UserIdDownloadType.Pin, 
                    },
                BytePacker.GetBigEndianBytes((uint) pin)))
        { }

        /// <param name="data">Sets the message data.</param>
        public DownloadUserPinCommand(byte[] data) 
            : base(data)
        { }

        #region Serialization support
        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private DownloadUserPinCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        /// <summary>Pin number sent from the SP.</summary>
        public int PinNumber
        {
            // Reads bytes 2 to 5 big-endian, so PIN 1234 is 00 00 04 D2. Under default unchecked
            // arithmetic the uint and int casts keep the bits, so a negative PIN round-trips.
            get { return (int) BytePacker.ToUInt32FromBigEndian(GetBytes(), 2); }
        }
    }
}
