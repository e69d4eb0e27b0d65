/*
 * Elevator system type codes 0 to 3; the first member is the zero default.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Elevator type
    /// </summary>
    public enum ElevatorType
    {
        Kone = 0,

        Otis = 1,

        KoneMK1 = 2,

        ThyssenKrupp = 3
    } 
}
