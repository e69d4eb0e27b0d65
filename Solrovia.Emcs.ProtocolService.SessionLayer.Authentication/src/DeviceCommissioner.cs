/*
 * Commissions and decommissions one remote controller by handing ordered command lists to an
 * incoming message processor. CommissionDevice makes a random 256-bit AES key and encrypts it with
 * the supplied transform. It then queues a delay, a master key command carrying the encrypted key,
 * a database commissioning command holding the plain key as hex, and a master-keys change system
 * message, in that order. DecommissionDevice queues only the database decommissioning command and
 * the same change message. The encryptor is disposed together with this object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Cryptography;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Exceptions;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Utilities;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.Authentication
{
  public class DeviceCommissioner : IDeviceCommissioner
   {
    private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    private readonly IIncomingMessageProcessor commandSender;
    private readonly LogicalAddress sourceAddress;
    private readonly LogicalAddress remoteAddress;
    private readonly ICryptoTransform encryptor;

     public DeviceCommissioner( LogicalAddress sourceAddress, LogicalAddress remoteAddress, ICryptoTransform encryptor, IIncomingMessageProcessor commandSender)
     {
       this.sourceAddress = sourceAddress;
       this.remoteAddress = remoteAddress;
       this.encryptor = encryptor;
       this.commandSender = commandSender;
     }


    public void CommissionDevice()
    {
       // Commissioning needs the encryptor to wrap the new key, so without one it throws and
       // queues nothing.
       if (encryptor == null)
       {
         throw new SolroviaException( "Logical error during commissioning process." );
       }


      byte[] sessionKey;
      using (var aes = CryptoConfiguration.CreateSymmetricAlgorithm("AES"))
      {
        // Setting KeySize before GenerateKey makes the generated key 32 bytes long.
        aes.KeySize = 256;
        aes.GenerateKey();
        sessionKey = aes.Key;
      }

      if(sessionKey == null)
        return;

      // The database command gets the plain key as hex, while the controller receives only the
      // encrypted bytes from the next line.
      var sessionString = sessionKey.ToHexString();
      var encryptedSessionKey = encryptor.TransformFinalBlock(sessionKey,0,sessionKey.Length);

      var commands = new List<IMessageBusMessage>();
      // The delay is the first entry of the list, ahead of the key command.
      var delayCommand = new DelayCommand(sourceAddress, TimeSpan.FromSeconds(7.0));
      commands.Add(delayCommand);

      var newKeyMessage = new ControllerMasterKeyCommand(sourceAddress, remoteAddress, TimeSpan.FromMinutes(10), 1, encryptedSessionKey);

      commands.Add(new IncomingMessage((Message)newKeyMessage));
      
      var command = new DatabaseCommissionControllerCommand(sourceAddress, remoteAddress, sessionString);
      commands.Add(command);

      // The same change message closes both the commissioning and decommissioning lists and names
      // the remote node id.
      var systemMessage = new AlveVikChangedSystemMessage(sourceAddress, 0L, (int)remoteAddress.NodeId, 1L, OpenAlveVikType.MasterKeys.ToString(), string.Empty, false);
      commands.Add((IMessageBusMessage)new IncomingMessage((Message)systemMessage));
      
      // All commands go in one call, so the processor receives them as a single ordered sequence.
      this.commandSender.ReceiveCommandSequence((ICollection<IMessageBusMessage>)commands);
       log.Info("Send new master key");
       log.Info("Send encrypted master key : " + BitConverter.ToString(encryptedSessionKey));
    }

     public void DecommissionDevice()
     {
       var commands = new List<IMessageBusMessage>();

       var command = new DatabaseDecommissionControllerCommand(sourceAddress,remoteAddress);
       commands.Add(command);

       var systemMessage = new AlveVikChangedSystemMessage(sourceAddress, 0L, (int)remoteAddress.NodeId, 1L, OpenAlveVikType.MasterKeys.ToString(), string.Empty, false);
       commands.Add((IMessageBusMessage)new IncomingMessage((Message)systemMessage));

       this.commandSender.ReceiveCommandSequence((ICollection<IMessageBusMessage>)commands);
     }

   
     /// <summary>
     /// Only the explicit Dispose path releases the encryptor; from the finalizer, disposing is
     /// false and nothing is released.
     /// </summary>
     private void Dispose(bool disposing)
     {
       try
       {
         if (disposing)
         {
           if(encryptor != null)
            encryptor.Dispose();
         }
       }
       catch (Exception e)
       {
         log.Fatal("AuthenticatorFactory Dispose uncaught exception : ", e);
       }
     }

     public void Dispose()
     {
       this.Dispose(true);
       // SuppressFinalize stops the finalizer from running again after an explicit dispose.
       GC.SuppressFinalize(this);
     }

     [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
     ~DeviceCommissioner()
     {
       this.Dispose(false);
       DebuggingAsserter<DeviceCommissioner>.DisplayAlertIfDebuggee(this);
     }


   }
}
