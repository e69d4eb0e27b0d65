/*
 * Samples total processor load on a timer and keeps the latest reading for callers. The callback
 * runs at once and then every ten seconds, stores each sample under the lock and sets an event
 * that releases a first caller of GetUsage still waiting for data. If sampling throws, the timer
 * is stopped and later calls return null. The define keeps the SuppressMessage attributes in the
 * build.
 */
#define CODE_ANALYSIS

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using Solrovia.Utilities;

namespace Solrovia.Diagnostics
{
	public class CpuUsageMeter : IDisposable
	{
		private ManualResetEvent ev = new ManualResetEvent( false );
		private const int TIMER_INTERVAL = 10000; // ms
		private bool failedToObtainUsage;
		private int? lastUsage;
		private readonly object sync = new object();
		private Timer timer;

		public CpuUsageMeter()
		{
			timer = new Timer( timerCallback, null, 0, TIMER_INTERVAL );
		}

		public int? GetUsage()
		{
			// blocks the current thread if there's no historic data
			// but ensures that a value is returned only if one is immediatelly available

			if ( failedToObtainUsage )
				return null;

			lock ( sync )
			{
				if ( lastUsage != null )
					return lastUsage;
			}

			// The event is set after every callback, whether it succeeds or fails, and is never
			// reset. A caller therefore waits at most for the first sample.
			ev.WaitOne();

			lock ( sync )
			{
				return lastUsage;
			}
		}

		private void timerCallback( object state )
		{
			try
			{
				var p = new PerformanceCounter( "Processor", "% Processor Time", "_Total" );
				// The first reading of this rate counter only sets a baseline. The second reading,
				// taken after the one-second sleep, averages that second.
				p.NextValue();
				Thread.Sleep( 1000 );
				var usage = p.NextValue();

				lock ( sync )
				{
					// The cast truncates, so 37.8 becomes 37.
					lastUsage = (int) usage;
				}
			}
			catch ( Exception e )
			{
				// perf. counter not installed or broken
				killTimer();
				failedToObtainUsage = true;
				log.Error( "Failed to get CPU usage", e );
			}

			lock ( sync )
			{
				if ( ev != null )
					ev.Set();
			}
		}

		private void killTimer()
		{
			Disposer.DisposeAndSetToNull( ref timer );
		}

		// dispose pattern

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		[SuppressMessage( "Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "timer" )]
		protected virtual void Dispose( bool disposing )
		{
			if ( !disposing )
				return;

			killTimer();

			// Taking the lock here keeps the callback from setting the event while it is being
			// disposed.
			lock ( sync )
			{
				ev.Dispose();
				ev = null;
			}
		}

		[SuppressMessage( "Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
		~CpuUsageMeter()
		{
			Dispose( false );

			DebuggingAsserter<CpuUsageMeter>.DisplayAlertIfDebuggee( this );
		}

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger( MethodBase.GetCurrentMethod().DeclaringType, null );
	}
}
