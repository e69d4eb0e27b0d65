/*
 * Carries one logged exos event. The log type, log id and log date are fixed by the constructor
 * and exposed read-only. Card number, person name, personal number, device address and name, data
 * point type, event type info and event text are filled in afterwards through setters. Every one
 * of those string getters uses Information.IsNothing from Microsoft.VisualBasic to turn a null
 * field into an empty string. Readers therefore never get null from them, even when the setter was
 * never called or was given null.
 */
using Microsoft.VisualBasic;
using System;
namespace renrara.evoloAlliance.exos.Objects
{
    public class exosEvent
    {
        private string _LogType;
        private int _LogID;
        /// <summary>
        /// The date is stored as given; this class does no time zone conversion.
        /// </summary>
        private System.DateTime _LogDate;
        private string _CardNr;
        private string _PersonName;
        private string _DeviceAddress;
        private string _DataPointType;
        private string _EvenTypeInfo;
        private string _DeviceName;
        private string _EventText;
        private string _PersonalNr;

        /// <summary>
        /// Nothing is checked here; a null LogType is stored and returned as null, because LogType
        /// has no empty-string fallback, unlike the later string properties.
        /// </summary>
        public exosEvent(string LogType, int LogID, DateTime LogDate)
        {
            _LogType = LogType;
            _LogID = LogID;
            _LogDate = LogDate;
        }
        public string LogType
        {
            get
            {
                return _LogType;
            }
        }
        public int LogID
        {
            get
            {
                return _LogID;
            }
        }
        public DateTime LogDate
        {
            get
            {
                return _LogDate;
            }
        }
        /// <summary>
        /// Example: a new event returns "" here; after CardNumber = "1234" it returns "1234", and
        /// after CardNumber = null it returns "" again.
        /// </summary>
        public string CardNumber
        {
            get
            {
                string functionReturnValue;
                // Information.IsNothing is true only for a null reference, so an empty or
                // whitespace string set earlier is returned unchanged.
                if (Information.IsNothing(_CardNr))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _CardNr;
                }
                return functionReturnValue;
            }
            // The setter keeps null as null; the substitution to "" happens only when reading.
            set
            {
                _CardNr = value;
            }
        }

        public string PersonName
        {
            get
            {
                string functionReturnValue;
                if (Information.IsNothing(_PersonName))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _PersonName;
                }
                return functionReturnValue;
            }
            set
            {
                _PersonName = value;
            }
        }

        public string PersonalNr
        {
            get
            {
                string functionReturnValue;
                if (Information.IsNothing(_PersonalNr))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _PersonalNr;
                }
                return functionReturnValue;
            }
            set
            {
                _PersonalNr = value;
            }
        }

        /// <summary>
        /// Because this getter never returns null, string members such as Equals or Length can be
        /// used on its result directly.
        /// </summary>
        public string DeviceAddress
        {
            get
            {
                string functionReturnValue;
                if (Information.IsNothing(_DeviceAddress))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _DeviceAddress;
                }
                return functionReturnValue;
            }
            set
            {
                _DeviceAddress = value;
            }
        }

        /// <summary>
        /// DataPointType is a free string, not an evoloComponentType value, and this class does no
        /// conversion between the two.
        /// </summary>
        public string DataPointType
        {
            get
            {
                string functionReturnValue;
                if (Information.IsNothing(_DataPointType))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _DataPointType;
                }
                return functionReturnValue;
            }
            set
            {
                _DataPointType = value;
            }
        }

        /// <summary>
        /// EventTypeInfo reads and writes the _EvenTypeInfo field.
        /// </summary>
        public string EventTypeInfo
        {
            get
            {
                string functionReturnValue;
                if (Information.IsNothing(_EvenTypeInfo))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _EvenTypeInfo;
                }
                return functionReturnValue;
            }
            set
            {
                _EvenTypeInfo = value;
            }
        }

        public string DeviceName
        {
            get
            {
                string functionReturnValue;
                if (Information.IsNothing(_DeviceName))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _DeviceName;
                }
                return functionReturnValue;
            }
            set
            {
                _DeviceName = value;
            }
        }

        /// <summary>
        /// EventText can be concatenated or displayed without a null guard, following the same
        /// null-to-empty rule as the other string properties.
        /// </summary>
        public string EventText
        {
            get
            {
                string functionReturnValue;
                if (Information.IsNothing(_EventText))
                {
                    functionReturnValue = "";
                }
                else
                {
                    functionReturnValue = _EventText;
                }
                return functionReturnValue;
            }
            set
            {
                _EventText = value;
            }
        }

    }

}
