/*
 * Austrian settings on the base Convention: routing equipment door behaviour is off, and the
 * detector line type list offers alarm-from-control-unit where other conventions offer a resistor
 * line. Alert annunciation times have fixed ranges, and each annunciation holds exactly one zone.
 * Two extra validations are added. The investigation time range allows values up to 8, but
 * ValidateAlertAnnunciationInvestigationTime warns above 5.
 */
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.Data.Units;

using System.Collections.Generic;

using BRARINIA.ZENRELIA.Data.Standard;

namespace BRARINIA.ZENRELIA.Data
{
    public class AustriaConvention : Convention
    {
        public AustriaConvention()
        {
        }

        public AustriaConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        public override bool EnableRoutingEquipmentDoorBehaviour
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Four entries; only the conventional line passes 0 as its last argument, and the rest
        /// pass -1.
        /// </summary>
        public override object[] GetComboBoxDETLineTypeItems()
        {
            // To avoid edit in the designer.
            object[] Items = new object[]
                {
                    new InputType(Resources.DETLINE_TYPE_NotUsed, (uint) eInputType.NotUsed,-1),
                    new InputType(Resources.DETLINE_TYPE_Conventional, (uint) eInputType.Alarm,0),
                    new InputType(Resources.DETLINE_TYPE_Ex, (uint) eInputType.ALDA,-1),
                    new InputType(Resources.DETLINE_TYPE_AlarmFromCU,(uint) eInputType.AlarmFromCU,-1),
                };
            return Items;
        }

        /// <summary>
        /// Acknowledgement time may range from 0 to 60, and investigation time from 0 to 8.
        /// </summary>
        public override uint MinAlertAnnunciationAcknowledgementTime
        {
            get
            {
                return 0;
            }
        }

        public override uint MaxAlertAnnunciationAcknowledgementTime
        {
            get
            {
                return 60;
            }
        }

        public override uint MinAlertAnnunciationInvestigationTime
        {
            get
            {
                return 0;
            }
        }

        public override uint MaxAlertAnnunciationInvestigationTime
        {
            get
            {
                return 8;
            }
        }

        public override bool MultipleAlertAnnunciationAlarmsInSameZoneEnabled
        {
            get { return false; }
        }

        /// <summary>
        /// Min and max are both 1, so each alert annunciation covers exactly one zone.
        /// </summary>
        public override uint MinZonesInAA
        {
            get
            {
                return 1;
            }
        }

        public override uint MaxZonesInAA
        {
            get
            {
                return 1;
            }
        }

        public override void ValidateAlertAnnunciationInvestigationTime(IDocument Doc, System.Collections.Generic.List<ValidateResult> Result)
        {
            // Values 6, 7 and 8 pass the range above but still produce a warning here, with 5
            // inserted into the message.
            if (Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime > 5)
                Result.Add(new ValidateResult(Doc.FireAlarmSystem,
                                              Standards.None,
                                              ValidateResult.eResult.Warning,
                                              string.Format(Resources.ValidateAlertAnnunciationInvestigationTime,
                                                            5)));
        }

        public override void ValidateAlertAnnunciationOnHeatAlarmPoints(IDocument Doc, List<ValidateResult> Result)
        {
            // Heat alarm point checks reuse the shared helper for alert annunciation on any
            // non-smoke detector.
            Convention.ValidateAlertAnnunciationOnNonSmokeDetectorsHelper(Doc, Result);
        }
    }
}
