/*
 * Generic point status that stores a 64-bit state bitmask as a compact byte array. Each byte has
 * its bit order reversed and trailing zero bytes are dropped. State converts between the two forms
 * on every read and write. Per-event bit positions are looked up in SolroviaStatusManager, so the
 * status bit methods, StateList and GetResetStates all work through State. Equality and hashing
 * use only LogicalId and State.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Asn1Class(UniversalType.Structure)]
    [Serializable]
    public abstract class PointStatus<T> : StatusBase, IAlveVikStatus where T: struct  
    {
        /// <summary>
        /// Mirrors the bit order of a byte. For example, 0x01 becomes 0x80 and 0x06 becomes 0x60.
        /// </summary>
        private static byte reverseBits(byte input)
        {
            int reversed = 0;
            reversed |= ((input & 0x01) << 7);
            reversed |= ((input & 0x02) << 5);
            reversed |= ((input & 0x04) << 3);
            reversed |= ((input & 0x08) << 1);
            reversed |= ((input & 0x10) >> 1);
            reversed |= ((input & 0x20) >> 3);
            reversed |= ((input & 0x40) >> 5);
            reversed |= ((input & 0x80) >> 7);
            return (byte)reversed;
        }

        /// <summary>
        /// Byte 0 becomes the lowest 8 bits. For example, [0x00, 0x80] gives 0x0100, and null gives
        /// 0.
        /// </summary>
        private static ulong convertByteArrayToUlongBitmask(byte[] input)
        {
            ulong retVal = 0UL;

            if (input != null)
            {
                int shifting = 0;

                foreach (byte b in input)
                {
                    retVal |= ((ulong)(PointStatus<T>.reverseBits(b)) << shifting);
                    shifting += 8;
                }
            }

            return retVal;
        }

        private static byte[] convertUlongToByteArrayBitmask(ulong input)
        {
            // A zero mask is stored as null, and null reads back as 0.
            if (input == 0UL)
                return null;

            var byteList = new List<byte>();

            int shifting = 0;

            for (int i = 0; i < 8; i++)
            {
                var val = ((input & (0xFFUL << shifting)) >> shifting);
                byteList.Add(PointStatus<T>.reverseBits((byte)val));
                shifting += 8;
            }

            // Trailing zero bytes are trimmed from the end. For example, 0x0100 is stored as
            // [0x00, 0x80] instead of eight bytes.
            for (int i = 7; i >= 0; i--)
            {
                if (byteList[i] == 0)
                    byteList.RemoveAt(i);
                else
                    break;
            }
            return byteList.ToArray();
        }

        /// <summary>
        /// Compact form of State. It is rebuilt on every State write.
        /// </summary>
        byte[] state = null;

        /// <summary>
        /// Gets or sets a value indicating the enclosed bits
        /// </summary>
        public ulong State
        {
            get
            {
                var retVal = convertByteArrayToUlongBitmask(this.state);

                return retVal;
            }
            set
            {
                this.state = convertUlongToByteArrayBitmask(value);
            }
        }


        /// <summary>
        /// Returns a value indicating whether the status bit for the specified event type is set
        /// </summary>
        public bool IsStatusBitSet(T eventType)
        {
            // Bit positions come from SolroviaStatusManager, not from the numeric values of the
            // enum.
            Enum eventTypeEnumValue = eventType as Enum;
            
            var statusBit = SolroviaStatusManager.GetStatusBit(eventTypeEnumValue);
            // The bit is set if it overlaps the current mask.
            return (statusBit & this.State) != 0UL;
        }

        /// <summary>
        /// Changes the status bit for the specified event type
        /// </summary>
        public void ChangeStatusBit(T eventType, bool value)
        {
            Enum eventTypeEnumValue = eventType as Enum;

            // Each change reads State, modifies it and writes it back, so the byte array is
            // rebuilt on every call.
            if (value)
                State |= SolroviaStatusManager.GetStatusBit(eventTypeEnumValue);
            else
                State &= ~SolroviaStatusManager.GetStatusBit(eventTypeEnumValue);
        }

        /// <summary>
        /// Gets all the states that are set
        /// </summary>
        [Obsolete("Use strongly typed GetSetStates()")]
        public IEnumerable<Enum> GetStateEnums()
        {
            return SolroviaStatusManager.GetSetStates(typeof(T), State);
        }

        /// <summary>
        /// Gets all the states that are set
        /// </summary>
        public IEnumerable<T> GetSetStates()
        {
            return StateList;
        }
        [Asn1Ignore]
        public Collection<T> StateList
        {
            get
            {
                // Every set bit known for T is converted back from Enum to the strongly typed
                // value. A new collection is built on each read, so changing it does not alter
                // State.
                IEnumerable<Enum> enumValues = SolroviaStatusManager.GetSetStates(typeof(T), State);

                Collection<T> retVal = new Collection<T>();
                
                foreach (Enum enumValue in enumValues)
                {
                    T stValue = (T)Enum.ToObject(typeof(T), enumValue);
                    retVal.Add(stValue);
                }

                return retVal;
            }
            set
            {
                List<Enum> enumlist = new List<Enum>();

                foreach(T stValue in value)
                {
                    Enum enumValue = stValue as Enum;

                    if(enumValue!=null)
                        enumlist.Add(enumValue);
                }

                // Replaces the whole mask. Any state that is not in the list is cleared.
                State = SolroviaStatusManager.SetSetStates(enumlist);
            }
        }
        
        /// <summary>
        /// Gets all the states that are not set
        /// </summary>
        public IEnumerable<T> GetResetStates()
        {
            IEnumerable<Enum> enumValues = SolroviaStatusManager.GetResetStates(typeof(T), State);
            // ToList makes the result a snapshot rather than a lazy query over State.
            return enumValues.Select(e => (T)Enum.ToObject(typeof(T), e)).ToList();
        }

        public override bool Equals(object obj)
        {
            // Any subclass of the same PointStatus<T> matches. Extra fields, such as the
            // OutputStatus times, are ignored.
            var other = obj as PointStatus<T>;

            if (other == null)
            {
                return false;
            }

            if (this.LogicalId != other.LogicalId)
                return false;

            if (this.State!=other.State)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Built only from the fields that Equals compares, so equal objects get equal hashes.
            return this.State.GetHashCode() | this.LogicalId.GetHashCode();
        }


        public override string ToString()
        {
            var builder = new System.Text.StringBuilder();
            // Example: LogicalId 5 with State 3 gives "LogicalId=5;State=3".
            builder.Append("LogicalId=");
            builder.Append(LogicalId);
            builder.Append(";State=");
            builder.Append(State);
            return builder.ToString();
        }


    }
}
