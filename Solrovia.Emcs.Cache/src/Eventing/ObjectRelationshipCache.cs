using System.Collections.Generic;

namespace Solrovia.Emcs.Cache.Eventing
{
    /// <summary>
    /// The parent of each cached object and the children of each parent, by database id. An
    /// object with no known parent has the parent id -1.
    /// </summary>
    public class ObjectRelationshipCache
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<long, long> parents = new Dictionary<long, long>();
        private readonly Dictionary<long, HashSet<long>> children = new Dictionary<long, HashSet<long>>();

        public void AddParent(long objectId, long parentId)
        {
            lock (syncRoot)
            {
                removeFromParent(objectId);
                parents[objectId] = parentId;
                HashSet<long> list;
                if (!children.TryGetValue(parentId, out list))
                {
                    children[parentId] = list = new HashSet<long>();
                }
                list.Add(objectId);
            }
        }

        public long GetParentId(long objectId)
        {
            lock (syncRoot)
            {
                long parentId;
                return parents.TryGetValue(objectId, out parentId) ? parentId : -1;
            }
        }

        /// <summary>
        /// A copy of the object's children; empty when it has none.
        /// </summary>
        public ICollection<long> GetChildren(long objectId)
        {
            lock (syncRoot)
            {
                HashSet<long> list;
                return children.TryGetValue(objectId, out list) ? new List<long>(list) : new List<long>();
            }
        }

        /// <summary>
        /// Forgets the object's own link to its parent. Its children keep their link to it, so a
        /// re-added object finds its children again.
        /// </summary>
        public void RemoveObject(long objectId)
        {
            lock (syncRoot)
            {
                removeFromParent(objectId);
                parents.Remove(objectId);
            }
        }

        public void Clear()
        {
            lock (syncRoot)
            {
                parents.Clear();
                children.Clear();
            }
        }

        private void removeFromParent(long objectId)
        {
            long parentId;
            HashSet<long> list;
            if (parents.TryGetValue(objectId, out parentId) && children.TryGetValue(parentId, out list))
            {
                list.Remove(objectId);
                if (list.Count == 0)
                {
                    children.Remove(parentId);
                }
            }
        }
    }
}
