/*
 * Test outcomes, with Passed as 0 followed by Fail and Overdue.
 */
namespace Solrovia.Events.EventsCommon
{
    public enum TestFailState
    {
        Passed = 0,
        Fail,
        Overdue,
    }
}
