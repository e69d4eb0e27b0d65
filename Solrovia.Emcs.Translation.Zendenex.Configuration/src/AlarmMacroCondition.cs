/*
 * Codes that join or end alarm macro expressions. None to Then take 0 to 3, and the later names
 * run on from 4 to 10 with no gaps.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum AlarmMacroCondition
    {
        None = 0x00,
        And = 0x01,
        Or = 0x02,
        Then = 0x03,
        // Names the translation configuration (066) uses.
        NoCondition = 4,
        AndOperator = 5,
        EndOfExpression = 6,
        End = 7,
        ConditionOr = 8,
        ConditionLator = 9,
        Last = 10,
    }
}
