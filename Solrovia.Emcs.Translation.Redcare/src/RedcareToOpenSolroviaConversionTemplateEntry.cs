/*
 * Holds the settings of one conversion template entry. Each entry has a match on either an ALS
 * string (position and value) or an ALM pin (number and state), plus alarm type, message type,
 * event type, object id, restore flag and optional extra parameters. Each non-empty constructor
 * fills only one of the two match pairs and leaves the other pair's nullable ints null. The
 * parameterless constructor and read-write properties let a serializer create an entry and then
 * fill it field by field.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.Translation.Redcare
{
    public class RedcareToOpenSolroviaConversionTemplateEntry
    {
        private bool enabled;
        /// <summary>
        /// Nullable so that an entry built by a pin constructor leaves it null, while the ALS
        /// constructors always set it together with alsStringValue.
        /// </summary>
        private int? alsStringPosition;
        private string alsStringValue;

        /// <summary>
        /// Set only by the pin constructors. It stays null for ALS-string entries, and for entries
        /// from the parameterless constructor until a setter runs.
        /// </summary>
        private int? almPinNumber;
        private int? almPinState;

        private string typeOfAlarm;
        private string openSolroviaMessageType;
        private string openSolroviaEventType;

        /// <summary>
        /// Not nullable, so an entry created through the parameterless constructor reports 0 until
        /// it is set.
        /// </summary>
        private int objectId;

        private bool restore;
        /// <summary>
        /// Can be null, because both eight-argument constructors and the parameterless constructor
        /// leave it unset, so readers must check before iterating.
        /// </summary>
        private List<SerializableKeyValuePair> extraParameters;

        /// <summary>
        /// Leaves every field at its default: enabled and restore false, objectId 0, and the
        /// nullable ints, strings and extraParameters null.
        /// </summary>
        public RedcareToOpenSolroviaConversionTemplateEntry()
        {
            // empty constructor for serialisation
        }

        /// <summary>
        /// Selected when the third argument is a string. It forwards null as extraParameters.
        /// </summary>
        public RedcareToOpenSolroviaConversionTemplateEntry(bool enabled, int alsStringPosition, string alsStringValue, 
            string typeOfAlarm, string openSolroviaMessageType, string openSolroviaEventType, int objectId, bool restore)
            : this(enabled, alsStringPosition, alsStringValue, typeOfAlarm, openSolroviaMessageType, openSolroviaEventType, objectId, restore, null)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public RedcareToOpenSolroviaConversionTemplateEntry(bool enabled, int alsStringPosition, string alsStringValue,
            string typeOfAlarm, string openSolroviaMessageType, string openSolroviaEventType, int objectId, bool restore,
            List<SerializableKeyValuePair> extraParameters)
        {
            this.enabled = enabled;
            // The int parameter widens to int?, so an ALS entry always has a position, while
            // almPinNumber and almPinState remain null.
            this.alsStringPosition = alsStringPosition;
            this.alsStringValue = alsStringValue;
            this.typeOfAlarm = typeOfAlarm;
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.openSolroviaEventType = openSolroviaEventType;
            this.objectId = objectId;
            this.restore = restore;
            this.extraParameters = extraParameters;
        }

        /// <summary>
        /// Overload resolution picks this pin form when the third argument is an int. For example,
        /// (true, 3, 1, ...) sets pin 3 with state 1, whereas (true, 3, "1", ...) goes to the
        /// ALS-string form.
        /// </summary>
        public RedcareToOpenSolroviaConversionTemplateEntry(bool enabled, int almPinNumber, int almPinState,
            string typeOfAlarm, string openSolroviaMessageType, string openSolroviaEventType, int objectId, bool restore)
            :this(enabled,almPinNumber,almPinState,typeOfAlarm,openSolroviaMessageType,openSolroviaEventType,objectId,restore, null)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public RedcareToOpenSolroviaConversionTemplateEntry(bool enabled, int almPinNumber, int almPinState,
            string typeOfAlarm, string openSolroviaMessageType, string openSolroviaEventType, int objectId, bool restore,
            List<SerializableKeyValuePair> extraParameters)
        {
            this.enabled = enabled;
            // alsStringPosition and alsStringValue stay null here, which leaves only the pin pair
            // set.
            this.almPinNumber = almPinNumber;
            this.almPinState = almPinState;
            this.typeOfAlarm = typeOfAlarm;
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.openSolroviaEventType = openSolroviaEventType;
            this.objectId = objectId;
            this.restore = restore;
            this.extraParameters = extraParameters;
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        /// <summary>
        /// Setters do not clear the other match pair, so assigning both ALS and pin values leaves
        /// both sets populated.
        /// </summary>
        public int? AlsStringPosition
        {
            get { return alsStringPosition; }
            set { alsStringPosition = value; }
        }

        public string AlsStringValue
        {
            get { return alsStringValue; }
            set { alsStringValue = value; }
        }

        public int? AlmPinNumber
        {
            get { return almPinNumber; }
            set { almPinNumber = value; }
        }

        public int? AlmPinState
        {
            get { return almPinState; }
            set { almPinState = value; }
        }

        public string TypeOfAlarm
        {
            get { return typeOfAlarm; }
            set { typeOfAlarm = value; }
        }

        public string OpenSolroviaMessageType
        {
            get { return openSolroviaMessageType; }
            set { openSolroviaMessageType = value; }
        }

        public string OpenSolroviaEventType
        {
            get { return openSolroviaEventType; }
            set { openSolroviaEventType = value; }
        }

        public bool Restore
        {
            get { return restore; }
            set { restore = value; }
        }

        public int ObjectId
        {
            get { return objectId; }
            set { objectId = value; }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through it alter this entry, and it may
        /// be null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<SerializableKeyValuePair> ExtraParameters
        {
            get { return extraParameters; }
            set { extraParameters = value; }
        }
    }
}
