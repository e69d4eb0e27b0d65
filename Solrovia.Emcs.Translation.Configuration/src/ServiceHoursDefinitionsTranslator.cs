/*
 * Translates service access hours between one ServiceHoursDefinitions block and Area objects.
 * Inbound, the same block is applied to every Area in the cache, and each area is stored back.
 * Outbound, the site's common Area properties are read and copied into a new block, with the
 * comma-separated day and isolated-point lists parsed into flag values. When the reader returns no
 * Area, the block keeps its default values.
 */
using System;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Solrovia.Exceptions;
using OperationDays = Solrovia.Emcs.Translation.Zendenex.Configuration.OperationDays;
using ConfigurationAreaModes = Solrovia.Emcs.Translation.Zendenex.Configuration.ConfigurationAreaModes;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class ServiceHoursDefinitionsTranslator : IConfigurationTranslator<ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        public ServiceHoursDefinitionsTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var serviceHoursDefinitions = (ServiceHoursDefinitions)configuration;
            var openAreas = objectCache.GetAlveVikLookup(OpenAlveVikType.Area);
            // Areas are copied to a separate list first because StoreAlveVik below writes
            // into the cache that the lookup enumerates.
            var newList = new System.Collections.ArrayList();
            foreach (var area in openAreas.Values)
            {
                newList.Add(area);
            }

            foreach (var item in newList)
            {
                var area = (Area)item;
                // Every cached area receives identical start, end, duration, days and isolated
                // points; no area is singled out.
                translate(area, serviceHoursDefinitions);
                objectCache.StoreAlveVik(area);
            }
        }

        public System.Collections.Generic.ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var site = configuration as Site;
            if (site == null)
                throw new ArgumentNullException("configuration");

            var binaryData = new ServiceHoursDefinitions();
            this.getArea(site.SiteNumber, binaryData);        
            var list = new System.Collections.Generic.List<ObjectBase>();
            list.Add(binaryData);

            return new System.Collections.ObjectModel.ReadOnlyCollection<ObjectBase>(list);
        }

        private void getArea(long siteNumber, ServiceHoursDefinitions binaryBlock)
        {
            // ToPelnoZo goes through here, so a translator built without a reader fails with
            // SolroviaException at the first outbound call, not at construction.
            if (this.configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            var area = this.configurationReader.GetCommonProperties<Area>(siteNumber);
            if (area != null)
            {
                binaryBlock.StartTime = area.ServiceAccessHours.StartTime;
                binaryBlock.EndTime = area.ServiceAccessHours.EndTime;
                binaryBlock.Duration = area.ServiceAccessHours.Duration;
                binaryBlock.DaysAllowed = getDaysAllowed(area.ServiceAccessHours.DaysAllowed);
                binaryBlock.InputsIsolated = getPointsIsolated(area.ServiceAccessHours.PointsIsolated);
            }
        }

        /// <summary>
        /// Each comma-separated name is trimmed, parsed with Enum.Parse and OR-ed in, so "A, B"
        /// gives A | B. Null or empty text gives 0, while an unknown name, or an empty entry such
        /// as one left by a trailing comma, makes Enum.Parse throw ArgumentException.
        /// </summary>
        private static OperationDays getDaysAllowed(string daysAllowed)
        {
            OperationDays days = 0;
            if (!string.IsNullOrEmpty(daysAllowed))
            {
                var splitDayStr = daysAllowed.Split(',');
                foreach (var item in splitDayStr)
                {
                    days |= (OperationDays)Enum.Parse(typeof(OperationDays), item.Trim());
                }
            }

            return days;
        }

        /// <summary>
        /// Works the same way as getDaysAllowed but over ConfigurationAreaModes; the result
        /// accumulates in a local named days even though it holds modes.
        /// </summary>
        private static ConfigurationAreaModes getPointsIsolated(string pointsIsolated)
        {
            ConfigurationAreaModes days = 0;
            if (!string.IsNullOrEmpty(pointsIsolated))
            {
                var splitPointsIsoStr = pointsIsolated.Split(',');
                foreach (var item in splitPointsIsoStr)
                {
                    days |= (ConfigurationAreaModes)Enum.Parse(typeof(ConfigurationAreaModes), item.Trim());
                }
            }

            return days;
        }

        private static void translate(Area area, ServiceHoursDefinitions binaryBlock)
        {
            area.ServiceAccessHours.StartTime = binaryBlock.StartTime;
            area.ServiceAccessHours.EndTime = binaryBlock.EndTime;
            area.ServiceAccessHours.Duration = binaryBlock.Duration;
            // The flag sets are passed to CommonUtilities.ConvertToStringFormat as int values,
            // together with their enum type, to produce the string properties on
            // ServiceAccessHours.
            area.ServiceAccessHours.DaysAllowed = CommonUtilities.ConvertToStringFormat((int)binaryBlock.DaysAllowed, typeof(OperationDays));
            area.ServiceAccessHours.PointsIsolated = CommonUtilities.ConvertToStringFormat((int)binaryBlock.InputsIsolated, typeof(ConfigurationAreaModes));
        }
    }
}
