/*
 * Checks an alarm user before saving. The caller sets the name, the role rows and the per-site
 * access rows, then ValidateData runs a chain of checks that stops at the first failure and leaves
 * a localized message in ErrorMessage. The PIN checks decrypt each stored PIN, find the first
 * controller of the row's site through the AlveVik controller, and apply that controller's length
 * and duress rules; the pin-plus-one rule also queries the alarm user controller. Neither
 * controller is serialized, so both must be assigned again on a deserialized copy before
 * validation.
 */
#region Using Directives

using System;
using System.Data;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlarmUsers
{
    /// <summary>
    /// Represents an alarm user for validation only
    /// </summary>
    [Serializable()]
    public class AlarmUser
    {
        #region Data Members

        /// <summary>
        /// The Alvevik controller needed for checking the alarm user configuration
        /// </summary>
        [NonSerialized]
        private IAlveVikController poController;

        /// <summary>
        /// To use the method to check AlarmUserOfPin for duress on Pin + 1 four digits 
        /// </summary>
        [NonSerialized]
        private IAlarmUserController auController;

        #endregion Data Members

        #region Properties

        /// <summary>
        /// Property to get/set UserId
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// Property to get/set Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Property to get/set AlarmUserRole
        /// </summary>
        public DataTable AlarmUserRole { get; set; }

        /// <summary>
        /// Property to get/set AlarmUserAccessInfo
        /// </summary>
        public DataTable AlarmUserAccessInfo { get; set; }

        /// <summary>
        /// Property to get/set Version
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Property to get/set ErrorMessage
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Property to get/set AlveVikController
        /// </summary>
        public IAlveVikController AlveVikController
        {
            get
            {
                return this.poController;
            }

            // Must be set before ValidateData reaches checkValidPin, which dereferences it for
            // every access row; it is not serialized, so a deserialized instance starts with null
            // here.
            set
            {
                this.poController = value;
            }
        }

        /// <summary>
        /// Property to get/set AlarmUserController
        /// </summary>
        public IAlarmUserController AlarmUserController
        {
            get
            {
                return this.auController;
            }

            // Used only by checkDuressOnPinPlus1, so it is needed only when a site's controller
            // has DuressOnPinPlus1 set; like the other controller it is not serialized.
            set
            {
                this.auController = value;
            }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Method to create a datatable for user roles information
        /// </summary>
        /// <returns>Returns the datatable of schema for user role</returns>
        public static DataTable CreateUserRoleTable()
        {
            DataTable dataTable = new DataTable();
            dataTable.TableName = "UserRole";
            // Invariant culture keeps sorting and comparisons on this table independent of the
            // user's culture.
            dataTable.Locale = System.Globalization.CultureInfo.InvariantCulture;

            // One row per role assigned to the user; ValidateData only checks that at least one
            // row exists.
            dataTable.Columns.Add(new DataColumn("AlarmUserId", typeof(int)));
            dataTable.Columns.Add(new DataColumn("AlarmRoleId", typeof(int)));

            dataTable.AcceptChanges();
            return dataTable;
        }

        /// <summary>
        /// Method to create a datatable for user access information 
        /// </summary>
        /// <returns>Returns the datatable of schema for user access information</returns>
        public static DataTable CreateAccessInfoTable()
        {
            DataTable dataTable = new DataTable();
            dataTable.TableName = "AccessInfo";
            dataTable.Locale = System.Globalization.CultureInfo.InvariantCulture;

            dataTable.Columns.Add(new DataColumn("AlarmUserId", typeof(int)));
            // These column types must stay as they are: the checks unbox AlveVikId with (long),
            // UserId with (int) and Pin with (string), and any other stored type throws
            // InvalidCastException.
            dataTable.Columns.Add(new DataColumn("AlveVikId", typeof(long)));
            dataTable.Columns.Add(new DataColumn("UserId", typeof(int)));
            // Holds the PIN in encrypted form; checkValidPin decrypts it with BasicEncrypt before
            // testing the digits.
            dataTable.Columns.Add(new DataColumn("Pin", typeof(string)));

            dataTable.AcceptChanges();
            return dataTable;
        }

        /// <summary>
        /// Method to validate AlarmUser
        /// </summary>
        /// <returns>Returns bool value</returns>
        public bool ValidateData()
        {
            // Order matters because each later check assumes the earlier ones passed, and the
            // first failure wins, so only one message is reported. On success ErrorMessage is left
            // unchanged.
            bool isValid = true;
            if (string.IsNullOrEmpty(this.Name))
            {
                this.ErrorMessage = ResourceManager.GetString("SiteManager_Error_AlarmUser_NoName");
                isValid = false;
            }
            else if (this.AlarmUserRole.Rows.Count == 0)
            {
                this.ErrorMessage = ResourceManager.GetString("SiteManager_Error_AlarmUser_NoRolesAssigned");
                isValid = false;
            }
            else if (!this.checkUserIdAndPinEntered())
            {
                isValid = false;
            }
            else if (!this.checkUserIdAndPinForEachSite())
            {
                isValid = false;
            }
            else if (!this.checkValidPin())
            {
                isValid = false;
            }

            // An empty access table passes all three access checks, so a user with a name and a
            // role but no sites is valid.
            return isValid;
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Method to check all the site access info has UserId and Pin entered
        /// </summary>
        /// <returns>Returns true if it is true</returns>
        private bool checkUserIdAndPinEntered()
        {
            bool isCheckOk = true;
            foreach (DataRow row in this.AlarmUserAccessInfo.Rows)
            {
                // Stops at the first row missing a value; UserId is tested first, so a row missing
                // both reports the user-id message.
                if (row["UserId"] == DBNull.Value)
                {
                    this.ErrorMessage = ResourceManager.GetString("SiteManager_Error_AlarmUser_NoUserId");
                    isCheckOk = false;
                    break;
                }
                else if (row["Pin"] == DBNull.Value)
                {
                    this.ErrorMessage = ResourceManager.GetString("SiteManager_Error_AlarmUser_NoPin");
                    isCheckOk = false;
                    break;
                }
            }

            return isCheckOk;
        }

        /// <summary>
        /// Method to check for each site, all users id and pins are the same
        /// </summary>
        /// <returns>Returns true if it is true</returns>
        private bool checkUserIdAndPinForEachSite()
        {
            bool isCheckOk = true;

            // -1 acts as a "no site seen yet" marker, so the first row always starts a new group.
            // This relies on no real AlveVikId being -1.
            long fromAlveVikId = -1;
            int userId = -1;
            string pin = string.Empty;
            // Sorting the view puts rows of the same site next to each other, so each row only
            // needs comparing with the first row of its site. ASC applies to Pin, and the other
            // keys sort ascending by default. The sort stays set on the table's DefaultView
            // afterwards.
            this.AlarmUserAccessInfo.DefaultView.Sort = "AlveVikId, UserId, Pin ASC";
            foreach (DataRowView rowView in this.AlarmUserAccessInfo.DefaultView)
            {
                DataRow row = rowView.Row;
                // A new site starts a group, and the UserId and Pin of its first row become the
                // reference. Example: rows (site 5, user 3) and (site 5, user 4) fail on the
                // second row with UserIdNotSameInSite, while (site 5, user 3) and (site 7, user 4)
                // pass.
                if (fromAlveVikId != (long)row["AlveVikId"])
                {
                    fromAlveVikId = (long)row["AlveVikId"];
                    userId = (int)row["UserId"];
                    pin = (string)row["Pin"];
                }
                else
                {
                    if (userId != (int)row["UserId"])
                    {
                        this.ErrorMessage = ResourceManager.GetString("SiteManager_Error_AlarmUser_UserIdNotSameInSite");
                        isCheckOk = false;
                        break;
                    }

                    // Pin is compared as stored encrypted text, so two PINs match only when their
                    // stored strings are equal.
                    if (pin != (string)row["Pin"])
                    {
                        this.ErrorMessage = ResourceManager.GetString("SiteManager_Error_AlarmUser_PinNotSameInSite");
                        isCheckOk = false;
                        break;
                    }
                }
            }

            return isCheckOk;
        }

        /// <summary>
        /// Method to check valid pin
        /// </summary>
        /// <returns>Returns bool value</returns>
        private bool checkValidPin()
        {
            bool isValid = true;

            // Each access row is checked against its own site's controller, and the first failing
            // row stops the loop.
            foreach (DataRow accessRow in this.AlarmUserAccessInfo.Rows)
            {
                Site site = (Site)this.AlveVikController.GetAlveVik((long)accessRow["AlveVikId"]);

                // The request is an object array sent BinaryFormatter-serialized. The reply is a
                // serialized DataTable whose first row's Id column is read as the controller id,
                // and Copy detaches it from the deserialized table.
                object[] nodeDetails = new object[3]
                {
                    OpenAlveVikType.Controller, site.Id, -1
                };

                byte[] data = this.AlveVikController.GetAlveVikCollectionNodeChild(
                    SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(nodeDetails));
                DataTable dtController = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();

                // A site with no rows in the reply skips every PIN rule, so its access row passes.
                if (dtController.Rows.Count > 0)
                {
                    Cryptography.BasicEncrypt basicEncrypt = new Cryptography.BasicEncrypt();
                    string userPin = basicEncrypt.Decrypt((string)accessRow["Pin"]);

                    // When a site has several rows, only the first is used.
                    Controller controller = (Controller)this.AlveVikController.GetAlveVik((long)dtController.Rows[0]["Id"]);

                    // Length is checked first, then each duress rule the controller enables; every
                    // failing check writes its own message with the site number.
                    if (!this.checkPinLength(controller.AlarmPanelMaximumUsers, userPin, site.SiteNumber))
                    {
                        isValid = false;
                        break;
                    }

                    if (controller.DuressOn3AscendingPinDigits)
                    {
                        if (!this.checkThreeAcscendingPinDigits(userPin, site.SiteNumber))
                        {
                            isValid = false;
                            break;
                        }
                    }

                    if (controller.DuressOn3DescendingPinDigits)
                    {
                        if (!this.checkThreeDescendingPinDigits(userPin, site.SiteNumber))
                        {
                            isValid = false;
                            break;
                        }
                    }

                    if (controller.DuressOn3SamePinDigits)
                    {
                        if (!this.checkThreeSamePinDigits(userPin, site.SiteNumber))
                        {
                            isValid = false;
                            break;
                        }
                    }

                    if (controller.DuressOnPinPlus1)
                    {
                        // The decrypted PIN is parsed as a number, so leading zeros drop: "0123"
                        // becomes 123 and the lookup uses 122. A non-numeric PIN throws
                        // FormatException.
                        if (!this.checkDuressOnPinPlus1(Convert.ToInt32(userPin, System.Globalization.CultureInfo.InvariantCulture), site.Id, site.SiteNumber))
                        {
                            isValid = false;
                            break;
                        }
                    }

                    if (controller.DuressOnSpecifiedLastPinDigit)
                    {
                        if (!this.checkDuressOnSpecifiedLastPinDigit(userPin, controller.LastPinDigitForDuress, site.SiteNumber))
                        {
                            isValid = false;
                            break;
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Method to check the pin length
        /// </summary>
        /// <param name="type">User limit type</param>
        /// <param name="pin">pin value</param>
        /// <param name="siteNumber">Site number</param>
        /// <returns>Returns bool value</returns>
        private bool checkPinLength(AlarmPanelUserLimitType type, string pin, long siteNumber)
        {
            bool isValid = true;

            // Only the two listed limits restrict length: 66 users allows up to 8 digits and 99
            // users up to 4, while None or any other value allows any length. Example: "12345"
            // fails under NinetyNineUsers and passes under SixtySixUsers.
            switch (type)
            {
                case AlarmPanelUserLimitType.SixtySixUsers:
                    if (pin.Length > 8)
                    {
                        this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            ResourceManager.GetString("SiteManager_Error_AlarmUser_MaxPinEightDigits"), siteNumber);
                        isValid = false;
                    }

                    break;
                case AlarmPanelUserLimitType.NinetyNineUsers:
                    if (pin.Length > 4)
                    {
                        this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            ResourceManager.GetString("SiteManager_Error_AlarmUser_MaxPinFourDigits"), siteNumber);
                        isValid = false;
                    }

                    break;
            }

            return isValid;
        }

        /// <summary>
        /// Method to check duress on 3 ascending digits 
        /// </summary>
        /// <param name="pin">pin value</param>
        /// <param name="siteNumber">Site number</param>
        /// <returns>Returns bool value</returns>
        private bool checkThreeAcscendingPinDigits(string pin, long siteNumber)
        {
            bool isValid = true;

            // Slides a three-digit window, so PINs shorter than three characters skip the loop and
            // pass. Example: "1234" fails at index 0 (1, 2, 3), while "890" passes because 9 + 1
            // is 10, not 0. Each character must be a digit, or Convert.ToInt16 throws
            // FormatException.
            for (int index = 0; index <= pin.Length - 3; index++)
            {
                if (Convert.ToInt16(pin[index].ToString(), System.Globalization.CultureInfo.InvariantCulture) + 1 ==
                    Convert.ToInt16(pin[index + 1].ToString(), System.Globalization.CultureInfo.InvariantCulture) &&
                    Convert.ToInt16(pin[index + 1].ToString(), System.Globalization.CultureInfo.InvariantCulture) + 1 ==
                    Convert.ToInt16(pin[index + 2].ToString(), System.Globalization.CultureInfo.InvariantCulture))
                {
                    this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        ResourceManager.GetString("SiteManager_Error_AlarmUser_PinAscending"), siteNumber);
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Method to check duress on 3 descending digits 
        /// </summary>
        /// <param name="pin">pin value</param>
        /// <param name="siteNumber">Site number</param>
        /// <returns>Returns bool value</returns>
        private bool checkThreeDescendingPinDigits(string pin, long siteNumber)
        {
            bool isValid = true;

            // Uses the same window as the ascending check, but each digit must be one more than
            // the next. Example: "0987" passes at index 0 and fails at index 1 (9, 8, 7).
            for (int index = 0; index <= pin.Length - 3; index++)
            {
                if (Convert.ToInt16(pin[index].ToString(), System.Globalization.CultureInfo.InvariantCulture) ==
                    Convert.ToInt16(pin[index + 1].ToString(), System.Globalization.CultureInfo.InvariantCulture) + 1 &&
                    Convert.ToInt16(pin[index + 1].ToString(), System.Globalization.CultureInfo.InvariantCulture) ==
                    Convert.ToInt16(pin[index + 2].ToString(), System.Globalization.CultureInfo.InvariantCulture) + 1)
                {
                    this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        ResourceManager.GetString("SiteManager_Error_AlarmUser_PinDescending"), siteNumber);
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Method to check duress on 3 same digits 
        /// </summary>
        /// <param name="pin">pin value</param>
        /// <param name="siteNumber">Site number</param>
        /// <returns>Returns bool value</returns>
        private bool checkThreeSamePinDigits(string pin, long siteNumber)
        {
            bool isValid = true;

            // Example: "1112" fails at index 0, while "1121" passes.
            for (int index = 0; index <= pin.Length - 3; index++)
            {
                if (Convert.ToInt16(pin[index].ToString(), System.Globalization.CultureInfo.InvariantCulture) ==
                    Convert.ToInt16(pin[index + 1].ToString(), System.Globalization.CultureInfo.InvariantCulture) &&
                    Convert.ToInt16(pin[index + 1].ToString(), System.Globalization.CultureInfo.InvariantCulture) ==
                    Convert.ToInt16(pin[index + 2].ToString(), System.Globalization.CultureInfo.InvariantCulture))
                {
                    this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                        ResourceManager.GetString("SiteManager_Error_AlarmUser_SamePinDigits"), siteNumber);
                    isValid = false;
                    break;
                }
            }

            return isValid;
        }

        /// <summary>
        /// Method to check duress on pin + 1
        /// </summary>
        /// <param name="pin">pin value</param>
        /// <param name="siteId">Site id</param>
        /// <param name="siteNumber">Site number</param>
        /// <returns>Returns bool value</returns>
        private bool checkDuressOnPinPlus1(int pin, long siteId, long siteNumber)
        {
            bool isValid = true;
            // Looks up users at the site whose PIN is one less than this one; such a user's PIN
            // plus one equals this PIN. Example: PIN 1235 queries 1234.
            object[] nodeDetails = new object[2]
            {
                siteId, pin - 1
            };

            // Reads the auController field directly, so AlarmUserController must have been set.
            byte[] data = this.auController.GetAlarmUserOfPin(
                SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(nodeDetails));
            DataTable dtUser = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();

            // Any returned row rejects the PIN.
            if (dtUser.Rows.Count > 0)
            {
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    ResourceManager.GetString("SiteManager_Error_AlarmUser_PinIncrementedByOne"), siteNumber);
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Method to check duress on specified last pin digit
        /// </summary>
        /// <param name="pin">pin value</param>
        /// <param name="lastPinDigitForDuress">last Pin Digit For Duress</param>
        /// <param name="siteNumber">Site number</param>
        /// <returns>Returns bool value</returns>
        private bool checkDuressOnSpecifiedLastPinDigit(string pin, int lastPinDigitForDuress, long siteNumber)
        {
            bool isValid = true;

            // Only the final character is compared with the configured digit. Example: with
            // LastPinDigitForDuress 9, "1239" fails and "1238" passes.
            if (Convert.ToInt16(pin[pin.Length - 1].ToString(), System.Globalization.CultureInfo.InvariantCulture) == lastPinDigitForDuress)
            {
                this.ErrorMessage = string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    ResourceManager.GetString("SiteManager_Error_AlarmUser_LastPinDuress"), siteNumber);
                isValid = false;
            }

            return isValid;
        }

        #endregion Private Methods
    }
}
