using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Solrovia.Messaging.Subscriptions;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>A range of site numbers, First to Last inclusive.</summary>
    [Serializable]
    public class Range
    {
        public Range(int first, int last)
        {
            First = first;
            Last = last;
        }

        public int First { get; private set; }

        public int Last { get; private set; }

        public bool Contains(int site)
        {
            return site >= First && site <= Last;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", First, Last);
        }
    }

    /// <summary>
    /// What a subscription selects, as regular expressions on the message topics: a message
    /// matches the first attribute (any message when it is null), or the second one together with
    /// the site ranges and the sites pattern; a message that matches the negative attribute never
    /// matches. Attributes compare by their patterns and ranges, not by their name.
    /// </summary>
    [Serializable]
    public class SubscriptionAttributes : IEquatable<SubscriptionAttributes>
    {
        public SubscriptionAttributes(string name, string firstSubscriptionAttribute, string secondSubscriptionAttribute = null,
            IList<Range> ranges = null, string sitesSubscription = null, string negativeSubscriptionAttribute = null)
        {
            Name = name;
            if (firstSubscriptionAttribute != null)
                FirstSubscriptionAttribute = new SubscriptionAttribute(firstSubscriptionAttribute);
            if (secondSubscriptionAttribute != null)
                SecondSubscriptionAttribute = new SiteSubscriptionAttribute(secondSubscriptionAttribute, ranges, sitesSubscription);
            if (negativeSubscriptionAttribute != null)
                NegativeSubscriptionAttribute = new SubscriptionAttribute(negativeSubscriptionAttribute);
        }

        /// <summary>A subscription with a negative attribute and no site ranges or sites pattern.</summary>
        public SubscriptionAttributes(string name, string firstSubscriptionAttribute, string secondSubscriptionAttribute, string negativeSubscriptionAttribute)
            : this(name, firstSubscriptionAttribute, secondSubscriptionAttribute, null, null, negativeSubscriptionAttribute)
        {
        }

        public string Name { get; private set; }

        public SubscriptionAttribute FirstSubscriptionAttribute { get; private set; }

        public SiteSubscriptionAttribute SecondSubscriptionAttribute { get; private set; }

        public SubscriptionAttribute NegativeSubscriptionAttribute { get; private set; }

        public bool Equals(SubscriptionAttributes other)
        {
            return !ReferenceEquals(other, null)
                && Equals(FirstSubscriptionAttribute, other.FirstSubscriptionAttribute)
                && Equals(SecondSubscriptionAttribute, other.SecondSubscriptionAttribute)
                && Equals(NegativeSubscriptionAttribute, other.NegativeSubscriptionAttribute);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SubscriptionAttributes);
        }

        public override int GetHashCode()
        {
            return (FirstSubscriptionAttribute == null ? 0 : FirstSubscriptionAttribute.GetHashCode())
                ^ (SecondSubscriptionAttribute == null ? 0 : SecondSubscriptionAttribute.GetHashCode() * 31)
                ^ (NegativeSubscriptionAttribute == null ? 0 : NegativeSubscriptionAttribute.GetHashCode() * 17);
        }

        /// <summary>E.g. "name=Alarms:first=^messageType=Event:negative=...".</summary>
        public override string ToString()
        {
            var parts = new List<string> { "name=" + Name };
            if (FirstSubscriptionAttribute != null)
                parts.Add("first=" + FirstSubscriptionAttribute);
            if (SecondSubscriptionAttribute != null)
                parts.Add("second=" + SecondSubscriptionAttribute);
            if (NegativeSubscriptionAttribute != null)
                parts.Add("negative=" + NegativeSubscriptionAttribute);
            return string.Join(":", parts);
        }
    }
}
