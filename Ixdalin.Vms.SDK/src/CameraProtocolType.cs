/*
 * Combinable camera protocol flags: each member is one bit, so Onvif | Rtsp is 0x5.
 */
using System;

namespace Ixdalin.Vms.SDK
{
  [Serializable, Flags]
  public enum CameraProtocolType
  {
    None = 0x0,
    Onvif = 0x1,
    Bvip = 0x2,
    Rtsp = 0x4,
    Divar700 = 0x8,
    Divar600 = 0x10,
    Dvr5000 = 0x20,
    DiBos = 0x40,
    DivarNetwork = 0x80
  }
}
