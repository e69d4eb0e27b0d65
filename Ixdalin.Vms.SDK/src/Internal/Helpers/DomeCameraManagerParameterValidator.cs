/*
 * Range checks for dome camera arguments. Every bound is inclusive, and a value outside it throws
 * an SdkException that wraps an ArgumentException carrying the value and the limits.
 */
namespace Ixdalin.Vms.SDK.Internal.Helpers
{
  using System;
  internal class DomeCameraManagerParameterValidator
  {
    private const int MinimumAuxCommandValue = 0;
    private const int MaximumAuxCommandValue = 1023;
    private const int MinimumPredefinedPositionValue = 1;
    private const int MaximumPredefinedPositionValue = 100;
    /// <summary>
    /// PTZ speed accepts -100 through 100, so 100 passes and 101 throws.
    /// </summary>
    private const int MinimumPtzSpeedValue = -100;
    private const int MaximumPtzSpeedValue = 100;

    public static void ValidatePtzSpeedOrThrow(int value, string paramName)
    {
      if (value < MinimumPtzSpeedValue || value > MaximumPtzSpeedValue)
      {
        throw new SdkException(
          new ArgumentException(
            string.Format(
              "PTZ parameter value ('{0}') should be within range from {1} to {2}.",
              value,
              MinimumPtzSpeedValue,
              MaximumPtzSpeedValue),
            paramName));
      }
    }

    /// <summary>
    /// Predefined positions start at 1, so 0 throws, and so does anything above 100.
    /// </summary>
    public static void ValidatePredefinedPositionOrThrow(int value, string paramName)
    {
      if (value < MinimumPredefinedPositionValue || value > MaximumPredefinedPositionValue)
      {
        throw new SdkException(
          new ArgumentException(
            string.Format(
              "Predefined position value ('{0}') should be within range from {1} to {2}.",
              value,
              MinimumPredefinedPositionValue,
              MaximumPredefinedPositionValue),
            paramName));
      }
    }

    /// <summary>
    /// Aux commands accept 0 through 1023, so 1024 throws. The parameter name reported is always
    /// "command".
    /// </summary>
    public static void ValidateAuxCommandOrThrow(int command)
    {
      if (command < MinimumAuxCommandValue || command > MaximumAuxCommandValue)
      {
        throw new SdkException(
          new ArgumentException(
            string.Format(
              "Dome command value ('{0}') should lie in range from {1} to {2}.",
              command,
              MinimumAuxCommandValue,
              MaximumAuxCommandValue),
            "command"));
      }
    }

    /// <summary>
    /// A null reference throws. Otherwise the result is the negation of camera.IsNull, so callers
    /// get false instead of an exception for that case.
    /// </summary>
    public static bool ValidateDomeCameraOrThrow(DomeCamera camera)
    {
      if (camera == null)
      {
        throw new SdkException(new ArgumentNullException(nameof(camera)));
      }
      return !camera.IsNull;
    }
  }
}
