namespace Solrovia.Emcs.Translation.Redcare
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Serializable version of KeyValuePair struct type.
    /// </summary>
    [Serializable]
    [SuppressMessage( "Microsoft.Performance","CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes" )]
    public struct SerializableKeyValuePair 
    {
        /// <summary>
        /// The key value.
        /// </summary>
        private string key;

        /// <summary>
        /// The associated value.
        /// </summary>
        private string val;

        /// <summary>
        /// Initializes a new instance of the <see cref="SerializableKeyValuePair"/> structure.
        /// </summary>
        /// <param name="key">Key value.</param>
        /// <param name="value">Value associated with the key parameter. </param>
        public SerializableKeyValuePair( string key, string value )
        {
            // Either the key or the value may be null, and a default instance holds null for both.
            // Entries with a null or empty key are ignored when applied as extra message
            // parameters.
            this.key = key;
            this.val = value;
        }

        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        public string Key
        {
            get
            {
                return this.key;
            }

            // Because this is a struct, setting Key or Value on a copy read from a list leaves the
            // stored element unchanged.
            set
            {
                this.key = value;
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public string Value
        {
            get
            {
                return this.val;
            }

            set
            {
                this.val = value;
            }
        }
    }
}
