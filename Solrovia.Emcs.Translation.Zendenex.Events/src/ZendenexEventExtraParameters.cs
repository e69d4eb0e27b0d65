using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Used for state extra parameters <see cref="EventExtraParameters"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public abstract class ZendenexEventExtraParameters<T> : ZendenexEvent where T : EventExtraParameters
    {
        /// <summary>
        /// Null when HasExtraParameters is false or no extra parameters were supplied; Area then
        /// reads as 0, and ByteSize adds nothing for it.
        /// </summary>
        private readonly T extraParameters;

        #region Constructors

        /// <summary>
        /// Used for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ZendenexEventExtraParameters(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Only read back when the flag says it was written, so the tag and the flag must stay
            // in step with GetObjectData.
            if (HasExtraParameters)
                extraParameters = (T) info.GetValue(ExtraParametersTag, typeof (T));
        }

        /// <summary>
        /// Construct without extra parameters i.e. <see cref="EventExtraParameters"/>
        /// </summary>
        protected ZendenexEventExtraParameters(byte[] messageData)
            : this(messageData, null, null)
        {
        }

        /// <summary>
        /// Construct with extra parameters i.e. <see cref="EventExtraParameters"/> 
        /// </summary>
        /// <param name="messageData">Message data passed down from sub class</param>
        /// <param name="extraParameters">Extra parameters i.e. <see cref="EventExtraParameters"/></param>
        /// <param name="date"></param>
        protected ZendenexEventExtraParameters(byte[] messageData, T extraParameters, DateStamp date)
            : base(messageData)
        {
            if (messageData == null)
                throw new ArgumentNullException("messageData");

            // May be null; ByteSize, Area and GetBytes rely on that being allowed for the
            // null-checked paths.
            this.extraParameters = extraParameters;

            // A null date leaves whatever Date the base class set from the message data.
            if (date != null)
                Date = date;
        }
        
         /// <summary>
        /// Construct with extra parameters i.e. <see cref="EventExtraParameters"/> 
        /// </summary>
        /// <param name="messageData">Message data passed down from sub class</param>
        /// <param name="extraParameterFactory">Method to create extra parameters</param>
        protected ZendenexEventExtraParameters(byte[] messageData, Func<byte[], int, T> extraParameterFactory)
            : base(messageData)
        {
            if (messageData == null)
                throw new ArgumentNullException("messageData");

            // The factory is only invoked when HasExtraParameters is true, so a null factory only
            // throws in that case.
            if (HasExtraParameters)
            {
                // Extra parameters are parsed starting at the base byte size, i.e. straight after
                // the base message fields.
                extraParameters = extraParameterFactory.Invoke(messageData, base.ByteSize);
                // Must run after extraParameters is set, because the date offset is the size
                // including them.
                TrySaveDate(messageData, calculateByteSize());
            }
                
        }

        #endregion

        /// <summary>
        /// Base size plus the extra data plus one length byte, e.g. base 10 with DataLength 4 gives
        /// 15.
        /// </summary>
        private int calculateByteSize()
        {

            var numBytes = base.ByteSize;
            if (HasExtraParameters && extraParameters != null)
                numBytes += (extraParameters.DataLength + 1);

            return numBytes;
        }

        /// <summary>
        /// Gets the number of bytes in the message
        /// </summary>
        public override int ByteSize
        {
            get { return calculateByteSize(); }
        }

        /// <summary>
        /// Gets the RTU area number
        /// </summary>
        public int Area
        {
            get { return extraParameters != null ? extraParameters .Area : 0; }
        }

        /// <summary>
        /// Gets the extra parameters <see cref="EventExtraParameters"/>
        /// </summary>
        protected internal T ExtraParameters
        {
            get { return extraParameters; }
        }
        
        /// <summary>
        /// Converts member variables into a byte array i.e. message for Zendenex
        /// </summary>
        /// <returns></returns>
        public override byte[] GetBytes()
        {
            var fullstatus = base.GetBytes();

            // no extra parameters
            if (!HasExtraParameters || extraParameters == null)
                return fullstatus;

            // The date is taken off the end of the base bytes so it can be written after the extra
            // parameters.
            byte[] date;
            // check if timestamp length is consistant with fullstatus length
            if (Date != null)
            {
                date = Date.GetBytes();
                // Assumes the base bytes end with the date bytes; this throws if the date is
                // longer than the base bytes.
                var newStatus = new byte[fullstatus.Length - date.Length];
                Buffer.BlockCopy(fullstatus, 0, newStatus, 0, newStatus.Length);
                fullstatus = newStatus;
            }
            else
                date = null;

            // get extra parameters
            var eps = extraParameters.GetBytes();

            // check status plus extra parameters plus dateStamp length is below the 29 byte limit
            if ((fullstatus.Length + eps.Length + 1 + (date != null ? date.Length : 0)) > 29)
                date = null;

            // Layout is base fields, one length byte, extra parameter bytes, then the date when it
            // fits within 29 bytes.
            return BytePacker.ByteConcatenate(fullstatus, new[] {(byte) eps.Length}, eps, date);
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> with information about the <see cref="ZendenexEventExtraParameters{T}"/> needed to serialize it.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Base fields go first so the deserializing constructor can read HasExtraParameters
            // before this tag.
            base.GetObjectData(info, context);

            if (HasExtraParameters)
                info.AddValue(ExtraParametersTag, extraParameters);
        }



    }
}
