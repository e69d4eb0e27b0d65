/*
 * Tests whether a value is a declared enum member, using a HashSet built once per type; flag
 * combinations such as Onvif | Rtsp return false.
 */
using System;
using System.Collections.Generic;

namespace Ixdalin.Vms.SDK.Internal.Helpers
{
  internal static class EnumHelper
  {
    public static bool IsDefined<T>(this T enumValue) where T : Enum
    {
      return EnumValueCache<T>.DefinedValues.Contains(enumValue);
    }

    private static class EnumValueCache<T> where T : Enum
    {
      public static readonly HashSet<T> DefinedValues = new HashSet<T>((T[])Enum.GetValues(typeof(T)));
    }
  }
}
