/*
 * Converts analogue input settings between the panel's parameter record and the site model's
 * AnalogueInput object. Trigger levels are scaled between a raw 0–255 range and 0–10 volts. On
 * import, unused records are skipped, and the cached input is reused or created. The input is
 * linked to its area only if that area is cached. Export builds a new parameter record from the
 * model object, with the triggers rounded back to raw integers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class AnalogueInputTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;
        /// <summary>
        /// Raw trigger values run up to this number, which maps to MaxVoltage.
        /// </summary>
        private const int Range = 255;
        private const float MaxVoltage = 10.0f;

        public AnalogueInputTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var analogueInput = (AnalogueInputParameters)configuration;
            // Records that CommonUtilities.IsUsed reports as unused are ignored entirely, so no
            // object is created for them.
            if (!CommonUtilities.IsUsed(analogueInput.GetBinaryData()))
                return;

            // The cached input is looked up by the record's Id; a new one is created and stored
            // under that Id when missing.
            var openAlveVik = objectCache.GetAlveVik(analogueInput.Id, OpenAlveVikType.AnalogInput) as AnalogueInput;
            if (openAlveVik == null)
            {
                openAlveVik = new AnalogueInput();
                openAlveVik.IsTranslatedObject = true;
                openAlveVik.LogicalId = analogueInput.Id;
                objectCache.StoreAlveVik(openAlveVik);
            }

            openAlveVik.IsTranslatedObject = true;
            // Raw to volts rounded to two places, e.g. raw 128 gives 1280 / 255 = 5.0196, so 5.02.
            openAlveVik.HighTrigger = (float) Math.Round((analogueInput.HighTriggerValue*MaxVoltage)/Range, 2);
            openAlveVik.Resolution = analogueInput.Resolution;
            openAlveVik.AlarmDuringTriggers = analogueInput.EnableAlarmOutsideRange;
            // Areas holds the single area number as invariant-culture text.
            openAlveVik.Areas = analogueInput.Area.ToString( CultureInfo.InvariantCulture );
            openAlveVik.LowTrigger = ( float ) Math.Round( ( analogueInput.LowTriggerValue * MaxVoltage ) / Range, 2 );
            openAlveVik.LatchedPoint = analogueInput.LatchedPoint;
            openAlveVik.NoNotifyAlarm = analogueInput.NoNotifyAlarm;

            //add missing area
            var area = objectCache.GetAlveVik(analogueInput.Area, OpenAlveVikType.Area) as Area;
            // The area row is added only when the area object is already in the cache.
            if (area != null)
                openAlveVik.AlveVikAreaInfo.Rows.Add( analogueInput.Area, OpenAlveVikType.Area ); 
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var openSolroviaAnalogueInput = configuration as AnalogueInput;
            if (openSolroviaAnalogueInput == null)
                throw new ArgumentNullException("configuration");
            if (this.configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            var zendenexAnalogueInput = new AnalogueInputParameters(openSolroviaAnalogueInput.LogicalId);
            // Volts back to raw, e.g. 5.02 gives 5.02 × 255 / 10 = 128.01, rounded to 128, so the
            // import example round-trips.
            zendenexAnalogueInput.HighTriggerValue = ( int ) Math.Round((openSolroviaAnalogueInput.HighTrigger*Range)/MaxVoltage);
            zendenexAnalogueInput.Resolution = openSolroviaAnalogueInput.Resolution;
            zendenexAnalogueInput.EnableAlarmOutsideRange = openSolroviaAnalogueInput.AlarmDuringTriggers;
            // Areas must parse as one integer; text listing several areas makes Convert.ToInt32
            // throw.
            zendenexAnalogueInput.Area = Convert.ToInt32(openSolroviaAnalogueInput.Areas, CultureInfo.InvariantCulture);
            zendenexAnalogueInput.LowTriggerValue = (int) Math.Round((openSolroviaAnalogueInput.LowTrigger*Range)/MaxVoltage);
            zendenexAnalogueInput.LatchedPoint = openSolroviaAnalogueInput.LatchedPoint;
            zendenexAnalogueInput.NoNotifyAlarm = openSolroviaAnalogueInput.NoNotifyAlarm;

            var configCollection = new List<ObjectBase> {zendenexAnalogueInput};
            return new ReadOnlyCollection<ObjectBase>(configCollection);
        }
    }
}
