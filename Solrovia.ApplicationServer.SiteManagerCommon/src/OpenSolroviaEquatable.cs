#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Collections;

namespace Solrovia.ApplicationServer.SiteManagerCommon
{
    /// <summary>
    /// Wraps a value so that two wrappers compare field by field through OpenAlveVikComparer. Each
    /// wrapper keeps the diff messages of its last comparison.
    /// </summary>
    public class OpenSolroviaEquatable<T> : IEquatable<OpenSolroviaEquatable<T>>
    {
        private T alveVik;

        private ICollection<string> collectionOfDiffs;

        public bool CollectAllDiffs { get; set; }

        public ICollection<string> CollectionOfDiffs
        {
            get { return this.collectionOfDiffs; }
            set { this.collectionOfDiffs = value; }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaEquatable&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="alveVik">The alvevik.</param>
        public OpenSolroviaEquatable(T alveVik)
        {
            this.alveVik = alveVik;
            // The one-argument constructor collects diffs by default.
            this.CollectAllDiffs = true;
        }

        public OpenSolroviaEquatable(T alveVik, bool collectAllDiffs)
        {
            this.alveVik = alveVik;
            this.CollectAllDiffs = collectAllDiffs;
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="OpenSolroviaEquatable&lt;T&gt;" /> is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="OpenSolroviaEquatable&lt;T&gt;" /> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="OpenSolroviaEquatable&lt;T&gt;" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(OpenSolroviaEquatable<T> other)
        {
            return AreEqual(this, other);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="object1">The object1.</param>
        /// <param name="object2">The object2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(OpenSolroviaEquatable<T> object1, OpenSolroviaEquatable<T> object2)
        {
            if (ReferenceEquals(object1, null) || ReferenceEquals(object2, null))
            {
                return ReferenceEquals(object1, object2);
            }
            return AreEqual(object1, object2);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="object1">The object1.</param>
        /// <param name="object2">The object2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(OpenSolroviaEquatable<T> object1, OpenSolroviaEquatable<T> object2)
        {
            if (ReferenceEquals(object1, null) || ReferenceEquals(object2, null))
            {
                return !ReferenceEquals(object1, object2);
            }
            return !AreEqual(object1, object2);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // GetHashCode and Equals(object) keep reference semantics. Only the typed Equals and
            // the == and != operators use the field comparison.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="object1">The object1.</param>
        /// <param name="object2">The object2.</param>
        /// <returns>True if the objects are equal; otherwise false.</returns>
        private static bool AreEqual(OpenSolroviaEquatable<T> object1, OpenSolroviaEquatable<T> object2)
        {
            // Both wrappers must be non-null; only the wrapped values may be null. Two null values
            // are equal and leave the diff lists as they were.
            if (object1.alveVik == null && object2.alveVik == null)
            {
                return true;
            }
            else
            {
                var alveVik1 = object1.alveVik;
                var alveVik2 = object2.alveVik;

                // Values of different runtime types throw instead of returning false. A single
                // null value is compared normally and reported as a difference.
                if (alveVik1 != null && alveVik2 != null && alveVik1.GetType() != alveVik2.GetType())
                {
                    throw new ArgumentException("Objects with different types are not equatable.");
                }

                // A fresh dictionary per comparison, so cycle tracking never carries over between
                // calls.
                IDictionary<object, object> dictionary = new Dictionary<object, object>();

                ICollection<string> diffs = new List<string>();
                // Diffs are collected if either side asks for them. Without collection, the
                // comparer stops at the first difference it finds.
                bool areEqual = (object1.CollectAllDiffs || object2.CollectAllDiffs) ? OpenAlveVikComparer.Compare(alveVik1, alveVik2, dictionary, diffs) : OpenAlveVikComparer.Compare(alveVik1, alveVik2, dictionary);

                if (object1.CollectAllDiffs)
                { 
                    // Both collecting sides get the same list instance, so a change through one
                    // wrapper shows through the other.
                    object1.CollectionOfDiffs = diffs;
                }
                else
                {
                    // A side that did not ask for diffs gets a new empty list, so results from an
                    // earlier comparison are not kept.
                    object1.CollectionOfDiffs = new List<string>();
                }
                if (object2.CollectAllDiffs)
                {
                    object2.CollectionOfDiffs = diffs;
                }
                else
                {
                    object2.CollectionOfDiffs = new List<string>();
                }
                
                return areEqual;
            }
        }
    }
}
