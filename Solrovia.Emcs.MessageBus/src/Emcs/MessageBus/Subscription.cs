using System;
using System.Globalization;

using Solrovia.Messaging;
using Solrovia.Messaging.Subscriptions;

namespace Solrovia.Emcs.MessageBus
{
   /// <summary>
   /// Default implementation of the <see cref="ISubscription"/>
   /// </summary>
	[Serializable]
	public class Subscription : ISubscription
	{
		/// <summary>
		/// Serializable, so every field here is part of the serialized form.
		/// </summary>
		private string name;
		private long subscriptionId;
		private string subscriberUId;
		private SubscriptionAttributes subscriptionAttributes;

      /// <summary>
      /// Initializes a new instance of the <see cref="Subscription"/> class without a name.
      /// </summary>
      /// <param name="subscriptionId">The subscription id.</param>
      /// <param name="subscriptionAttributes">The subscription key.</param>
      /// <param name="subscriberUId">The subscriber u id.</param>
      public Subscription(long subscriptionId, SubscriptionAttributes subscriptionAttributes, string subscriberUId) : this(subscriptionId, subscriptionAttributes, subscriberUId, null)
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="Subscription"/> class.
      /// </summary>
      /// <param name="subscriptionId">The subscription id.</param>
      /// <param name="subscriberUId">The subscriber u id.</param>
      /// <param name="subscriptionAttributes">The subscription key.</param>
      /// <param name="name">The name.</param>
      public Subscription(long subscriptionId, SubscriptionAttributes subscriptionAttributes, string subscriberUId, string name)
		{
         // Attributes are required and never change afterwards, which ToString relies on. Name may
         // be null. Such a subscription still matches, but it adds no name to the delivered list.
         if (subscriptionAttributes == null) throw new ArgumentNullException("subscriptionAttributes");
			this.name				= name;
			this.subscriptionId	   = subscriptionId;
			this.subscriberUId		= subscriberUId; 
			this.subscriptionAttributes	= subscriptionAttributes;
		}
     
      /// <summary>
      /// Returns a <see cref="System.String"/> that represents this instance.
      /// </summary>
      /// <returns>
      /// A <see cref="System.String"/> that represents this instance.
      /// </returns>
      public override string ToString()
      {
         // Produces the type name and the attributes' text separated by a colon.
         return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", GetType().ToString(), subscriptionAttributes.ToString());
      }

      /// <summary>
      /// Gets the name of the subscription.
      /// </summary>
      /// <value>
      /// The name.
      /// </value>
      public string Name
      {
         get { return name; }
      }

      /// <summary>
      /// Gets the subscription id.
      /// </summary>
      /// <value>
      /// The subscription id.
      /// </value>
      public long SubscriptionId
      {
         get { return subscriptionId; }
      }

      /// <summary>
      /// Gets or sets the subscriber u id.
      /// </summary>
      /// <value>
      /// The subscriber u id.
      /// </value>
      public string SubscriberUId
      {
         get { return subscriberUId; }
         // SubscriberUId is the only field that can change after construction.
         set { subscriberUId = value; }
      }

      /// <summary>
      /// Gets the subscription attributes.
      /// </summary>
      /// <value>
      /// The subscription attributes.
      /// </value>
      public SubscriptionAttributes SubscriptionAttributes
      {
         get { return subscriptionAttributes; }
      }
   }
}
