/*
 * Converts area profile settings in both directions between a site's configuration objects and the
 * binary AreaProfileData blocks that a controller uses. ToPelnoZo reads the area profiles of a
 * site and builds one block for each. It then adds blocks for reader card profiles that no area
 * profile used. getBinaryData fills each block and records the card profiles it used in
 * processedCardProfiles, a list that both loops of ToPelnoZo share. ToOpenSolrovia goes the other
 * way: it restores the area profile into the object cache, reuses or creates a matching card
 * profile, and points legacy readers at it.
 */
#region --- Using directives ---

using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Exceptions;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ResourceManagement;
using Solrovia.Messaging;
using System.Data;

#endregion


namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
	/// <summary>
	/// processedCardProfiles is the only mutable state, and each ToPelnoZo call clears it first, so
	/// one call's output does not depend on earlier calls.
	/// </summary>
	public sealed class AreaProfileDataTranslator
		: IConfigurationTranslator<ObjectBase>
	{
		#region --- Constructors ---

		/// <summary>
		/// A null reader is accepted here; it is only rejected when ToPelnoZo runs, and
		/// getBinaryData also reads card profiles through it.
		/// </summary>
		public AreaProfileDataTranslator(IConfigurationDataReader configurationReader)
		{
			this.configurationReader = configurationReader;
		}

		#endregion


		#region --- Methods ---

		public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
		{
			Controller controller = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, OpenAlveVikType.Controller) as Controller;
			// This is a direct cast: a null configuration passes through and causes an early
			// return, but any other object type throws InvalidCastException.
			AreaProfileData binaryBlock = (AreaProfileData)configuration;
			if (binaryBlock == null || !CommonUtilities.IsUsed(binaryBlock.GetBinaryData()))
			{
				return;
			}

			// An area profile already cached under the block's Id is updated in place. A new one
			// is created but not stored here; translate stores it only when its area bytes are
			// set.
			var packomObject = objectCache.GetAlveVik(binaryBlock.Id, OpenAlveVikType.AreaProfile) as AreaProfile;
			if (packomObject == null)
			{
				packomObject = new AreaProfile { LogicalId = binaryBlock.Id };
			}

			packomObject.ParentId = controller.LogicalId;
			translate(packomObject, binaryBlock, objectCache);
		}

		/// <summary>
		/// A configuration that is not a Site is rejected with ArgumentNullException, the same as a
		/// null one.
		/// </summary>
		public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
		{
			Site siteObject = configuration as Site;
			if (siteObject == null) throw new ArgumentNullException("configuration");
			if (configurationReader == null) throw new SolroviaException("configurationReader is null");

			DataTable dataTable = configurationReader.GetAlveVikCollectionNodeContentDetail(siteObject.SiteNumber,
				OpenAlveVikType.AreaProfile);

			// Position i in this list pairs with area profile LogicalId i + 1; getBinaryData reads
			// it by LogicalId - 1.
			IList<long> cardProfilesToUse = CommonUtilities.CardProfilesUsedByReaders(siteObject.SiteNumber,
				configurationReader);

			List<ObjectBase> configurations = new List<ObjectBase>();
			processedCardProfiles.Clear();

			foreach (DataRow row in dataTable.Rows)
			{
				// Unboxing with (long) needs the Id column to hold Int64 values exactly; any other
				// numeric type throws InvalidCastException.
				AreaProfile profile = (AreaProfile)configurationReader.ReadConfigurationData((long)row["Id"]);
				AreaProfileData binaryBlock = getBinaryData(profile, cardProfilesToUse);
				configurations.Add(binaryBlock);
			}

			foreach (long filteredCardProfileId in cardProfilesToUse)
			{
				// processedCardProfiles is filled by getBinaryData during the first loop, so this
				// loop must run after it; the list is cleared at the start of each call.
				if (!processedCardProfiles.Contains(filteredCardProfileId))
				{
					// Example: the list is [40, 17, 55] and area profiles 1 and 2 used 40 and 17.
					// Profile 55 is unprocessed, so a default AreaProfile with LogicalId
					// IndexOf(55) + 1 = 3 is built. Since 3 ≤ 3, getBinaryData then reads profile
					// 55 into the block.
					AreaProfile profile = new AreaProfile { LogicalId = cardProfilesToUse.IndexOf(filteredCardProfileId) + 1, SiteId = siteObject.SiteId };
					AreaProfileData binaryBlock = getBinaryData(profile, cardProfilesToUse);
					configurations.Add(binaryBlock);
				}
			}

			return new System.Collections.ObjectModel.ReadOnlyCollection<ObjectBase>(configurations);
		}

		/// <summary>
		/// Gets the binary data.
		/// </summary>
		/// <param name="areaProfile">The area profile.</param>
		/// <param name="cardProfilesToUse">The card profiles to use.</param>
		/// <returns></returns>
		private AreaProfileData getBinaryData(AreaProfile areaProfile, IList<long> cardProfilesToUse)
		{
			// The block takes the area profile's LogicalId as its Id. An AreaType outside Level0
			// to Level4 leaves AreaCategory at the new block's default.
			AreaProfileData binaryBlock = new AreaProfileData(areaProfile.LogicalId);

			switch (areaProfile.AreaType)
			{
				case AreaProfileType.Level0:
					binaryBlock.AreaCategory = AreaCategory.Level0;
					break;
				case AreaProfileType.Level1:
					binaryBlock.AreaCategory = AreaCategory.Level1;
					break;
				case AreaProfileType.Level2:
					binaryBlock.AreaCategory = AreaCategory.Level2;
					break;
				case AreaProfileType.Level3:
					binaryBlock.AreaCategory = AreaCategory.Level3;
					break;
				case AreaProfileType.Level4:
					binaryBlock.AreaCategory = AreaCategory.Level4;
					break;
			}
			binaryBlock.EnableModeChanges = areaProfile.EnableModeChanged;
			binaryBlock.EnableModeChangeWhenMaxCountReached = areaProfile.ChangeModeMaxCountReached;
			binaryBlock.DualSwipeExits = areaProfile.DualModeExitEnable;
			binaryBlock.OverrideInOutStatus = areaProfile.OverrideInvalidInOutCount;
			binaryBlock.ActivateCount = areaProfile.ActivateWhenCountReached;
			switch (areaProfile.Activation)
			{
				case ActivationType.Hold:
					binaryBlock.ActivateTrigger = false;
					break;
				case ActivationType.Trigger:
					binaryBlock.ActivateTrigger = true;
					break;
			}
			// The int cast drops fractional seconds, so a 90.7 second timer is stored as 90.
			binaryBlock.InactivityTime = (int)areaProfile.InactivityTimerForPinEntry.TotalSeconds;
			binaryBlock.DuressCode = areaProfile.DuressCode;
			binaryBlock.DuressCodeAtEnd = areaProfile.DuressCodeAtEnd;
			binaryBlock.DuressPinIncrementedBy1 = areaProfile.DuressIncrementByOne;
			binaryBlock.FacilityCode = areaProfile.FacilityField;
			binaryBlock.IssueNumber = areaProfile.IssueField;
			binaryBlock.CardNumber = areaProfile.CodeField;
			binaryBlock.MaximumCount = areaProfile.MaxAccessCount;

			//Check if Card Profile assigned to Area has been set.
			if (areaProfile.LogicalId <= cardProfilesToUse.Count)
			{
				// Reached only when LogicalId is at most the list length. For example, with three
				// card profiles, LogicalId 2 reads the second one. LogicalId 4 skips this block,
				// and all card format fields keep their defaults.
				var cardProfile = (CardProfile)configurationReader.ReadConfigurationData(cardProfilesToUse[areaProfile.LogicalId - 1]);
				binaryBlock.WiegandBits = cardProfile.NumOfWiegandBits;

				binaryBlock.FacilityLength = cardProfile.FacilityCodeLength;
				// A zero length forces None whatever the stored data type; isNewCardProfile
				// mirrors this by ignoring data types for zero-length fields.
				binaryBlock.FacilityFieldType = (cardProfile.FacilityCodeLength == 0) ? CardFieldType.None : getFieldType(cardProfile.FacilityCodeDataType);
				binaryBlock.FacilityOffset = cardProfile.FacilityCodeStartPosition;
				// The degraded mode is spread over three flags. Facility is set for
				// Configuration1, 3 and 4; issue only for 4; card for 2, 3 and 4. setCardProfile
				// rebuilds the mode from these flags, so Configuration3 gives facility and card
				// only and comes back as Configuration3. Configuration2 matches no case here, so
				// FacilityDegradedCheck keeps its default.
				switch (cardProfile.DegradedMode)
				{
					case CardFormatDegradedMode.Configuration1:
					case CardFormatDegradedMode.Configuration3:
					case CardFormatDegradedMode.Configuration4:
						binaryBlock.FacilityDegradedCheck = true;
						break;
					case CardFormatDegradedMode.OriginalConfig:
						binaryBlock.FacilityDegradedCheck = false;
						break;
				}

				binaryBlock.IssueLength = cardProfile.CardIssueLength;
				binaryBlock.IssueFieldType = (cardProfile.CardIssueLength == 0)
					? CardFieldType.None
					: getFieldType(cardProfile.CardIssueDataType);
				binaryBlock.IssueOffset = cardProfile.CardIssueStartPosition;
				switch (cardProfile.DegradedMode)
				{
					case CardFormatDegradedMode.Configuration4:
						binaryBlock.IssueDegradedCheck = true;
						break;
					default:
						binaryBlock.IssueDegradedCheck = false;
						break;
				}

				binaryBlock.CardLength = cardProfile.CardNumberLength;
				binaryBlock.CardFieldType = (cardProfile.CardNumberLength == 0)
					? CardFieldType.None
					: getFieldType(cardProfile.CardNumberDataType);
				binaryBlock.CardOffset = cardProfile.CardNumberStartPosition;
				switch (cardProfile.DegradedMode)
				{
					case CardFormatDegradedMode.Configuration2:
					case CardFormatDegradedMode.Configuration3:
					case CardFormatDegradedMode.Configuration4:
						binaryBlock.CardDegradedCheck = true;
						break;
					default:
						binaryBlock.CardDegradedCheck = false;
						break;
				}

				binaryBlock.FacilityFieldDesignator = cardProfile.FacilityCodeDesignator;
				binaryBlock.IssueFieldDesignator = cardProfile.CardIssueDesignator;
				// Recording the id here keeps the second loop of ToPelnoZo from emitting a
				// duplicate block for this card profile.
				processedCardProfiles.Add(cardProfilesToUse[areaProfile.LogicalId - 1]);
			}

			return binaryBlock;
		}

		/// <summary>
		/// Gets the type of the field.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		private static CardFieldType getFieldType(CardFormatFieldType type)
		{
			// Values not listed fall through to None.
			CardFieldType returnValue = CardFieldType.None;

			switch (type)
			{
				case CardFormatFieldType.None:
					returnValue = CardFieldType.None;
					break;
				case CardFormatFieldType.Decimal:
					returnValue = CardFieldType.Decimal;
					break;
				case CardFormatFieldType.BCD:
					returnValue = CardFieldType.BCD;
					break;
				case CardFormatFieldType.Hex:
					returnValue = CardFieldType.Hex;
					break;
			}

			return returnValue;
		}

		/// <summary>
		/// Translates the specified area profile.
		/// </summary>
		/// <param name="areaProfile">The area profile.</param>
		/// <param name="binaryBlock">The binary block.</param>
		/// <param name="objectCache">The object cache.</param>
		private static void translate(AreaProfile areaProfile, AreaProfileData binaryBlock, IObjectCache objectCache)
		{
			// The area bytes and card bytes are tested independently, so a block can yield an area
			// profile, a card profile, both or neither.
			if (isAreaProfileUsed(binaryBlock.GetBinaryData()))
			{
				areaProfile.IsTranslatedObject = true;
				objectCache.StoreAlveVik(areaProfile);
				setAreaProfile(areaProfile, binaryBlock);
			}

			if (isCardProfileUsed(binaryBlock.GetBinaryData()))
			{
				// isNewCardProfile sets profileNumber to the LogicalId of a matching cached card
				// profile; a new profile sets it to the new LogicalId instead.
				int profileNumber = 0;
				var cardProfile = new CardProfile();
				setCardProfile(cardProfile, binaryBlock);

				if (isNewCardProfile(cardProfile, objectCache, ref profileNumber))
				{
					// The next id is one above the largest cached key, or 1 when none exist; for
					// example, keys {1, 2, 5} give 6.
					cardProfile.LogicalId = (objectCache.GetAlveVikLookup(OpenAlveVikType.CardProfile).Count > 0)
						? objectCache.GetAlveVikLookup(OpenAlveVikType.CardProfile).Keys.Max() + 1
						: 1;
					profileNumber = cardProfile.LogicalId;
					cardProfile.ObjectName = string.Format(CultureInfo.InvariantCulture,
						ResourceManager.GetString("AreaProfileDataTranslator_CardProfile"),
						cardProfile.LogicalId);
					objectCache.StoreAlveVik(cardProfile);
				}
				((CardProfile)objectCache.GetAlveVikLookup(OpenAlveVikType.CardProfile)[profileNumber]).LocalCardProfile = binaryBlock.Id;
				// The area's LogicalId is passed as the local card profile number; updateReaders
				// compares reader slots against that number minus one.
				updateReaders(areaProfile.LogicalId, objectCache, profileNumber);
			}
		}

		/// <summary>
		/// Sets the area profile.
		/// </summary>
		/// <param name="areaProfile">The area profile.</param>
		/// <param name="binaryBlock">The binary block.</param>
		private static void setAreaProfile(AreaProfile areaProfile, AreaProfileData binaryBlock)
		{
			// A category outside Level0 to Level4 leaves AreaType unchanged, which keeps the
			// earlier value of a reused cached object.
			switch (binaryBlock.AreaCategory)
			{
				case AreaCategory.Level0:
					areaProfile.AreaType = AreaProfileType.Level0;
					break;
				case AreaCategory.Level1:
					areaProfile.AreaType = AreaProfileType.Level1;
					break;
				case AreaCategory.Level2:
					areaProfile.AreaType = AreaProfileType.Level2;
					break;
				case AreaCategory.Level3:
					areaProfile.AreaType = AreaProfileType.Level3;
					break;
				case AreaCategory.Level4:
					areaProfile.AreaType = AreaProfileType.Level4;
					break;
			}
			areaProfile.EnableModeChanged = binaryBlock.EnableModeChanges;
			areaProfile.ChangeModeMaxCountReached = binaryBlock.EnableModeChangeWhenMaxCountReached;
			areaProfile.DualModeExitEnable = binaryBlock.DualSwipeExits;
			areaProfile.OverrideInvalidInOutCount = binaryBlock.OverrideInOutStatus;
			areaProfile.ActivateWhenCountReached = binaryBlock.ActivateCount;
			// getBinaryData sets ActivateTrigger only for Hold and Trigger, and this branch maps
			// it back the same way.
			if (binaryBlock.ActivateTrigger)
			{
				areaProfile.Activation = ActivationType.Trigger;
			}
			else
			{
				areaProfile.Activation = ActivationType.Hold;
			}
			// The seconds value becomes a TimeSpan; for example, 90 gives one minute thirty
			// seconds, matching the truncation in getBinaryData.
			areaProfile.InactivityTimerForPinEntry = new TimeSpan(0, 0, binaryBlock.InactivityTime);
			areaProfile.DuressCode = binaryBlock.DuressCode ;
			areaProfile.DuressCodeAtEnd = binaryBlock.DuressCodeAtEnd;
			areaProfile.DuressIncrementByOne = binaryBlock.DuressPinIncrementedBy1;
			areaProfile.FacilityField = binaryBlock.FacilityCode;
			areaProfile.IssueField = binaryBlock.IssueNumber;
			areaProfile.CodeField = binaryBlock.CardNumber;
			areaProfile.MaxAccessCount = binaryBlock.MaximumCount;
		}

		/// <summary>
		/// Sets the card profile.
		/// </summary>
		/// <param name="cardProfile">The card profile.</param>
		/// <param name="binaryBlock">The binary block.</param>
		private static void setCardProfile(CardProfile cardProfile, AreaProfileData binaryBlock)
		{
			// Every field here is compared by isNewCardProfile, so a value added here must also be
			// added to that comparison, or distinct formats will merge.
			cardProfile.NumOfWiegandBits = binaryBlock.WiegandBits;
			//Set Facility Code to appropriate meaning values
			cardProfile.FacilityCodeLength = binaryBlock.FacilityLength;
			cardProfile.FacilityCodeDataType = getDataType(binaryBlock.FacilityFieldType);
			cardProfile.FacilityCodeStartPosition = binaryBlock.FacilityOffset;
			cardProfile.CardIssueLength = binaryBlock.IssueLength;
			cardProfile.CardIssueDataType = getDataType(binaryBlock.IssueFieldType);
			cardProfile.CardIssueStartPosition = binaryBlock.IssueOffset;
			cardProfile.CardNumberLength = binaryBlock.CardLength;
			cardProfile.CardNumberDataType = getDataType(binaryBlock.CardFieldType);
			cardProfile.CardNumberStartPosition = binaryBlock.CardOffset;
			//Set Degraded Mode to appropriate value
			if (binaryBlock.FacilityDegradedCheck && binaryBlock.IssueDegradedCheck && binaryBlock.CardDegradedCheck)
				cardProfile.DegradedMode = CardFormatDegradedMode.Configuration4;
			else if (binaryBlock.FacilityDegradedCheck && binaryBlock.CardDegradedCheck)
				cardProfile.DegradedMode = CardFormatDegradedMode.Configuration3;
			else if (binaryBlock.FacilityDegradedCheck)
				cardProfile.DegradedMode = CardFormatDegradedMode.Configuration1;
			else if (binaryBlock.CardDegradedCheck)
				cardProfile.DegradedMode = CardFormatDegradedMode.Configuration2;
			else
				cardProfile.DegradedMode = CardFormatDegradedMode.OriginalConfig;
			cardProfile.FacilityCodeDesignator = binaryBlock.FacilityFieldDesignator;
			cardProfile.CardIssueDesignator = binaryBlock.IssueFieldDesignator;
		}

		/// <summary>
		/// Gets the type of the data.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns></returns>
		private static CardFormatFieldType getDataType(CardFieldType type)
		{
			// The inverse of getFieldType; values not listed fall through to None.
			CardFormatFieldType returnValue = CardFormatFieldType.None;

			switch (type)
			{
				case CardFieldType.None:
					returnValue = CardFormatFieldType.None;
					break;
				case CardFieldType.Decimal:
					returnValue = CardFormatFieldType.Decimal;
					break;
				case CardFieldType.BCD:
					returnValue = CardFormatFieldType.BCD;
					break;
				case CardFieldType.Hex:
					returnValue = CardFormatFieldType.Hex;
					break;
			}

			return returnValue;
		}

		/// <summary>
		/// Determines whether [is area profile used] [the specified data].
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>
		/// 	<c>true</c> if [is area profile used] [the specified data]; otherwise, <c>false</c>.
		/// </returns>
		private static bool isAreaProfileUsed(byte[] data)
		{
			// Returns true if any listed byte is non-zero, so the array must have at least 22
			// entries or indexing throws. These positions do not overlap those tested by
			// isCardProfileUsed.
			return (data[0] != 0 ||
					data[1] != 0 ||
					data[3] != 0 ||
					data[4] != 0 ||
					data[12] != 0 ||
					data[13] != 0 ||
					data[14] != 0 ||
					data[15] != 0 ||
					data[16] != 0 ||
					data[17] != 0 ||
					data[18] != 0 ||
					data[19] != 0 ||
					data[20] != 0 ||
					data[21] != 0);
		}

		/// <summary>
		/// Determines whether [is card profile used] [the specified data].
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>
		/// 	<c>true</c> if [is card profile used] [the specified data]; otherwise, <c>false</c>.
		/// </returns>
		private static bool isCardProfileUsed(byte[] data)
		{
			// Needs at least 11 bytes; these positions are the card format part of the block.
			return (data[2] != 0 ||
					data[5] != 0 ||
					data[6] != 0 ||
					data[7] != 0 ||
					data[8] != 0 ||
					data[9] != 0 ||
					data[10] != 0);
		}

		/// <summary>
		/// Determines whether [is new card profile] [the specified card profile].
		/// </summary>
		/// <param name="cardProfile">The card profile.</param>
		/// <param name="objectCache">The object cache.</param>
		/// <param name="profileNumber">The profile number.</param>
		/// <returns>
		/// 	<c>true</c> if [is new card profile] [the specified card profile]; otherwise, <c>false</c>.
		/// </returns>
		private static bool isNewCardProfile(CardProfile cardProfile, IObjectCache objectCache, ref int profileNumber)
		{
			// The return value is inverted: it is true when no cached card profile matches. On the
			// first match, profileNumber gets that profile's LogicalId and the loop stops. Data
			// types count only for non-zero lengths, so a cached Decimal field of length 0 matches
			// a Hex field of length 0.
			bool returnValue = false;
			var cardProfiles = objectCache.GetAlveVikLookup(OpenAlveVikType.CardProfile);
			foreach (CardProfile profile in cardProfiles.Values)
			{
				if (profile.NumOfWiegandBits == cardProfile.NumOfWiegandBits &&
				    profile.FacilityCodeLength == cardProfile.FacilityCodeLength &&
					   ((cardProfile.FacilityCodeLength == 0) || (profile.FacilityCodeDataType == cardProfile.FacilityCodeDataType)) &&
				    profile.FacilityCodeStartPosition == cardProfile.FacilityCodeStartPosition &&
				    profile.CardIssueLength == cardProfile.CardIssueLength &&
					   ((cardProfile.CardIssueLength == 0) || (profile.CardIssueDataType == cardProfile.CardIssueDataType)) &&
				    profile.CardIssueStartPosition == cardProfile.CardIssueStartPosition &&
				    profile.CardNumberLength == cardProfile.CardNumberLength &&
					   ((cardProfile.CardNumberLength == 0) || (profile.CardNumberDataType == cardProfile.CardNumberDataType)) &&
				    profile.CardNumberStartPosition == cardProfile.CardNumberStartPosition &&
				    profile.DegradedMode == cardProfile.DegradedMode &&
				    profile.FacilityCodeDesignator == cardProfile.FacilityCodeDesignator &&
				    profile.CardIssueDesignator == cardProfile.CardIssueDesignator)
				{
					returnValue = true;
				}
				if (returnValue)
				{
					profileNumber = profile.LogicalId;
					break;
				}
			}
			return !returnValue;
		}

		/// <summary>
		/// Each legacy reader's slot 1, and slots 2 to 5 on the RP40Controller model, is checked
		/// separately. A slot not yet marked global whose value equals profileNumber - 1 gets
		/// globalProfile and is marked global. For example, area 3 turns a slot holding 2 into the
		/// new id 6. The global flag then stops a later area whose index equals 6 from rewriting
		/// that slot.
		/// </summary>
		private static void updateReaders(int profileNumber, IObjectCache objectCache, int globalProfile)
		{
			var legacyReaders = objectCache.GetAlveVikLookup(OpenAlveVikType.LegacyReader);
			foreach (LegacyReader reader in legacyReaders.Values)
			{
				if (!reader.GlobalCardProfile1 && reader.CardProfile1 == profileNumber - 1)
				{
					reader.CardProfile1 = globalProfile;
					reader.GlobalCardProfile1 = true;
				}
                if (reader.Model == ReaderModelType.RP40Controller)
				{
					if (!reader.GlobalCardProfile2 && reader.CardProfile2 == profileNumber - 1)
					{
						reader.CardProfile2 = globalProfile;
						reader.GlobalCardProfile2 = true;
					}
					if (!reader.GlobalCardProfile3 && reader.CardProfile3 == profileNumber - 1)
					{
						reader.CardProfile3 = globalProfile;
						reader.GlobalCardProfile3 = true;
					}
					if (!reader.GlobalCardProfile4 && reader.CardProfile4 == profileNumber - 1)
					{
						reader.CardProfile4 = globalProfile;
						reader.GlobalCardProfile4 = true;
					}
					if (!reader.GlobalCardProfile5 && reader.CardProfile5 == profileNumber - 1)
					{
						reader.CardProfile5 = globalProfile;
						reader.GlobalCardProfile5 = true;
					}
				}
			}
		}
		#endregion


		#region --- Fields and Properties ---

		/// <summary>
		/// Used only by ToPelnoZo and getBinaryData; ToOpenSolrovia and its static helpers never
		/// read it.
		/// </summary>
		private readonly IConfigurationDataReader configurationReader;
		/// <summary>
		/// Card profile ids already written into a block during the current ToPelnoZo call; the
		/// second loop skips them so none is emitted twice.
		/// </summary>
		private List<long> processedCardProfiles = new List<long>();

		#endregion
	}
}
