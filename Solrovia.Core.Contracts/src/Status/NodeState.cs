/*
 * Pairs a node address with a 64-bit state word and an optional dictionary of extended states;
 * equality and hashing use only the address and the state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Solrovia.Core.Contracts.Status
{
    public class NodeState
    {
        /// <summary>
        /// Undefined is bit 59 alone, and All sets that bit plus bits 0 through 55.
        /// </summary>
        public const ulong Undefined = 0x0800000000000000UL;

        public const ulong All = 0x08FFFFFFFFFFFFFFUL;

        private IDictionary<string, object> lookup;

        public string Address { get; set; }

        public ulong State { get; set; }

        /// <summary>
        /// Stores the caller's dictionary by reference; GetExtendedStates returns that same object,
        /// or null if it was never set.
        /// </summary>
        public void SetExtendedStates(IDictionary<string, object> properties)
        {
            lookup = properties;
        }

        public IDictionary<string, object> GetExtendedStates()
        {
            return lookup;
        }

        public override bool Equals(object obj)
        {
            var o = obj as NodeState;

            if (o == null)
                return false;

            if (Address != o.Address || State != o.State)
                return false;

            return true;
        }

        /// <summary>
        /// ORs the two hashes. Equal instances have equal address and state, so they hash alike,
        /// and a null Address contributes 0.
        /// </summary>
        public override int GetHashCode()
        {
            return State.GetHashCode() | (Address == null ? 0 : Address.GetHashCode());
        }

        /// <summary>
        /// Address "x" with State 5 gives Address=x;State=5, with the state written in decimal.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("Address=");
            sb.Append(Address);
            sb.Append(";State=");
            sb.Append(State);

            return sb.ToString();
        }
    }
}
