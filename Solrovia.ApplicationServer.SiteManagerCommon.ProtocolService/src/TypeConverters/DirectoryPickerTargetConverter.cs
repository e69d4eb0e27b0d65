/*
 * Gates string input on the edited ApplicationServerSettingsData instance being in
 * Active_Directory_Users mode; everything else is StringConverter's behaviour.
 */
using System;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using Solrovia.ApplicationServer.SiteManagerCommon.Configuration;
using Solrovia.Configuration;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ResourceManagement;
using Solrovia.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.TypeConverters
{
	public class DirectoryPickerTargetConverter : StringConverter
	{
		#region Overrides of TypeConverter

		[SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			bool result = false;
			try
			{
				// For a string source the result is true only in that mode; other sources keep the
				// base answer, and a NotSupportedException is reported with false returned.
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

		#endregion
	}
}
