using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    /// <summary>
    /// Base class for Alarm protocols
    /// </summary>
    [Serializable]
    public abstract class ThirdPartyPanelEvent : ZendenexMessageBase
    {

        /// <summary>
        /// The first two message bytes get fixed names and the rest are numbered as extended data.
        /// </summary>
        private static readonly string[] basicTags = new[] { "eventTypeAndEncoding", "networkType"};
        private const string tag = "extendedData";
        private string[] tags;
        private bool tagsInitialised;
        /// <summary>
        /// Static and not readonly, so changing it alters the tag count for every instance built
        /// afterwards.
        /// </summary>
        private static int maxExtraBytes = 500;

        /// <summary>
        /// converts tags array into read only collection
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get
            {
                // Both constructors call initialiseTags, which sets the flag, so this branch only
                // runs if that flag is false.
                if (!tagsInitialised)
                {
                    tags = new string[maxExtraBytes + basicTags.Length];

                    for (var i = 0; i < basicTags.Length; i++)
                        tags[i] = basicTags[i];

                    // Offset so the first extended byte is named extendedData1: index 2 plus -1
                    // gives 1.
                    var j = 1 - basicTags.Length;

                    for (var i = basicTags.Length; i < tags.Length; i++)
                        tags[i] = tag + (i + j).ToString(NumberFormatInfo.InvariantInfo);
                }

                // A new wrapper per call, so callers cannot change the tag array.
                return new ReadOnlyCollection<string>(tags);
            }
        }

        /// <summary>
        /// Used for Serialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected ThirdPartyPanelEvent(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            initialiseTags();
        }

        /// <summary>
        /// Assemble third party panel event from message data 
        /// </summary>
        /// <remarks>
        /// The message data is typically out of the byte stream sent by RTU
        /// </remarks>
        protected ThirdPartyPanelEvent(byte[] messageData)
            : base(messageData)
        {
            initialiseTags();
        }

        /// <summary>
        /// Assemble third party panel event given various contructor parameters
        /// </summary>
        /// <param name="eventTypeAndEncoding">The event type and whether or not it is encoded <see cref="ThirdPartyPanelEventTypeAndEncoding"/></param>
        /// <param name="networkType"><see cref="SolroviaNetworkType"/> of the RTU</param>
        /// <param name="data">The raw alarm protcol data</param>
        protected ThirdPartyPanelEvent(ThirdPartyPanelEventTypeAndEncoding eventTypeAndEncoding, SolroviaNetworkType networkType,
            byte[] data)
            : this(BytePacker.ByteConcatenate(new[] { (byte)eventTypeAndEncoding, (byte)networkType }, data))
        {
        }

        /// <summary>
        /// Sets the <see cref="SerializationInfo"/> with information about the <see cref="ThirdPartyPanelEvent"/> needed to serialize it.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            base.GetObjectData(info, context);
        }

        private void initialiseTags()
        {
            // One tag per message byte, so the names match the bytes exactly.
            tags = new string[base.GetBytes().Length];
            if (tags.Length > basicTags.Length)
            {
                for (var i = 0; i < basicTags.Length; i++)
                    tags[i] = basicTags[i];

                var j = 1 - basicTags.Length;

                for (var i = basicTags.Length; i < tags.Length; i++)
                    tags[i] = tag + (i + j).ToString(NumberFormatInfo.InvariantInfo);
            }
            else
            {
                // Messages of two bytes or fewer only use the leading basic tag names.
                for (var i = 0; i < tags.Length; i++)
                    tags[i] = basicTags[i];
            }

            tagsInitialised = true;
        }

        /// <summary>
        /// Gets Zendenex specific function code for the event
        /// </summary>
        /// <remarks>Used to identify message in bit stream</remarks>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.ThirdPartyEvent; }
        }

        /// <summary>
        /// Gets event encoding and type identifier
        /// </summary>
        public ThirdPartyPanelEventTypeAndEncoding EventTypeAndEncoding
        {
            get { return (ThirdPartyPanelEventTypeAndEncoding) this.GetMessageByte(0); }
        }

        /// <summary>
        /// Gets the <see cref="SolroviaNetworkType"/> of the RTU
        /// </summary>
        public SolroviaNetworkType NetworkType
        {
            get { return (SolroviaNetworkType)this.GetMessageByte(1); }
        }

        /// <summary>
        /// Gets the raw Zendenex alarm protocol data
        /// </summary>
        public byte[] Data
        {
            get
            {
                var doubleTypeAndEncoding = base.GetBytes();
                // Throws on messages shorter than two bytes; otherwise returns a copy of the bytes
                // after the two header bytes.
                var data = new byte[doubleTypeAndEncoding.Length - 2];
                Buffer.BlockCopy(doubleTypeAndEncoding, 2, data, 0, data.Length);

                return data;
            }
        }

        /// <summary>
        /// Gets event type
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Type GetEventType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Needs at least two bytes, and a shorter array throws IndexOutOfRangeException.
            var eventTypeAndEncoding = (ThirdPartyPanelEventTypeAndEncoding) data[0];
            var networkType = (SolroviaNetworkType) data[1];

            Type eventType = null;

            switch(networkType)
            {
                case SolroviaNetworkType.Redcare:
                    switch(eventTypeAndEncoding)
                    {
                        case ThirdPartyPanelEventTypeAndEncoding.Alarm:
                            eventType = typeof(RedcareOperatorMessageEvent);
                            break;
                    }
                    break;
            }

            // Null for any pair of network type and event type that has no mapping, so callers
            // must check for it.
            return eventType;
        }
    }
}
