/*
 * Converts alarm user area settings between the eight-area and thirty-two-area container types by
 * building a new container and filling each numbered slot from the same-numbered slot of the
 * source. Both conversion methods copy all thirty-two slots, AreaSetting1 through AreaSetting32,
 * with no reordering, so a round trip keeps every slot in its position. Every slot value passes
 * through cloneAreaSetting, which turns a null slot into a new default setting and otherwise
 * stores the result of Clone instead of the source's own reference.
 */
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Helpers
{
    public static class SolroviaAlarmUserHelper
    {
        /// <summary>
        /// The suppression stops code analysis rule CA1011 from reporting that the parameter is
        /// declared with its concrete type.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static SolroviaAlarmUserAreaSettingEightAreas SwitchAreasFromThirtyTwoToEight(SolroviaAlarmUserAreaSettingThirtyTwoAreas thirtyTwoAreas)
        {
            // The result is always a new container, and the source's properties are only read. A
            // null source throws NullReferenceException at the first property read, before
            // anything is returned.
            SolroviaAlarmUserAreaSettingEightAreas eightAreas = new SolroviaAlarmUserAreaSettingEightAreas();

            // All thirty-two slots are copied, not only the first eight, and slot N of the source
            // always lands in slot N of the result. For example, a null AreaSetting20 in the
            // source becomes a new default SolroviaAlarmUserAreaSetting in AreaSetting20 of the
            // result.
            eightAreas.AreaSetting1 = cloneAreaSetting(thirtyTwoAreas.AreaSetting1);
            eightAreas.AreaSetting2 = cloneAreaSetting(thirtyTwoAreas.AreaSetting2);
            eightAreas.AreaSetting3 = cloneAreaSetting(thirtyTwoAreas.AreaSetting3);
            eightAreas.AreaSetting4 = cloneAreaSetting(thirtyTwoAreas.AreaSetting4);
            eightAreas.AreaSetting5 = cloneAreaSetting(thirtyTwoAreas.AreaSetting5);
            eightAreas.AreaSetting6 = cloneAreaSetting(thirtyTwoAreas.AreaSetting6);
            eightAreas.AreaSetting7 = cloneAreaSetting(thirtyTwoAreas.AreaSetting7);
            eightAreas.AreaSetting8 = cloneAreaSetting(thirtyTwoAreas.AreaSetting8);
            eightAreas.AreaSetting9 = cloneAreaSetting(thirtyTwoAreas.AreaSetting9);
            eightAreas.AreaSetting10 = cloneAreaSetting(thirtyTwoAreas.AreaSetting10);
            eightAreas.AreaSetting11 = cloneAreaSetting(thirtyTwoAreas.AreaSetting11);
            eightAreas.AreaSetting12 = cloneAreaSetting(thirtyTwoAreas.AreaSetting12);
            eightAreas.AreaSetting13 = cloneAreaSetting(thirtyTwoAreas.AreaSetting13);
            eightAreas.AreaSetting14 = cloneAreaSetting(thirtyTwoAreas.AreaSetting14);
            eightAreas.AreaSetting15 = cloneAreaSetting(thirtyTwoAreas.AreaSetting15);
            eightAreas.AreaSetting16 = cloneAreaSetting(thirtyTwoAreas.AreaSetting16);
            eightAreas.AreaSetting17 = cloneAreaSetting(thirtyTwoAreas.AreaSetting17);
            eightAreas.AreaSetting18 = cloneAreaSetting(thirtyTwoAreas.AreaSetting18);
            eightAreas.AreaSetting19 = cloneAreaSetting(thirtyTwoAreas.AreaSetting19);
            eightAreas.AreaSetting20 = cloneAreaSetting(thirtyTwoAreas.AreaSetting20);
            eightAreas.AreaSetting21 = cloneAreaSetting(thirtyTwoAreas.AreaSetting21);
            eightAreas.AreaSetting22 = cloneAreaSetting(thirtyTwoAreas.AreaSetting22);
            eightAreas.AreaSetting23 = cloneAreaSetting(thirtyTwoAreas.AreaSetting23);
            eightAreas.AreaSetting24 = cloneAreaSetting(thirtyTwoAreas.AreaSetting24);
            eightAreas.AreaSetting25 = cloneAreaSetting(thirtyTwoAreas.AreaSetting25);
            eightAreas.AreaSetting26 = cloneAreaSetting(thirtyTwoAreas.AreaSetting26);
            eightAreas.AreaSetting27 = cloneAreaSetting(thirtyTwoAreas.AreaSetting27);
            eightAreas.AreaSetting28 = cloneAreaSetting(thirtyTwoAreas.AreaSetting28);
            eightAreas.AreaSetting29 = cloneAreaSetting(thirtyTwoAreas.AreaSetting29);
            eightAreas.AreaSetting30 = cloneAreaSetting(thirtyTwoAreas.AreaSetting30);
            eightAreas.AreaSetting31 = cloneAreaSetting(thirtyTwoAreas.AreaSetting31);
            eightAreas.AreaSetting32 = cloneAreaSetting(thirtyTwoAreas.AreaSetting32);
            return eightAreas;
        }


        /// <summary>
        /// This mirrors the method above, so the same suppression applies to this parameter type.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
        public static SolroviaAlarmUserAreaSettingThirtyTwoAreas SwitchAreasFromEightToThirtyTwo(SolroviaAlarmUserAreaSettingEightAreas eightAreas)
        {
            // The copy runs slot for slot in the other direction and reads all thirty-two slots of
            // the eight-area container. Passing it the result of SwitchAreasFromThirtyTwoToEight
            // gives a container whose slots match the original's by position, with null slots
            // replaced by defaults.
            SolroviaAlarmUserAreaSettingThirtyTwoAreas thirtyTwoAreas = new SolroviaAlarmUserAreaSettingThirtyTwoAreas();

            // Because each assignment goes through cloneAreaSetting, no slot of the result is left
            // null, even when the source slot was null.
            thirtyTwoAreas.AreaSetting1 = cloneAreaSetting(eightAreas.AreaSetting1);
            thirtyTwoAreas.AreaSetting2 = cloneAreaSetting(eightAreas.AreaSetting2);
            thirtyTwoAreas.AreaSetting3 = cloneAreaSetting(eightAreas.AreaSetting3);
            thirtyTwoAreas.AreaSetting4 = cloneAreaSetting(eightAreas.AreaSetting4);
            thirtyTwoAreas.AreaSetting5 = cloneAreaSetting(eightAreas.AreaSetting5);
            thirtyTwoAreas.AreaSetting6 = cloneAreaSetting(eightAreas.AreaSetting6);
            thirtyTwoAreas.AreaSetting7 = cloneAreaSetting(eightAreas.AreaSetting7);
            thirtyTwoAreas.AreaSetting8 = cloneAreaSetting(eightAreas.AreaSetting8);
            thirtyTwoAreas.AreaSetting9 = cloneAreaSetting(eightAreas.AreaSetting9);
            thirtyTwoAreas.AreaSetting10 = cloneAreaSetting(eightAreas.AreaSetting10);
            thirtyTwoAreas.AreaSetting11 = cloneAreaSetting(eightAreas.AreaSetting11);
            thirtyTwoAreas.AreaSetting12 = cloneAreaSetting(eightAreas.AreaSetting12);
            thirtyTwoAreas.AreaSetting13 = cloneAreaSetting(eightAreas.AreaSetting13);
            thirtyTwoAreas.AreaSetting14 = cloneAreaSetting(eightAreas.AreaSetting14);
            thirtyTwoAreas.AreaSetting15 = cloneAreaSetting(eightAreas.AreaSetting15);
            thirtyTwoAreas.AreaSetting16 = cloneAreaSetting(eightAreas.AreaSetting16);
            thirtyTwoAreas.AreaSetting17 = cloneAreaSetting(eightAreas.AreaSetting17);
            thirtyTwoAreas.AreaSetting18 = cloneAreaSetting(eightAreas.AreaSetting18);
            thirtyTwoAreas.AreaSetting19 = cloneAreaSetting(eightAreas.AreaSetting19);
            thirtyTwoAreas.AreaSetting20 = cloneAreaSetting(eightAreas.AreaSetting20);
            thirtyTwoAreas.AreaSetting21 = cloneAreaSetting(eightAreas.AreaSetting21);
            thirtyTwoAreas.AreaSetting22 = cloneAreaSetting(eightAreas.AreaSetting22);
            thirtyTwoAreas.AreaSetting23 = cloneAreaSetting(eightAreas.AreaSetting23);
            thirtyTwoAreas.AreaSetting24 = cloneAreaSetting(eightAreas.AreaSetting24);
            thirtyTwoAreas.AreaSetting25 = cloneAreaSetting(eightAreas.AreaSetting25);
            thirtyTwoAreas.AreaSetting26 = cloneAreaSetting(eightAreas.AreaSetting26);
            thirtyTwoAreas.AreaSetting27 = cloneAreaSetting(eightAreas.AreaSetting27);
            thirtyTwoAreas.AreaSetting28 = cloneAreaSetting(eightAreas.AreaSetting28);
            thirtyTwoAreas.AreaSetting29 = cloneAreaSetting(eightAreas.AreaSetting29);
            thirtyTwoAreas.AreaSetting30 = cloneAreaSetting(eightAreas.AreaSetting30);
            thirtyTwoAreas.AreaSetting31 = cloneAreaSetting(eightAreas.AreaSetting31);
            thirtyTwoAreas.AreaSetting32 = cloneAreaSetting(eightAreas.AreaSetting32);
            
            return thirtyTwoAreas;
        }


        /// <summary>
        /// Returns a copy of the setting that callers may change freely. The parameter is object,
        /// so any slot property type can be passed in. A non-null value must still be a
        /// SolroviaAlarmUserAreaSetting, or the cast throws InvalidCastException.
        /// </summary>
        private static SolroviaAlarmUserAreaSetting cloneAreaSetting(object setting)
        {
            // A missing slot is filled with a default-constructed setting rather than passed on as
            // null, so callers of both conversions can read every slot without a null check.
            // Otherwise the value is cast to SolroviaAlarmUserAreaSetting to reach Clone, and the
            // Clone result is cast back to that type before it is returned.
            if (setting == null)
                return new SolroviaAlarmUserAreaSetting();
            else
                return (SolroviaAlarmUserAreaSetting)((SolroviaAlarmUserAreaSetting)setting).Clone();
        }
    }
}
