/*
 * Translates between site-manager objects (AlveVik objects kept in an IObjectCache or read through
 * an IConfigurationDataReader) and PelnoZo configuration blocks for vault controller parameters,
 * the yearly calendar, input vocabularies and user names. Each translator implements
 * ToOpenSolrovia, which casts the incoming block to its concrete type and writes its values into
 * objects in the cache. Each also implements ToPelnoZo, which requires a Site and builds one block
 * wrapped in a read-only collection. Only ToPelnoZo reads through the reader given to the
 * constructor, and it throws a SolroviaException if that reader is null.
 */
using Solrovia.Emcs.Translation.Zendenex;
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System.Collections;
    using System.Collections.Generic;
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using Solrovia.Emcs.Translation.Encoding;
    using SolroviaConfiguration = Solrovia.Emcs.Translation.Zendenex.Configuration;
    using SiteManagerCommon = Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia;
    using Solrovia.Exceptions;
    using Solrovia.Emcs.Translation.Zendenex.Configuration;
    using System.Collections.ObjectModel;

	/// <summary>
	/// Class representing a Vault Controller
	/// </summary>
	public sealed class VaultControllerParametersTranslator : IConfigurationTranslator<SolroviaConfiguration.ObjectBase>
	{
		/// <summary>
		/// Only ToPelnoZo uses this reader; it may be null at construction, and the null check is
		/// deferred to ToPelnoZo.
		/// </summary>
		private readonly IConfigurationDataReader configurationReader;

		public VaultControllerParametersTranslator(IConfigurationDataReader configurationReader)
		{
			this.configurationReader = configurationReader;
		}

		#region IConfigurationTranslator<ObjectBase> Members

		/// <summary>
		/// The target controller is looked up by the cache's RemoteAddress.ObjectId, and its
		/// LogicalId becomes the parent of every vault in the cache. The same timing and interlock
		/// settings are written to each vault, and each vault is stored back.
		/// </summary>
		public void ToOpenSolrovia(SolroviaConfiguration.ObjectBase configuration, IObjectCache objectCache)
		{
			SiteManagerCommon.AlveViks.Controller controllerObj = objectCache.GetAlveVik(objectCache.RemoteAddress.ObjectId, Solrovia.Messaging.OpenAlveVikType.Controller) as SiteManagerCommon.AlveViks.Controller;
			SolroviaConfiguration.VaultControllerParameters vaultControllerParameters = (SolroviaConfiguration.VaultControllerParameters)configuration;

            IDictionary<int, SiteManagerCommon.AlveViks.AlveVik> vaultObjects = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.Vault);
            // The vaults are copied out of the lookup first so StoreAlveVik inside the loop
            // does not change the collection being enumerated.
            ArrayList vaultObjects1 = new ArrayList();
            foreach (SiteManagerCommon.AlveViks.Vault vObj in vaultObjects.Values)
            {
                vaultObjects1.Add(vObj);
            }
            foreach (SiteManagerCommon.AlveViks.Vault vaultObj in vaultObjects1)
			{
                vaultObj.ParentId = controllerObj.LogicalId;
                vaultObj.PreOpenTime = vaultControllerParameters.PreOpenTime;
                vaultObj.PreAlarmHastenTime = vaultControllerParameters.PreAlarm;
                vaultObj.InterlockOnlyWhenUnlocked = vaultControllerParameters.InterlockOnlyWhenUnlocked;
				StringBuilder strInterlockBuilder = new StringBuilder();

                // Interlocks 1 to 8 are each packed into a decimal integer and joined with commas.
                // For example, if only interlock 1 has bits 0 and 2 set, the result is
                // "5,0,0,0,0,0,0,0" after the trailing comma is removed.
                for (int vi = 1; vi <= 8; vi++)
				{
                    BitArray lockArray = vaultControllerParameters.GetInterlock(vi);
					strInterlockBuilder.Append(getSelectedBits(lockArray).ToString(System.Globalization.CultureInfo.InvariantCulture));
					strInterlockBuilder.Append(",");
				}

				string strInterlockList = strInterlockBuilder.ToString();

				if (!string.IsNullOrEmpty(strInterlockList))
				{
					// The loop always ends with a comma, so removing from the last comma drops
					// exactly that separator.
					strInterlockList = strInterlockList.Remove(strInterlockList.LastIndexOf(','));
					vaultObj.InterlockData = strInterlockList;
					// Called only after InterlockData holds the new string, so the vault parses
					// the updated value.
					vaultObj.ParseInterlockData();
				}
                objectCache.StoreAlveVik(vaultObj);
            }
		} 
			

		/// <summary>
		/// The controller-wide parameters come from the first vault row of the site. With no vault
		/// rows, a freshly constructed VaultControllerParameters with its default values is
		/// returned.
		/// </summary>
		public ICollection<SolroviaConfiguration.ObjectBase> ToPelnoZo(SiteManagerCommon.AlveViks.AlveVik configuration)
		{
			SiteManagerCommon.AlveViks.Site site = configuration as SiteManagerCommon.AlveViks.Site;
			
			if (site == null)
			{
				throw new System.ArgumentNullException("configuration");
			}

			if(configurationReader == null)
			{
				throw new SolroviaException("configurationReader is null");
			}
			
			DataTable listOfControllers = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, Solrovia.Messaging.OpenAlveVikType.Vault);
            SolroviaConfiguration.VaultControllerParameters vaultControllerParameters = new VaultControllerParameters();

            if (listOfControllers.Rows.Count > 0)
			{
                SiteManagerCommon.AlveViks.Vault vaultObj = (SiteManagerCommon.AlveViks.Vault)configurationReader.ReadConfigurationData((long)listOfControllers.Rows[0]["Id"]);
                vaultControllerParameters.PreOpenTime = vaultObj.PreOpenTime;
                vaultControllerParameters.PreAlarm = vaultObj.PreAlarmHastenTime;
                vaultControllerParameters.InterlockOnlyWhenUnlocked = vaultObj.InterlockOnlyWhenUnlocked;

                // This reverses the encoding in ToOpenSolrovia: each comma-separated decimal
                // becomes a 32-bit BitArray for interlock number vv, counting from 1. For example,
                // "5" sets bits 0 and 2. A non-numeric entry makes Convert.ToInt32 throw.
                string[] strInterlock = vaultObj.InterlockData.Split(new char[] { ',' });

                for (int vv = 1; vv <= strInterlock.Length; vv++)
                {
                    BitArray bitlock = new BitArray(new int[] { Convert.ToInt32(strInterlock[vv - 1], System.Globalization.CultureInfo.InvariantCulture) });
                    vaultControllerParameters.SetInterlock(vv, bitlock);           
                }
            }

            List<ObjectBase> innerObjs = new List<ObjectBase>();
			innerObjs.Add(vaultControllerParameters); 

			return new ReadOnlyCollection<ObjectBase>(innerObjs);
		}

		#endregion
		/// <summary>
		/// Packs element i of the BitArray into bit i of an int. For example, [true, false, true]
		/// gives 1 | 4 = 5.
		/// </summary>
		private static int getSelectedBits(BitArray array)
		{

			int result = 0;
			for (int index = 1; index <= array.Count; index++)
			{
				if (array.Get(index - 1))
				{
					// Subtraction binds tighter than shift, so this is 1 << (index - 1).
					result |= 1 << index - 1;
				}
			}

			return result;
		}
	}



	/// <summary>
	/// Class representing a Yearly Calendar Translator
	/// </summary>
	public sealed class YearlyCalendarDataTranslator : IConfigurationTranslator<ObjectBase>
	{
		/// <summary>
		/// Only ToPelnoZo reads through this reader, which may be null until then.
		/// </summary>
		private readonly IConfigurationDataReader configurationReader;

		public YearlyCalendarDataTranslator(IConfigurationDataReader configurationReader)
		{
			this.configurationReader = configurationReader;
		}

		#region IConfigurationTranslator<ObjectBase> Members

		/// <summary>
		/// A new calendar is always created, never an existing one updated. Its LogicalId is one
		/// more than the largest Calendar key in the cache, or 1 if there are none; for example,
		/// keys {1, 3} give 4. The name is formed by inserting that id into a resource format
		/// string, and the calendar is flagged NewCalendar before it is stored.
		/// </summary>
		public void ToOpenSolrovia(SolroviaConfiguration.ObjectBase configuration, IObjectCache objectCache)
		{
			SolroviaConfiguration.YearlyCalendarData yearlyCalendarData = (SolroviaConfiguration.YearlyCalendarData)configuration;
            SiteManagerCommon.AlveViks.SolroviaCalendar calendarObj = new SiteManagerCommon.AlveViks.SolroviaCalendar();
			setCalendar(calendarObj, yearlyCalendarData);
            if (objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.Calendar).Count > 0)
                calendarObj.LogicalId = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.Calendar).Keys.Max() + 1;
            else
                calendarObj.LogicalId = 1;
            calendarObj.ObjectName = string.Format(System.Globalization.CultureInfo.InvariantCulture, Solrovia.ResourceManagement.ResourceManager.GetString("YearlyCalendarDataTranslator_Calendar"), calendarObj.LogicalId);
			calendarObj.NewCalendar = true;
            objectCache.StoreAlveVik(calendarObj);
		}

		/// <summary>
		/// Gets the data.
		/// </summary>
        public ICollection<ObjectBase> ToPelnoZo(SiteManagerCommon.AlveViks.AlveVik configuration)
        {
            // The calendar comes from the first controller row of the site. If that row has no
            // ReaderCalendar id greater than 0, an empty SolroviaCalendar is translated instead. A
            // site with no controller rows fails on Rows[0].
            SiteManagerCommon.AlveViks.Site site = configuration as SiteManagerCommon.AlveViks.Site;

            if (site == null)
            {
                throw new System.ArgumentNullException("configuration");
            }

            if (configurationReader == null)
            {
                throw new SolroviaException("configurationReader is null");
            }

            DataTable listOfControllers = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, Solrovia.Messaging.OpenAlveVikType.Controller);
            SiteManagerCommon.AlveViks.Controller controllerObj = (SiteManagerCommon.AlveViks.Controller)configurationReader.ReadConfigurationData((long)listOfControllers.Rows[0]["Id"]);
            SiteManagerCommon.AlveViks.SolroviaCalendar calendarObj = controllerObj.ReaderCalendar > 0 ? (SiteManagerCommon.AlveViks.SolroviaCalendar)configurationReader.ReadConfigurationData(controllerObj.ReaderCalendar) : new SiteManagerCommon.AlveViks.SolroviaCalendar();
            SolroviaConfiguration.YearlyCalendarData yearlyCalendarData = getBinaryData(calendarObj);
            List<ObjectBase> innerObjs = new List<ObjectBase>();
            innerObjs.Add(yearlyCalendarData);

            return new ReadOnlyCollection<ObjectBase>(innerObjs);
        }

		#endregion
		/// <summary>
		/// Each holiday list and its recurring counterpart are split on commas; an empty field
		/// becomes null. For each month, one 31-bit array is passed in turn to HolidaysForMonth
		/// with all three holiday pairs before it is stored with SetDates.
		/// </summary>
		private static SolroviaConfiguration.YearlyCalendarData getBinaryData(SiteManagerCommon.AlveViks.SolroviaCalendar calendar)
		{
			SolroviaConfiguration.YearlyCalendarData yearlyCalendarData = new SolroviaConfiguration.YearlyCalendarData();
			string[] holidaysOne = string.IsNullOrEmpty(calendar.HolidayOne) ? null : calendar.HolidayOne.Split(new char[] { ',' });
			string[] holidaysOneRecurring = string.IsNullOrEmpty(calendar.RecurringHolidayOne) ? null : calendar.RecurringHolidayOne.Split(new char[] { ',' });
			string[] holidaysTwo = string.IsNullOrEmpty(calendar.HolidayTwo) ? null : calendar.HolidayTwo.Split(new char[] { ',' });
			string[] holidaysTwoRecurring = string.IsNullOrEmpty(calendar.RecurringHolidayTwo) ? null : calendar.RecurringHolidayTwo.Split(new char[] { ',' });
			string[] holidaysThree = string.IsNullOrEmpty(calendar.HolidayThree) ? null : calendar.HolidayThree.Split(new char[] { ',' });
			string[] holidaysThreeRecurring = string.IsNullOrEmpty(calendar.RecurringHolidayThree) ? null : calendar.RecurringHolidayThree.Split(new char[] { ',' });

			for (int month = 1; month <= 12; month++)
			{
				BitArray bitMonthDays = new BitArray(31);


				CommonUtilities.HolidaysForMonth(bitMonthDays, holidaysOne, holidaysOneRecurring, month);
				CommonUtilities.HolidaysForMonth(bitMonthDays, holidaysTwo, holidaysTwoRecurring, month);
				CommonUtilities.HolidaysForMonth(bitMonthDays, holidaysThree, holidaysThreeRecurring, month);
				
				yearlyCalendarData.SetDates(month, bitMonthDays);
			}
			return yearlyCalendarData;
		}

		/// <summary>
		/// Reverses getBinaryData only into RecurringHolidayOne. A set bit at index i in month m
		/// becomes "i+1/m"; for example, bit 0 of January and bit 24 of December give "1/1,25/12".
		/// The other holiday fields are left untouched.
		/// </summary>
		private static void setCalendar(SiteManagerCommon.AlveViks.SolroviaCalendar calendar, SolroviaConfiguration.YearlyCalendarData binaryBlock)
		{
			StringBuilder sb = new StringBuilder();
			for (int month = 1; month <= 12; month++)
			{
				BitArray derivedBitArray = binaryBlock.GetDates(month);

				for (int index = 0; index < derivedBitArray.Count; index++)
				{
					if (derivedBitArray.Get(index))
						sb.AppendFormat("{0}/{1},", index + 1, month);
				}
			}
			calendar.RecurringHolidayOne = sb.ToString();
			// When no date bit is set, the string stays empty and there is no comma to remove.
			if (!string.IsNullOrEmpty(calendar.RecurringHolidayOne))
			{
				int i = calendar.RecurringHolidayOne.LastIndexOf(',');
				calendar.RecurringHolidayOne = calendar.RecurringHolidayOne.Remove(i);
			}
		}
	}


	/// <summary>
	/// Class representing Vocabulary Data
	/// </summary>
	public sealed class VocabularyDataTranslator : IConfigurationTranslator<ObjectBase>
	{
		/// <summary>
		/// Set by each call to getBinaryData to the length of the built vocabulary string.
		/// </summary>
		private int blockSize;
		/// <summary>
		/// A single NUL character, used as the vocabulary string when the built string is empty.
		/// </summary>
		const string NoVocab = "\0";
		readonly IConfigurationDataReader configurationReader;

		public VocabularyDataTranslator(IConfigurationDataReader configurationReader)
		{
			this.configurationReader = configurationReader;
		}
		#region IConfigurationTranslator<ObjectBase> Members

		/// <summary>
		/// Every cached Input receives the entry of the NUL-separated vocabulary string at position
		/// LogicalId - 1.
		/// </summary>
		public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
		{
			SolroviaConfiguration.VocabularyData vocabularyData = (SolroviaConfiguration.VocabularyData)configuration;
            ICollection<SiteManagerCommon.AlveViks.AlveVik> inputObjs = objectCache.GetAlveVikLookup(Solrovia.Messaging.OpenAlveVikType.Input).Values;
			setInputProperties(inputObjs, vocabularyData);
		}

		/// <summary>
		/// Gets the data.
		/// </summary>
		public ICollection<ObjectBase> ToPelnoZo(SiteManagerCommon.AlveViks.AlveVik configuration)
		{
            // All Input rows of the site are read and combined into one NUL-separated vocabulary
            // block.
            SiteManagerCommon.AlveViks.Site site = configuration as SiteManagerCommon.AlveViks.Site;

            if (site == null)
            {
                throw new System.ArgumentNullException("configuration");
            }

            if (configurationReader == null)
            {
                throw new SolroviaException("configurationReader is null");
            }

            DataTable _listOfInputs = configurationReader.GetAlveVikCollectionNodeContentDetail(site.SiteNumber, Solrovia.Messaging.OpenAlveVikType.Input);
			SolroviaConfiguration.VocabularyData vocabularyInstance = getBinaryData(_listOfInputs);

			List<ObjectBase> innerObjs = new List<ObjectBase>();
			innerObjs.Add(vocabularyInstance);

			return new ReadOnlyCollection<ObjectBase>(innerObjs);
		}

		#endregion

        private Solrovia.Emcs.Translation.Zendenex.Configuration.VocabularyData getBinaryData(DataTable listOfInputs)
		{
            // There are 256 slots, indexed by LogicalId - 1. A LogicalId outside 1 to 256 throws,
            // and a later input with the same LogicalId overwrites the earlier one.
            string[] vocab = new string[256];
			


            foreach (DataRow row in listOfInputs.Rows)
			{
                SiteManagerCommon.AlveViks.Input input = (SiteManagerCommon.AlveViks.Input)configurationReader.ReadConfigurationData((long)row["Id"]);
                vocab[input.LogicalId - 1] = input.Vocab;
			}

            //No Vocab for analog inputs,
            //but we still need an empty vocab, concatenate separators ('\0') to match object index
            StringBuilder concatenatedVocabs = new StringBuilder();
            
            // Every slot writes its text, if any, followed by a NUL, so the text of entry k always
            // follows exactly k NULs. For example, "Door", empty, "Gate" becomes "Door\0\0Gate\0"
            // followed by the remaining NULs.
            for (int j = 0; j < vocab.Length; j++)
			{
				if(!string.IsNullOrEmpty(vocab[j]))
					concatenatedVocabs.Append(vocab[j]);
				concatenatedVocabs.Append((char)0);
			}

			string vocabString = concatenatedVocabs.ToString();

            int vocabSize = 1;
            if (!string.IsNullOrEmpty(vocabString))
	            vocabSize = vocabString.Length;

	        // BlockSize reflects only the most recent ToPelnoZo call and is 0 before the first
	        // one.
	        blockSize = vocabSize;


			// The byte buffer passed to the constructor is only sized to the string length; the
			// text itself is assigned through VocabularyDataString.
			Solrovia.Emcs.Translation.Zendenex.Configuration.VocabularyData vocabularyInstance = new Solrovia.Emcs.Translation.Zendenex.Configuration.VocabularyData(new byte[vocabSize]);
			vocabularyInstance.VocabularyDataString = string.IsNullOrEmpty(vocabString) ? NoVocab : vocabString;

			return vocabularyInstance;
		}

        private static void setInputProperties(ICollection<SiteManagerCommon.AlveViks.AlveVik> inputs, Solrovia.Emcs.Translation.Zendenex.Configuration.VocabularyData binaryBlock)
		{
			if (inputs != null)
			{
				// Splitting on NUL yields one part per slot, plus a trailing empty part. For
				// example, "Door\0\0Gate\0" gives ["Door", "", "Gate", ""]. An input whose
				// LogicalId exceeds the number of parts throws.
				string[] vocab = binaryBlock.VocabularyDataString.Split(new char[] { (char)0 });

                foreach (SiteManagerCommon.AlveViks.Input input in inputs)
				{
					input.Vocab = vocab[input.LogicalId - 1];
				}
			}
		}

		/// <summary>
		/// Reports the vocabulary length from the latest ToPelnoZo call and is 0 before the first
		/// call.
		/// </summary>
		public int BlockSize
		{
			get { return blockSize; }
		}
	}

    /// <summary>
    /// Copies user display names between a UserNames block and the SolroviaAlarmUser objects,
    /// matching them by UserId.
    /// </summary>
    public sealed class UserNamesTranslator : IConfigurationTranslator<ObjectBase>
    {
        readonly IConfigurationDataReader configurationReader;

        public UserNamesTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        #region IConfigurationTranslator<ObjectBase> Members

        /// <summary>
        /// Object ids 1 through 99 are probed in the cache. Missing objects and objects that are
        /// not SolroviaAlarmUser are skipped. The name is fetched by the user's UserId, not by the
        /// probed object id.
        /// </summary>
        public void ToOpenSolrovia(SolroviaConfiguration.ObjectBase configuration, IObjectCache objectCache)
        {
            UserNames userNames = (UserNames)configuration;

            for (int i = 1; i <= 99; i++)
            {
                SiteManagerCommon.AlveViks.SolroviaAlarmUser user = objectCache.GetAlveVik(i, Solrovia.Messaging.OpenAlveVikType.User) as SiteManagerCommon.AlveViks.SolroviaAlarmUser;

                if (user != null)
                    ((SiteManagerCommon.AlveViks.AlveVik)user).ObjectName = userNames.GetUserName(user.UserId);
            }
        }


        public ICollection<ObjectBase> ToPelnoZo(SiteManagerCommon.AlveViks.AlveVik configuration)
        {
            SiteManagerCommon.AlveViks.Site site = configuration as SiteManagerCommon.AlveViks.Site;

            if (site == null)
            {
                throw new System.ArgumentNullException("configuration");
            }

            // Unlike the other translators, this method checks the reader inside getBinaryData
            // rather than here.
            ObjectBase userNamesObj = getBinaryData(site.SiteNumber);

            List<ObjectBase> innerObjs = new List<ObjectBase>();
            innerObjs.Add(userNamesObj);

            return new ReadOnlyCollection<ObjectBase>(innerObjs);
        }
        /// <summary>
        /// Reads every User row of the site and records each user's ObjectName under its UserId. A
        /// later row with the same UserId overwrites the earlier one if SetUserName replaces
        /// entries.
        /// </summary>
        private UserNames getBinaryData(long siteNumber)
        {
            if(configurationReader == null)
                throw new SolroviaException("configurationReader is null");

            Solrovia.Emcs.Translation.Zendenex.Configuration.UserNames userNamesObj = new Solrovia.Emcs.Translation.Zendenex.Configuration.UserNames();
            DataTable userObjs = configurationReader.GetAlveVikCollectionNodeContentDetail(siteNumber, Solrovia.Messaging.OpenAlveVikType.User);

            foreach (DataRow row in userObjs.Rows)
            {
                SiteManagerCommon.AlveViks.SolroviaAlarmUser user = (SiteManagerCommon.AlveViks.SolroviaAlarmUser)configurationReader.ReadConfigurationData((long)row["Id"]);
                // A null result passes the direct cast, so rows that read back as null are skipped
                // here.
                if (user != null)
                    userNamesObj.SetUserName(user.UserId, ((SiteManagerCommon.AlveViks.AlveVik)user).ObjectName);
            }
            return userNamesObj;
        }
        #endregion 
    }
}
