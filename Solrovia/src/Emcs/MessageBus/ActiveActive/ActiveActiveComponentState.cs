/*
 * Immutable snapshot of one active/active component: its identity, a hash value, original and
 * actual priorities, a failover status and a validation flag. A state is built from values, parsed
 * from a colon-separated string in the layout that ToString writes, or copied with a new original
 * priority. IsActive requires a non-empty component, a non-default status and a passed validation.
 * IdentityEquals matches the same component and hash across priority changes, while Equals
 * compares every field.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using Solrovia.Server;

namespace Solrovia.Emcs.MessageBus.ActiveActive
{
    [DataContract]
    [Serializable]
    public struct ActiveActiveComponentState
    {
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SEPARATOR")]
        public const string SEPARATOR = ":";

        [DataMember]
        readonly long hashCode;

        [DataMember]
        readonly FailoverServerStatus status;

        [DataMember]
        readonly bool validationResult;

        /// <summary>
        /// The call to this() zero-initializes the struct first, so the auto-properties can be
        /// assigned inside the constructor body.
        /// </summary>
        public ActiveActiveComponentState(ActiveActiveComponent component, long hashCode, int originalPriority, int actualPriority, FailoverServerStatus status, bool validationResult)
            : this()
        {
            Component = component;
            this.hashCode = hashCode;
            OriginalPriority = originalPriority;
            ActualPriority = actualPriority;
            this.status = status;
            this.validationResult = validationResult;
        }

        /// <summary>
        /// Expects seven colon-separated fields: the two values passed to ActiveActiveComponent,
        /// then hash, original priority, actual priority, status as an integer, and a validation
        /// flag where any non-zero value means true. For example "nodeA:5:123:1:2:3:1" yields
        /// component (nodeA, 5), hash 123, priorities 1 and 2, status 3 and validation true. Only
        /// the first character of SEPARATOR is used for splitting.
        /// </summary>
        public ActiveActiveComponentState(String config)
            : this()
        {
            string[] values = config.Split(new[] { SEPARATOR[0] });
            Debug.Assert(values.Length == 7);

            Component = new ActiveActiveComponent(values[0], int.Parse(values[1]));
            hashCode = long.Parse(values[2]);
            OriginalPriority = int.Parse(values[3]);
            ActualPriority = int.Parse(values[4]);
            status = (FailoverServerStatus) int.Parse(values[5]);
            validationResult = int.Parse(values[6]) != 0;
        }

        /// <summary>
        /// Keeps every field of the existing state except OriginalPriority, so ActualPriority, hash
        /// and status carry over unchanged.
        /// </summary>
        public ActiveActiveComponentState(ActiveActiveComponentState existingState, Int32 originalPriority) : 
            this(existingState.Component, existingState.hashCode, originalPriority, existingState.ActualPriority, existingState.status, existingState.validationResult)
        {
        }

        [DataMember]
        public ActiveActiveComponent Component { get; private set; }
        [DataMember]
        public Int32 OriginalPriority { get; private set; }
        [DataMember]
        public Int32 ActualPriority { get; private set; }

        public bool IsEmpty
        {
            get { return Component.IsEmpty; }
        }

        public bool IsActive
        {
            // A status equal to the enum's default (zero) value counts as inactive, as does a
            // failed validation or an empty component.
            get { return ! IsEmpty && status != default(FailoverServerStatus) && validationResult; }
        }

        /// <summary>
        /// Ignores priorities, status and validation, so two snapshots of the same component with
        /// the same hash match even after their priorities change.
        /// </summary>
        public bool IdentityEquals(ActiveActiveComponentState other)
        {
            return Component.Equals(other.Component) && hashCode == other.hashCode;
        }

        public override bool Equals(Object obj)
        {
            // The exact type check makes a boxed state equal only to another
            // ActiveActiveComponentState.
            if (obj == null || GetType() != obj.GetType()) return false;
            var other = (ActiveActiveComponentState) obj;
            return Component.Equals(other.Component) &&
                hashCode == other.hashCode &&
                OriginalPriority == other.OriginalPriority &&
                ActualPriority == other.ActualPriority &&
                status == other.status &&
                validationResult == other.validationResult;
        }

        public override int GetHashCode()
        {
            return Utilities.Utilities.AggregateHashCodeFor(new object[] { Component, hashCode, OriginalPriority, ActualPriority, status, validationResult });
        }

        public override String ToString()
        {
            // Empty states render as the literal Empty instead of the field layout.
            if (IsEmpty) return "Empty";
            // Numbers use the invariant culture and the flag is written as 1 or 0, matching the
            // layout that the string constructor reads.
            return 
                Component + SEPARATOR +
                hashCode.ToString(CultureInfo.InvariantCulture) + SEPARATOR +
                OriginalPriority.ToString(CultureInfo.InvariantCulture) + SEPARATOR +
                ActualPriority.ToString(CultureInfo.InvariantCulture) + SEPARATOR +
                ((int) status).ToString(CultureInfo.InvariantCulture) + SEPARATOR +
                (validationResult ? "1" : "0");
        }
    }
}
