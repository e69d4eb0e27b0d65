/*
 * Manages a client session with the service: creating and listing sessions, authenticating by
 * password or API key, checking permission levels, and administering users, groups, credit,
 * properties and logs. Most Async requests have a same-named Completed result in
 * IWSEncodingSessions_Callbacks. SetLanguage, SetVerbose, SetDevicesAliases, CloseSession,
 * CloseAuthentication and KillSession have no result callback. The request side extends
 * IWSEncoding for session attach, and the callback side extends IWS_Client, which receives that
 * attach result.
 */
using System;
using DataWriterLib;
using DataWriterReaderLib;

namespace DataWriterEngineLib
{
    public interface IWSEncodingSessions : IWSEncoding
    {
        //notifies the service tpo stop everything
        void CloseSession();

        void GetSessionListAsync();
        void CreateSessionAsync();
        /// <summary>
        /// Takes an API version and client identity, yet the callbacks declare only
        /// CreateSessionCompleted for session creation.
        /// </summary>
        void CreateSessionExAsync(string apiVersion, string clientApplication, string clientName);
        void GetAPIVersionAsync();
        void SetLanguage(string language);
        void SetVerbose(bool verbose);
        void SetDevicesAliases(string[] aliases);

        void UpdatePasswordAsync(long userId, string newPassword);
        void TransferGroupOwnershipAsync(long groupId, Int64 userId);
        void AddToGroupAsync(long groupId, Int64 userId, GroupUserPermission.GroupUserPermissionType rank);
        void RemoveFromGroupAsync(long groupId, Int64 userId);
        void DeleteGroupAsync(long groupId);
        void CreateGroupAsync(string groupName);
        void GetUserIdAsync();
        void GetApiKeyAsync();
        void GetUserApiKeyAsync(long userId);
        void GetUserCreditAsync(long userId);
        void AddUserCreditAsync(long userId, long credit);
        void CreateUserAsync(string username, string password);
        void AuthenticateAsync(string username, string password);
        void AuthenticateByAPIKeyAsync(string apiKey);
        void CloseAuthentication();
        void GetIsAuthenticatedAsync();

        void CanControlRecordsAsync(); //encode card only
        void CanControlTasksAsync(); // create, delete tasks, add records
        void CanControlServerAsync(); // admin
        /// <summary>
        /// KillSession names the session to end by id; CloseSession takes no id.
        /// </summary>
        void KillSession(String sessionIdToKill);
        
        void GetServerPropertyAsync(String propertyName);
        /// <summary>
        /// All four bounds are Int64; results arrive as LogEntryData[] through GetLogsCompleted.
        /// </summary>
        void GetLogsAsync(Int64 fromTimestamp, Int64 toTimestamp, Int64 index, Int64 maxresults);
    }
        
    public interface IWSEncodingSessions_Callbacks : IWS_Client
    {
        void GetAPIVersionCompleted(string version);
        void GetSessionListCompleted(SessionInfo[] sessions);
        void CreateSessionCompleted(string sessionId);
        /// <summary>
        /// User ids come back as an array, not a single value.
        /// </summary>
        void CreateUserCompleted(Int64[] userId);
        void AuthenticateCompleted(bool authenticated);
        void AuthenticateByAPIKeyCompleted(bool authenticated);
        void GetIsAuthenticatedCompleted(bool authenticated);
        
        void CanControlRecordsCompleted(bool authorized);
        void CanControlTasksCompleted(bool authorized); // create, delete tasks
        void CanControlServerCompleted(bool authorized); // admin

        void GetServerPropertyCompleted(string propertyName, string propertyValue);

        void UpdatePasswordCompleted(bool updated);
        void TransferGroupOwnershipCompleted(bool result);
        void AddToGroupCompleted(bool result);
        void RemoveFromGroupCompleted(bool result);
        void DeleteGroupCompleted(bool result);
        void GetUserIdCompleted(Int64 userId); 
        void GetApiKeyCompleted(string apikey);
        void GetUserApiKeyCompleted(String apikey);
        void GetUserCreditCompleted(Int64 credit);
        void AddUserCreditCompleted(bool credited);
        void CreateGroupCompleted(Int64 groupId);
        /// <summary>
        /// No request in IWSEncodingSessions has this name without the Completed suffix.
        /// </summary>
        void UpdateUserStatusCompleted(bool updated);

        void GetLogsCompleted(LogEntryData[] logs);
    }
}
