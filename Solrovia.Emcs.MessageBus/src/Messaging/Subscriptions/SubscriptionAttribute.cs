using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Range = Solrovia.Emcs.MessageBus.Range;

namespace Solrovia.Messaging.Subscriptions
{
    /// <summary>A regular expression a message topic is matched against.</summary>
    [Serializable]
    public class SubscriptionAttribute : IEquatable<SubscriptionAttribute>
    {
        [NonSerialized]
        private Regex regex;

        public SubscriptionAttribute(string pattern)
        {
            StringValue = pattern;
        }

        public string StringValue { get; private set; }

        public bool IsMatch(string topic)
        {
            if (regex == null)
                regex = new Regex(StringValue, RegexOptions.Compiled | RegexOptions.CultureInvariant);
            return regex.IsMatch(topic ?? string.Empty);
        }

        public bool Equals(SubscriptionAttribute other)
        {
            return !ReferenceEquals(other, null) && GetType() == other.GetType() && string.Equals(StringValue, other.StringValue, StringComparison.Ordinal) && EqualsMore(other);
        }

        protected virtual bool EqualsMore(SubscriptionAttribute other)
        {
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SubscriptionAttribute);
        }

        public override int GetHashCode()
        {
            return StringValue == null ? 0 : StringValue.GetHashCode();
        }

        public override string ToString()
        {
            return StringValue;
        }
    }

    /// <summary>
    /// A topic pattern restricted to sites: a message matches when its topic matches, its primary
    /// site is in one of the ranges (any site when there are none) and its topic matches the
    /// sites pattern.
    /// </summary>
    [Serializable]
    public class SiteSubscriptionAttribute : SubscriptionAttribute
    {
        public SiteSubscriptionAttribute(string pattern, IList<Range> ranges, string sitesSubscription)
            : base(pattern)
        {
            Ranges = ranges == null ? null : new List<Range>(ranges);
            if (sitesSubscription != null)
                SitesSubscription = new SubscriptionAttribute(sitesSubscription);
        }

        public List<Range> Ranges { get; private set; }

        public SubscriptionAttribute SitesSubscription { get; private set; }

        public bool ContainsSite(int site)
        {
            return Ranges == null || Ranges.Any(r => r.Contains(site));
        }

        protected override bool EqualsMore(SubscriptionAttribute other)
        {
            var site = (SiteSubscriptionAttribute)other;
            return Equals(SitesSubscription, site.SitesSubscription)
                && (Ranges == null ? site.Ranges == null : site.Ranges != null && Ranges.Select(r => r.ToString()).SequenceEqual(site.Ranges.Select(r => r.ToString())));
        }

        public override string ToString()
        {
            return Ranges == null ? StringValue : StringValue + " sites " + string.Join(",", Ranges) + " " + SitesSubscription;
        }
    }
}
