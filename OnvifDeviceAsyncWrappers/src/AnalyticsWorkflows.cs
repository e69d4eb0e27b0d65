/*
 * Builds F# asynchronous workflows over analytics and receiver clients as closure classes that the
 * F# async builder chains with Bind. Each Workflow class runs its client-getter function and binds
 * the resulting client to a matching Call class. That Call class sends one request using the token
 * or arguments captured at construction. The supported-rules chain goes one step further. After
 * the device replies, LoadRuleSchemas enumerates the schema locations through SchemaUrlSequence
 * and runs ResolveRuleSchemaUrl for every entry in parallel. It then writes the resolved strings
 * back into the same SupportedRules object and returns that object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.FSharp.Control;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Core.CompilerServices;
using onvif.services;
using odm.onvif;

namespace OnvifDeviceAsyncWrappers
{
	static partial class AnalyticsWorkflows
	{
		/// <summary>
		/// Closure that turns one schema location string into an async string, using the captured
		/// device address and capability getter together with btf and xe.
		/// </summary>
		[Serializable]
		internal class ResolveRuleSchemaUrl : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<string>>
		{
			/// <summary>
			/// The captured values are passed to btf on every Invoke; this class never changes
			/// them.
			/// </summary>
			public Uri deviceUri;

			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities;

			public string url;

			internal ResolveRuleSchemaUrl(Uri deviceUri, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities, string url) : base()
			{
				this.deviceUri = deviceUri;
				this.GetCapabilities = GetCapabilities;
				this.url = url;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<string> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				// new Uri(url) runs here, so a null, relative or malformed url throws from Invoke.
				// SchemaUrlSequence wraps this closure in Delay, so that exception fails the async
				// when it is started rather than during enumeration. The Uri produced by btf is
				// bound to xe to yield the string.
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<Uri, string>(AnalyticsWorkflows.btf(deviceUri, GetCapabilities, new Uri(url)), new xe());
			}
		}

		/// <summary>
		/// Lazy sequence yielding one delayed ResolveRuleSchemaUrl async per entry of
		/// supportedRules.ruleContentSchemaLocation, in array order, written as a resumable state
		/// machine: stateIndex 0 is not started, 1 is enumerator just opened, 2 is an item
		/// produced, 3 is finished.
		/// </summary>
		[Serializable]
		internal sealed class SchemaUrlSequence : GeneratedSequenceBase<Microsoft.FSharp.Control.FSharpAsync<string>>
		{
			public Uri deviceUri;

			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities;

			/// <summary>
			/// Shared reference to the SupportedRules object: the array is read from it on the
			/// first GenerateNext, and StoreSchemaLocations later replaces that array on the same
			/// object.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public SupportedRules supportedRules;

			public string url;

			/// <summary>
			/// Null before the first step and after completion; released through Dispose when the
			/// sequence ends or is closed mid-way.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public IEnumerator<string> urlEnumerator;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public int stateIndex;

			/// <summary>
			/// Most recently produced async, exposed by LastGenerated and set back to null once the
			/// sequence ends.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public Microsoft.FSharp.Control.FSharpAsync<string> current;

			public SchemaUrlSequence(Uri deviceUri, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities, SupportedRules supportedRules, string url, IEnumerator<string> urlEnumerator, int stateIndex, Microsoft.FSharp.Control.FSharpAsync<string> current) : base()
			{
				this.deviceUri = deviceUri;
				this.GetCapabilities = GetCapabilities;
				this.supportedRules = supportedRules;
				this.url = url;
				this.urlEnumerator = urlEnumerator;
				this.stateIndex = stateIndex;
				this.current = current;
			}

			/// <summary>
			/// Returns 1 after storing a new item in current, and 0 when done; next is never
			/// assigned here. Trace for locations [a, b]: the first call from state 0 opens the
			/// enumerator, moves to a, sets state 2 and returns 1. The second call from state 2
			/// clears url, moves to b and returns 1. The third call finds no element, reaches the
			/// finishing block and returns 0. Any later call sees state 3 and returns 0 at once.
			/// </summary>
			public override int GenerateNext(ref IEnumerable<Microsoft.FSharp.Control.FSharpAsync<string>> next)
			{
				if (this.stateIndex == 3)
				{
					this.current = null;
					return 0;
				}
				// State 1 on entry skips the advance and goes straight to the finishing block.
				if (this.stateIndex != 1)
				{
					if (this.stateIndex == 2)
					{
						// Drops the previous location before advancing; url is set again below if
						// another element exists.
						this.url = null;
					}
					else
					{
						// The array is read only now, so a null array would throw here;
						// LoadRuleSchemas builds this sequence only when the array is non-null.
						this.urlEnumerator = ((IEnumerable<string>)supportedRules.ruleContentSchemaLocation).GetEnumerator();
						this.stateIndex = 1;
					}
					if (this.urlEnumerator.MoveNext())
					{
						this.url = this.urlEnumerator.Current;
						this.stateIndex = 2;
						// Delay defers ResolveRuleSchemaUrl.Invoke, so Uri parsing and the btf
						// call happen only when the async runs. Each closure captures url at this
						// moment, so the item keeps its own location even though the field is
						// later overwritten.
						this.current = ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<string>(new ResolveRuleSchemaUrl(deviceUri, GetCapabilities, url));
						return 1;
					}
				}
				// Finishing block, reached when the enumerator is exhausted or the state was 1 on
				// entry: marks the sequence done, releases the enumerator and clears current.
				this.stateIndex = 3;
				LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.urlEnumerator);
				this.urlEnumerator = null;
				this.current = null;
				return 0;
			}

			/// <summary>
			/// Used when enumeration stops early. It loops until state 3, disposing the enumerator
			/// when the state is 1 or 2. The state is set to 3 before Dispose, so an exception from
			/// Dispose is stored, the loop still ends, and the exception is rethrown afterwards.
			/// From state 0 nothing was opened, so only current is cleared.
			/// </summary>
			public override void Close()
			{
				Exception error = null;
				while (this.stateIndex != 3)
				{
					try
					{
						if (this.stateIndex != 0)
						{
							this.stateIndex = 3;
							LanguagePrimitives.IntrinsicFunctions.Dispose<IEnumerator<string>>(this.urlEnumerator);
						}
						this.stateIndex = 3;
						this.current = null;
					}
					catch (Exception ex)
					{
						error = ex;
					}
				}
				if (error != null)
				{
					throw error;
				}
			}

			/// <summary>
			/// True only in states 1 and 2, when an enumerator is open and Close has something to
			/// release.
			/// </summary>
			public override bool CheckClose
			{
				get
				{
					return this.stateIndex != 0 && this.stateIndex != 3;
				}
			}

			public override Microsoft.FSharp.Control.FSharpAsync<string> LastGenerated
			{
				[DebuggerNonUserCode]
				get
				{
					return this.current;
				}
			}

			/// <summary>
			/// Each enumeration gets a new instance in state 0 sharing the device address,
			/// capability getter and SupportedRules. Enumerating twice therefore produces a
			/// separate set of asyncs and reads the location array again.
			/// </summary>
			[DebuggerNonUserCode]
			public override IEnumerator<Microsoft.FSharp.Control.FSharpAsync<string>> GetFreshEnumerator()
			{
				return new SchemaUrlSequence(deviceUri, GetCapabilities, supportedRules, null, null, 0, null);
			}
		}

		/// <summary>
		/// Continuation after the parallel resolution: replaces the location array on the shared
		/// SupportedRules with the resolved strings, then completes with unit. FSharpAsync.Parallel
		/// keeps input order, so schemaUrls[i] comes from the original array's element i.
		/// </summary>
		[Serializable]
		internal class StoreSchemaLocations : FSharpFunc<string[], Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public SupportedRules supportedRules;

			internal StoreSchemaLocations(SupportedRules supportedRules) : base()
			{
				this.supportedRules = supportedRules;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(string[] schemaUrls)
			{
				this.supportedRules.ruleContentSchemaLocation = schemaUrls;
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Zero();
			}
		}

		/// <summary>
		/// Returns the very SupportedRules instance captured at construction. Being delayed inside
		/// Combine, it runs after the schema step, so the caller sees the updated locations.
		/// </summary>
		[Serializable]
		internal class ReturnSupportedRules : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<SupportedRules>>
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			public SupportedRules supportedRules;

			internal ReturnSupportedRules(SupportedRules supportedRules) : base()
			{
				this.supportedRules = supportedRules;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<SupportedRules> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Return<SupportedRules>(this.supportedRules);
			}
		}

		/// <summary>
		/// Post-processes the device's SupportedRules reply: resolves every schema location, stores
		/// the results on the same object, then returns it.
		/// </summary>
		[Serializable]
		internal class LoadRuleSchemas : FSharpFunc<SupportedRules, Microsoft.FSharp.Control.FSharpAsync<SupportedRules>>
		{
			public Uri deviceUri;

			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities;

			internal LoadRuleSchemas(Uri deviceUri, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities) : base()
			{
				this.deviceUri = deviceUri;
				this.GetCapabilities = GetCapabilities;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<SupportedRules> Invoke(SupportedRules supportedRules)
			{
				FSharpAsyncBuilder defaultAsyncBuilder = ExtraTopLevelOperators.DefaultAsyncBuilder;
				// A null array means there are no schema locations: the schema step becomes Zero
				// and the object comes back unchanged. An empty array still goes through Parallel
				// and is replaced by an empty result array.
				string[] locations = supportedRules.ruleContentSchemaLocation;
				// Parallel starts every location's resolution concurrently. If any one fails, the
				// whole async fails, StoreSchemaLocations never runs and the original array stays
				// in place.
				Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> loadSchemas = ((!object.ReferenceEquals(locations, null)) ? ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<string[], Microsoft.FSharp.Core.Unit>(FSharpAsync.Parallel<string>(new SchemaUrlSequence(deviceUri, GetCapabilities, supportedRules, null, null, 0, null)), new StoreSchemaLocations(supportedRules)) : ExtraTopLevelOperators.DefaultAsyncBuilder.Zero());
				// Combine finishes loadSchemas before starting the delayed return, which ensures
				// the returned object already carries the resolved locations.
				return defaultAsyncBuilder.Combine<SupportedRules>(loadSchemas, ExtraTopLevelOperators.DefaultAsyncBuilder.Delay<SupportedRules>(new ReturnSupportedRules(supportedRules)));
			}
		}

		/// <summary>
		/// Second stage of GetSupportedRulesWorkflow: sends GetSupportedRules for vacToken to the
		/// client it receives and binds the reply to LoadRuleSchemas, so the reply is
		/// post-processed before reaching the caller.
		/// </summary>
		[Serializable]
		internal class GetSupportedRulesCall : FSharpFunc<IAnalyticsAsync, Microsoft.FSharp.Control.FSharpAsync<SupportedRules>>
		{
			public Uri deviceUri;

			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities;

			public string vacToken;

			internal GetSupportedRulesCall(Uri deviceUri, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities, string vacToken) : base()
			{
				this.deviceUri = deviceUri;
				this.GetCapabilities = GetCapabilities;
				this.vacToken = vacToken;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<SupportedRules> Invoke(IAnalyticsAsync analytics)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<SupportedRules, SupportedRules>(analytics.GetSupportedRules(vacToken), new LoadRuleSchemas(deviceUri, GetCapabilities));
			}
		}

		/// <summary>
		/// Entry point of the supported-rules chain: client getter, then GetSupportedRulesCall,
		/// then LoadRuleSchemas. The device address and capability getter are carried down
		/// unchanged for the schema step only.
		/// </summary>
		[Serializable]
		internal class GetSupportedRulesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<SupportedRules>>
		{
			public Uri deviceUri;

			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities;

			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient;

			public string vacToken;

			internal GetSupportedRulesWorkflow(Uri deviceUri, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities>> GetCapabilities, FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient, string vacToken) : base()
			{
				this.deviceUri = deviceUri;
				this.GetCapabilities = GetCapabilities;
				this.GetAnalyticsClient = GetAnalyticsClient;
				this.vacToken = vacToken;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<SupportedRules> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				// Invoke(null) passes F# unit, which is null on the .NET side; the client is
				// requested anew on every Invoke.
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IAnalyticsAsync, SupportedRules>(GetAnalyticsClient.Invoke(null), new GetSupportedRulesCall(deviceUri, GetCapabilities, vacToken));
			}
		}

		/// <summary>
		/// Passes the captured token and rule array to CreateRules on the client supplied by
		/// CreateRulesWorkflow.
		/// </summary>
		[Serializable]
		internal class CreateRulesCall : FSharpFunc<IAnalyticsAsync, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
			public string vacToken;

			public Config[] rules;

			internal CreateRulesCall(string vacToken, Config[] rules) : base()
			{
				this.vacToken = vacToken;
				this.rules = rules;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IAnalyticsAsync analytics)
			{
				return analytics.CreateRules(vacToken, rules);
			}
		}

		/// <summary>
		/// Binds the analytics client to CreateRulesCall, so CreateRules is sent only after the
		/// client async succeeds; a failure there ends the chain with no request sent.
		/// </summary>
		[Serializable]
		internal class CreateRulesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient;

			public string vacToken;

			public Config[] rules;

			internal CreateRulesWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient, string vacToken, Config[] rules) : base()
			{
				this.GetAnalyticsClient = GetAnalyticsClient;
				this.vacToken = vacToken;
				this.rules = rules;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IAnalyticsAsync, Microsoft.FSharp.Core.Unit>(GetAnalyticsClient.Invoke(null), new CreateRulesCall(vacToken, rules));
			}
		}

		/// <summary>
		/// Sends DeleteRules with the captured token, naming rules by string rather than by Config
		/// as the create and modify calls do.
		/// </summary>
		[Serializable]
		internal class DeleteRulesCall : FSharpFunc<IAnalyticsAsync, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
			public string vacToken;

			public string[] ruleNames;

			internal DeleteRulesCall(string vacToken, string[] ruleNames) : base()
			{
				this.vacToken = vacToken;
				this.ruleNames = ruleNames;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IAnalyticsAsync analytics)
			{
				return analytics.DeleteRules(vacToken, ruleNames);
			}
		}

		/// <summary>
		/// Same client-then-call chain as CreateRulesWorkflow, ending in DeleteRulesCall.
		/// </summary>
		[Serializable]
		internal class DeleteRulesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient;

			public string vacToken;

			public string[] ruleNames;

			internal DeleteRulesWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient, string vacToken, string[] ruleNames) : base()
			{
				this.GetAnalyticsClient = GetAnalyticsClient;
				this.vacToken = vacToken;
				this.ruleNames = ruleNames;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IAnalyticsAsync, Microsoft.FSharp.Core.Unit>(GetAnalyticsClient.Invoke(null), new DeleteRulesCall(vacToken, ruleNames));
			}
		}

		/// <summary>
		/// Yields the Config array the client returns for the captured token, unchanged.
		/// </summary>
		[Serializable]
		internal class GetRulesCall : FSharpFunc<IAnalyticsAsync, Microsoft.FSharp.Control.FSharpAsync<Config[]>>
		{
			public string vacToken;

			internal GetRulesCall(string vacToken) : base()
			{
				this.vacToken = vacToken;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Config[]> Invoke(IAnalyticsAsync analytics)
			{
				return analytics.GetRules(vacToken);
			}
		}

		/// <summary>
		/// Binds the analytics client to GetRulesCall; unlike the supported-rules chain, the result
		/// gets no further processing.
		/// </summary>
		[Serializable]
		internal class GetRulesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Config[]>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient;

			public string vacToken;

			internal GetRulesWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient, string vacToken) : base()
			{
				this.GetAnalyticsClient = GetAnalyticsClient;
				this.vacToken = vacToken;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Config[]> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IAnalyticsAsync, Config[]>(GetAnalyticsClient.Invoke(null), new GetRulesCall(vacToken));
			}
		}

		/// <summary>
		/// Sends ModifyRules with the captured token and rule array to the client it receives.
		/// </summary>
		[Serializable]
		internal class ModifyRulesCall : FSharpFunc<IAnalyticsAsync, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
			public string vacToken;

			public Config[] rules;

			internal ModifyRulesCall(string vacToken, Config[] rules) : base()
			{
				this.vacToken = vacToken;
				this.rules = rules;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(IAnalyticsAsync analytics)
			{
				return analytics.ModifyRules(vacToken, rules);
			}
		}

		/// <summary>
		/// Client-then-call chain ending in ModifyRulesCall, built the same way as the create and
		/// delete workflows.
		/// </summary>
		[Serializable]
		internal class ModifyRulesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient;

			public string vacToken;

			public Config[] rules;

			internal ModifyRulesWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IAnalyticsAsync>> GetAnalyticsClient, string vacToken, Config[] rules) : base()
			{
				this.GetAnalyticsClient = GetAnalyticsClient;
				this.vacToken = vacToken;
				this.rules = rules;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Microsoft.FSharp.Core.Unit> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IAnalyticsAsync, Microsoft.FSharp.Core.Unit>(GetAnalyticsClient.Invoke(null), new ModifyRulesCall(vacToken, rules));
			}
		}

		/// <summary>
		/// Holds no state; it only asks the receiver client for its service capabilities.
		/// </summary>
		[Serializable]
		internal class GetReceiverCapabilitiesCall : FSharpFunc<IReceiverAsync, Microsoft.FSharp.Control.FSharpAsync<Capabilities11>>
		{
			internal GetReceiverCapabilitiesCall() : base()
			{
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Capabilities11> Invoke(IReceiverAsync receiver)
			{
				return receiver.GetServiceCapabilities();
			}
		}

		/// <summary>
		/// Receiver counterpart of the analytics workflows: obtains the client through
		/// GetReceiverClient on each Invoke and binds it to GetReceiverCapabilitiesCall.
		/// </summary>
		[Serializable]
		internal class GetReceiverCapabilitiesWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Capabilities11>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient;

			internal GetReceiverCapabilitiesWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient) : base()
			{
				this.GetReceiverClient = GetReceiverClient;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Capabilities11> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IReceiverAsync, Capabilities11>(GetReceiverClient.Invoke(null), new GetReceiverCapabilitiesCall());
			}
		}

		/// <summary>
		/// Stateless call returning the full receiver array from the client.
		/// </summary>
		[Serializable]
		internal class GetReceiversCall : FSharpFunc<IReceiverAsync, Microsoft.FSharp.Control.FSharpAsync<Receiver[]>>
		{
			internal GetReceiversCall() : base()
			{
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Receiver[]> Invoke(IReceiverAsync receiver)
			{
				return receiver.GetReceivers();
			}
		}

		/// <summary>
		/// Binds the receiver client to GetReceiversCall with no further processing of the array.
		/// </summary>
		[Serializable]
		internal class GetReceiversWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Receiver[]>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient;

			internal GetReceiversWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient) : base()
			{
				this.GetReceiverClient = GetReceiverClient;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Receiver[]> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IReceiverAsync, Receiver[]>(GetReceiverClient.Invoke(null), new GetReceiversCall());
			}
		}

		/// <summary>
		/// Requests the single receiver identified by the captured receiverToken.
		/// </summary>
		[Serializable]
		internal class GetReceiverCall : FSharpFunc<IReceiverAsync, Microsoft.FSharp.Control.FSharpAsync<Receiver>>
		{
			public string receiverToken;

			internal GetReceiverCall(string receiverToken) : base()
			{
				this.receiverToken = receiverToken;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Receiver> Invoke(IReceiverAsync receiver)
			{
				return receiver.GetReceiver(receiverToken);
			}
		}

		/// <summary>
		/// Client-then-call chain ending in GetReceiverCall for the captured token.
		/// </summary>
		[Serializable]
		internal class GetReceiverWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Receiver>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient;

			public string receiverToken;

			internal GetReceiverWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient, string receiverToken) : base()
			{
				this.GetReceiverClient = GetReceiverClient;
				this.receiverToken = receiverToken;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Receiver> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IReceiverAsync, Receiver>(GetReceiverClient.Invoke(null), new GetReceiverCall(receiverToken));
			}
		}

		/// <summary>
		/// Forwards the captured configuration object to CreateReceiver and yields the Receiver the
		/// client returns.
		/// </summary>
		[Serializable]
		internal class CreateReceiverCall : FSharpFunc<IReceiverAsync, Microsoft.FSharp.Control.FSharpAsync<Receiver>>
		{
			public ReceiverConfiguration receiverConfigurution;

			internal CreateReceiverCall(ReceiverConfiguration receiverConfigurution) : base()
			{
				this.receiverConfigurution = receiverConfigurution;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Receiver> Invoke(IReceiverAsync receiver)
			{
				return receiver.CreateReceiver(receiverConfigurution);
			}
		}

		/// <summary>
		/// Obtains the receiver client, then sends CreateReceiver with the configuration captured
		/// at construction.
		/// </summary>
		[Serializable]
		internal class CreateReceiverWorkflow : FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<Receiver>>
		{
			public FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient;

			public ReceiverConfiguration receiverConfigurution;

			internal CreateReceiverWorkflow(FSharpFunc<Microsoft.FSharp.Core.Unit, Microsoft.FSharp.Control.FSharpAsync<IReceiverAsync>> GetReceiverClient, ReceiverConfiguration receiverConfigurution) : base()
			{
				this.GetReceiverClient = GetReceiverClient;
				this.receiverConfigurution = receiverConfigurution;
			}

			public override Microsoft.FSharp.Control.FSharpAsync<Receiver> Invoke(Microsoft.FSharp.Core.Unit unitVar)
			{
				return ExtraTopLevelOperators.DefaultAsyncBuilder.Bind<IReceiverAsync, Receiver>(GetReceiverClient.Invoke(null), new CreateReceiverCall(receiverConfigurution));
			}
		}
	}
}
