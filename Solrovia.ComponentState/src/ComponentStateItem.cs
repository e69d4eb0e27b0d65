using System;
using System.Collections.Generic;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.ComponentState
{
    /// <summary>
    /// The state of a component, or of a service linked to it, as a list of state items.
    /// </summary>
    [Serializable]
    public class ComponentStateItem : IStateItem
    {
        /// <summary>
        /// How much state a request asks for: Standard is what a component reports with every
        /// status, Extended adds live figures, Technical the timing between components, and
        /// Partial a component's own lists (ports, connections).
        /// </summary>
        public enum Mode
        {
            Standard,
            Extended,
            Technical,
            Partial
        }

        private readonly List<IStateItem> subItems = new List<IStateItem>();

        /// <summary>The state of this component.</summary>
        public ComponentStateItem()
            : this(default(BaseLogicalAddress))
        {
        }

        /// <summary>The state of the given linked service.</summary>
        public ComponentStateItem(BaseLogicalAddress linkedService)
        {
            LinkedService = linkedService;
        }

        public BaseLogicalAddress LinkedService { get; private set; }

        public IList<IStateItem> SubItems
        {
            get { return subItems; }
        }

        public string Name
        {
            get { return LinkedService.IsEmpty ? "Component" : LinkedService.ToString(); }
        }

        /// <summary>The items of type T among the sub-items, at any depth.</summary>
        public IEnumerable<T> Find<T>() where T : IStateItem
        {
            foreach (var item in subItems)
            {
                if (item is T)
                    yield return (T)item;

                var composite = item as ComponentStateItem;
                if (composite != null)
                    foreach (var inner in composite.Find<T>())
                        yield return inner;
            }
        }
    }
}
