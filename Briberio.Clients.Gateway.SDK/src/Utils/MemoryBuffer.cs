using System;

namespace Briberio.Clients.Gateway.SDK.Utils
{
    /// <summary>
    /// Raw memory buffer implementation
    /// </summary>
    public class MemoryBuffer
    {
        #region Public methods and properties

        /// <summary>
        /// Create memory buffer, reference count is set to 1
        /// </summary>
        /// <param name="aBuffer">Buffer</param>
        /// <param name="aDataSize">Data size</param>
        public MemoryBuffer(byte[] aBuffer, int aDataSize)
        {
            if (aBuffer == null)
            {
                throw new ArgumentNullException("aBuffer");
            }

            // DataSize must be between 1 and the array length. The caller's array is kept by
            // reference.
            if (aDataSize <= 0 || aDataSize > aBuffer.Length)
            {
                throw new ArgumentException("Invalid aDataSize value: " + aDataSize);
            }

            _buffer = aBuffer;
            this.DataSize = aDataSize;
            // Local time, not UTC.
            this.LastRecycleTime = DateTime.Now;

			// Reference count is initialized to 1, release must be called to dispose the buffer
			_referenceCount = 1;
        }

        /// <summary>
        /// Reference counter for memory buffer
        /// </summary>
        public long ReferenceCount
		{
			get 
			{
				lock (_lock)
				{
					return _referenceCount;
				}
			}
		}

        /// <summary>
        /// Get buffer. Accessing buffer with reference count 0 is an exception.
        /// <exception cref="System.InvalidOperationException"/>
        /// </summary>
		public byte[] Buffer
		{
			get 
            {
				// The count is read under the lock. The returned array stays usable by the caller
				// even after a later Release.
				if (this.ReferenceCount == 0)
				{
					throw new InvalidOperationException ("Cannot access the memory buffer when reference count is zero");
				}

				return _buffer;
			}
		}

        /// <summary>
        /// Get buffer size
        /// </summary>
        public int BufferSize
        {
            // Unlike Buffer, this works at any reference count.
            get { return _buffer.Length; }
        }

        /// <summary>
        /// Get/Set data size in bytes
        /// </summary>
        public int DataSize { get; set; }

        /// <summary>
        /// Get/Set LastRecycleTime
        /// </summary>
        public DateTime LastRecycleTime { get; set; }

        /// <summary>
        /// Increment reference count by one
        /// </summary>
        public void Acquire()
		{
			lock (_lock)
			{
				// Each Acquire must be matched by exactly one Release.
				++_referenceCount;
			}
		}

        /// <summary>
        /// Decrement reference count by one
        /// <exception cref="System.InvalidOperationException"/>
        /// </summary>
        public long Release()
		{
			// Releasing at zero throws instead of going negative. The returned count is the new
			// value, and 0 means the last holder has released.
			if (this.ReferenceCount == 0)
			{
                throw new InvalidOperationException("Reference count is already zero");
			}

			lock (_lock)
			{
               	--_referenceCount;

				return _referenceCount;
			}
		}

        /// <summary>
        /// Recycle memory buffer
        /// </summary>
        public void Recycle()
        {
            // Hands the buffer to MemoryManager.Instance. The reference count is not changed here.
            MemoryManager.Instance.RecycleBuffer(this);
        }

        #endregion

        #region Variables

        private byte[] _buffer;
        private long _referenceCount;
        private object _lock = new object();

        #endregion
    }
}
