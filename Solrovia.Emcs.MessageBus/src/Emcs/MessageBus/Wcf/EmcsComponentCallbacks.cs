/*
 * Keeps a process-wide map from address strings to observer callbacks, reached through one lazily
 * created shared instance. Lookups and replacements both lock on the same private object, so a
 * read never sees the dictionary mid-update. Setting a callback returns the one it displaced.
 */
using System.Collections.Generic;

using Solrovia.Diagnostics;
using System.Reflection;

using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.MessageBus.Wcf
{
    public class EmcsComponentCallbacks
    {
        [SuppressMessage( "Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields" )]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

        private readonly IDictionary<string, IWcfObserverCallback> callbacks = new Dictionary<string, IWcfObserverCallback>();

        private readonly object sync = new object();


        private static EmcsComponentCallbacks instance;


        public static EmcsComponentCallbacks Instance
        {
            get { return instance ?? ( instance = new EmcsComponentCallbacks() ); }
        }

        public IWcfObserverCallback GetCallback( string address )
        {
            lock( sync )
            {
                IWcfObserverCallback callback;
                // TryGetValue leaves callback null when the address is absent, so an unknown
                // address yields null rather than an exception.
                callbacks.TryGetValue( address, out callback );
                return callback;
            }
        }

        public IWcfObserverCallback SetCallback( string address, IWcfObserverCallback newCallback )
        {
            lock( sync )
            {
                IWcfObserverCallback currentCallBack;
                callbacks.TryGetValue( address, out currentCallBack );
                // The indexer adds a new entry or overwrites an existing one. The earlier value,
                // or null for a first registration, goes back to the caller.
                callbacks[address] = newCallback;
                return currentCallBack;
            }
        }
    }
}
