/*
 * Converts the logical settings of one alarm input between the binary InputConfiguration block and
 * the cached Input object, in both directions. ToOpenSolrovia only fills in an Input already in
 * the cache and flagged as translated. ToPelnoZo builds a new block and resolves stored object ids
 * into logical ids through the configuration reader. The isolation modes and the area number are
 * the only values reshaped on the way: isolation modes go through a comma-separated enum-name
 * string, and the area number goes through a string that is reduced to the range 1 to 8.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;

using AlveVik = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik;
using Input = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Input;
using Output = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Output;
using InputActivation = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.InputActivation;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    /// <summary>
    /// Holds no state of its own; the reader is used only by ToPelnoZo to look up the output and
    /// activation objects an input refers to.
    /// </summary>
    public sealed class InputConfigurationTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        public InputConfigurationTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var binaryBlock = (InputConfiguration)configuration;
            var input = objectCache.GetAlveVik(configuration.Id, OpenAlveVikType.Input) as Input;

            // createInput in InputDeviceConfigurationTranslator stores an Input under the block's
            // Id and sets IsTranslatedObject, so that translator must handle the matching device
            // block first, or this call changes nothing.
            if (input == null || !input.IsTranslatedObject) return;

            input.LogicalId = configuration.Id;
            // The flags value becomes its enum name string, which ToPelnoZo splits on commas and
            // parses back.
            input.IsolationMode = CommonUtilities.ConvertToStringFormat(
                (int)binaryBlock.IsolationMode, typeof(ConfigurationAreaModes));
            input.InputCategory = binaryBlock.InputCategory;
            input.SelfTestType = binaryBlock.SelfTestType;
            input.SubcategoryFire = binaryBlock.SubcategoryFire;
            input.ReportTroubleAsNormal = binaryBlock.ReportTroubleAsNormal;
            input.SelfTestOnDay = binaryBlock.SelfTestOnDay;
            input.SelfTestUsingOutput = binaryBlock.SelfTestUsingOutput;
            input.Activation = binaryBlock.OutputLinkClass;
            input.Latched = binaryBlock.Latched;
            input.EntryDelay = binaryBlock.EntryDelay;
            input.EnableAlarmReporting = binaryBlock.EnableAlarmReporting;
            input.Areas = binaryBlock.AreaAccess.ToString(CultureInfo.InvariantCulture);
            // Each call appends one more row pairing the area number with the Area type; rows
            // already in the table are left in place.
            input.AlveVikAreaInfo.Rows.Add(new object[]
            {
                binaryBlock.AreaAccess,
                OpenAlveVikType.Area
            });
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var src = configuration as Input;
            if (src == null) return null;

            var input = new InputConfiguration(src.LogicalId);

            var isolationModes = ConfigurationAreaModes.None;
            // Empty parts are dropped, so an empty string leaves the result at None, and "A, B"
            // yields the two names A and B, which are trimmed before parsing.
            var modes = src.IsolationMode.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var mode in modes)
            {
                // Enum.Parse throws ArgumentException for any name that is not a member of
                // ConfigurationAreaModes.
                var isolationMode = (ConfigurationAreaModes)Enum.Parse(typeof(ConfigurationAreaModes), mode.Trim());

                // All or None replaces whatever was combined so far and ends the loop, so "A, All"
                // gives All and "None, A" gives None.
                if (isolationMode == ConfigurationAreaModes.All || isolationMode == ConfigurationAreaModes.None)
                {
                    isolationModes = isolationMode;
                    break;
                }
                isolationModes |= isolationMode;
            }
            input.IsolationMode = isolationModes;

            input.InputCategory = src.InputCategory;
            input.SelfTestType = src.SelfTestType;
            input.SubcategoryFire = src.SubcategoryFire;
            input.ReportTroubleAsNormal = src.ReportTroubleAsNormal;
            input.SelfTestOnDay = src.SelfTestOnDay;

            // The stored value is an object id; it is swapped for that output's logical id only
            // for SolroviaTest inputs with a positive id, otherwise the block keeps its default.
            if (src.SelfTestType == TestType.SolroviaTest && src.SelfTestUsingOutput > 0)
            {
                var output = (Output)configurationReader.ReadConfigurationData(src.SelfTestUsingOutput);
                input.SelfTestUsingOutput = output.LogicalId;
            }

            if (src.Activation > 0)
            {
                // A positive Activation is likewise an object id that is replaced by the logical
                // id of its InputActivation.
                var inputActivation = (InputActivation)configurationReader.ReadConfigurationData(src.Activation);
                input.OutputLinkClass = inputActivation.LogicalId;
            }

            input.Latched = src.Latched;
            input.EntryDelay = src.EntryDelay;
            input.EnableAlarmReporting = src.EnableAlarmReporting;

            // Convert.ToInt32 returns 0 for a null string and throws FormatException for text that
            // is not a number.
            var areaValue = Convert.ToInt32(
                src.Areas, System.Globalization.CultureInfo.InvariantCulture);
            // Wraps any positive area into 1 to 8: 8 stays 8, 9 becomes 1, 17 becomes 1; zero or
            // negative leaves AreaAccess at its default.
            if (areaValue > 0) input.AreaAccess = ((areaValue - 1) % 8) + 1;

            var result = new List<ObjectBase>
            {
                input
            };

            return new ReadOnlyCollection<ObjectBase>(result);
        }
    }
}
