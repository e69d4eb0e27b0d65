/*
 * Holds one named protocol entry: a regular-expression pattern kept as a plain string, never
 * compiled or checked here, plus an IsHex flag, all replaceable through setters.
 */
using System.Xml.Serialization;
using Solrovia.Emcs.Translation.DigitalReceiver;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    public class DigitalReceiverProtocol
    {
        private string name;
        private string regularExpression;
        private bool isHex;

        /// <summary>
        /// Leaves Name and RegularExpression null and IsHex false until the setters assign them.
        /// </summary>
        public DigitalReceiverProtocol() { }

        /// <summary>
        /// Stores the arguments as given, so null or empty strings are accepted.
        /// </summary>
        public DigitalReceiverProtocol(string name, string regularExpression, bool isHex)
        {
            this.name = name;
            this.regularExpression = regularExpression;
            this.isHex = isHex;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string RegularExpression
        {
            get { return regularExpression; }
            set { regularExpression = value; }

        }

        public bool IsHex
        {
            get { return isHex; }
            set { isHex = value; }

        }
    }
}
