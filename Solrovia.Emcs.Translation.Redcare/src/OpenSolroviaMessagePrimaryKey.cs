namespace Solrovia.Emcs.Translation.Redcare
{
    /// <summary>
    /// Key for a unique OpenSolrovia message.
    /// </summary>
    public struct OpenSolroviaMessagePrimaryKey
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="openSolroviaMessageType">Message type.</param>
        /// <param name="openSolroviaEventType">Event type.</param>
        /// <param name="restore">Restore.</param>
        public OpenSolroviaMessagePrimaryKey(string openSolroviaMessageType, string openSolroviaEventType, bool restore)
        {
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.openSolroviaEventType = openSolroviaEventType;
            this.restore = restore;
        }

        private string openSolroviaMessageType;
        /// <summary>
        /// Message type.
        /// </summary>
        public string OpenSolroviaMessageType
        {
            get { return openSolroviaMessageType; }
            set { openSolroviaMessageType = value; }
        }

        private string openSolroviaEventType;
        /// <summary>
        /// Event type.
        /// </summary>
        public string OpenSolroviaEventType
        {
            get { return openSolroviaEventType; }
            set { openSolroviaEventType = value; }
        }

        private bool restore;
        /// <summary>
        /// Restore.
        /// </summary>
        public bool Restore
        {
            get { return restore; }
            set { restore = value; }
        }

        /// <summary>
        /// Hashcode.
        /// </summary>
        /// <returns>Hashcode.</returns>
        public override int GetHashCode()
        {
            // Hashes the concatenated text, so keys equal under Equals hash alike. A null or empty
            // event type is hashed as "NULL", which also collides with the literal event type
            // "NULL". Equals still tells those apart.
            return (openSolroviaMessageType + (string.IsNullOrEmpty(openSolroviaEventType) ? "NULL" : openSolroviaEventType) + restore.ToString()).GetHashCode();
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj">Object to test.</param>
        /// <returns>True if object equals this object, else false.</returns>
        public override bool Equals(object obj)
        {
            if (obj is OpenSolroviaMessagePrimaryKey)
            {
                OpenSolroviaMessagePrimaryKey key = (OpenSolroviaMessagePrimaryKey)obj;
                // Uses ordinal string equality, so a null and an empty event type are different
                // keys even though they hash the same.
                return this.OpenSolroviaMessageType == key.OpenSolroviaMessageType && this.OpenSolroviaEventType == key.OpenSolroviaEventType && this.Restore == key.Restore;
            }

            return false;
        }

        /// <summary>
        /// ==
        /// </summary>
        /// <param name="key1">Key one.</param>
        /// <param name="key2">Key two.</param>
        /// <returns>True if equal, else false.</returns>
        public static bool operator ==(OpenSolroviaMessagePrimaryKey key1, OpenSolroviaMessagePrimaryKey key2)
        {
            // The key is a struct, so it is boxed and compared with null here, and that check is
            // never true. The result always comes from Equals.
            if (key1 == null && key2 == null)
            {
                return true;
            }

            if (key1 != null)
            {
                return key1.Equals(key2);
            }

            return false;
        }

        /// <summary>
        /// !=
        /// </summary>
        /// <param name="key1">Key one.</param>
        /// <param name="key2">Key two.</param>
        /// <returns>True if not equal, else false.</returns>
        public static bool operator !=(OpenSolroviaMessagePrimaryKey key1, OpenSolroviaMessagePrimaryKey key2)
        {
            if (key1 == null && key2 == null)
            {
                return false;
            }

            // As with ==, a boxed struct is never null, so this branch always runs and the result
            // is the negation of Equals.
            if (key1 != null)
            {
                return !key1.Equals(key2);
            }

            return true;
        }
    }
}
