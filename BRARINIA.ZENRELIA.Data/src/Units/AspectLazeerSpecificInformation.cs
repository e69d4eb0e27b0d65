/*
 * Holds the detection settings of one device type. AspectLazeerDetectionType wraps an
 * eAspectDetectionType value in an EBLObject that has no parent. AspectLazeerSpecificInformation
 * keeps a detection type, an alternative type, a disable time and an optional time channel for the
 * alternative mode. New settings take the CommonDetectionFastAlarms type from Application.Instance
 * for both types and start with a disable time of 0.
 */
using System.Diagnostics.CodeAnalysis;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// The wrapped enum value is set once in the constructor and exposed read-only.
    /// </summary>
    public class AspectLazeerDetectionType:EBLObject
    {
        public AspectLazeerDetectionType(string name,uint id, eAspectDetectionType detectiontype):base(name,id,null)
        {
            _DetectionType=detectiontype;
        }

        private eAspectDetectionType _DetectionType;

        public eAspectDetectionType DetectionType
        {
            get { return _DetectionType; }
        }
    }

    public class AspectLazeerSpecificInformation
    {
        public AspectLazeerSpecificInformation()
        {
            // The type object comes from the Application.Instance lookup rather than being created
            // here, so many settings objects can hold the same type instance.
            _DetectionType = Application.Instance.GetAspectLazeerDetectionType(eAspectDetectionType.CommonDetectionFastAlarms);
            // The alternative type starts as the very same object as the main detection type.
            _AlternativeType = _DetectionType;
            _DisableTime = 0;
        }

        private AspectLazeerDetectionType _DetectionType;

        public AspectLazeerDetectionType DetectionType
        {
            get { return _DetectionType; }
            set { _DetectionType = value; }
        }

        /// <summary>
        /// The detection type used in the alternative mode; EBLEquals compares only its enum value.
        /// </summary>
        private AspectLazeerDetectionType _AlternativeType;

        public AspectLazeerDetectionType AlternativeType
        {
            get { return _AlternativeType; }
            set { _AlternativeType = value; }
        }

        private Int32 _DisableTime;

        public Int32 DisableTime
        {
            get { return _DisableTime; }
            set { _DisableTime = value; }
        }

        /// <summary>
        /// Speichert die TC für den alternativen Detection Mode
        /// </summary>
        private EBLObject _AlternativeTypeTimeChannel;

        /// <summary>
        /// Left null by the constructor. EBLEquals treats two null channels as equal.
        /// </summary>
        public EBLObject AlternativeTypeTimeChannel
        {
            get { return _AlternativeTypeTimeChannel; }
            set { _AlternativeTypeTimeChannel = value; }
        }

        /// <summary>
        /// Compares the enum values of the types, not the object instances. All four types must be
        /// non-null, or this throws; alternative time channels that are both unset compare equal.
        /// </summary>
        public Boolean EBLEquals(AspectLazeerSpecificInformation i)
        {
            return DetectionType.DetectionType == i.DetectionType.DetectionType &&
                   AlternativeType.DetectionType == i.AlternativeType.DetectionType &&
                   DisableTime == i.DisableTime &&
                   (AlternativeTypeTimeChannel == null ? i.AlternativeTypeTimeChannel == null : AlternativeTypeTimeChannel.EBLEquals(i.AlternativeTypeTimeChannel));
        }
    }
}
