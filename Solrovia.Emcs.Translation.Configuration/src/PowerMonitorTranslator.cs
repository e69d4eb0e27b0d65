/*
 * Converts power monitor settings in both directions between a raw binary block and a power supply
 * object. ToOpenSolrovia finds or creates the power supply in the object cache and parents it to
 * the remote controller. It then scales the raw 0 to 1023 range values into fractions of a full
 * scale of 16, 24.5 or 100. ToPelnoZo builds a new block from a power supply and scales those
 * values back. Range and the three maximum constants define both scalings, so a change to one must
 * hold for both directions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Exceptions;
using Solrovia.ApplicationServer.SiteManagerCommon.Constants;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class PowerMonitorTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        /// <summary>
        /// Full-scale raw reading; a raw value of 1023 maps to the matching maximum below.
        /// </summary>
        private const int Range = 1023;
        private const float MaxBatteryValue = 16;
        private const float MaxSupplyValue = 24.5f;
        private const float MaxTemperatureValue = 100;

        public PowerMonitorTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        /// <summary>
        /// Fills the cached power supply in place and returns nothing.
        /// </summary>
        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            Controller controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;

            PowerMonitor powerMon = (PowerMonitor)configuration;

            // Blocks that are unused or disabled are skipped before anything in the cache is
            // created or changed.
            if (!CommonUtilities.IsUsed(powerMon.GetBinaryData()))
            {
                return;
            }

            if (!powerMon.Enabled)
            {
                return;
            }

            PowerSupply powerSupply = objectCache.GetAlveVik(powerMon.Id, OpenAlveVikType.PowerSupply) as PowerSupply;

            // A missing power supply is created with the block's id and stored before its fields
            // are set, so later lookups by that id find it.
            if (powerSupply == null)
            {
                powerSupply = new PowerSupply();
                powerSupply.LogicalId = powerMon.Id;
                objectCache.StoreAlveVik(powerSupply);
            }

            powerSupply.IsTranslatedObject = true;

            powerSupply.ParentId = controller.LogicalId;

            powerSupply.DeviceAddress = powerMon.DeviceAddress;
            powerSupply.BatteryTestTime = powerMon.BatteryTestTime;
            powerSupply.BatteryTestPeriod = powerMon.BatteryTestPeriod;
            // The charger flag is inverted here and inverted again in ToPelnoZo, so a round trip
            // keeps the original value.
            powerSupply.NotToUseControllerOnboardCharger = !powerMon.NotToUseControllerOnboardCharger;

            // Raw to scaled, rounded to two places. Raw 512 gives 512*16/1023 = 8.0078, which is
            // stored as 8.01, and raw 1023 gives the full 16. Supply and temperature use 24.5 and
            // 100 in the same way.
            powerSupply.BatteryLowerRange = (float)Math.Round((powerMon.BatteryLowerRange * MaxBatteryValue / Range), 2);
            powerSupply.BatteryUpperRange = (float)Math.Round((powerMon.BatteryUpperRange * MaxBatteryValue / Range), 2);
            powerSupply.SupplyLowerRange = (float)Math.Round((powerMon.SupplyLowerRange * MaxSupplyValue / Range), 2);
            powerSupply.SupplyUpperRange = (float)Math.Round((powerMon.SupplyUpperRange * MaxSupplyValue / Range), 2);
            powerSupply.TemperatureLowerRange = (float)Math.Round((powerMon.TemperatureLowerRange * MaxTemperatureValue / Range), 2);
            powerSupply.TemperatureUpperRange = (float)Math.Round((powerMon.TemperatureUpperRange * MaxTemperatureValue / Range), 2);
            powerSupply.AmpereHours = powerMon.AmpereHours;
            powerSupply.NominalCurrentDrain = powerMon.NominalCurrentDrain;
            powerSupply.PrewarningTime = powerMon.PreWarningTime;
            powerSupply.ReportAsMainUnit = powerMon.ReportAsMainUnit;
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            PowerSupply powerSupply = configuration as PowerSupply;

            // Any configuration that is not a PowerSupply is reported as ArgumentNullException,
            // not only null.
            if (powerSupply == null) throw new ArgumentNullException("configuration");
            if (configurationReader == null) throw new SolroviaException("configurationReader is null");
            
              
            PowerMonitor powerMon = new PowerMonitor(powerSupply.LogicalId);

            powerMon.DeviceAddress = powerSupply.DeviceAddress;
            powerMon.BatteryTestTime = powerSupply.BatteryTestTime;
            powerMon.BatteryTestPeriod = powerSupply.BatteryTestPeriod;
            powerMon.NotToUseControllerOnboardCharger = !powerSupply.NotToUseControllerOnboardCharger;
            // Scaled back to raw and rounded to the nearest integer. For example, 8.01*1023/16 =
            // 512.14 gives 512, so this value survives the two-place rounding of a round trip.
            powerMon.BatteryLowerRange = (int)Math.Round((powerSupply.BatteryLowerRange * Range / MaxBatteryValue));
            powerMon.BatteryUpperRange = (int)Math.Round((powerSupply.BatteryUpperRange * Range / MaxBatteryValue));
            powerMon.SupplyLowerRange = (int)Math.Round((powerSupply.SupplyLowerRange * Range / MaxSupplyValue));
            powerMon.SupplyUpperRange = (int)Math.Round((powerSupply.SupplyUpperRange * Range / MaxSupplyValue));
            powerMon.TemperatureLowerRange = (int)Math.Round((powerSupply.TemperatureLowerRange * Range / MaxTemperatureValue));
            powerMon.TemperatureUpperRange = (int)Math.Round((powerSupply.TemperatureUpperRange * Range / MaxTemperatureValue));
            powerMon.AmpereHours = powerSupply.AmpereHours;
            powerMon.NominalCurrentDrain = powerSupply.NominalCurrentDrain;
            powerMon.PreWarningTime = powerSupply.PrewarningTime;
            powerMon.ReportAsMainUnit = powerSupply.ReportAsMainUnit;

            List<ObjectBase> objects = new List<ObjectBase>();
            objects.Add(powerMon);

            // Returns a read-only collection that holds exactly one new block.
            return new ReadOnlyCollection<ObjectBase>(objects);
        }
    }
}
