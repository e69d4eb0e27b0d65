using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.MessageBus.ActiveActive
{
    /// <summary>
    /// One server component of an Active/Active group, known by its address and port. The default
    /// value has no address and is empty. The text form is "address:port", as the priority lists
    /// write it.
    /// </summary>
    [DataContract]
    [Serializable]
    public struct ActiveActiveComponent : IEquatable<ActiveActiveComponent>
    {
        public ActiveActiveComponent(string address, int port)
            : this()
        {
            Address = address;
            Port = port;
        }

        [DataMember]
        public string Address { get; private set; }

        [DataMember]
        public int Port { get; private set; }

        public bool IsEmpty
        {
            get { return string.IsNullOrEmpty(Address); }
        }

        public bool Equals(ActiveActiveComponent other)
        {
            return string.Equals(Address, other.Address, StringComparison.OrdinalIgnoreCase) && Port == other.Port;
        }

        public override bool Equals(object obj)
        {
            return obj is ActiveActiveComponent && Equals((ActiveActiveComponent)obj);
        }

        public override int GetHashCode()
        {
            return (Address == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(Address)) ^ Port;
        }

        public static bool operator ==(ActiveActiveComponent left, ActiveActiveComponent right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ActiveActiveComponent left, ActiveActiveComponent right)
        {
            return !left.Equals(right);
        }

        public override string ToString()
        {
            return Address + ":" + Port;
        }
    }
}
