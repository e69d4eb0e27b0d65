/*
 * Event message whose body holds a device type, a response code and a zero-based device number,
 * followed by the timestamp bytes. The public constructor packs the fields in that order, and the
 * properties read bytes 0–2 back. Only those three bytes are named in Tags. The timestamp is
 * appended by the constructor but is not read by any property here.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

using System.Collections.ObjectModel;

using Solrovia.Emcs.Translation.Encoding;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [Serializable]
    public sealed class HighLevelResponse : ZendenexEvent
    {
        private static readonly String[] Tags = new[]
                                                    {
                                                        "deviceType",
                                                        "responseCode",
                                                        "deviceNumber",
                                                    };

        protected override ReadOnlyCollection<String> FieldTags
        {
            get
            {
                return new ReadOnlyCollection<String>(Tags);
            }
        }

        private HighLevelResponse(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public HighLevelResponse(Byte[] messageData) : base(messageData)
        {
        }

        /// <summary>
        /// The device number is one-based and stored as number minus one, so 5 becomes 4; 0 or less
        /// is stored as 0. The timestamp bytes from Timestamp.GetBytes follow the three header
        /// bytes.
        /// </summary>
        public HighLevelResponse(SolroviaDeviceType deviceType, ResponseCode response, int deviceNumber, DateTime time)
            : base(BytePacker.ByteConcatenate(new[]
                                              {
                                                  (Byte)deviceType,
                                                  (Byte)response,
                                                  (Byte)(deviceNumber > 0 ? deviceNumber - 1 : 0)
                                              },
                                              new Timestamp(time, false).GetBytes()))
        {
        }

        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                return ZendenexFunctionCode.HighLevelResponse;
            }
        }

        public SolroviaDeviceType DeviceType
        {
            get
            {
                return (SolroviaDeviceType)this.GetMessageByte(0);
            }
        }

        public ResponseCode Response
        {
            get
            {
                return (ResponseCode)this.GetMessageByte(1);
            }
        }

        /// <summary>
        /// Adds 1 back, and the result is cast to a byte. Stored byte 255 therefore becomes 256,
        /// which wraps to 0.
        /// </summary>
        public Byte DeviceNumber
        {
            get
            {
                return (byte)(this.GetMessageByte(2) + 1);
            }
        }

        /// <summary>
        /// Lists the response code, device type and one-based device number after the full type
        /// name.
        /// </summary>
        public override String ToDebugString()
        {
            return this.GetType().ToString() + ": " + this.Response + ", " + this.DeviceType + ", " + this.DeviceNumber;
        }
    }
}
