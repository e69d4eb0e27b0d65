/*
 * Shows ContextOptions values as localized labels and maps a chosen label back to the enum, for an
 * edited ApplicationServerSettingsData instance. GetStandardValues fills a label-to-value
 * dictionary from resource strings; ConvertTo searches that dictionary by value and ConvertFrom
 * looks labels up in it, so all three share it. ConvertTo fills an empty dictionary first, while
 * ConvertFrom relies on one of the other two having run. Both the list and string input depend on
 * Active_Directory_Users mode, and NotSupportedException failures are reported through the
 * instance's display provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Text;
using Solrovia.Configuration;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
	public class ContextOptionsConverter : EnumConverter
	{

		/// <summary>
		/// Keys are resource labels and values the enum members; it is cleared and refilled on each
		/// GetStandardValues call.
		/// </summary>
		private Dictionary<String, ContextOptions> _dictionary = new Dictionary<string, ContextOptions>( );

		public ContextOptionsConverter( Type type ) : base( type )
		{
		}

		/// <summary>
		/// No list is offered unless the edited object is ApplicationServerSettingsData in
		/// Active_Directory_Users mode.
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			ApplicationServerSettingsData applicationServerConfigurationData = context.Instance as ApplicationServerSettingsData;
			if ( applicationServerConfigurationData != null )
			{
				if ( applicationServerConfigurationData.SolroviaSecurityAuthenticationMode == AuthenticationMode.Active_Directory_Users )
					return true;
			}

			return false;
		}

		[ SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" ) ]
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			StandardValuesCollection result = null;
			try
			{
				// Clearing avoids a duplicate-key failure on repeat calls; if Add still throws,
				// for example when two members get one label, the catch below reports it, result
				// stays null and the dictionary holds only the labels added up to that point.
				_dictionary.Clear( );
				foreach ( ContextOptions value in Enum.GetValues( typeof( ContextOptions ) ) )
				{
					// Each key is the resource found under the ContextOptions prefix plus the
					// member name.
					_dictionary.Add( ResourceManager.GetString( "ApplicationServerConfiguration_ContextOptions_" + value.ToString( ) ), value );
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
		/// True makes the listed values the only valid choices.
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
				if ( destinationType == typeof( ContextOptions ) )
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
				// Only enum-to-string is served from the labels; other requests go to
				// EnumConverter, and a NotSupportedException from it leaves result as
				// string.Empty.
				if ( destinationType == typeof( string ) && value is ContextOptions )
				{
					// A count of zero triggers the fill, so a dictionary left partly filled by a
					// failed build is used as it is.
					if ( _dictionary.Count == 0 )
						GetStandardValues( context );
					// First label whose value equals the argument is returned; a value with no
					// label yields string.Empty.
					foreach ( KeyValuePair<String, ContextOptions> pair in _dictionary )
					{
						if ( pair.Value == (ContextOptions)value )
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
				// Text is accepted only on an ApplicationServerSettingsData instance in
				// Active_Directory_Users mode; other source types follow EnumConverter.
				if ( sourceType == typeof( string ) )
				{
					ApplicationServerSettingsData applicationServerConfigurationData = context.Instance as ApplicationServerSettingsData;
					if ( applicationServerConfigurationData != null )
					{
						if ( applicationServerConfigurationData.SolroviaSecurityAuthenticationMode == AuthenticationMode.Active_Directory_Users )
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
					// Exact label lookup; text not present throws KeyNotFoundException, which
					// passes this catch, and an empty dictionary means no label converts at all.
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
