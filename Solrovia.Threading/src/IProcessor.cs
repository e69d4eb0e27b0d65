namespace Solrovia.Threading
{
    /// <summary>
    /// Something that processes work on its own until stopped.
    /// </summary>
    public interface IProcessor
    {
        void StartProcessing();

        void StopProcessing();
    }
}
