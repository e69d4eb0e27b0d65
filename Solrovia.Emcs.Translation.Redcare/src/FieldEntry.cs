/*
 * Holds one numbered field of a Redcare message template: its position, an optional fixed value,
 * and three flags marking it as the slot for the Redcare id, the command sequence number or the TA
 * number. Instances are plain mutable data with no validation.
 */
namespace Solrovia.Emcs.Translation.Redcare
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    [Serializable]
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes" )]
    public class FieldEntry
    {

        /// <summary>
        /// Position of the field in the built message, counted from 1. The default of 0 places it
        /// nowhere, since the message builder only looks at numbers 1 and up.
        /// </summary>
        private int fieldNumber;
        private string fieldValue;
        /// <summary>
        /// When several flags are set, the message builder honours only the first of IsRedcareId,
        /// IsCommandSequenceNumber and IsTANumber, in that order, and a flagged field's FieldValue
        /// is not written.
        /// </summary>
        private bool isRedcareId;
        private bool isCommandSequenceNumber;
        private bool isTANumber;

        public FieldEntry()
        {
            fieldNumber = 0;
            fieldValue = null;
            isRedcareId = false;
            isCommandSequenceNumber = false;
            isTANumber = false;
        }

        public FieldEntry(int fieldNumber, string fieldValue, bool isRedcareId, bool isCommandSequenceNumber, bool isTANumber)
        {
            this.fieldNumber = fieldNumber;
            this.fieldValue = fieldValue;
            this.isRedcareId = isRedcareId;
            this.isCommandSequenceNumber = isCommandSequenceNumber;
            this.isTANumber = isTANumber;
        }

        public int FieldNumber
        {
            get { return fieldNumber; }
            set { fieldNumber = value; }
        }

        public string FieldValue
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        public bool IsRedcareId
        {
            get { return isRedcareId; }
            set { isRedcareId = value; }
        }

        public bool IsCommandSequenceNumber
        {
            get { return isCommandSequenceNumber; }
            set { isCommandSequenceNumber = value; }
        }

        public bool IsTANumber
        {
            get { return isTANumber;}
            set { isTANumber = value; }
        }
    }
}
