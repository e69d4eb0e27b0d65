namespace Solrovia.Emcs.MessageBus
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// A subscription template of an external connection (its port's "CustomSubscriptionTemplateXML"
    /// setting), used in place of the default subscriptions of its consumer. The XML:
    /// <code>
    /// &lt;CustomSubscription&gt;
    ///   &lt;SiteRangeRestrictedSubscription&gt;
    ///     &lt;SubscriptionAttributes Name="alarms" First="^NOMATCH" Second="^messageType=Event" Negative="..." /&gt;
    ///   &lt;/SiteRangeRestrictedSubscription&gt;
    ///   &lt;UnrestrictedSubscription&gt;
    ///     &lt;SubscriptionAttributes Name="system" First="^messageType=System" /&gt;
    ///   &lt;/UnrestrictedSubscription&gt;
    /// &lt;/CustomSubscription&gt;
    /// </code>
    /// The restricted entries get the connection's site ranges when the consumer subscribes; the
    /// unrestricted ones are used as they are.
    /// </summary>
    public class CustomSubscription
    {
        private readonly List<SubscriptionAttributes> siteRangeRestrictedSubscription = new List<SubscriptionAttributes>();
        private readonly List<SubscriptionAttributes> unrestrictedSubscription = new List<SubscriptionAttributes>();

        public ICollection<SubscriptionAttributes> SiteRangeRestrictedSubscription
        {
            get { return siteRangeRestrictedSubscription; }
        }

        public ICollection<SubscriptionAttributes> UnrestrictedSubscription
        {
            get { return unrestrictedSubscription; }
        }

        /// <summary>
        /// The number of entries of both kinds.
        /// </summary>
        public int Count
        {
            get { return siteRangeRestrictedSubscription.Count + unrestrictedSubscription.Count; }
        }

        /// <summary>
        /// Reads the entries of the CustomSubscription element the reader stands on; anywhere else
        /// nothing is read.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "CustomSubscription")
                return;

            XElement template = XElement.Load(reader.ReadSubtree());
            read(template.Element("SiteRangeRestrictedSubscription"), siteRangeRestrictedSubscription);
            read(template.Element("UnrestrictedSubscription"), unrestrictedSubscription);
        }

        private static void read(XElement list, List<SubscriptionAttributes> entries)
        {
            if (list == null)
                return;

            foreach (XElement entry in list.Elements("SubscriptionAttributes"))
            {
                entries.Add(new SubscriptionAttributes((string)entry.Attribute("Name"), (string)entry.Attribute("First"),
                    (string)entry.Attribute("Second"), null, null, (string)entry.Attribute("Negative")));
            }
        }
    }
}
