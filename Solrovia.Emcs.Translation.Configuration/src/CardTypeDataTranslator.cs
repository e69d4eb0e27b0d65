/*
 * Converts card type settings in both directions between a controller's binary CardTypeData block
 * and a CardType object held in the object cache. ToOpenSolrovia skips unused blocks and finds or
 * creates the CardType keyed by the block Id. It parents that card type to the controller at the
 * cache's remote address, then copies fields through translate. ToPelnoZo builds one CardTypeData
 * through getBinaryData, which uses the configuration reader to turn output references into
 * logical point numbers. In both directions the warning and maximum-count sections are copied only
 * when their enable flag is set, and activation times are held in seconds or whole minutes.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
  using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Interface;
  using Solrovia.Emcs.Translation.Encoding;
  using Solrovia.Emcs.Translation.Zendenex.Configuration;
  using Solrovia.Exceptions;

  /// <summary>
  /// Provides methods to translate between the Solrovia 1.0.5X binary format and the
  /// OpenSolrovia XML format for a card type
  /// </summary>
  public sealed class CardTypeDataTranslator : IConfigurationTranslator<ObjectBase>
  {
    #region Private readonly fields
    /// <summary>
    /// A reader for configuration data
    /// </summary>
    private readonly IConfigurationDataReader configurationReader;
    #endregion // Private readonly fields

    #region Construction
    /// <summary>
    /// Initializes a new instance of the <see cref="CardTypeDataTranslator"/> class
    /// </summary>
    /// <param name="configurationReader">A reader for configuration data</param>
    public CardTypeDataTranslator(IConfigurationDataReader configurationReader)
    {
      this.configurationReader = configurationReader;
    }
    #endregion // Construction

    #region IConfigurationTranslator<CardTypeData> Members
    #region IConfigurationTranslator<CardTypeData> Methods
    /// <summary>
    /// Translates a CardTypeData object to an OpenSolrovia object and adds it
    /// to the object cache
    /// </summary>
    /// <param name="configuration">A CardTypeData object</param>
    /// <param name="objectCache">The object cache</param>
    public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
    {
      // The controller found at the cache's remote address provides the parent id given to the
      // card type further down.
      Controller controller =
          objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, Solrovia.Messaging.OpenAlveVikType.Controller) as Controller;

      // A direct cast, so a configuration that is not a CardTypeData throws InvalidCastException
      // here rather than being skipped.
      CardTypeData binaryBlock = (CardTypeData)configuration;

      // A block whose binary data CommonUtilities.IsUsed rejects is ignored, so no card type is
      // created or changed for it.
      if (!CommonUtilities.IsUsed(binaryBlock.GetBinaryData()))
        return;

      // Find or create the card type
      CardType cardType = objectCache.GetAlveVik(
          binaryBlock.Id,
          Solrovia.Messaging.OpenAlveVikType.CardType)
          as CardType;

      // A new card type is created and stored only when none with this Id is cached yet; otherwise
      // the cached one is updated in place.
      if (cardType == null)
      {
        cardType = new CardType();
        cardType.LogicalId = binaryBlock.Id;
        objectCache.StoreAlveVik(cardType);
      }

      // Both existing and new card types are flagged as translated and reparented on every call.
      cardType.IsTranslatedObject = true;
      cardType.ParentId = controller.LogicalId;

      translate(cardType, binaryBlock);
    }

    /// <summary>
    /// Translates an OpenSolrovia object to one or more ObjectBase objects in the
    /// 1.0.4 or higher binary format
    /// </summary>
    /// <param name="configuration">An OpenSolrovia object containing configuration
    /// information</param>
    /// <returns>A collection of ObjectBase objects in the Solrovia 1.0.4 or higher
    /// binary format</returns>
    public ICollection<ObjectBase> ToPelnoZo(Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik configuration)
    {
      // The 'as' cast means a null argument or any non-CardType object ends in the same
      // ArgumentNullException.
      CardType cardType = configuration as CardType;

      if (cardType == null)
        throw new ArgumentNullException("configuration");

      // The reader is checked up front because getBinaryData needs it to resolve warning and
      // maximum-count outputs.
      if (configurationReader == null)
        throw new SolroviaException("configurationReader is null");

      // Create a binary block, translate to it
      // and return the translated block
      CardTypeData binaryBlock = getBinaryData(cardType);

      List<ObjectBase> objects = new List<ObjectBase>();
      objects.Add(binaryBlock);

      // The single block is wrapped read-only, so callers cannot add to or remove from the
      // returned collection.
      return new ReadOnlyCollection<ObjectBase>(objects);
    }

    /// <summary>
    /// Converts an OpenSolrovia card type to a binary card type
    /// </summary>
    /// <param name="cardType">An OpenSolrovia card type</param>
    /// <returns>A binary card type</returns>
    private CardTypeData getBinaryData(CardType cardType)
    {
      // The block id comes from the card type's LogicalId cast to int.
      CardTypeData binaryBlock = new CardTypeData((int)cardType.LogicalId);
      binaryBlock.MonthsUnused = cardType.MonthsUnusedBeforeCardDisabled;
      binaryBlock.ResetLatchedAlarms = cardType.ResetLatchedDoorAlarms;
      binaryBlock.EnableWarningCount = cardType.WarningLimitControl;
      binaryBlock.EnableMaxCount = cardType.MaxLimitControl;
      binaryBlock.OverridePassback = cardType.AllowPassbackOverride;
      binaryBlock.BlockAfterFiveAttempts = cardType.AutoBlockCardAfterFiveAttempts;
      binaryBlock.EnableSecurityLevelOne = cardType.AllowAccessLevelOneFive;
      binaryBlock.EnableSecurityLevelTwo = cardType.AllowAccessLevelTwoSix;
      binaryBlock.EnableSecurityLevelThree = cardType.AllowAccessLevelThreeSeven;
      binaryBlock.EnableSecurityLevelFour = cardType.AllowAccessLevelFourEight;

      // Warning fields are written only when warning control is on; otherwise the block keeps the
      // values its constructor gave it.
      if (cardType.WarningLimitControl)
      {
        binaryBlock.WarningCount = cardType.WarningCount;
        // The stored output number is read through the reader, cast to the type matching the
        // activation type, and its LogicalId becomes the point number; any other activation type
        // leaves both output fields unset.
        switch (cardType.WarningOutputType)
        {
          case ActivationType.Camera:
            binaryBlock.WarningOutputType = OutputTypeForCardType.Camera;
            Camera camera = (Camera)configurationReader.ReadConfigurationData(cardType.WarningOutputNumber);
            binaryBlock.WarningLogicalPointNumber = (int)camera.LogicalId;
            break;

          case ActivationType.Output:
            binaryBlock.WarningOutputType = OutputTypeForCardType.Output;
            Output output = (Output)configurationReader.ReadConfigurationData(cardType.WarningOutputNumber);
            binaryBlock.WarningLogicalPointNumber = (int)output.LogicalId;
            break;

          case ActivationType.Trigger:
            binaryBlock.WarningOutputType = OutputTypeForCardType.Trigger;
            Trigger trigger = (Trigger)configurationReader.ReadConfigurationData(cardType.WarningOutputNumber);
            binaryBlock.WarningLogicalPointNumber = (int)trigger.LogicalId;
            break;
        }

        // Times over 127 seconds are sent as whole minutes: 90 seconds gives SetWarningTime(90,
        // false), while 200 seconds gives SetWarningTime(3, true) and the remaining 20 seconds are
        // dropped.
        if (cardType.WarningActivationTime.TotalSeconds > 127)
        {
          // Must use minutes - possible loss of precision
          binaryBlock.SetWarningTime((int)cardType.WarningActivationTime.TotalMinutes, true);
        }
        else
        {
          // Can use seconds
          binaryBlock.SetWarningTime((int)cardType.WarningActivationTime.TotalSeconds, false);
        }
      }

      // The maximum-count section follows the same pattern as the warning section, including the
      // reader lookup for its output.
      if (cardType.MaxLimitControl)
      {
        binaryBlock.MaximumCount = cardType.MaxCount;
        binaryBlock.AllowAccessOverMaxCount = cardType.AllowAccessOverMaxCount;
        switch (cardType.MaxControlOutputType)
        {
          case ActivationType.Camera:
            binaryBlock.MaxOutputType = OutputTypeForCardType.Camera;
            Camera camera = (Camera)configurationReader.ReadConfigurationData(cardType.MaxControlOutputNumber);
            binaryBlock.MaxOutputLogicalPointNumber = (int)camera.LogicalId;
            break;

          case ActivationType.Output:
            binaryBlock.MaxOutputType = OutputTypeForCardType.Output;
            Output output = (Output)configurationReader.ReadConfigurationData(cardType.MaxControlOutputNumber);
            binaryBlock.MaxOutputLogicalPointNumber = (int)output.LogicalId;
            break;

          case ActivationType.Trigger:
            binaryBlock.MaxOutputType = OutputTypeForCardType.Trigger;
            Trigger trigger = (Trigger)configurationReader.ReadConfigurationData(cardType.MaxControlOutputNumber);
            binaryBlock.MaxOutputLogicalPointNumber = (int)trigger.LogicalId;
            break;
        }

        // Same threshold as the warning time: 127 seconds stays in seconds, 128 seconds becomes 2
        // minutes.
        if (cardType.MaxControlActivationTime.TotalSeconds > 127)
        {
          // Must use minutes - possible loss of precision
          binaryBlock.SetMaxOutputTime((int)cardType.MaxControlActivationTime.TotalMinutes, true);
        }
        else
        {
          // Can use seconds
          binaryBlock.SetMaxOutputTime((int)cardType.MaxControlActivationTime.TotalSeconds, false);
        }
      }

      return binaryBlock;
    }

    /// <summary>
    /// Converts a binary card type to an OpenSolrovia card type
    /// </summary>
    /// <param name="cardType">An OpenSolrovia card type</param>
    /// <param name="binaryBlock">A binary card type</param>
    private static void translate(CardType cardType, CardTypeData binaryBlock)
    {
      // The enable flags and access-level flags are always copied, while the dependent warning and
      // maximum fields below are copied only when enabled, so a disabled section keeps whatever
      // the card type already held.
      cardType.MonthsUnusedBeforeCardDisabled = binaryBlock.MonthsUnused;
      cardType.ResetLatchedDoorAlarms = binaryBlock.ResetLatchedAlarms;
      cardType.WarningLimitControl = binaryBlock.EnableWarningCount;
      cardType.MaxLimitControl = binaryBlock.EnableMaxCount;
      cardType.AllowPassbackOverride = binaryBlock.OverridePassback;
      cardType.AutoBlockCardAfterFiveAttempts = binaryBlock.BlockAfterFiveAttempts;
      cardType.AllowAccessLevelOneFive = binaryBlock.EnableSecurityLevelOne;
      cardType.AllowAccessLevelTwoSix = binaryBlock.EnableSecurityLevelTwo;
      cardType.AllowAccessLevelThreeSeven = binaryBlock.EnableSecurityLevelThree;
      cardType.AllowAccessLevelFourEight = binaryBlock.EnableSecurityLevelFour;

      if (binaryBlock.EnableWarningCount)
      {
        cardType.WarningCount = binaryBlock.WarningCount;
        // An output type other than the three listed leaves WarningOutputType unchanged.
        switch (binaryBlock.WarningOutputType)
        {
          case OutputTypeForCardType.Camera:
            cardType.WarningOutputType = ActivationType.Camera;
            break;

          case OutputTypeForCardType.Output:
            cardType.WarningOutputType = ActivationType.Output;
            break;

          case OutputTypeForCardType.Trigger:
            cardType.WarningOutputType = ActivationType.Trigger;
            break;
        }

        // The binary point number is stored directly, with no reader lookup as in the opposite
        // direction.
        cardType.WarningOutputNumber = binaryBlock.WarningLogicalPointNumber;

        // The minutes flag chooses the unit: a WarningTime of 3 becomes 3 minutes with the flag
        // set and 3 seconds without it.
        if (binaryBlock.WarningTimeInMinutes)
        {
          cardType.WarningActivationTime = new TimeSpan(0, binaryBlock.WarningTime, 0);
        }
        else
        {
          cardType.WarningActivationTime = new TimeSpan(0, 0, binaryBlock.WarningTime);
        }
      }

      if (binaryBlock.EnableMaxCount)
      {
        cardType.MaxCount = binaryBlock.MaximumCount;
        cardType.AllowAccessOverMaxCount = binaryBlock.AllowAccessOverMaxCount;
        // As with the warning output, an unlisted output type leaves MaxControlOutputType
        // unchanged.
        switch (binaryBlock.MaxOutputType)
        {
          case OutputTypeForCardType.Camera:
            cardType.MaxControlOutputType = ActivationType.Camera;
            break;

          case OutputTypeForCardType.Output:
            cardType.MaxControlOutputType = ActivationType.Output;
            break;

          case OutputTypeForCardType.Trigger:
            cardType.MaxControlOutputType = ActivationType.Trigger;
            break;
        }

        cardType.MaxControlOutputNumber = binaryBlock.MaxOutputLogicalPointNumber;

        // The maximum-count time is read the same way, using MaxOutputTimeInMinutes to choose
        // minutes or seconds.
        if (binaryBlock.MaxOutputTimeInMinutes)
        {
          cardType.MaxControlActivationTime = new TimeSpan(0, binaryBlock.MaxOutputTime, 0);
        }
        else
        {
          cardType.MaxControlActivationTime = new TimeSpan(0, 0, binaryBlock.MaxOutputTime);
        }
      }
    }
    #endregion
    #endregion // IConfigurationTranslator<CardTypeData> Members
  }
}
