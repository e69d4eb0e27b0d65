/*
 * Shows every AuthenticationMode value except None as a localized label and maps a chosen label
 * back to the enum. GetStandardValues fills the label dictionary that ConvertTo searches by value
 * and ConvertFrom indexes by label; ConvertTo fills it when empty, ConvertFrom does not. Unlike
 * the mode-gated converters beside it, the list is always offered and string input needs only an
 * ApplicationServerSettingsData instance, with no mode check. NotSupportedException failures are
 * reported through the instance's display provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices.AccountManagement;
using System.Globalization;
using System.Text;
using Solrovia.Configuration;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
	public class SolroviaSecurityAuthenticationModeConverter : EnumConverter
	{

		/// <summary>
		/// Label-to-mode map shared by GetStandardValues, ConvertTo and ConvertFrom; rebuilt on
		/// each GetStandardValues call.
		/// </summary>
		private Dictionary<String, AuthenticationMode> _dictionary = new Dictionary<string, AuthenticationMode>( );

		public SolroviaSecurityAuthenticationModeConverter( Type type ) : base( type )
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
				// Clearing avoids duplicate keys on repeat calls; a failing Add is caught below,
				// leaving result null and the dictionary partly filled.
				_dictionary.Clear( );
				foreach ( AuthenticationMode value in Enum.GetValues( typeof( AuthenticationMode ) ) )
				{
					// None gets no label, so it is never listed: ConvertTo(None) finds no pair and
					// returns string.Empty, and no label converts back to None.
					if ( value != AuthenticationMode.None )
						_dictionary.Add( ResourceManager.GetString( "ApplicationServerConfiguration_AuthenticationMode_" + value.ToString( ) ), value );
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
		/// True limits the choice to the listed modes.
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
				if ( destinationType == typeof( AuthenticationMode ) )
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
				( context.Instance as IPropertyObject ).DisplayProvider.DisplayError( ex );
			}

			return result;
		}

		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			string result = string.Empty;
			try
			{
				// Enum-to-string reads the labels; other pairs go to EnumConverter, and its
				// NotSupportedException leaves result empty.
				if ( destinationType == typeof( string ) && value is AuthenticationMode )
				{
					// Fills the dictionary only when its count is zero.
					if ( _dictionary.Count == 0 )
						GetStandardValues( context );
					// Returns the first label whose value matches, or string.Empty when none does.
					foreach ( KeyValuePair<String, AuthenticationMode> pair in _dictionary )
					{
						if ( pair.Value == (AuthenticationMode)value )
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
				// Any string is accepted whenever the instance is ApplicationServerSettingsData,
				// whatever its current mode.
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
					// The text must equal a label exactly; missing text throws
					// KeyNotFoundException, which this catch does not handle.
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
