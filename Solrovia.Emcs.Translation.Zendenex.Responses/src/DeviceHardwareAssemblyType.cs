/*
 * Hardware assembly types keyed by explicit byte-sized codes. The values are not contiguous, so a
 * raw byte cast to this enum may match no named member. None is 0 and Undefined is 0xff, the two
 * ends of a byte's range.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum DeviceHardwareAssemblyType
    {
        None = 0, 
        Solrovia1061 = 0x9, 
        Solrovia1061Type2 = 0xa, 
        Solrovia1061Type3 = 0x10,
        Solrovia1062 = 0xc, 
        Solrovia1062Cri = 0x13, 
        Solrovia1062Dvr = 0x17, 
        Solrovia1063 = 0xd, 
        Solrovia1064Cri = 0xe, 
        Solrovia1064IO = 0xf, 
        Solrovia1064Efm = 0x16, 
        Solrovia1064PowerMonitor = 0x1d, 
        Solrovia1065 = 0xb, 
        Solrovia1065Efm = 0x18, 
        Solrovia10671076Cri = 0x12, 
        Solrovia1068IO = 0x15, 
        Solrovia1068Inovonics = 0x19,
        Solrovia1076IO = 0x1e, 
        Solrovia1076VC = 0x20, 
        SolroviaPX8IOOrCri = 0x1c, 
        SolroviaFirepower = 0x1f, 
        ElevatorController = 0x11, 
        Timecon = 0x1b, 
        Wyreless = 0x1a, 
        Undefined = 0xff
    }
}
