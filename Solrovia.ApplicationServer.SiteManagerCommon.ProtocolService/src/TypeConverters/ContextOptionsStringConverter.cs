/*
 * Keeps StringConverter's plain text behaviour but ties standard-value support and string input to
 * the edited settings instance being in Active_Directory_Users mode. GetStandardValuesSupported
 * and CanConvertFrom repeat the same type and mode test, while ConvertFrom does not test the mode
 * and simply returns the base conversion.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.Attributes;
using Solrovia.Configuration;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
	/// <summary>
	/// This class uses the underlying string converter
	/// Except it limits for active directory users mode 
	/// </summary>
	public class ContextOptionsStringConverter : StringConverter
	{
		/// <summary>
		/// False both for another mode and for an edited object that is not
		/// ApplicationServerSettingsData.
		/// </summary>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context )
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
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			bool result = false;
			try
			{
				// Only a string source is gated by mode; other types keep StringConverter's
				// answer, and a NotSupportedException from the base gives false after being
				// reported.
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

		[ SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" ) ]
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			object result = null;
			try
			{
				// StringConverter returns a string value unchanged whatever the mode; for other
				// value types the base throws NotSupportedException, which is reported and leaves
				// result null.
				result = base.ConvertFrom( context, culture, value );
			}
			catch ( NotSupportedException ex )
			{
                (context.Instance as IPropertyObject).DisplayProvider.DisplayError(ex);
			}

			return result;
		}
	}
}
