using System.Collections.Generic;

namespace Briberio.Clients.Gateway.SDK.Utils
{
    /// <summary>
    /// Pool of received-data buffers, so that frames do not each allocate a new array.
    /// </summary>
    public class MemoryManager
    {
        private static readonly MemoryManager _instance = new MemoryManager();

        /// <summary>
        /// Recycled buffers, all with reference count 0
        /// </summary>
        private readonly List<MemoryBuffer> _buffers = new List<MemoryBuffer>();

        public static MemoryManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Returns a buffer of at least aDataSize bytes with DataSize set and reference count 1:
        /// a recycled one when one is large enough, else a new one.
        /// </summary>
        public MemoryBuffer GetBuffer(int aDataSize)
        {
            lock (_buffers)
            {
                for (int i = 0; i < _buffers.Count; i++)
                {
                    MemoryBuffer buffer = _buffers[i];
                    if (buffer.BufferSize >= aDataSize)
                    {
                        _buffers.RemoveAt(i);
                        buffer.Acquire();
                        buffer.DataSize = aDataSize;
                        return buffer;
                    }
                }
            }
            return new MemoryBuffer(new byte[aDataSize], aDataSize);
        }

        /// <summary>
        /// Takes back a buffer whose holders have all released it; others are left alone.
        /// </summary>
        public void RecycleBuffer(MemoryBuffer aBuffer)
        {
            if (aBuffer == null || aBuffer.ReferenceCount != 0)
            {
                return;
            }
            lock (_buffers)
            {
                if (!_buffers.Contains(aBuffer))
                {
                    aBuffer.LastRecycleTime = System.DateTime.Now;
                    _buffers.Add(aBuffer);
                }
            }
        }
    }
}
