/*
 * Extension that formats an ISessionData as one line of space-separated name=value pairs.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using Solrovia.Utilities;

    public static class SessionDataExtensions
    {
        public static string ConvertToString(this ISessionData sessionData)
        {
            // A null key is passed on as null, which string.Format prints as an empty field;
            // otherwise the whole key is hex encoded, passing 0 and -1 as the range arguments. A
            // null sessionData throws NullReferenceException at this first property read.
            var sessionKey = sessionData.SessionKey == null
                                 ? null
                                 : HexBinFormatter.ToHex(sessionData.SessionKey, 0, -1);

            // AuthenticationMode is not part of the output; a session without a key gives, for
            // example, "... SessionKey= Use256BitSessionKey=False ...".
            var formattedSessionData =
                string.Format("RemoteAddress={0} SessionId={1} SessionKey={2} Use256BitSessionKey={3} Mac={4} Hash={5} CommissionedState={6} KeyAlgorithm={7}",
                        sessionData.RemoteAddress,
                        sessionData.SessionId,
                        sessionKey,
                        sessionData.Use256BitSessionKey,
                        sessionData.Mac,
                        sessionData.Hash,
                        sessionData.CommissionedState,
                        sessionData.KeyAlgorithm);

            return formattedSessionData;
        }
    }
}
