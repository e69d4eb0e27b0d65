#define DEBUG
#define CODE_ANALYSIS
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Solrovia.Utilities;

namespace Solrovia.Diagnostics
{
	#region ReaderWriterLockLogWrapper

   	public class ReaderWriterLockLogWrapper
	{
		private enum AcquireType { Undefined, Reader, UpgradeToWriter, Writer }
		private enum ReleaseType { Undefined, Reader, DowngradeFromWriter, Writer, Any }

		#if DEBUG
		private readonly SolroviaLogger logger;
		#endif
		private bool enableLogging = false;
		private readonly System.Threading.ReaderWriterLock innerLock = new ReaderWriterLock();
		private readonly ConcurrentDictionary<string, Stack<Tuple<AcquireType, DateTime, string>>> history = new ConcurrentDictionary<string, Stack<Tuple<AcquireType, DateTime, string>>>();


		public ReaderWriterLockLogWrapper(
			#if DEBUG
			SolroviaLogger logger
			#endif
			)
		{
#if DEBUG
			this.logger = logger;
#endif
		}

		public void EnablingLogging(bool enable)
		{
			enableLogging = enable;
		}

		public void AcquireReaderLock(TimeSpan timeSpan)
		{
			pushRequest(AcquireType.Reader);
			doLog(true);
			try
			{
				innerLock.AcquireReaderLock(timeSpan);
			}
			catch (ApplicationException)
			{
#if DEBUG
				printApplicationExceptionCase(AcquireType.Reader, timeSpan);
#endif
				throw;
			}
			doLog(false);
		}

		public LockCookie UpgradeToWriterLock(TimeSpan timeSpan)
		{
			pushRequest(AcquireType.UpgradeToWriter);
			doLog(true);
			LockCookie retVal;
			try
			{
				retVal = innerLock.UpgradeToWriterLock(timeSpan);
			}
			catch (ApplicationException)
			{
#if DEBUG
				printApplicationExceptionCase(AcquireType.UpgradeToWriter, timeSpan);
#endif
				throw;
			}
			doLog(false);
			return retVal;
		}

		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
		public void DowngradeFromWriterLock(ref LockCookie cookie)
		{
			doLog(true);
			innerLock.DowngradeFromWriterLock(ref cookie);
			doLog(false);
			popRequest(ReleaseType.DowngradeFromWriter);
		}

		public void ReleaseReaderLock()
		{
			doLog(true);
			innerLock.ReleaseReaderLock();
			doLog(false);
			popRequest(ReleaseType.Reader);
		}

		public LockCookie ReleaseLock()
		{
			doLog(true);
			var retVal = innerLock.ReleaseLock();
			doLog(false);
			popRequest(ReleaseType.Any);
			return retVal;
		}

		public void AcquireWriterLock(TimeSpan timeSpan)
		{
			pushRequest(AcquireType.Writer);
			doLog(true);
			try
			{
				innerLock.AcquireWriterLock(timeSpan);
			}
			catch (ApplicationException)
			{
#if DEBUG
				printApplicationExceptionCase(AcquireType.Writer, timeSpan);
#endif
				throw;
			}
			doLog(false);
		}

		public void ReleaseWriterLock()
		{
			doLog(true);
			innerLock.ReleaseWriterLock();
			doLog(false);
			popRequest(ReleaseType.Writer);
		}



		private void doLog(bool before)
		{
			if ((enableLogging && logger != null && logger.IsDebugEnabled) || logger == null)
			{
				var st = Utilities.Utilities.StackToString("|");
				var parts = st.Split('|');
				var path = parts[1].Split('.');
				var msg =
					(before ? "before " : "after  ")
					+ Thread.CurrentThread.ManagedThreadId
					+ ":"
					+ Thread.CurrentThread.Name
					+ " "
					+ path.Last().Split(':')[0]
					+ "|"
					+ string.Join("|", Utilities.Utilities.SubArray(parts, 2, parts.Length - 2))
					;
				if (logger != null)
					logger.Debug(msg);
				else
					Debug.Print(DateTime.Now.ToString("yy-MM-dd HH:mm:ss") + " " + msg);
			}
		}

		private void pushRequest(AcquireType acquireType)
		{
			if (logger == null || !logger.IsDebugEnabled)
				return;
			var threadName = getCurrentThreadName();
			Stack<Tuple<AcquireType, DateTime, string>> stack;
			if (!history.TryGetValue(threadName, out stack))
				stack = new Stack<Tuple<AcquireType, DateTime, string>>();
			stack.Push(new Tuple<AcquireType, DateTime, string>(acquireType, DateTime.Now, Utilities.Utilities.StackToString("|")));
			history[threadName] = stack;
		}

