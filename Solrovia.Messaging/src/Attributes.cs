namespace Solrovia.Messaging
{
    using System;

    /// <summary>
    /// This class will determine the description format for an event.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class FormatMessageDescriptionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormatMessageDescriptionAttribute"/> class.
        /// </summary>
        public FormatMessageDescriptionAttribute()
        {            
        }
    }

    /// <summary>
    /// Property required for lookup.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class RequiredForLookup : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequiredForLookup"/> class.
        /// </summary>
        public RequiredForLookup()
        {            
        }
    }

    /// <summary>
    /// Use to indicate that a command is used when Unison makes a direct call to Orion.
    /// </summary>
    [AttributeUsage((AttributeTargets.Class | AttributeTargets.Field), AllowMultiple = true)]
    public sealed class ExternalApplicationUseAttribute : Attribute
    {
        /// <summary>
        /// External Application that the command is used for.
        /// </summary>
        private readonly string user;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalApplicationUseAttribute"/> class.
        /// </summary>
        public ExternalApplicationUseAttribute()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalApplicationUseAttribute"/> class.
        /// </summary>
        /// <param name="user">
        /// The user.
        /// </param>
        public ExternalApplicationUseAttribute(string user)
        {
            // The parameterless form stores an empty string, not null.
            this.user = user;            
        }

        /// <summary>
        /// Gets the external application that uses the command.
        /// </summary>
        public string User
        {
            get
            {
                // Empty when the parameterless constructor is used.
                return this.user;
            }
        }
    }

    /// <summary>
    /// Used to Determine device type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class ThirdPartyDeviceAttribute : Attribute
    {
        /// <summary>
        /// Device Type.
        /// </summary>
        private readonly OpenAlveVikType deviceType;

        /// <summary>
        /// Initializes a new instance of the <see cref="ThirdPartyDeviceAttribute"/> class.
        /// </summary>
        /// <param name="deviceType">
        /// The device Type.
        /// </param>
        public ThirdPartyDeviceAttribute(OpenAlveVikType deviceType)
        {
            // Stored unchanged; the attribute may appear several times on one field.
            this.deviceType = deviceType;
        }

        /// <summary>
        /// Gets DeviceType.
        /// </summary>
        public OpenAlveVikType DeviceType
        {
            get
            {
                return this.deviceType;
            }
        }
    }

    /// <summary>
    /// Command Usage in CommandFilter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
    public sealed class UseInFilterAttribute : Attribute
    {
        /// <summary>
        /// Suffix.
        /// </summary>
        private readonly string suffix;

        /// <summary>
        /// Initializes a new instance of the <see cref="UseInFilterAttribute"/> class.
        /// </summary>
        public UseInFilterAttribute()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UseInFilterAttribute"/> class.
        /// </summary>
        /// <param name="suffix">
        /// The suffix.
        /// </param>
        public UseInFilterAttribute(string suffix)
        {
            // The parameterless constructor leaves the suffix null.
            this.suffix = suffix;            
        }

        /// <summary>
        /// Gets Suffix.
        /// </summary>
        public string Suffix
        {
            get
            {
                // Null when built with the parameterless constructor.
                return this.suffix;
            }
        }
    }
}
