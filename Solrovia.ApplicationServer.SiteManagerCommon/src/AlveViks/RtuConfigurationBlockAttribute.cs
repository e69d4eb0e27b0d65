/*
 * Attribute that only stores data: each use attaches a record name, offset and length to a class
 * or property. Because AllowMultiple is true, one target can carry several of these. Record,
 * offset and length are fixed at construction. The remaining settings are writable properties that
 * an attribute usage sets by name. Nothing here reads, compares or checks these values; they are
 * only stored and returned.
 */
using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class RtuConfigurationBlockAttribute : Attribute
    {

        private readonly string record;
        private readonly int offset;
        private readonly int length;
        private int binaryBlockLength;
        /// <summary>
        /// Both default to 0.0 and are stored independently of each other.
        /// </summary>
        private double maximumValue;
        private double minimumValue;
        private TimeGranularity timeGranularity;
        private int increaseInterval;
        private string rangeOfValidEnums;
        private string validValues;
        private bool checkRelevantBytesOnly;
        private bool skipLengthCheck;
        private bool nullValueAcceptable;
        private bool offsetChangedById;
        /// <summary>
        /// This setting alone starts true; every other bool starts false unless the attribute usage
        /// sets it.
        /// </summary>
        private bool checkOnceOnly = true;

        /// <summary>
        /// Sets binaryBlockLength to 0, timeGranularity to Undefined, increaseInterval to 1 and
        /// both string settings to empty, while the maximum and minimum stay 0.0.
        /// </summary>
        public RtuConfigurationBlockAttribute(string record, int offset, int length)
        {
            this.record = record;
            this.offset = offset;
            this.length = length;
            this.binaryBlockLength = 0;
            this.timeGranularity = TimeGranularity.Undefined;
            this.increaseInterval = 1;
            this.rangeOfValidEnums = "";
            this.validValues = "";
        }

        /// <summary>
        /// Some schedules give the offset as an unsigned number.
        /// </summary>
        public RtuConfigurationBlockAttribute(string record, uint offset, int length)
            : this(record, (int)offset, length)
        {
        }

        /// <summary>
        /// This record-only form sets offset and length to 0; its other defaults match the
        /// three-argument constructor.
        /// </summary>
        public RtuConfigurationBlockAttribute(string record)
        {
            this.record = record;
            this.offset = 0;
            this.length = 0;
            this.binaryBlockLength = 0;
            this.timeGranularity = TimeGranularity.Undefined;
            this.increaseInterval = 1;
            this.rangeOfValidEnums = "";
            this.validValues = "";
        }

        public string Record
        {
            get
            {
                return record;
            }
        }

        public int Offset
        {
            get
            {
                return offset;
            }
        }

        public int Length
        {
            get
            {
                return length;
            }
        }

        /// <summary>
        /// Stored as given, with no relation to Length enforced.
        /// </summary>
        public int BinaryBlockLength
        {
            get
            {
                return binaryBlockLength;
            }
            set
            {
                binaryBlockLength = value;
            }
        }

        public double MaximumValue
        {
            get
            {
                return maximumValue;
            }
            set
            {
                maximumValue = value;
            }
        }

        public double MinimumValue
        {
            get
            {
                return minimumValue;
            }
            set
            {
                minimumValue = value;
            }
        }

        public TimeGranularity TimeGranularity
        {
            get
            {
                return timeGranularity;
            }
            set
            {
                timeGranularity = value;
            }
        }

        /// <summary>
        /// Defaults to 1 in both constructors, and any int, including 0 or a negative value, is
        /// accepted.
        /// </summary>
        public int IncreaseInterval
        {
            get
            {
                return increaseInterval;
            }
            set
            {
                increaseInterval = value;
            }
        }

        /// <summary>
        /// Plain strings, empty by default; their format is not parsed here.
        /// </summary>
        public string RangeOfValidEnums
        {
            get
            {
                return rangeOfValidEnums;
            }
            set
            {
                rangeOfValidEnums = value;
            }
        }

        public string ValidValues
        {
            get
            {
                return validValues;
            }
            set
            {
                validValues = value;
            }
        }

        public bool CheckRelevantBytesOnly
        {
            get
            {
                return checkRelevantBytesOnly;
            }
            set
            {
                checkRelevantBytesOnly = value;
            }
        }

        public bool SkipLengthCheck
        {
            get
            {
                return skipLengthCheck;
            }
            set
            {
                skipLengthCheck = value;
            }
        }

        public bool NullValueAcceptable
        {
            get
            {
                return nullValueAcceptable;
            }
            set
            {
                nullValueAcceptable = value;
            }
        }

        /// <summary>
        /// True unless the usage sets CheckOnceOnly = false.
        /// </summary>
        public bool CheckOnceOnly
        {
            get
            {
                return checkOnceOnly;
            }
            set
            {
                checkOnceOnly = value;
            }
        }

        public bool OffsetChangedById
        {
            get
            {
                return offsetChangedById;
            }
            set
            {
                offsetChangedById = value;
            }
        }

    }
}
