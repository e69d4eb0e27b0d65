/*
 * Elevator interface models numbered 0 to 6; Kone (0) is the value a new field starts with.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum ElevatorType
    {
        Kone = 0,
        Otis = 1,
        KoneMK1 = 2,
        // Names the translation configuration (066) uses.
        KoneSecondGeneration = 3,
        PACPIC = 4,
        PACCOM = 5,
        ELEVONIC = 6,
    }
}
