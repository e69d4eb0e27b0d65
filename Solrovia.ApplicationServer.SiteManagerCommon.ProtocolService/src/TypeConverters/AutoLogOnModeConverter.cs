/*
 * Shows AutoLogOnMode values as localized labels and turns a chosen label back into the enum, for
 * an edited ApplicationServerSettingsData instance. GetStandardValues builds a label-to-value
 * dictionary from resource strings, ConvertTo searches it by value and ConvertFrom indexes it by
 * label, so that dictionary is state shared by all three. ConvertTo fills the dictionary itself
 * when it is empty, but ConvertFrom does not, so a label converts only after GetStandardValues or
 * ConvertTo has run. The list and string input are offered only while the instance's
 * authentication mode is Active_Directory_Users, and NotSupportedException failures are shown
 * through the instance's display provider instead of being thrown.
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
	public class AutoLogOnModeConverter : EnumConverter
	{

		/// <summary>
		/// Keys are resource labels and values the enum members; it is rebuilt on every
		/// GetStandardValues call and read by ConvertTo and ConvertFrom.
		/// </summary>
		private Dictionary<String, AutoLogOnMode> _dictionary = new Dictionary<string, AutoLogOnMode>( );

		public AutoLogOnModeConverter( Type type ) : base( type )
		{
		}

		/// <summary>
		/// Returns false for any other mode and when the edited object is not
		/// ApplicationServerSettingsData, so no list is offered then.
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
				// Clearing first keeps a repeated call from adding the same label twice, which
				// Dictionary.Add rejects; if Add throws part way, for example on two members
				// sharing one label, the general catch reports it, result stays null and the
				// dictionary keeps only the labels added before the failure.
				_dictionary.Clear( );
				foreach ( AutoLogOnMode value in Enum.GetValues( typeof( AutoLogOnMode ) ) )
				{
					// The key is the resource found under the fixed prefix plus the member name.
					_dictionary.Add( ResourceManager.GetString( "ApplicationServerConfiguration_AutoLogOnMode_" + value.ToString( ) ), value );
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
		/// True restricts the choice to the listed values; text outside the list is not a standard
		/// value.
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
				if ( destinationType == typeof( AutoLogOnMode ) )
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
				// Only enum-to-string uses the labels; any other pair goes to EnumConverter, and a
				// NotSupportedException from it is caught below with result left empty.
				if ( destinationType == typeof( string ) && value is AutoLogOnMode )
				{
					// Fills the dictionary on first use; one left partly filled by a failed build
					// is not refilled, because only a count of zero triggers this.
					if ( _dictionary.Count == 0 )
						GetStandardValues( context );
					// Linear search by value: the first matching label wins, and a member with no
					// label leaves result as string.Empty.
					foreach ( KeyValuePair<String, AutoLogOnMode> pair in _dictionary )
					{
						if ( pair.Value == (AutoLogOnMode)value )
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
				// String input is accepted only on an ApplicationServerSettingsData instance in
				// Active_Directory_Users mode; other source types keep EnumConverter's answer.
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
					// The text must equal a resource label exactly, not the enum member name; text
					// with no entry raises KeyNotFoundException, which the NotSupportedException
					// catch does not handle, so it reaches the caller.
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
