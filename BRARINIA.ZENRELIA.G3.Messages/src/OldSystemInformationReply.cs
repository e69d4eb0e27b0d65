/*
 * Decodes the reply to the older system information request. It holds four version bytes and seven
 * 16-bit values that cover further version numbers, the maximum loop unit count and a checksum.
 * The byte-array constructor reads them after the ControlUnitMessage fields, and Put writes them
 * back in the same order. The payload is therefore 4 bytes plus 7 words, 18 bytes in all. The
 * values can only be read once decoded.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class OldSystemInformationReply : ControlUnitMessage
    {
        private byte mainVersion, subVersion, subSubVersion, specialVersion;
        private UInt16 ssdVersion, sswVersion, ssiVersion;
        private UInt16 maxLoopUnits, ssdChecksum;
        private UInt16 textStructVersion, textVersion;

        public byte MainVersion { get { return mainVersion; } }
        public byte SubVersion { get { return subVersion; } }
        public byte SubSubVersion { get { return subSubVersion; } }
        public byte SpecialVersion { get { return specialVersion; } }
        public UInt16 SSDVersion { get { return ssdVersion; } }
        public UInt16 SSWVersion { get { return sswVersion; } }
        public UInt16 SSIVersion { get { return ssiVersion; } }
        public UInt16 MaxLoopUnits { get { return maxLoopUnits; } }
        public UInt16 SSDChecksum { get { return ssdChecksum; } }
        public UInt16 TextStructVersion { get { return textStructVersion; } }
        public UInt16 TextVersion { get { return textVersion; } }

        public OldSystemInformationReply(ByteArrayReader theData)
            : base(theData)
        {
            mainVersion = theData.NextByte();
            subVersion = theData.NextByte();
            subSubVersion = theData.NextByte();
            specialVersion = theData.NextByte();

            // Every 16-bit value goes through NextWord here and NextWord in Put, so both must use
            // the same byte order for a message to be read back unchanged.
            ssdVersion = theData.NextWord();
            sswVersion = theData.NextWord();
            ssiVersion = theData.NextWord();

            maxLoopUnits = theData.NextWord();
            ssdChecksum = theData.NextWord();
            textStructVersion = theData.NextWord();
            textVersion = theData.NextWord();
        }

        public override string EventDescription
        {
            // Only the four version bytes and the SSD checksum appear in the description; the
            // remaining words are available only through the properties.
            get { return string.Format(ResManager.Win128String_VERSION0123SSDCHECKSUM4X, MainVersion, SubVersion, SubSubVersion, SpecialVersion, SSDChecksum); }
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextByte = mainVersion;
            B.NextByte = subVersion;
            B.NextByte = subSubVersion;
            B.NextByte = specialVersion;

            B.NextWord = ssdVersion;
            B.NextWord = sswVersion;
            B.NextWord = ssiVersion;

            B.NextWord = maxLoopUnits;
            B.NextWord = ssdChecksum;
            B.NextWord = textStructVersion;
            B.NextWord = textVersion;
        }

        /// <summary>
        /// This reply is never logged by the fire alarm.
        /// </summary>
        public override bool IsLoggedByFireAlarm { get { return false; } }

    }
}
