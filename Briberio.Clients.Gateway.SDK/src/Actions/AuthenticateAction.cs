/*
 * Handles the server's authentication reply. Any status other than Unknown logs off with that
 * status. Otherwise the code stores the server name and digest key, sets an RSA public key when
 * one is sent, and starts logon, encrypted only if a key was supplied.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Utils;
using System;
using System.Security.Cryptography;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Action for handling authentication commands
    /// </summary>
    internal class AuthenticateAction : IAction
    {
        /// <summary>
        /// Executes authentication action
        /// </summary>
        /// <param name="aActionContext">The action context</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            AuthenticationStatus status = aActionContext.StatusCode.ToEnum<AuthenticationStatus>();
            // Only Unknown continues to logon; every other status value logs the user off with
            // that status as the reason.
            if (status != AuthenticationStatus.Unknown)
            {
                aSessionContext.ErrorHandler.LogOff(UserStatus.LogOnError, status);
                return;
            }

            String serverName = aActionContext.GetHeader("Server");
            aSessionContext.ServerName = serverName;
            aSessionContext.ProfileService.DigestKey = aActionContext.GetHeader("DigestKey");

            string publicKey = aActionContext.GetHeader("PublicKey");
            bool isEncrypted = false;
            if (!String.IsNullOrEmpty(publicKey))
            {
                // The key is read as "modulus,exponent", both in hex; a value with no comma makes
                // keyArray[1] throw, and nothing in this method catches it.
                string[] keyArray = publicKey.Split(new[] { ',' });
                RSAParameters parameters = new RSAParameters();
                parameters.Modulus = Helper.FromHex(keyArray[0]);
                parameters.Exponent = Helper.FromHex(keyArray[1]);
                aSessionContext.ProfileService.PublicKey = parameters;
                isEncrypted = true;
            }

            // isEncrypted is true only when a non-empty PublicKey header was present and its parts
            // were converted.
            aSessionContext.ProfileService.LogOn(isEncrypted);
        }
    }
}
