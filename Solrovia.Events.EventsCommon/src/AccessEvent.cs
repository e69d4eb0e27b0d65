/*
 * Abstract root of all access events here, adding AreaId for IEventContainsArea. Its
 * DefaultValue(0) is serializer metadata, not an initializer.
 */
namespace Solrovia.Events.EventsCommon
{

    #region Usings

    using Solrovia.Core.Contracts;

    #endregion

    public abstract class AccessEvent : EventMessageBase, IEventContainsArea
    {
        #region Public Properties

        [System.ComponentModel.DefaultValue(0)]
        public int AreaId { get; set; }

        #endregion
    }
}
