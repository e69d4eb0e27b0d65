namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Shared interface for PropertyGridForm
    /// </summary>
    public interface IPropertyGridParentForm
    {
        /// <summary>
        /// Because of params, callers may pass no arguments at all, so the method can receive an
        /// empty array as well as null elements.
        /// </summary>
        void Refresh(params object[] tag);
    }
}
