/*
 * Moves controller passwords between the panel's Passwords object and the encrypted password
 * stored on a server-side controller. ToOpenSolrovia joins passwords 1 to 8 with commas, encrypts
 * the text with BasicEncrypt and stores it on controller 1 in the object cache. ToPelnoZo reads
 * the security info of the site's first controller and fills a Passwords object from position 1 in
 * enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Cryptography;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Configuration.Enums;
using Solrovia.Exceptions;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class PasswordsTranslator : IConfigurationTranslator<ObjectBase>
    {
        /// <summary>
        /// Read only by ToPelnoZo, which throws SolroviaException when it is null.
        /// </summary>
        private readonly IConfigurationDataReader configurationReader;

        public PasswordsTranslator(IConfigurationDataReader configurationReader)
        {
            this.configurationReader = configurationReader;
        }

        public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
        {
            var passwords = (Passwords)configuration;
            var sb = new StringBuilder();
            // Always gathers eight entries. With passwords 1 to 8, for example, the text becomes
            // 1,2,3,4,5,6,7,8 once the trailing comma is removed.
            for(var i = 1; i <= 8; i++)
            {
                sb.Append(passwords.GetPassword(i));
                sb.Append(',');
            }

            var decryptedPassword = sb.ToString();

            //remove last comma
            if(!string.IsNullOrEmpty(decryptedPassword))
            {
                decryptedPassword = decryptedPassword.Remove(decryptedPassword.LastIndexOf(','));
            }
            var crypto = new BasicEncrypt();
            var result = crypto.Encrypt(decryptedPassword);

            // Uses controller 1 from the cache. If the cache has none, or holds something other
            // than a Controller there, it uses a new Solrovia30XX controller numbered 1. Either
            // way the controller is stored back so the password is kept.
            var controller = objectCache.GetAlveVik(1, OpenAlveVikType.Controller) as Controller ??
                             new Controller(HardwareType.Solrovia30XX, 1);
            controller.EncryptedPassword = result;
            objectCache.StoreAlveVik(controller);
        }

        public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
        {
            var site = configuration as Site;
            if(site == null) throw new ArgumentNullException("configuration");
            if(configurationReader == null) throw new SolroviaException("configurationReader is null");

            var controllers = configurationReader.GetAlveVikCollectionNodeContentDetail(
                site.SiteNumber,
                OpenAlveVikType.Controller);

            // Row 0 of the controller table is used, so the site needs at least one controller
            // row. Its Id column must unbox to long.
            var passwords =
                configurationReader.GetControllerSecurityInfo((long)controllers.Rows[0]["Id"]);

            var result = new Passwords();
            // A null result leaves the Passwords object as created, and it is still returned.
            if(passwords != null)
            {
                var position = 1;
                foreach(var password in passwords)
                {
                    result.SetPassword(position, password);
                    position++;
                }
            }

            var configurations = new List<ObjectBase>();
            configurations.Add(result);

            return new ReadOnlyCollection<ObjectBase>(configurations);
        }
    }
}
