/*
 * Reports whether a camera handle is empty; a null camera throws a wrapped ArgumentNullException.
 */
using System;

namespace Ixdalin.Vms.SDK.Internal.Extensions
{
	internal static class CameraExtensions
	{
		public static bool IsCameraEmpty(this Camera camera)
		{
			if (camera == null)
			{
				throw new SdkException(new ArgumentNullException("camera"));
			}
			return camera.IsNull;
		}
	}
}
