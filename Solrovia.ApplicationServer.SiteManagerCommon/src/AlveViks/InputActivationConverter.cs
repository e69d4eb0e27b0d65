/*
 * Shows an input's activation, stored as a long Id, as the display name of a site activation, and
 * parses a name back to its Id. Both directions look the Id up in a list of AlveVikBasicDetails
 * fetched for the edited Input's controller and site. That list is cached in a field and fetched
 * again once the RefreshMonitor reports that its ten-second interval has passed. Ids of zero or
 * below show the SiteManager_InputActivations_None text, which parses back to zero. Only
 * NotSupportedException is caught and reported through the display provider; other exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging;
using System.Globalization;
using System.ComponentModel;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class InputActivationConverter : Int64Converter
    {
        #region Private Data

        /// <summary>
        /// Shared by ConvertTo and ConvertFrom, so a refresh granted in either direction restarts
        /// the interval for both.
        /// </summary>
        private readonly RefreshMonitor refreshMonitor = new RefreshMonitor(new TimeSpan(0, 0, 10));

        /// <summary>
        /// Null until the first lookup; after that it is replaced only by a new fetch.
        /// </summary>
        private ICollection<AlveVikBasicDetails> activations;

        #endregion

        /// <summary>
        /// No drop-down list is offered; values are typed as text and mapped by ConvertFrom.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // This causes problems with the rendering of values in the "Inputs" property editor
            // Window. "Door", so leave it off.
            return false;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;
            try
            {
                if (destinationType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ns)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ns);
            }
            return returnValue;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                // Only a boxed long takes this path; other values or destination types go to
                // Int64Converter.
                if (destinationType == typeof(string) && (value is long))
                {
                    long inputActivation = (long)value;
                    // Zero and negative Ids alike are shown as the None text.
                    if (inputActivation > 0)
                    {
                        Input input = (context != null) ? context.Instance as Input : null;
                        // Without an Input there is no controller or site to fetch from, so the
                        // empty string is returned.
                        if (input == null)
                            return returnValue;
						// While activations is null the monitor is not asked, so its clock still
						// holds its initial past time and the next conversion fetches again. For
						// example, a first fetch on an empty cache is followed by a second fetch
						// on the next call; after that, a fetch happens only once more than 10 s
						// have passed since the second one.
						if (activations == null || refreshMonitor.ShouldRefresh())
						{
							activations = AlveVikBasicDetails.GetSiteObjectDetails(input.Controller, OpenAlveVikType.Activation, input.SiteId);
						}

                        // The first matching Id wins; an Id with no match leaves the empty string.
                        foreach (AlveVikBasicDetails details in activations)
                        {
                            if (details.Id == (long)value)
                            {
                                returnValue = details.DisplayName;
                                break;
                            }
                        }
                    }
                    else
                    {
                        returnValue = ResourceManager.GetString("SiteManager_InputActivations_None");
                    }
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ns)
            {
                 if (context != null)
                {
                     ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ns);
                 }
            }
            return returnValue;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                    // Any instance that is not an Input keeps text entry allowed.
                    Input inputObject = context.Instance as Input;

                    if (inputObject != null)
                    {
                        ConfigurationAreaModes inputModes = inputObject.IsolationModes;
                        // Text entry is refused as soon as any one of the three isolation modes is
                        // set.
                        if ((inputModes & (ConfigurationAreaModes.OnUnsealed | ConfigurationAreaModes.OnSealed | ConfigurationAreaModes.OffSealed)) != ConfigurationAreaModes.None)
                        {
                            // If we can enable isolation modes in the input, we cannot associate with a global alarm, 
                            // as we do not broadcast isolation modes on global alarms.
                            returnValue = false;
                        }
                    }
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException ns)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ns);
            }
            return returnValue;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string inputActivation = value as string;
                if (inputActivation != null)
                {
                    // Compared by exact string equality against the current resource text.
                    if (inputActivation == ResourceManager.GetString("SiteManager_InputActivations_None"))
                        returnValue = (long)0;
                    else
                    {
                        Input input = (context != null) ? context.Instance as Input : null;
                        // Returns null when there is no Input to fetch activations for.
                        if (input == null)
                            return returnValue;
						if (activations == null || refreshMonitor.ShouldRefresh())
						{
							activations = AlveVikBasicDetails.GetSiteObjectDetails(input.Controller, OpenAlveVikType.Activation, input.SiteId);
						}

                        // There is no break, so if several activations share a name, the last
                        // one's Id is kept; an unknown name leaves null.
                        foreach (AlveVikBasicDetails details in activations)
                        {
                            if (details.DisplayName == inputActivation)
                                returnValue = details.Id;
                        }
                    }
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }

            }
            catch (NotSupportedException ns)
            {
                 if (context != null)
                {
                     ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ns);
                 }
            }
            return returnValue;
        }
    }
}
