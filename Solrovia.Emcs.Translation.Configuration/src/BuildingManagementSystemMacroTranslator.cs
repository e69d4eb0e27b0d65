/*
 * Translates the BMS macro table in both directions between a BuildingManagementSystemMacro binary
 * block and a site's BmsMacro objects. ToOpenSolrovia walks macro slots 1 to 170, skips slots
 * whose 6-byte record is judged unused, and creates or updates one cached BmsMacro per slot, with
 * the slot number as its LogicalId. ToPelnoZo reads every BmsMacro of the site through the
 * injected reader and writes each one into the slot given by its LogicalId. Paired private
 * overloads of getDeviceType, getCondition and getOutputType convert enum values one way and back,
 * each falling back to a default for values it doesn't list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Exceptions;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class BuildingManagementSystemMacroTranslator 
        :IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Only ToPelnoZo uses the reader, and it throws SolroviaException when the reader is null.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        public BuildingManagementSystemMacroTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var binaryBlock = (BuildingManagementSystemMacro)configuration;

            // Slots are numbered from 1, and slot i occupies bytes 6*(i-1) to 6*i-1 of the binary
            // data, so slot 170 needs at least 1020 bytes.
            for (int i = 1; i <= 170; i++)
            {
                if (!IsUsed(binaryBlock, i, 6))
                    continue;

                // An existing cached macro with this LogicalId is reused; otherwise a new one is
                // created with LogicalId i and stored before its fields are filled.
                var bmsMacro = objectCache.GetAlveVik(i, OpenAlveVikType.BmsMacro) as BmsMacro;
                if (bmsMacro == null)
                {
                    bmsMacro = new BmsMacro();
                    bmsMacro.LogicalId = i;
                    objectCache.StoreAlveVik(bmsMacro);
                }
                bmsMacro.IsTranslatedObject = true;
                bmsMacro.ParentId = objectCache.RemoteAddress.NodeId;

                bmsMacro.DeviceType = getDeviceType(binaryBlock.GetDeviceType(i));
                bmsMacro.Condition = getCondition(binaryBlock.GetCompare(i));
                bmsMacro.Count = binaryBlock.GetCount(i);
                // The block's area value goes into DeviceNumber.
                bmsMacro.DeviceNumber = binaryBlock.GetArea(i);
                bmsMacro.OutputType = getOutputType(binaryBlock.GetOutputType(i));
                bmsMacro.OutputNumber = binaryBlock.GetOutputNumber(i);
                // The flag sets the unit of the stored count: a count of 5 means 5 minutes when
                // the flag is set and 5 seconds when it isn't.
                if (binaryBlock.IsTimeInMinutes(i))
                {
                    bmsMacro.ActivationTime = new TimeSpan(0, binaryBlock.GetTime(i), 0);
                }
                else
                {
                    bmsMacro.ActivationTime = new TimeSpan(0, 0, binaryBlock.GetTime(i));
                }
            }
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var settings = configuration as Site;
            // A non-null configuration that is not a Site also ends up here, because the as-cast
            // yields null.
            if (settings == null) throw new ArgumentNullException("configuration");
            if (configurationReader == null) throw new SolroviaException("configurationReader is null");

            var macro = new BuildingManagementSystemMacro();
            // foreach casts each returned entry to BmsMacro, so an entry of any other type throws
            // InvalidCastException.
            var macros = configurationReader.GetAlveViksOfOneSiteAllDetails(settings.SiteNumber, OpenAlveVikType.BmsMacro);
            foreach (BmsMacro bmsMacro in macros)
            {
                macro.SetDeviceType(bmsMacro.LogicalId, getDeviceType(bmsMacro.DeviceType));
                macro.SetCondition(bmsMacro.LogicalId, getCondition(bmsMacro.Condition), bmsMacro.Count);
                macro.SetArea(bmsMacro.LogicalId, bmsMacro.DeviceNumber);
                // An output is written only for a positive OutputNumber. That number is resolved
                // through the reader and the resolved object's LogicalId is written, while
                // ToOpenSolrovia stores the block's output number directly.
                if (bmsMacro.OutputNumber > 0)
                {
                    AlveVik alveVik = configurationReader.ReadConfigurationData(bmsMacro.OutputNumber);
                    macro.SetOutput(bmsMacro.LogicalId, getOutputType(bmsMacro.OutputType), alveVik.LogicalId);
                }

                // Times above 127 seconds are stored as whole minutes with the flag set,
                // truncating: 200 seconds becomes 3 minutes, which ToOpenSolrovia reads back as
                // 180 seconds. Times up to 127 seconds are stored as whole seconds with the flag
                // cleared.
                if (bmsMacro.ActivationTime.TotalSeconds > 127)
                    macro.SetTime(bmsMacro.LogicalId, (int)bmsMacro.ActivationTime.TotalMinutes, true);
                else
                    macro.SetTime(bmsMacro.LogicalId, (int)bmsMacro.ActivationTime.TotalSeconds, false);
            }

            var blocks = new List<ObjectBase>();
            blocks.Add(macro);
            return new ReadOnlyCollection<ObjectBase>(blocks);
        }

        #region Helper Methods
        /// <summary>
        /// CounterCategory values that are not listed map to AccessControlUnit, the same as None.
        /// </summary>
        private static BmsMacroDeviceType getDeviceType(CounterCategory type)
        {
            BmsMacroDeviceType result = BmsMacroDeviceType.AccessControlUnit;
            switch (type)
            {
                case CounterCategory.None:
                    result = BmsMacroDeviceType.AccessControlUnit;
                    break;
                case CounterCategory.CounterArea:
                    result = BmsMacroDeviceType.Area;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps the block's comparison codes one to one onto the BmsMacro ones; a value that is not
        /// listed gives Equal.
        /// </summary>
        private static BmsCompareCondition getCondition(BmsMacroCondition condition)
        {
            BmsCompareCondition result = BmsCompareCondition.Equal;
            switch (condition)
            {
                case BmsMacroCondition.EqualTo:
                    result = BmsCompareCondition.Equal;
                    break;
                case BmsMacroCondition.GreaterThan:
                    result = BmsCompareCondition.Larger;
                    break;
                case BmsMacroCondition.LessThan:
                    result = BmsCompareCondition.Less;
                    break;
                case BmsMacroCondition.NotEqual:
                    result = BmsCompareCondition.NotEqual;
                    break;
                case BmsMacroCondition.GreaterThanOrEqual:
                    result = BmsCompareCondition.LargerEqual;
                    break;
                case BmsMacroCondition.LessThanOrEqual:
                    result = BmsCompareCondition.LessEqual;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Pulse maps to OsDoTrigger and SetTrue to OsDoCtrl; SetFalse or any value that is not
        /// listed gives the member named OutputType.
        /// </summary>
        private static OutputType getOutputType(ActivationType type)
        {
            OutputType result = OutputType.OutputType;
            switch (type)
            {
                case ActivationType.Pulse:
                    result = OutputType.OsDoTrigger;
                    break;
                case ActivationType.SetFalse:
                    result = OutputType.OutputType;
                    break;
                case ActivationType.SetTrue:
                    result = OutputType.OsDoCtrl;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Copies the record for a 1-based id out of the block's binary data and leaves the used
        /// test to CommonUtilities.IsUsed. Array.Copy throws ArgumentException when the data is
        /// shorter than recordSize * id bytes, for example id 2 with a record size of 6 needs 12
        /// bytes.
        /// </summary>
        private static bool IsUsed(BuildingManagementSystemMacro binaryBlock, int id, int recordSize)
        {
            byte[] used = new byte[recordSize];
            Array.Copy(binaryBlock.GetBinaryData(), recordSize * (id - 1), used, 0, recordSize);
            return CommonUtilities.IsUsed(used);
        }

        /// <summary>
        /// Inverse of the CounterCategory overload: Area gives CounterArea, and AccessControlUnit
        /// or any other value gives None.
        /// </summary>
        private static CounterCategory getDeviceType(BmsMacroDeviceType type)
        {
            CounterCategory result = CounterCategory.None;
            switch (type)
            {
                case BmsMacroDeviceType.AccessControlUnit:
                    result = CounterCategory.None;
                    break;
                case BmsMacroDeviceType.Area:
                    result = CounterCategory.CounterArea;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Inverse of the BmsMacroCondition overload, with EqualTo as the fallback for values that
        /// are not listed.
        /// </summary>
        private static BmsMacroCondition getCondition(BmsCompareCondition compare)
        {
            BmsMacroCondition result = BmsMacroCondition.EqualTo;
            switch (compare)
            {
                case BmsCompareCondition.Equal:
                    result = BmsMacroCondition.EqualTo;
                    break;
                case BmsCompareCondition.Larger:
                    result = BmsMacroCondition.GreaterThan;
                    break;
                case BmsCompareCondition.Less:
                    result = BmsMacroCondition.LessThan;
                    break;
                case BmsCompareCondition.NotEqual:
                    result = BmsMacroCondition.NotEqual;
                    break;
                case BmsCompareCondition.LargerEqual:
                    result = BmsMacroCondition.GreaterThanOrEqual;
                    break;
                case BmsCompareCondition.LessEqual:
                    result = BmsMacroCondition.LessThanOrEqual;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Inverse of the ActivationType overload; OutputType.OutputType and any value that is not
        /// listed give SetFalse.
        /// </summary>
        private static ActivationType getOutputType(OutputType type)
        {
            ActivationType result = ActivationType.SetFalse;
            switch (type)
            {
                case OutputType.OsDoTrigger:
                    result = ActivationType.Pulse;
                    break;
                case OutputType.OutputType:
                    result = ActivationType.SetFalse;
                    break;
                case OutputType.OsDoCtrl:
                    result = ActivationType.SetTrue;
                    break;
            }
            return result;
        }
        #endregion
    }
}
