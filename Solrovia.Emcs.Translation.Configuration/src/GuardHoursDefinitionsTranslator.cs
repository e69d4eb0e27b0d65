/*
 * Carries a site's guard hours between a binary GuardHoursDefinitions block and Area objects.
 * ToOpenSolrovia copies the block's start, end, duration and allowed days onto every zone object
 * in the object cache and stores each one back. ToPelnoZo reads the Area common properties for a
 * Site's number through the configuration reader and packs them into a single block. Allowed days
 * are held as an OperationDays value in the block and as comma-separated names on the area.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerResources.Enums.Area;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.SiteManagerResources.DataTypes;
using Solrovia.Exceptions;
using Solrovia.ResourceManagement;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class GuardHoursDefinitionsTranslator :
        IConfigurationTranslator<Emcs.Translation.Zendenex.Configuration.ObjectBase>
    {
        private readonly IConfigurationDataReader configurationReader;

        public GuardHoursDefinitionsTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var binaryBlock = (GuardHoursDefinitions)configuration;

            var alveVikDictionary = objectCache.GetAlveVikLookup(Messaging.OpenAlveVikType.objZone);
            // The zone values are copied into a separate list first because StoreAlveVik
            // may change the cache lookup, and enumerating a dictionary while it changes throws.
            var alveVikList = new ArrayList();

            foreach (AlveVik pObj in alveVikDictionary.Values)
            {
                alveVikList.Add(pObj);
            }
            foreach (AlveVik pObj in alveVikList)
            {
                // Each zone in the lookup is cast to Area. An object of another type stops the
                // loop with an InvalidCastException, and the zones handled before it stay stored.
                var area = (Area)pObj;
                translate(area, binaryBlock);
                objectCache.StoreAlveVik(pObj);
            }

        }
        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var settings = configuration as Site;
            // The as-cast yields null for any argument that is not a Site, so those arguments also
            // end up here.
            if (settings == null)
                throw new ArgumentNullException("configuration");

            var binaryBlock = new GuardHoursDefinitions();
            getArea(settings.SiteNumber, binaryBlock);

            var list = new List<ObjectBase> { binaryBlock };
            return new ReadOnlyCollection<ObjectBase>(list);
        }

        private void getArea(Int64 siteNumber, GuardHoursDefinitions binaryBlock)
        {
            if (configurationReader == null)
                throw new SolroviaException("configurationReader is null");
            var area = configurationReader.GetCommonProperties<Area>(siteNumber);
            // When no area is found, the block keeps its default field values.
            if (null != area)
            {
                binaryBlock.StartTime = area.GuardHours.StartTime;
                binaryBlock.EndTime = area.GuardHours.EndTime;
                binaryBlock.Duration = area.GuardHours.Duration;
                binaryBlock.DaysAllowed = getDaysAllowed(area.GuardHours.DaysAllowed);
            }
        }

        private static OperationDays getDaysAllowed(string daysAllowed)
        {
            var values = default(OperationDays);
            // A null or empty string yields the enum's default zero value.
            if (!string.IsNullOrEmpty(daysAllowed))
            {
                var days = daysAllowed.Split(',');
                foreach (var day in days)
                {
                    // Each trimmed name is parsed and OR-ed in, so a list of two names sets both
                    // values and a repeated name changes nothing. A name that Enum.Parse cannot
                    // recognise makes it throw.
                    values |= (OperationDays)Enum.Parse(typeof(OperationDays), day.Trim());
                }
            }
            return values;
        }

        private static void translate(Area area, GuardHoursDefinitions binaryBlock)
        {
            area.GuardHours.StartTime = binaryBlock.StartTime;
            area.GuardHours.EndTime = binaryBlock.EndTime;
            area.GuardHours.Duration = binaryBlock.Duration;

            area.GuardHours.DaysAllowed =
                CommonUtilities.ConvertToStringFormat((int)binaryBlock.DaysAllowed, typeof(OperationDays));
        }
    }
}
