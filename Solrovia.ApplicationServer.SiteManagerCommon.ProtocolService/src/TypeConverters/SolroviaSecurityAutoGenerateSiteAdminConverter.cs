/*
 * Shows every SiteAutoAdmin value as a localized label and converts a chosen label back to the
 * enum. GetStandardValues fills a label-to-value dictionary from resource strings; ConvertTo
 * searches it by value, filling it first if empty, and ConvertFrom looks labels up in it without
 * filling it. The list is always offered and string input needs only an
 * ApplicationServerSettingsData instance, with no authentication mode check. NotSupportedException
 * failures are shown through the instance's display provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using Solrovia.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
	public class SolroviaSecurityAutoGenerateSiteAdminConverter : EnumConverter
	{

		/// <summary>
		/// Shared label-to-value map, cleared and refilled on each GetStandardValues call.
		/// </summary>
		private Dictionary<String, SiteAutoAdmin> _dictionary = new Dictionary<string, SiteAutoAdmin>( );

		public SolroviaSecurityAutoGenerateSiteAdminConverter( Type type )
			: base( type )
		{
		}

		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		[ SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" ) ]
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			StandardValuesCollection result = null;
			try
			{
				// Clearing avoids duplicate keys on repeat calls; if Add throws, for example for
				// two members with one label, the catch reports it, result stays null and earlier
				// labels remain.
				_dictionary.Clear( );
				foreach ( SiteAutoAdmin value in Enum.GetValues( typeof( SiteAutoAdmin ) ) )
				{
					// Each key is the resource found under the SiteAutoAdmin prefix plus the
					// member name.
					_dictionary.Add( ResourceManager.GetString( "ApplicationServerConfiguration_SiteAutoAdmin_" + value.ToString( ) ), value );
				}

				result = new StandardValuesCollection( _dictionary.Values );
			}
			catch ( Exception ex )
			{
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
			}

			return result;
		}

		/// <summary>
		/// True restricts choices to the listed values.
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return true;
		}

		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			bool result = false;
			try
			{
				if ( destinationType == typeof( SiteAutoAdmin ) )
				{
					result = true;
				}
				else
				{
					result = base.CanConvertTo( context, destinationType );
				}
			}
			catch ( NotSupportedException ex )
			{
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
			}

			return result;
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			string result = string.Empty;
			try
			{
				// Enum-to-string is served from the labels; other pairs go to EnumConverter, and
				// its NotSupportedException leaves result as string.Empty.
				if ( destinationType == typeof( string ) && value is SiteAutoAdmin )
				{
					// A count of zero triggers the fill, so a partly filled dictionary is not
					// rebuilt here.
					if ( _dictionary.Count == 0 )
						GetStandardValues( context );
					// First matching label wins; a member without one gives string.Empty.
					foreach ( KeyValuePair<String, SiteAutoAdmin> pair in _dictionary )
					{
						if ( pair.Value == (SiteAutoAdmin)value )
						{
							result = pair.Key;
							break;
						}
					}
				}
				else
				{
					result = (string)base.ConvertTo( context, culture, value, destinationType );
				}
			}
			catch ( NotSupportedException ex )
			{
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
			}
			return result;
		}

		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			bool result = false;
			try
			{
				// A string is accepted for any ApplicationServerSettingsData instance, whatever
				// its mode; other sources follow EnumConverter.
				if ( sourceType == typeof( string ) )
				{
					ApplicationServerSettingsData applicationServerConfigurationData = context.Instance as ApplicationServerSettingsData;
					if ( applicationServerConfigurationData != null )
					{
						result = true;
					}
				}
				else
				{
					result = base.CanConvertFrom( context, sourceType );
				}
			}
			catch ( NotSupportedException ex )
			{
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
			}
			return result;
		}

		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			object result = null;
			try
			{
				if ( value is string )
				{
					// The text must match a label exactly; unknown text throws
					// KeyNotFoundException, which reaches the caller, and before any fill no label
					// converts.
					result = _dictionary[ value as string ];
				}
				else
				{
					result = base.ConvertFrom( context, culture, value );
				}
			}
			catch ( NotSupportedException ex )
			{
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
			}
			return result;
		}
	}
}
