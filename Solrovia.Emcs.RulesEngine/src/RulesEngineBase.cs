/*
 * Hosts rules on the message bus. Each rule is filed under a compiled regex built from its
 * subscription pattern, in either a high- or a low-priority dictionary. Update matches an incoming
 * message's topic against the high-priority rules first, then the low-priority ones, optionally
 * limited to a set of rule identifiers. It forwards every message the matching rules return to the
 * receiver given to SetReceiver. When a rule reports a regex change it is re-registered, the
 * identifier-to-pattern subscription dictionary is updated and OnSubscriptionsUpdated is raised,
 * while Dispose unregisters and disposes every rule.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Server.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.RulesEngine
{
	/// <summary>
	/// This class can be used to host a collection of rules
	/// </summary>
	[Serializable]
	public class RulesEngineBase : PublishSubscribeBase, IDisposable
	{
		// ----- FIELDS -----

		/// <summary>
		/// loggin mechanism for this type
		/// </summary>
		protected static readonly SolroviaLogger Log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

		/// <summary>
		/// Null until SetReceiver is called, and while it is null Notify drops messages without
		/// error.
		/// </summary>
		private IMessageReceiver notifier = null;
		
		
		/// <summary>
		/// Holds 0 while live and 1 once Dispose(true) has run; it is read and set through
		/// Interlocked so that Update and rule event handlers on other threads see the change.
		/// </summary>
		[NonSerialized]
		private long disposed = 0;

		// default source address of rules engine
		private static readonly LogicalAddress rulesEngineAddress = new LogicalAddress(
			ComponentIdentification.Current.SystemId,
			NodeType.RulesEngine);

		/// <summary>
		/// Keys are new Regex objects compared by reference, so two rules with the same pattern
		/// still get separate entries.
		/// </summary>
		[NonSerialized]
		private readonly Dictionary<Regex, IRule> lowPriorityRuleList = new Dictionary<Regex, IRule>();

		[NonSerialized]
		private readonly Dictionary<Regex, IRule> highPriorityRuleList = new Dictionary<Regex, IRule>();

		/// <summary>
		/// Recursion is needed because Dispose holds the write lock while calling removeRule, which
		/// enters it again.
		/// </summary>
		[NonSerialized]
		private readonly ReaderWriterLockSlim ruleListLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		[NonSerialized]
		private readonly ReaderWriterLockSlim subscriptionListLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		// OnRegexUpdated writes - Subscriptions reads
		[NonSerialized]
		private readonly Dictionary<string, string> subscriptionList = new Dictionary<string, string>();


		// ----- CTOR -----

		/// <summary>
		/// creates an instance using the default rules engine address and registers the given rules
		/// </summary>
		/// <param name="rules"></param>
		public RulesEngineBase(IEnumerable<IRule> rules)
			: base(rulesEngineAddress)
		{
			// A null sequence gives an engine with no rules.
			if (rules != null)
			{
				foreach (IRule rule in rules)
					this.addRule(rule);
			}
		}

		// ----- PROPERTIES -----
		private bool IsDisposed
		{
			get
			{
				if (Interlocked.Read(ref this.disposed) != 0)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// event is fired when subscriptions are updated
		/// </summary>
		public event EventHandler OnSubscriptionsUpdated;

		/// <summary>
		/// gets a copy of the subscriptions dictionary.
		/// </summary>
		public IDictionary<string, string> Subscriptions
		{
			get
			{
				this.subscriptionListLock.EnterReadLock();
				try
				{
					// Copied under the read lock so callers can enumerate the result without
					// holding the lock and without seeing later changes.
					return new Dictionary<string, string>(this.subscriptionList);
				}
				finally
				{
					this.subscriptionListLock.ExitReadLock();
				}
			}
		}


		public static LogicalAddress RulesEngineAddress
		{
			get
			{
				return rulesEngineAddress;
			}
		}
		// ----- METHODS -----

		/// <summary>
		/// set the notification dispatch mechanism for the client
		/// used by configuration server to link to the client connection
		/// </summary>
		/// <param name="receiver"></param>
		public void SetReceiver(IMessageReceiver receiver)
		{
			// Passing null stops forwarding, since Notify checks for null.
			this.notifier = receiver;
		}

		private void addRule(IRule rule)
		{
			// Removing by Identifier first means a re-added rule replaces its old regex key
			// instead of leaving a stale entry, and its event handlers are not attached twice.
			this.removeRule(rule);

			this.ruleListLock.EnterWriteLock();
			try
			{
				if (rule.HighPriority)
					this.highPriorityRuleList.Add(RegexWrapper.CreateRegex(rule.SubscriptionRegex, RegexOptions.Compiled), rule);
				else
					this.lowPriorityRuleList.Add(RegexWrapper.CreateRegex(rule.SubscriptionRegex, RegexOptions.Compiled), rule);
			}
			finally
			{
				this.ruleListLock.ExitWriteLock();
			}

			rule.OnRegexUpdated += new EventHandler(this.rule_RegexUpdated);
			rule.OnTimeout += new EventHandler<RuleTimeoutEventArgs>(this.rule_OnTimeout);
		}

		private void removeRule(IRule rule)
		{
			Regex regexKey = null;

			Dictionary<Regex, IRule> ruleList;
			if (rule.HighPriority)
				ruleList = this.highPriorityRuleList;
			else
				ruleList = this.lowPriorityRuleList;

			// check if it is a registered changed event
			foreach (KeyValuePair<Regex, IRule> keyVal in ruleList)
			{
				// Only the dictionary matching the rule's current HighPriority value is searched;
				// if several entries share the identifier, the last one found is removed.
				if (keyVal.Value.Identifier == rule.Identifier)
				{
					regexKey = keyVal.Key;
				}
			}

			// A rule that is not registered is left alone, and its event handlers are not
			// detached.
			if (regexKey != null)
			{
				this.ruleListLock.EnterWriteLock();
				try
				{
					ruleList.Remove(regexKey);
					rule.OnRegexUpdated -= new EventHandler(this.rule_RegexUpdated);
					rule.OnTimeout -= new EventHandler<RuleTimeoutEventArgs>(this.rule_OnTimeout);
				}
				finally
				{
					this.ruleListLock.ExitWriteLock();
				}
			}
		}

		private void rule_OnTimeout(object sender, RuleTimeoutEventArgs e)
		{
			// A message produced on timeout takes the same path as messages from ProcessMessage
			// and reaches the receiver.
			IMessage msg = e.SendMessage;
			if (msg != null)
			{
				this.Notify(msg);
			}
		}

		private void rule_RegexUpdated(object sender, EventArgs e)
		{
			// Regex changes reported after disposal are ignored, so no rule is re-added to the
			// disposed dictionaries.
			if (this.IsDisposed)
				return;

			IRule rule = sender as IRule;
			if (rule != null)
			{
				// Re-registers the rule under a regex compiled from its new pattern.
				this.addRule(rule);

				bool changed = false;

				// update subscription list
				this.subscriptionListLock.EnterWriteLock();
				try
				{
					string currentSubscription;
					// For example, if rule "A" is stored with "x.*" and now reports "y.*", its
					// entry is replaced and the event fires. If it still reports "x.*", nothing
					// changes and the warning below is logged.
					if (this.subscriptionList.TryGetValue(rule.Identifier, out currentSubscription))
					{
						string newSubscription = rule.SubscriptionRegex;
						if (newSubscription != currentSubscription)
						{
							// update subscription list
							this.subscriptionList[rule.Identifier] = newSubscription;
							changed = true;
						}
					}
					else
					{
						this.subscriptionList.Add(rule.Identifier, rule.SubscriptionRegex);
						changed = true;
					}
				}
				finally
				{
					this.subscriptionListLock.ExitWriteLock();
				}

				// Raised after the lock is released, so handlers can read Subscriptions without
				// blocking.
				if (changed)
				{
					if (this.OnSubscriptionsUpdated != null)
						this.OnSubscriptionsUpdated(this, new EventArgs());
				}
				else
				{
					Log.Warn("Rule triggered subscription update when there was no update : " + rule.Identifier);
				}
			}
		}

		/// <summary>
		/// creates the subscription dictionary. O(n)
		/// </summary>
		public void Initialize()
		{
			// Uses Add, so a second call without Shutdown, or two rules with the same Identifier,
			// throws ArgumentException.
			this.ruleListLock.EnterReadLock();
			try
			{
				foreach (IRule rule in this.highPriorityRuleList.Values)
				{
					this.subscriptionList.Add(rule.Identifier, rule.SubscriptionRegex);
				}

				foreach (IRule rule in this.lowPriorityRuleList.Values)
				{
					this.subscriptionList.Add(rule.Identifier, rule.SubscriptionRegex);
				}
			}
			finally
			{
				this.ruleListLock.ExitReadLock();
			}
		}

		/// <summary>
		/// clears the subscription dictionary.
		/// </summary>
		public void Shutdown()
		{
			// Rules stay registered, so Initialize can rebuild the dictionary afterwards.
			this.subscriptionList.Clear();
		}

		// ----- IMessageBusNotifier Implementation -----

		/// The notification method for taking a message received from the
		/// message bus delivering it to the client object
		/// If no client is registered nothing is done
		public override void Notify(IMessage message)
		{
			if (this.notifier != null)
                this.notifier.Notify(message);
        }

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override Solrovia.Emcs.MessageBus.UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames)
		{
			// After disposal the caller gets NotfifyEventProcessEnded instead of Processed.
			if (this.IsDisposed)
				return UpdateResult.NotfifyEventProcessEnded;

			// Null names means every rule is considered. Otherwise only the listed identifiers
			// are: with names ["R1"] and rules R1 and R2 both matching the topic, only R1 runs.
			List<string> subscriptionIdNames = null;
			if (subscriptionAttributeNames != null)
				subscriptionIdNames = new List<string>(subscriptionAttributeNames);

			try
			{
				List<IRule> rulesToNodify = null;

				this.ruleListLock.EnterReadLock();
				try
				{
					foreach (KeyValuePair<Regex, IRule> ruleKv in this.highPriorityRuleList)
					{
						if (subscriptionIdNames != null)
						{
							if (!subscriptionIdNames.Contains(ruleKv.Value.Identifier))
								continue;
						}

						// The regex is tested against the message topic; any match anywhere in the
						// topic counts.
						if (ruleKv.Key.IsMatch(message.Topic))
						{
							if (rulesToNodify == null)
								rulesToNodify = new List<IRule>();

							rulesToNodify.Add(ruleKv.Value);
						}
					}

					foreach (KeyValuePair<Regex, IRule> ruleKv in this.lowPriorityRuleList)
					{
						if (subscriptionIdNames != null)
						{
							if (!subscriptionIdNames.Contains(ruleKv.Value.Identifier))
								continue;
						}

						if (ruleKv.Key.IsMatch(message.Topic))
						{
							if (rulesToNodify == null)
								rulesToNodify = new List<IRule>();

							rulesToNodify.Add(ruleKv.Value);
						}
					}
				}
				finally
				{
					this.ruleListLock.ExitReadLock();
				}

				// outside the lock - in case callbacks take longer time
				if (rulesToNodify != null)
				{
					// Rules run in collection order, with every high-priority match before any
					// low-priority one.
					foreach (var rule in rulesToNodify)
					{
						var messages = rule.ProcessMessage(message);
						if (messages != null)
						{
							foreach (var msg in messages)
							{
								// Catching per message lets one failed delivery not stop the rest.
								// An exception from ProcessMessage itself reaches the outer catch
								// and skips the remaining rules.
								try
								{
									this.Notify(msg);
								}
								catch (Exception ex)
								{
									Log.Error(rule.Identifier + " exception : ", ex);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}

			// Processed is returned even when errors were logged.
			return UpdateResult.Processed;
		}

		protected virtual void Dispose(bool disposing)
		{
			// Only the explicit Dispose path does work here; the finalizer's call with false does
			// nothing in this method.
			if (disposing)
			{
				// This will prevent any further notification on events
				if (Interlocked.CompareExchange(ref this.disposed, 1, 0) == 1)
					return;

				// Clean up all managed coded resource.
				
				List<IRule> toDispose = new List<IRule>();

				// The rules are copied first because removeRule deletes from the dictionaries,
				// which cannot be changed while they are being enumerated.
				this.ruleListLock.EnterWriteLock();
				try
				{
					toDispose.AddRange(this.lowPriorityRuleList.Values);
					toDispose.AddRange(this.highPriorityRuleList.Values);

					foreach (IRule rule in toDispose)
					{
						removeRule(rule);

						IDisposable disposable = rule as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
				}
				finally
				{
					this.ruleListLock.ExitWriteLock();
				}
				// The rule lock is disposed last, after every rule has been detached and disposed.
				this.ruleListLock.Dispose();

				// take a lock just in case something saved messages and subscription in the meantime
				this.subscriptionListLock.EnterWriteLock();
				this.subscriptionListLock.ExitWriteLock();
				this.subscriptionListLock.Dispose();

			}
		}
		public void Dispose()
		{
			Dispose(true);
			// The finalizer is suppressed because cleanup has already happened.
			GC.SuppressFinalize(this);
		}

		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		~RulesEngineBase()
		{
			// The finalizer passes false, so rules and locks are not touched from the finalizer
			// thread.
			Dispose(false);
			DebuggingAsserter<RulesEngineBase>.DisplayAlertIfDebuggee(this);
		}

	}
}
