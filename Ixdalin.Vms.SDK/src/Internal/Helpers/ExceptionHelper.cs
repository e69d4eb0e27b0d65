/*
 * Decides whether a caught exception may be handled. Out-of-memory, unloaded-domain, bad-image,
 * invalid-program and thread-abort exceptions return false, SdkException returns the caller's
 * rethrowSdkException flag, and every other exception returns true.
 */
using System;

namespace Ixdalin.Vms.SDK.Internal.Helpers
{
	internal static class ExceptionHelper
	{
		public static bool IsCatchRequired(this Exception exception, bool rethrowSdkException = false)
		{
			if (exception is OutOfMemoryException)
			{
				return false;
			}

			if (exception is AppDomainUnloadedException)
			{
				return false;
			}

			if (exception is BadImageFormatException)
			{
				return false;
			}
			
			if (exception is InvalidProgramException)
			{
				return false;
			}
			
			if (exception is System.Threading.ThreadAbortException)
			{
				return false;
			}
			
			if (exception is SdkException)
			{
				return rethrowSdkException;
			}

			return true;
		}
	}
}
