/*
 * Status category codes are sparse: 0 to 3, 7, 14, 15, 26, 100 and 101. Values in between have no
 * name.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Events
{
    public enum StatusType 
    {
        None = 0x00,
        Input = 1,
        Output = 2,
        Reader = 3,
        Door = 7,
        Port = 14,
        Area = 15,
        Elevator = 26,
        Device = 100,

        // Names the Zendenex translators (077) use.
        OutputRelay = 101,
    }
}
