/*
 * Represents a local alarm message that is only built from raw bytes or from deserialization, with
 * a fixed function code and three field tags.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Events
{    
    [Serializable]
    public sealed class LocalAlarmEvent : ZendenexEvent
    {
        private static String[] tags = { "type", "point", "vocab" };
        /// <summary>
        /// Wraps the shared static tag array in a new read-only view on each call, so callers
        /// cannot change its order or contents through that view.
        /// </summary>
        protected override ReadOnlyCollection<String> FieldTags { get { return new ReadOnlyCollection<String>(tags); } }

        #region Constructors
        
        private LocalAlarmEvent(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        public LocalAlarmEvent(Byte[] messageData)
            : base(messageData) { }
        #endregion

        #region Properties

        public override ZendenexFunctionCode FunctionCode                              { get { return ZendenexFunctionCode.LocalAlarm; } }
        #endregion
    }
}
