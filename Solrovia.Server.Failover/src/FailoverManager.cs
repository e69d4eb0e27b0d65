using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Solrovia.Messaging;
using Solrovia.Diagnostics;
using Solrovia.Serialization;
using Solrovia.Threading;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Server
{
	// CA1001. This class owns a singleton class instance that might implement IDisposable. The life of this object, however, is essentially that of the service itself. By implementing 
	// IDisposable we would needing to dispose of the singleton from an external client explitly which seems to be a bit of a code smell.
	[SuppressMessage( "Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable" )]
	public sealed class FailoverManager : IFailoverManager
	{
		/// <summary>
		/// One retry means two consecutive SQL failures end the process.
		/// </summary>
		private const int MAX_NUM_HEARTBEAT_RETRIES = 1;
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger( MethodInfo.GetCurrentMethod().DeclaringType );

		private Thread heartbeatThread;
		private AutoResetEvent heartbeatThreadShutdownEvent;
		private AutoResetEvent switchToStandbyModeEvent;
		/// <summary>
		/// Written only on the heartbeat thread. ClusterRole reads it without locking.
		/// </summary>
		private FailoverClusterRank localClusterRank;
		private int localServerStatus;
		private string serviceHost;

		private int numHeartBitRetries = 0;

		internal FailoverDataAccess dataAccess;

		private readonly IFailoverConfigurationReader configurationReader;
		private readonly IFailoverServiceState serviceState;
		/// <summary>
		/// Used only from the heartbeat thread through initiateTakeOver, so no lock is taken.
		/// </summary>
		private readonly List<DateTime> failoverStatusChanges = new List<DateTime>();

		public FailoverManager( IFailoverConfigurationReader configurationReader )
			: this( configurationReader, null )
		{
		}
		public FailoverManager( IFailoverConfigurationReader configurationReader, IFailoverServiceState serviceState )
		{
			if( configurationReader == null )
				throw new ArgumentNullException( "configurationReader" );

			this.configurationReader = configurationReader;
			dataAccess = new FailoverDataAccess();
			this.serviceState = serviceState;
		}

		IFailoverConfigurationReader IFailoverManager.ConfigurationReader { get { return configurationReader; } }
		public FailoverClusterRank ClusterRole { get { return localClusterRank; } }
		public string InstanceDescription { get; set; }
		public int LocalServerStatus { get { return localServerStatus; } }
		public int Priority { get; set; }
		/// <summary>
		/// Stored upper-cased with the invariant culture, so any casing of the same host is sent
		/// identically. Assigning null throws.
		/// </summary>
		public string ServiceHost { get { return serviceHost; } set { serviceHost = value.ToUpper( CultureInfo.InvariantCulture ); } }
		public int ServicePort { get; set; }
		public string ServiceType { get; set; }

		public event EventHandler OnHeartbeat;

		[SuppressMessage( "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate" )]
		public long GetNextUniqueIdForCluster()
		{
			long retVal = dataAccess.GetNextUniqueIdForCluster();
			return retVal;
		}
		public ServerInstance[] GetActiveServerInstances( NodeType serviceType )
		{
			return dataAccess.GetActiveServerInstances( serviceType );
		}
		public void SetLocalServerStatus( int newServerStatus )
		{
			// The heartbeat thread reads this status on every iteration.
			Interlocked.Exchange( ref localServerStatus, newServerStatus );
		}
		public void StartHeartbeat( string serviceName = "" )
		{
			log.Info( String.Format(CultureInfo.InvariantCulture, "FailoverManager starting for {0} '{1}:{2}' with priority {3}, timeout {4}.",
				ServiceType, ServiceHost, ServicePort, Priority, configurationReader.HeartbeatTimeout) );

			heartbeatThreadShutdownEvent = new AutoResetEvent( false );
			switchToStandbyModeEvent = new AutoResetEvent( false );
			heartbeatThread = new Thread( heartbeatThreadHandler );
			// A background thread does not keep the process alive on exit.
			heartbeatThread.IsBackground = true;
			heartbeatThread.Name = serviceName + " Heartbeat";

			// Wait until we've registered the service with the failover
			// cluster for the first time before yielding control back
			// to the service.
			AutoResetEvent firstHeartbeatEvent = new AutoResetEvent( false );
			heartbeatThread.Start( firstHeartbeatEvent );
			// The first registration may take up to one heartbeat timeout before control returns.
			int waitTimeout = (int) configurationReader.HeartbeatTimeout.TotalMilliseconds;
			// WaitOne returns false on timeout. Startup then continues with only a warning,
			// whether or not registration has finished.
			bool timeout = firstHeartbeatEvent.WaitOne( waitTimeout, false );
			if( timeout == false )
			{
				log.Warn( String.Format(CultureInfo.InvariantCulture, "Heartbeat thread {0} '{1}:{2}' is taking too long to start.", ServiceType, ServiceHost, ServicePort) );
			}
		}
		[SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
		public void StopHeartbeat()
		{
			if( log.IsDebugEnabled ) log.Debug( "FailoverManager stopping..." );
			// Null checks make a call before StartHeartbeat, or a repeated call, harmless.
			if( heartbeatThreadShutdownEvent != null )
			{
				heartbeatThreadShutdownEvent.Set();
			}
			int timeout = 5000; // 5 seconds; we do not want to be blocking for too long
			if( heartbeatThread != null )
			{
				bool stopped = heartbeatThread.Join( timeout );
				if( stopped == false )
				{
					if ( log.IsWarnEnabled ) log.Warn( String.Format( CultureInfo.InvariantCulture, "Heartbeat thread {0} '{1}:{2}' is taking too long to finish.", ServiceType, ServiceHost, ServicePort ) );
					// Just in case the thread refuses to finish, don't block any longer.
					try
					{
						heartbeatThread.Abort();
					}
					catch
					{
					}
				}
			}
		}
		[ SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" ) ]
		public void ForceServiceToStandby()
		{
			try
			{
				// Before StartHeartbeat the event is null; the exception is swallowed, so the call
				// does nothing.
				switchToStandbyModeEvent.Set();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Event raised when this server instance is elected
		/// to be the primary service instance. Caller can
		/// set the BecamePrimary property of the
		/// ServerElectedEventArgs to true (default) or false.
		/// Typically this will be set to true unless there's a
		/// problem. In which case, the caller knows to respond
		/// adequately.
		/// </summary>
		public event EventHandler<ServerElectedEventArgs> ServerElected;
		/// <summary>
		/// Event raised when this server instance enters
		/// standby mode.
		/// </summary>
		public event EventHandler ServerStandby;

		/// <summary>
		/// With no subscribers the election counts as accepted. With subscribers, the result is
		/// BecamePrimary as left by the last handler.
		/// </summary>
		private bool doServerElected( ServerElectedEventArgs args )
		{
			if( ServerElected != null )
			{
				ServerElected( this, args );
				return args.BecamePrimary;
			}
			return true;
		}
		private void doServerStandby( EventArgs args )
		{
			if( ServerStandby != null )
			{
				ServerStandby( this, args );
			}
		}

		/// <summary>
		/// Any rank other than ReturningToPrimaryRank or Normal, including FailingoverRole, is
		/// treated as primary and demoted.
		/// </summary>
		private void switchToStandbyMode()
		{
			log.Debug( "Switching to standby mode." );
			switch( ClusterRole )
			{
				case FailoverClusterRank.ReturningToPrimaryRank:
					runAsBackup();
					break;
				case FailoverClusterRank.Normal:
					// Already running as stand-by.
					break;
				default:
					// This primary mode will be transitioned into 
					// backup since another node is deemed more eligible.
					stopRunningAsPrimary();
					break;
			}
		}

		[SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
		private void heartbeatThreadHandler( object context )
		{
			AutoResetEvent firstHeartbeatEvent = context as AutoResetEvent;
			// Order matters. WaitAny returns the lowest signalled index, so shutdown (0) wins over
			// standby (1) when both are set. Both events must exist before the thread starts,
			// which StartHeartbeat ensures.
			WaitHandle[] handlesToWaitOn = new WaitHandle[] { heartbeatThreadShutdownEvent, switchToStandbyModeEvent };
			try
			{
				bool firstRun = true;
				// Timeout and frequency are read once, so configuration changes after start do not
				// apply to a running thread.
				int heartbeatTimeout = (int) configurationReader.HeartbeatTimeout.TotalMilliseconds;
				int heartbeatFrequency = (int) configurationReader.HeartbeatFrequency.TotalMilliseconds;
				while( true )
				{
					try
					{
						try
						{
							// Rank changes are allowed only while running as stand-by. When a
							// service state is supplied, its view replaces the local rank.
							bool allowRankChanges = localClusterRank == FailoverClusterRank.Normal;
							if( serviceState != null ) allowRankChanges = serviceState.IsServiceRunningInStandbyMode;
							FailoverClusterRank currentRank = ClusterRole;
							int currentStatus = LocalServerStatus;

							if ( log.IsDebugEnabled ) log.Debug( () => String.Format("{0} '{1}:{2}' sending heartbeat, current role: {3}, current status: {4}.",
								ServiceType, ServiceHost, ServicePort, currentRank, currentStatus) );

							DataSet dataSet = dataAccess.RegisterServerHeartbeat( ServiceType, ServiceHost, ServicePort, InstanceDescription,
								Priority, heartbeatTimeout, currentStatus, firstRun, allowRankChanges);

							// The first table's first cell holds the calculated role as an int. An
							// empty result or a different type throws a non-SQL exception, which
							// is fatal.
							FailoverClusterRank calculatedRole = (FailoverClusterRank)(int)dataSet.Tables[0].Rows[0][0];
							if ( log.IsDebugEnabled ) log.Debug( () => String.Format("{0} '{1}:{2}' heartbeat result - calculated role: {3}.",
								ServiceType, ServiceHost, ServicePort, calculatedRole) );
							if( 
								(calculatedRole == FailoverClusterRank.IsPrimaryRank && currentRank != FailoverClusterRank.IsPrimaryRank) // Standby server taking over (priority could have changed).
								|| calculatedRole == FailoverClusterRank.ActingPrimaryRank ) // Replacing natural primary.
							{
								// initiateTakeOver reads Tables[0] as the state table, so the role
								// table must be removed before the call.
								dataSet.Tables.RemoveAt( 0 ); // Remove the first table within the resulting data set. This contains data about the calculated role of this server instance. The rest of the data set contains data about the new primary node and all other potential nodes.
								dataSet.AcceptChanges();
								initiateTakeOver( dataSet );
							}
							else if( calculatedRole == FailoverClusterRank.Normal )
							{
								switchToStandbyMode();
							}
							else if( calculatedRole == FailoverClusterRank.ReturningToPrimaryRank )
							{
								// A ReturningToPrimaryRank result from the server is not accepted
								// here. It throws past the SqlException handler into the outer
								// catch, which logs a fatal error and ends the process.
								throw new InvalidOperationException();
							}

							if( OnHeartbeat != null )
							{
								// Handlers run on the thread pool so a slow or throwing subscriber
								// cannot delay the next heartbeat. Exceptions are logged and
								// swallowed, and the sender is this instance.
								ThreadPool.QueueUserWorkItem((tpContext) => { try { OnHeartbeat(tpContext, EventArgs.Empty); } catch (Exception x) { log.Error("OnHeartbeat exception : ", x); } }, this);
							}
						}
						finally
						{
							// This runs in a finally so StartHeartbeat is released even when the
							// first registration throws, instead of waiting out the whole timeout.
							if( firstRun )
							{
								firstHeartbeatEvent.Set(); // Initial registration for this service instance is complete.

								log.Info( String.Format(CultureInfo.InvariantCulture, "FailoverManager heartbeat started for {0} '{1}:{2}'.",
									ServiceType, ServiceHost, ServicePort) );

								firstRun = false;
							}
						}
						// The counter is reset only after a clean iteration. With
						// MAX_NUM_HEARTBEAT_RETRIES = 1, the first SqlException raises it to 1 and
						// a second consecutive one finds 1 >= 1 and ends the process.
						numHeartBitRetries = 0;
					}
					catch( SqlException x )
					{
						if( numHeartBitRetries >= MAX_NUM_HEARTBEAT_RETRIES )
						{
							// Reports MAX_NUM_HEARTBEAT_RETRIES + 1, i.e. 2 attempts, counting the
							// initial try.
							log.Fatal( EventId.FailoverManagerHeartbeatError, String.Format( CultureInfo.InvariantCulture, "Maximum count of {0} heartbeat attempts has been reached.", MAX_NUM_HEARTBEAT_RETRIES + 1 ), x );
							ProcessorBase.PerformSuicide(); // Note that this will approximately double the default failover timeout.
						}
						else
						{
							string msg = String.Format( CultureInfo.InvariantCulture, "{0} '{1}:{2}' has SQL error on heartbeat thread. Will retry.",
								ServiceType, ServiceHost, ServicePort );
							log.Warn( msg, x );
							numHeartBitRetries++;
						}

						// Attempt to recover by going to standby mode...
						switchToStandbyMode();
					}

					// A standby request cuts the wait short. After switching, the loop sends the
					// next heartbeat straight away rather than waiting a full period.
					int result = WaitHandle.WaitAny( handlesToWaitOn, heartbeatFrequency, false );
					if( result == 0 ) // Shutdown request
					{
						break;
					}
					else if( result == 1 )
					{
						// Go to standby mode
						switchToStandbyMode();
					}
				}
			}
			catch( ThreadAbortException x )
			{
				// ResetAbort stops the abort from rethrowing at the end of the catch, so the
				// "stopped" log line still runs. The abort comes from StopHeartbeat after its join
				// times out.
				Thread.ResetAbort();
				if( log.IsErrorEnabled ) log.Error( "The thread executing in FailoverManager.heartbeatThreadHandler was aborted.", x );
			}
			catch( Exception x )
			{
				string msg = String.Format( CultureInfo.InvariantCulture, "{0} '{1}:{2}' heartbeat thread failed. Application cannot continue.",
					ServiceType, ServiceHost, ServicePort );
				log.Fatal( msg, x );
				ProcessorBase.PerformSuicide();
			}
			log.Info( String.Format(CultureInfo.InvariantCulture, "{0} '{1}:{2}' heartbeat thread stopped.",
				ServiceType, ServiceHost, ServicePort) );
		}

		private void initiateTakeOver( DataSet failoverDataSet )
		{
			recordFailoverAttempt();

			log.Warn( String.Format(CultureInfo.InvariantCulture, "Failover initated to {0} '{1}:{2}'.",
				ServiceType, ServiceHost, ServicePort) );

			localClusterRank = FailoverClusterRank.FailingoverRole;

			ServerStateData serverState = new ServerStateData();
			// When only the role table came back, the election is still raised with empty server
			// state.
			if( failoverDataSet.Tables.Count > 0 )
			{
				// Build the "server state" object that is sent to the service and
				// returned by IFailoverServiceState.GetServiceState().
				foreach( DataRow row in failoverDataSet.Tables[0].Rows )
				{
					long id = (long)row["Id"];
					Type interfaceType = null;
					string interfaceName = (string)row["InterfaceName"];
					try
					{
						// An unresolved type name returns null and the row is skipped. A failed
						// assembly load is logged and also skipped. Casts of Id, InterfaceName or
						// ObjectData are not guarded, so an unexpected column value is fatal.
						interfaceType = Type.GetType( interfaceName );
					}
					catch( FileLoadException x )
					{
						if ( log.IsWarnEnabled ) log.Warn( String.Format(CultureInfo.InvariantCulture, "Invalid state data: Interface '{0}' not found. Failover is continuing.", interfaceName), x );
					}

					if( interfaceType != null )
					{
						byte[] objectData = (byte[])row["ObjectData"];
						try
						{
							object instance = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<object>( objectData );
							serverState.Add( interfaceType, id, instance );
						}
						catch( SerializationException x )
						{
							if ( log.IsWarnEnabled ) log.Warn( String.Format(CultureInfo.InvariantCulture, "Invalid state data: Failed to deserialize an instance of '{0}'. Failover is continuing.", interfaceName), x );
						}
						catch( TargetInvocationException x )
						{
							if ( log.IsWarnEnabled ) log.Warn( String.Format(CultureInfo.InvariantCulture, "Invalid state data: Failed to deserialize an instance of '{0}'. Failover is continuing.", interfaceName), x );
						}
					}
				}
			}

			// If a handler declines, the rank stays FailingoverRole. The next IsPrimaryRank result
			// then starts another takeover and records another attempt, while a Normal result goes
			// through stopRunningAsPrimary.
			bool tookOver = doServerElected(new ServerElectedEventArgs(serverState) );
			if( tookOver )
			{
				localClusterRank = FailoverClusterRank.IsPrimaryRank;
				log.Warn( String.Format(CultureInfo.InvariantCulture, "Successful failover to {0} '{1}:{2}' complete.",
					ServiceType, ServiceHost, ServicePort) );
			}
		}

		private void runAsBackup()
		{
			localClusterRank = FailoverClusterRank.Normal;
			doServerStandby( EventArgs.Empty );
			log.Info( String.Format(CultureInfo.InvariantCulture, "{0} '{1}:{2}' running as stand-by.",
				ServiceType, ServiceHost, ServicePort) );
		}

		private void stopRunningAsPrimary()
		{
			log.Warn( String.Format(CultureInfo.InvariantCulture, "{0} '{1}:{2}' stopping running as primary; no longer elected.",
				ServiceType, ServiceHost, ServicePort) );
			runAsBackup();
		}

		private void expireOldFailoverStatusChanges( TimeSpan ageToExpire )
		{
			if( failoverStatusChanges.Count > 0 )
			{
				// Cutoff is now minus the given age. Entries strictly older are removed, one
				// Remove per match, so duplicate timestamps are each removed once.
				DateTime utcNowAdjusted = DateTime.UtcNow - ageToExpire;
				List<DateTime> changesToRemove = new List<DateTime>();
				foreach( DateTime statusChange in failoverStatusChanges )
				{
					if( statusChange < utcNowAdjusted )
						changesToRemove.Add( statusChange );
				}
				foreach( DateTime expiredChange in changesToRemove )
				{
					failoverStatusChanges.Remove( expiredChange );
				}
			}
		}

		private bool hasPerformedExcessiveFailovers( int maxCount )
		{
			if( failoverStatusChanges.Count > maxCount )
				return true;
			return false;
		}

		/// <summary>
		/// Changes older than 7 minutes are dropped first. The check runs before this attempt is
		/// added, so with 5 attempts still inside the window the 6th one ends the process.
		/// </summary>
		private void recordFailoverAttempt()
		{
			// Ensures failovers are happening no more than once per minute (7 because we will elapse another minute before initializing our first failover)
			TimeSpan ageToExpire = new TimeSpan( 0, 7, 0 ); // Used to be 3 minutes but we have a timeout in the SP which which also can cause a state transition
			expireOldFailoverStatusChanges( ageToExpire );

			if( hasPerformedExcessiveFailovers( 4 ) )
			{
				log.Fatal( EventId.FailoverManagerToManyFailoverAttempts, "Too many failover attempts." );
				ProcessorBase.PerformSuicide();
			}

			failoverStatusChanges.Add( DateTime.UtcNow );
		}
	}

	/// <summary>
	/// Immutable snapshot of one registered instance. It is marked serializable so it can be passed
	/// to other processes.
	/// </summary>
	[Serializable]
	public class ServerInstance
	{
		private readonly int id;
		private readonly string ipAddress;
		private readonly int port;
		private readonly string instanceDescription;
		private readonly int serverStatus;
		private readonly bool isPrimary;
		private readonly int priority;
		private readonly int instanceTimeout;
		private readonly DateTime heartbeatReceived;

		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ip")]
		public ServerInstance( int id, string ipAddress, int port, string instanceDescription, int serverStatus,
			bool isPrimary, int priority, int instanceTimeout, DateTime heartbeatReceived )
		{
			this.id = id;
			this.ipAddress = ipAddress;
			this.port = port;
			this.instanceDescription = instanceDescription;
			this.serverStatus = serverStatus;
			this.isPrimary = isPrimary;
			this.priority = priority;
			this.instanceTimeout = instanceTimeout;
			this.heartbeatReceived = heartbeatReceived;
		}

		public int Id { get { return id; } }
		[SuppressMessage( "Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Ip" )]
		public string IpAddress { get { return ipAddress; } }
		public int Port { get { return port; } }
		public string InstanceDescription { get { return instanceDescription; } }
		public int ServerStatus { get { return serverStatus; } }
		public bool Active { get { return serverStatus == 2; } }
		public bool IsPrimary { get { return isPrimary; } }
		public int Priority { get { return priority; } }
		public int InstanceTimeout { get { return instanceTimeout; } }
		public DateTime HeartbeatReceived { get { return heartbeatReceived; } }
	}
}