		private void popRequest(ReleaseType releaseType)
		{
			if (logger == null || !logger.IsDebugEnabled)
				return;
			var threadName = getCurrentThreadName();
			Stack<Tuple<AcquireType, DateTime, string>> stack;
			if (!history.TryGetValue(threadName, out stack))
			{
				logger.ErrorFormat("Thread={0} ReleaseType={1} - no acquire history. Stack={2}", threadName, releaseType, Utilities.Utilities.StackToString("|"));
				return;
			}
			switch (releaseType)
			{
				case ReleaseType.Writer:
				case ReleaseType.DowngradeFromWriter:
				case ReleaseType.Reader:
					stack.Pop();
					if (!stack.Any())
					{
						Stack<Tuple<AcquireType, DateTime, string>> dummy;
						history.TryRemove(threadName, out dummy);
					}
					return;
				case ReleaseType.Any:
					Stack<Tuple<AcquireType, DateTime, string>> dummy2;
					history.TryRemove(threadName, out dummy2);
					return;
			}
		}

		private static string getCurrentThreadName()
		{
			// if a thread has a name, use that, else use managed thread id
			var threadName = Thread.CurrentThread.Name;
			if (string.IsNullOrEmpty(threadName))
				threadName = Thread.CurrentThread.ManagedThreadId.ToString();
			return threadName;
		}

#pragma warning disable 618,612
		private void printApplicationExceptionCase(AcquireType acquireType, TimeSpan timeSpan)
#pragma warning restore 618,612
		{
			if (logger == null)
				return;
			var threadName = getCurrentThreadName();
			logger.ErrorFormat("Thread={0} AcquireType={1} Timeout={2} failed to acquire lock", threadName, acquireType, timeSpan.TotalMilliseconds);
			logger.Error("Acquire history");
			foreach (var keyValuePair in history)
			{
				logger.ErrorFormat("  Thread={0}", keyValuePair.Key);
				foreach (var tuple in keyValuePair.Value)
					logger.ErrorFormat("    AcquireType={0} Time={1:HH:mm:ss} stack={2}", tuple.Item1, tuple.Item2, tuple.Item3);
			}
		}
   	}

	#endregion

	#region ReaderWriterLockSlimLogWrapper

    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
	public class ReaderWriterLockSlimLogWrapper : IDisposable
	{
		private readonly ReaderWriterLockSlim innerLock;
		private readonly SolroviaLogger logger;
		private readonly bool disposeInnerLock;

		public ReaderWriterLockSlimLogWrapper(SolroviaLogger logger)
		{
			this.logger = logger;
			innerLock = new ReaderWriterLockSlim();
			disposeInnerLock = true;
		}

		public ReaderWriterLockSlimLogWrapper(SolroviaLogger logger, ReaderWriterLockSlim innerLock)
		{
			this.logger = logger;
			this.innerLock = innerLock;
			disposeInnerLock = false;
		}

		public void EnterReadLock()
		{
			doLog(true);
			innerLock.EnterReadLock();
			doLog(false);
		}

		public void ExitReadLock()
		{
			doLog(true);
			innerLock.ExitReadLock();
			doLog(false);
		}

		public void EnterWriteLock()
		{
			doLog(true);
			innerLock.EnterWriteLock();
			doLog(false);
		}

		public void ExitWriteLock()
		{
			doLog(true);
			innerLock.ExitWriteLock();
			doLog(false);
		}

		public void EnterUpgradeableReadLock()
		{
			doLog(true);
			innerLock.EnterUpgradeableReadLock();
			doLog(false);
		}

		public void ExitUpgradeableReadLock()
		{
			doLog(true);
			innerLock.ExitUpgradeableReadLock();
			doLog(false);
		}

		public bool IsWriteLockHeld
		{
			get
			{
				return innerLock.IsWriteLockHeld;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		public void Dispose()
		{
			if (disposeInnerLock)
				innerLock.Dispose();
		}

		private void doLog(bool before)
		{
			if ((logger != null && logger.IsDebugEnabled) || logger == null)
			{
				var st = Utilities.Utilities.StackToString("|");
				var parts = st.Split('|');
				var path = parts[1].Split('.');
				var msg =
					(before ? "before " : "after  ")
					+ Thread.CurrentThread.ManagedThreadId
					+ ":"
					+ Thread.CurrentThread.Name
					+ " "
					+ path.Last().Split(':')[0]
					+ "|"
					+ string.Join("|", Utilities.Utilities.SubArray(parts, 2, parts.Length - 2))
					;
				if (logger != null)
					logger.Debug(msg);
				else
					Debug.Print(DateTime.Now.ToString("yy-MM-dd HH:mm:ss") + " " + msg);
			}
		}
	}

	#endregion
}
