/*
 * Message whose string form is a stored text that BuildString returns unchanged.
 */
using BRARINIA.ZENRELIA.G3.Messages;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
    public class StringMessage : Message
    {
        private string _MessageString;
        public string MessageString
        {
            get { return _MessageString; }
            set { _MessageString = value; }
        }

        /// <summary>
        /// Captures the base string once at construction; later changes to base fields do not show
        /// up in it.
        /// </summary>
        public StringMessage()
        {
            _MessageString = base.BuildString();
        }
        public StringMessage(string S)
        {
            _MessageString = S;
        }

        protected override string BuildString()
        {
            return _MessageString;
        }
    }
}
