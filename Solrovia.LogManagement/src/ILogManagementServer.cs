namespace Solrovia.LogManagement
{
    /// <summary>The log service of the message bus that a component hands its log settings to.</summary>
    public interface ILogManagementServer
    {
    }
}
