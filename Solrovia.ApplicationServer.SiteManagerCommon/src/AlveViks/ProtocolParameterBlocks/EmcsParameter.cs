/*
 * Holds two retry timings for a ProtocolParameterBlock as TimeSpan values, writes them into a
 * property table as tick counts, and checks each against a limit of 255. The first timing is
 * compared in seconds. The second is compared after dividing its seconds by ten. ValidateData
 * clears ErrorMessage first and returns false at the first failing check, leaving that check's
 * message in place.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    [Serializable]
    public class EmcsParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Limit in whole seconds for TimeBetweenRetries.
        /// </summary>
        const int MaxTimeBetweenRetries = 255;

        /// <summary>
        /// Limit applied to SleepTimeBetweenRetries after its seconds are divided by ten, so the
        /// longest accepted span is 2550 seconds.
        /// </summary>
        const int MaxSleepTimeBetweenRetries = 255;

        [LocDisplayName("EmcsParameter_Display_TimeBetweenRetries")]
        [PropertyOrder(1)]

        [TypeConverterAttribute(typeof(TimeSpanInSecondConverter))]
        [LocDescription("EmcsParameter_Description_TimeBetweenRetries")]
        [RtuConfigurationBlock("RN*", 7, 1)]
        public TimeSpan TimeBetweenRetries { get; set; }

        [LocDisplayName("EmcsParameter_Display_SleepTimeBetweenRetries")]
        [PropertyOrder(2)]

        [TypeConverterAttribute(typeof(TimeSpanInTenSecondConverter))]
        [LocDescription("EmcsParameter_Description_SleepTimeBetweenRetries")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan SleepTimeBetweenRetries { get; set; }

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);

            // Both TimeSpans are stored as Ticks (a long) rather than as seconds, so anything
            // reading the table must rebuild them from ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "TimeBetweenRetries", TimeBetweenRetries.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "SleepTimeBetweenRetries", SleepTimeBetweenRetries.Ticks);
        }

        #region Data validation
        public override bool ValidateData()
        {
            bool isValid = true;
            ErrorMessage = string.Empty;

            #region check MaxTimeBetweenRetries

            // TotalSeconds is a double, so 255.5 seconds already exceeds the limit and fails.
            if (TimeBetweenRetries.TotalSeconds < 0 || TimeBetweenRetries.TotalSeconds > MaxTimeBetweenRetries)
            {
                ErrorMessage = ResourceManager.GetString("EmcsParameter_Error_MaxTimeBetweenRetries");
                return false;
            }

            #endregion

            #region check MaxSleepTimeBetweenRetries

            // The division by 10 scales the limit: 2550 s gives 255 and passes, while 2551 s gives
            // 255.1 and fails.
            if (SleepTimeBetweenRetries.TotalSeconds < 0 || SleepTimeBetweenRetries.TotalSeconds/10 > MaxSleepTimeBetweenRetries)
            {
                ErrorMessage = ResourceManager.GetString("EmcsParameter_Error_MaxSleepTimeBetweenRetries");
                return false;
            }

            #endregion

            return isValid;
        }
        #endregion
    }
}
