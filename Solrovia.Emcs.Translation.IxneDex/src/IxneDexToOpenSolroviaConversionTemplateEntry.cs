#define CODE_ANALYSIS

namespace Solrovia.Emcs.Translation.IxneDex
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>   Dictates an entry in <see cref="IxneDexToOpenSolroviaConversionTemplate"/>. </summary>
    /// <threadsafety static="true" instance="false"/>
    public class IxneDexToOpenSolroviaConversionTemplateEntry
    {
        /// <summary>   Default constructor. </summary>
        public IxneDexToOpenSolroviaConversionTemplateEntry()
        {
        }

        /// <summary>   Constructor. </summary>
        /// <param name="enabled">                  true to enable, false to disable the convert
        ///                                         rule. </param>
        /// <param name="eventCode">                The elist event code that identifies the rule to
        ///                                         enable/disable. </param>
        /// <param name="areaRangeMinimum">         The area range minimum. </param>
        /// <param name="areaRangeMaximum">         The area range maximum. </param>
        /// <param name="areaFieldName">            Name of the area field. </param>
        /// <param name="areaOffset">               The area offset. </param>
        /// <param name="zoneRangeMinimum">         The zone range minimum. </param>
        /// <param name="zoneRangeMaximum">         The zone range maximum. </param>
        /// <param name="zoneFieldName">            Name of the zone field. </param>
        /// <param name="zoneOffset">               The zone offset. </param>
        /// <param name="openSolroviaMessageType">     Type of the open solrovia message. </param>
        /// <param name="openSolroviaEventType">       Type of the open solrovia event. </param>
        /// <param name="restore">                  True to restore. </param>
        public IxneDexToOpenSolroviaConversionTemplateEntry(
                                                                            Boolean enabled,
                                                                            String eventCode,
                                                                            Int32? areaRangeMinimum,
                                                                            Int32? areaRangeMaximum,
                                                                            String areaFieldName,
                                                                            Int32? areaOffset,
                                                                            Int32? zoneRangeMinimum,
                                                                            Int32? zoneRangeMaximum,
                                                                            String zoneFieldName,
                                                                            Int32? zoneOffset,
                                                                            String openSolroviaMessageType,
                                                                            String openSolroviaEventType,
                                                                            Boolean restore)
            : this(
                 enabled,
                 eventCode,
                 areaRangeMinimum,
                 areaRangeMaximum,
                 areaFieldName,
                 areaOffset,
                 zoneRangeMinimum,
                 zoneRangeMaximum,
                 zoneFieldName,
                 zoneOffset,
                 openSolroviaMessageType,
                 openSolroviaEventType,
                 restore,
                 null)
        {
        }


        /// <summary>   Constructor. </summary>
        /// <param name="enabled">                  true to enable, false to disable the convert
        ///                                         rule. </param>
        /// <param name="eventCode">                The elist event code that identifies the rule to
        ///                                         enable/disable. </param>
        /// <param name="areaRangeMinimum">         The area range minimum. </param>
        /// <param name="areaRangeMaximum">         The area range maximum. </param>
        /// <param name="areaFieldName">            Name of the area field. </param>
        /// <param name="areaOffset">               The area offset. </param>
        /// <param name="zoneRangeMinimum">         The zone range minimum. </param>
        /// <param name="zoneRangeMaximum">         The zone range maximum. </param>
        /// <param name="zoneFieldName">            Name of the zone field. </param>
        /// <param name="zoneOffset">               The zone offset. </param>
        /// <param name="openSolroviaMessageType">     Type of the open solrovia message. </param>
        /// <param name="openSolroviaEventType">       Type of the open solrovia event. </param>
        /// <param name="restore">                  True to restore. </param>
        /// <param name="extraParameters">          Extra key/value parameters. </param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public IxneDexToOpenSolroviaConversionTemplateEntry(Boolean enabled, String eventCode, Int32? areaRangeMinimum, Int32? areaRangeMaximum, String areaFieldName, Int32? areaOffset, Int32? zoneRangeMinimum, Int32? zoneRangeMaximum, String zoneFieldName, Int32? zoneOffset, String openSolroviaMessageType, String openSolroviaEventType, Boolean restore, List<SerializableKeyValuePair> extraParameters)
        {
            // Every argument is stored as given, with no null checks and no check that a minimum
            // does not exceed its maximum. An entry built with the default constructor instead has
            // Enabled and Restore false and every other member null.
            this.enabled = enabled;
            this.eventCode = eventCode;
            this.areaRangeMinimum = areaRangeMinimum;
            this.areaRangeMaximum = areaRangeMaximum;
            this.areaFieldName = areaFieldName;
            this.areaOffset = areaOffset;
            this.zoneRangeMinimum = zoneRangeMinimum;
            this.zoneRangeMaximum = zoneRangeMaximum;
            this.zoneFieldName = zoneFieldName;
            this.zoneOffset = zoneOffset;
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.openSolroviaEventType = openSolroviaEventType;
            this.restore = restore;
            // The list is stored by reference, not copied, so later changes the caller makes to it
            // show through ExtraParameters. The thirteen-argument constructor passes null here,
            // and the default constructor leaves it null too, so readers must allow for null
            // rather than an empty list.
            this.extraParameters = extraParameters;
        }

        #region Private Members

        /// <summary>   true to enable, false to disable the convert rule. </summary>
        private Boolean enabled;

        /// <summary>   The elist event code that identifies the rule to enable/disable. </summary>
        private String eventCode;

        /// <summary>
        /// Lower end of the area range, or null when no lower end was given. Nothing here ties it
        /// to areaRangeMaximum, so both, either or neither may be set.
        /// </summary>
        private Int32? areaRangeMinimum;

        /// <summary>
        /// Upper end of the area range, or null when no upper end was given.
        /// </summary>
        private Int32? areaRangeMaximum;

        /// <summary>
        /// Name of the area field, or null when not given.
        /// </summary>
        private String areaFieldName;

        /// <summary>
        /// Area offset, or null when not given. Null is distinct from an offset of zero.
        /// </summary>
        private Int32? areaOffset;

        /// <summary>
        /// Lower end of the zone range, or null when not given. As with the area range, it is not
        /// checked against the maximum.
        /// </summary>
        private Int32? zoneRangeMinimum;

        /// <summary>
        /// Upper end of the zone range, or null when not given.
        /// </summary>
        private Int32? zoneRangeMaximum;

        /// <summary>
        /// Name of the zone field, or null when not given.
        /// </summary>
        private String zoneFieldName;

        /// <summary>
        /// Zone offset, or null when not given. Null is distinct from an offset of zero.
        /// </summary>
        private Int32? zoneOffset;


        /// <summary>
        /// Open solrovia message type this rule maps to. It is stored as given and may be null.
        /// </summary>
        private String openSolroviaMessageType;

        /// <summary>
        /// Open solrovia event type this rule maps to. It is stored as given and may be null.
        /// </summary>
        private String openSolroviaEventType;

        /// <summary>
        /// True to restore. It is false on an entry built with the default constructor.
        /// </summary>
        private Boolean restore;

        /// <summary>   Extra key/value parameters. </summary>
        private List<SerializableKeyValuePair> extraParameters;
        #endregion

        #region Public Properties

        /// <summary>   Gets or sets a value indicating whether this object enabled. </summary>
        /// <value> true if enabled, false if not. </value>
        public Boolean Enabled { get { return this.enabled; } set { this.enabled = value; } }

        /// <summary>   Gets or sets the identifier of the event. </summary>
        /// <value> Identifier for the event. </value>
        public String EventCode { get { return this.eventCode; } set { this.eventCode = value; } }

        /// <summary>   Gets or sets the area range minimum. </summary>
        /// <value> The area range minimum. </value>
        public Int32? AreaRangeMinimum { get { return this.areaRangeMinimum; } set { this.areaRangeMinimum = value; } }

        /// <summary>   Gets or sets the area range maximum. </summary>
        /// <value> The area range maximum. </value>
        public Int32? AreaRangeMaximum { get { return this.areaRangeMaximum; } set { this.areaRangeMaximum = value; } }

        /// <summary>   Gets or sets the name of the area field. </summary>
        /// <value> The name of the area field. </value>
        public String AreaFieldName { get { return this.areaFieldName; } set { this.areaFieldName = value; } }

        /// <summary>   Gets or sets the area offset. </summary>
        /// <value> The area offset. </value>
        public Int32? AreaOffset { get { return this.areaOffset; } set { this.areaOffset = value; } }

        /// <summary>   Gets or sets the zone range minimum. </summary>
        /// <value> The zone range minimum. </value>
        public Int32? ZoneRangeMinimum { get { return this.zoneRangeMinimum; } set { this.zoneRangeMinimum = value; } }

        /// <summary>   Gets or sets the zone range maximum. </summary>
        /// <value> The zone range maximum. </value>
        public Int32? ZoneRangeMaximum { get { return this.zoneRangeMaximum; } set { this.zoneRangeMaximum = value; } }

        /// <summary>   Gets or sets the name of the zone field. </summary>
        /// <value> The name of the zone field. </value>
        public String ZoneFieldName { get { return this.zoneFieldName; } set { this.zoneFieldName = value; } }

        /// <summary>   Gets or sets the zone offset. </summary>
        /// <value> The zone offset. </value>
        public Int32? ZoneOffset { get { return this.zoneOffset; } set { this.zoneOffset = value; } }


        /// <summary>   Gets or sets the type of the open solrovia message. </summary>
        /// <value> The type of the open solrovia message. </value>
        public String OpenSolroviaMessageType { get { return this.openSolroviaMessageType; } set { this.openSolroviaMessageType = value; } }

        /// <summary>   Gets or sets the type of the open solrovia event. </summary>
        /// <value> The type of the open solrovia event. </value>
        public String OpenSolroviaEventType { get { return this.openSolroviaEventType; } set { this.openSolroviaEventType = value; } }

        /// <summary>   true to restore. </summary>
        public bool Restore { get => restore; set => restore = value; }

        /// <summary>   Extra key/value parameters. </summary>
        /// <value> Extra key/value parameters. </value>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<SerializableKeyValuePair> ExtraParameters { get { return this.extraParameters; } set { this.extraParameters = value; } }
        #endregion // Public Properties
    }
}
