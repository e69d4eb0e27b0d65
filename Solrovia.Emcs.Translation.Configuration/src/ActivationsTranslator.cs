/*
 * Converts input activation settings between a binary activations block and InputActivation
 * objects, in both directions. ToOpenSolrovia walks the decoded block by 1-based index, finds or
 * creates each InputActivation in the object cache, parents it to the panel controller, and fills
 * it through translate and setDefinition. ToPelnoZo loads a site's activation records through the
 * configuration reader, sizes a byte buffer from their output counts, and fills it through
 * GetBinaryData and getDefinition. The reader given to the constructor is only used in the
 * ToPelnoZo direction, which checks it for null before use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

using Solrovia.ApplicationServer.AlveVik;
using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using SolroviaEmcsConfigBase = Solrovia.Emcs.Translation.Zendenex.Configuration.ObjectBase;
using EmcsConfig = Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
	public sealed class ActivationsTranslator : IConfigurationTranslator<SolroviaEmcsConfigBase>
	{
		/// <summary>
		/// Only ToPelnoZo and its helpers read this; the ToOpenSolrovia path works from the object
		/// cache alone.
		/// </summary>
		private readonly IConfigurationDataReader configurationReader;

		public ActivationsTranslator(IConfigurationDataReader configurationReader)
		{
			this.configurationReader = configurationReader;
		}

		public void ToOpenSolrovia(SolroviaEmcsConfigBase configuration, IObjectCache objectCache)
		{
			// The panel at the remote address supplies the LogicalId that becomes every translated
			// activation's ParentId.
			Controller controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.SI_Panel) as Controller;
			EmcsConfig.Activations activationsBinaryData = (EmcsConfig.Activations) configuration;
			// A block reported as unused ends translation at once, leaving cached activations
			// untouched.
			if (!CommonUtilities.IsUsed(activationsBinaryData.GetBinaryData()))
				return;

			// Activation indexes into the binary block are 1-based, running up to TotalActivations
			// inclusive.
			for ( int index = 1; index <= activationsBinaryData.TotalActivations; index++ )
			{
				InputActivation inputActivation = objectCache.GetAlveVik(
					activationsBinaryData.GetLinkClass(index),
					OpenAlveVikType.SI_InputActivation) as InputActivation;

				if ( inputActivation == null )
				{
					// The link class read from the block becomes the new activation's LogicalId
					// and is what input objects refer to.
					inputActivation = new InputActivation { LogicalId = activationsBinaryData.GetLinkClass(index) };
					AlveVik inputObject = objectCache.GetAlveVikLookup(OpenAlveVikType.SI_Input).Values.OfType<Input>().FirstOrDefault(f => f.Activation == inputActivation.LogicalId);
					// With no cached Input whose Activation matches, the new object is dropped
					// before being stored, so the block entry is skipped entirely.
					if (inputObject == null)
							continue;
					objectCache.StoreAlveVik(inputActivation);
				}
				
				// Both existing and newly created activations are marked as translated and
				// reparented before their fields are overwritten.
				inputActivation.IsTranslatedObject = true;
				inputActivation.ParentId = controller.LogicalId;	
				translate( inputActivation, activationsBinaryData, index );
			}
		}

		public ICollection<SolroviaEmcsConfigBase> ToPelnoZo(AlveVik configuration)
		{
			Site n500Site = configuration as Site;
			// A null argument and a non-Site argument both raise ArgumentNullException.
			if (n500Site == null)
				throw new ArgumentNullException("configuration");

			if (configurationReader == null)
				throw new SolroviaException("configurationReader is null");

			var activationCollection = configurationReader.GetAlveVikCollectionNodeContentDetail(n500Site.SiteNumber, OpenAlveVikType.SI_InputActivation);

			// All of the site's activations go into a single binary block, so the returned
			// collection always holds exactly one item.
			var alarmBinaryData = GetBinaryData(activationCollection);

			var binaryValues = new List<SolroviaEmcsConfigBase>();
			binaryValues.Add(alarmBinaryData);

			return new ReadOnlyCollection<SolroviaEmcsConfigBase>(binaryValues);
		}

		/// <summary>
		/// Works in two passes over the same rows: the first sums ActivationLength for each
		/// record's output count so the byte array is sized before any field is written, and the
		/// second rereads each record and writes it at its 1-based row position.
		/// </summary>
		private EmcsConfig.Activations GetBinaryData( DataTable listOfActivations )
		{
			int nTotalActivationBytes = 0;
			foreach ( DataRow row in listOfActivations.Rows )
			{
				var alveVik = ( InputActivation )configurationReader.ReadConfigurationData( ( long )row[ "id" ] );
				nTotalActivationBytes += EmcsConfig.Activations.ActivationLength( alveVik.OutputObjects.Count );
			}

			var activations = new EmcsConfig.Activations( new byte[ nTotalActivationBytes ] );
			// Row order decides activation numbering: row 0 is written as activation 1.
			for ( int nActivation = 1; nActivation <= listOfActivations.Rows.Count; nActivation++ )
			{
				var alveVik = ( InputActivation )configurationReader.ReadConfigurationData( ( long )listOfActivations.Rows[ nActivation - 1 ][ "Id" ] );
				activations.SetLinkClass( nActivation, alveVik.LogicalId );
				activations.SetDayMode( nActivation, alveVik.DayMode );
				activations.SetDelay( nActivation, alveVik.DelayCount );
				activations.SetNightMode( nActivation, alveVik.NightMode );
				activations.SetRestrictedMode( nActivation, alveVik.RestrictedMode );
				int nTotalDefinitions = alveVik.OutputObjects.Count;
				// The definition count is written before the definitions themselves, matching the
				// count used to size this activation in the first pass.
				activations.SetTotalDefinitions( nActivation, nTotalDefinitions );
				for ( int nDefinition = 1; nDefinition <= nTotalDefinitions; nDefinition++ )
				{
					ActivateObject outputObject = alveVik.OutputObjects[ nDefinition - 1 ];
					getDefinition( activations, nActivation, nDefinition, outputObject );
				}
			}
			return activations;
		}

		private void getDefinition(
			EmcsConfig.Activations activations,
			int activation,
			int definition,
			ActivateObject outputObject )
		{
			// Object types not listed below keep the Input default; note that an SI_Output target
			// is encoded as the Input type.
			EmcsConfig.ActivationOutputType activationOutputType = EmcsConfig.ActivationOutputType.Input;
			switch( outputObject.ObjectType )
			{
			case OpenAlveVikType.SI_Output:
				activationOutputType = EmcsConfig.ActivationOutputType.Input;
				break;
			case OpenAlveVikType.SI_VideoCamera:
				activationOutputType = EmcsConfig.ActivationOutputType.VideoCamera;
				break;
			case OpenAlveVikType.SI_Keypad:
				activationOutputType = EmcsConfig.ActivationOutputType.CardReader;
				break;
			}
			activations.SetActivationType( activation, definition, activationOutputType );

			AlveVik solroviaOutputObject = configurationReader.ReadConfigurationData( outputObject.ObjectId );
			// For keypads the point number is the device's hardware address rather than the
			// record's LogicalId; an unlisted hardware type or missing device hardware gives
			// address 0, and a record that is not a Keypad sets no point number.
			if ( outputObject.ObjectType == OpenAlveVikType.SI_Keypad )
			{
				var keypad = solroviaOutputObject as Keypad;
				if ( keypad != null )
				{
					int keypadAddress = 0;
					switch( keypad.HardwareType )
					{
					case HardwareType.SOLROVIA1061:
						var solrovia1061 = keypad.DeviceHardware as DeviceSolrovia1061;
						if ( solrovia1061 != null )
							keypadAddress = solrovia1061.Address;
						break;
					case HardwareType.SOLROVIA1062:
						var solrovia1062 = keypad.DeviceHardware as DeviceSolrovia1062;
						if ( solrovia1062 != null )
							keypadAddress = solrovia1062.Address;
						break;
					}
					activations.SetPointNumber( activation, definition, keypadAddress );
				}	
			}
			else
			{
				activations.SetPointNumber( activation, definition, solroviaOutputObject.LogicalId );
			}
			
			EmcsConfig.ActivationOutputDuration activationDuration = EmcsConfig.ActivationOutputDuration.OFF;
			switch( outputObject.Duration )
			{
			case ActivationDuration.OFF:
				activationDuration = EmcsConfig.ActivationOutputDuration.OFF;
				break;
			case ActivationDuration.ON:
				activationDuration = EmcsConfig.ActivationOutputDuration.ON;
				break;
			case ActivationDuration.TIMED:
				activationDuration = EmcsConfig.ActivationOutputDuration.TIMED;
				break;
			}
			activations.SetActivationDuration( activation, definition, activationDuration );
			// Timed durations of up to 60 are stored as seconds; longer ones are stored as whole
			// minutes with the minutes flag, so integer division truncates, e.g. 150 becomes 2
			// minutes and reads back as 120 seconds.
			if ( outputObject.Duration == ActivationDuration.TIMED )
			{
				if ( outputObject.DurationTime <= 60 )
					activations.SetTime( activation, definition, outputObject.DurationTime, false );
				else
					activations.SetTime( activation, definition, outputObject.DurationTime / 60, true );
			}

			activations.SetHoldOnDelay( activation, definition, outputObject.HoldOnDelay );
			activations.SetHoldOffDelay( activation, definition, outputObject.HoldOffDelay );
		}

		/// <summary>
		/// Clears OutputObjects before rebuilding so translating the same block twice does not
		/// append duplicate definitions.
		/// </summary>
		private static void translate(InputActivation activation, EmcsConfig.Activations binaryBlock, int index)
		{
			activation.DayMode = binaryBlock.GetDayMode( index );
			activation.DelayCount = binaryBlock.GetDelay( index );
			activation.NightMode = binaryBlock.GetNightMode( index );
			activation.RestrictedMode = binaryBlock.GetRestrictedMode( index );

			activation.OutputObjects.Clear();
			for ( int outputDefinition = 1; outputDefinition <= binaryBlock.GetTotalDefinitions(index); outputDefinition++ )
			{
				var outputObject = new ActivateObject();
				setDefinition( outputObject, binaryBlock, index, outputDefinition );
				activation.OutputObjects.Add( outputObject );
			}
		}

		private static void setDefinition( 
			ActivateObject outputObject,
			EmcsConfig.Activations activations,
			int activation,
			int definition )
		{
			// An unlisted type leaves ObjectType at whatever a new ActivateObject holds.
			switch( activations.GetActivationType( activation, definition ) )
			{
			case EmcsConfig.ActivationOutputType.Input:
				outputObject.ObjectType = OpenAlveVikType.SI_Output;
				break;
			case EmcsConfig.ActivationOutputType.VideoCamera:
				outputObject.ObjectType = OpenAlveVikType.SI_VideoCamera;
				break;
			case EmcsConfig.ActivationOutputType.CardReader:
				outputObject.ObjectType = OpenAlveVikType.SI_Keypad;
				break;
			}
			// The point number goes straight into ObjectId, so for card readers this is the keypad
			// hardware address written by getDefinition, not a record id.
			outputObject.ObjectId = activations.GetPointNumber( activation, definition );
			switch( activations.GetActivationDuration( activation, definition ) )
			{
			case EmcsConfig.ActivationOutputDuration.OFF:
				outputObject.Duration = ActivationDuration.OFF;
				break;
			case EmcsConfig.ActivationOutputDuration.ON:
				outputObject.Duration = ActivationDuration.ON;
				break;
			case EmcsConfig.ActivationOutputDuration.TIMED:
				outputObject.Duration = ActivationDuration.TIMED;
				break;
			}
			// Mirrors the encoding in getDefinition: a minutes flag multiplies the stored value by
			// 60 to give seconds.
			if ( activations.GetActivationDuration( activation, definition ) == EmcsConfig.ActivationOutputDuration.TIMED )
			{
				int nTime = activations.GetTime( activation, definition );
				if ( activations.GetTimeInMinutes( activation, definition ) )
					nTime *= 60;
				outputObject.DurationTime = nTime;			// in seconds
			}
			outputObject.HoldOnDelay = activations.GetHoldOnDelay( activation, definition );
			outputObject.HoldOffDelay = activations.GetHoldOffDelay( activation, definition );
		}

	}
}
