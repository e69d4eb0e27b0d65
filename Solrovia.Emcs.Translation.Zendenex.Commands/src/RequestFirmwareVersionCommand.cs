/*
 * Builds the request for firmware version information. The payload is two parameter bytes, and the
 * parameterless constructor fills them with 1 and 0. The byte-array constructor accepts any
 * received payload unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class RequestFirmwareVersionCommand : Solrovia.Emcs.Translation.Zendenex.CommonUse.ZendenexMessageBase
    {
        private readonly static string[] tags =
            new string[] { "parameter1", "parameter2" };

        private RequestFirmwareVersionCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public RequestFirmwareVersionCommand(byte[] data) 
            : base(data)
        { }

        /// <summary>
        /// Sends fixed parameter values of 1 and 0. No constructor takes other values except the
        /// raw byte-array one.
        /// </summary>
        public RequestFirmwareVersionCommand()
            : base(new byte[] { 1, 0 })
        {
        }

        public override CommonUse.ZendenexFunctionCode FunctionCode
        {
            get { return CommonUse.ZendenexFunctionCode.RequestFirmwareVersion; }
        }

        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
