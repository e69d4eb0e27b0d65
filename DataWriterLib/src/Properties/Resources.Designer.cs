namespace DataWriterLib.Properties {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager initialisée utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataWriterLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap _32x32_keystore_add {
            get {
                object obj = ResourceManager.GetObject("_32x32_keystore_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap _32x32_keystore_delete {
            get {
                object obj = ResourceManager.GetObject("_32x32_keystore_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une ressource localisée du type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap _32x32_keystore_edit {
            get {
                object obj = ResourceManager.GetObject("_32x32_keystore_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Step {0} failed, The {1} script returned false.
        /// </summary>
        public static string AdditionnalStepFailed {
            get {
                return ResourceManager.GetString("AdditionnalStepFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while analysing the card, 
        ///the process has been canceled.
        ///.
        /// </summary>
        public static string AnalyzeCardError {
            get {
                return ResourceManager.GetString("AnalyzeCardError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Authentication failed : {0}.
        /// </summary>
        public static string AuthenticationFailed {
            get {
                return ResourceManager.GetString("AuthenticationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad source field for data field {0}.
        /// </summary>
        public static string BadSourceFieldForDataField {
            get {
                return ResourceManager.GetString("BadSourceFieldForDataField", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Task {0} cannot be unlock.
        /// </summary>
        public static string CannotUnlockTask {
            get {
                return ResourceManager.GetString("CannotUnlockTask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Task {0} cannot be unlock, Service {1} returned : {2}; {3}Do you want to retry ?.
        /// </summary>
        public static string CannotUnlockTaskRetry {
            get {
                return ResourceManager.GetString("CannotUnlockTaskRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card already encoded.
        /// </summary>
        public static string CardAlreadyEncoded {
            get {
                return ResourceManager.GetString("CardAlreadyEncoded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while connecting to the card.
        /// </summary>
        public static string CardConnectError {
            get {
                return ResourceManager.GetString("CardConnectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card inserted..
        /// </summary>
        public static string CardInserted {
            get {
                return ResourceManager.GetString("CardInserted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card removed..
        /// </summary>
        public static string CardRemoved {
            get {
                return ResourceManager.GetString("CardRemoved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card Service.
        /// </summary>
        public static string CardService {
            get {
                return ResourceManager.GetString("CardService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card type.
        /// </summary>
        public static string ChipTechnology {
            get {
                return ResourceManager.GetString("ChipTechnology", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration storage created..
        /// </summary>
        public static string ConfigurationStorageCreated {
            get {
                return ResourceManager.GetString("ConfigurationStorageCreated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration storage deleted..
        /// </summary>
        public static string ConfigurationStorageDeleted {
            get {
                return ResourceManager.GetString("ConfigurationStorageDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmation.
        /// </summary>
        public static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation step completed..
        /// </summary>
        public static string CreationStepCompleted {
            get {
                return ResourceManager.GetString("CreationStepCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source {0} processed..
        /// </summary>
        public static string DataSourceProcessed {
            get {
                return ResourceManager.GetString("DataSourceProcessed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Processing source {0}...
        /// </summary>
        public static string DataSourceProcessing {
            get {
                return ResourceManager.GetString("DataSourceProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Encoding.
        /// </summary>
        public static string Encoding {
            get {
                return ResourceManager.GetString("Encoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while encoding the card, the process is ended.
        /// </summary>
        public static string EncodingFatalError {
            get {
                return ResourceManager.GetString("EncodingFatalError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The encoding process was canceled.
        /// </summary>
        public static string EncodingProcessCanceled {
            get {
                return ResourceManager.GetString("EncodingProcessCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The encoding process is finished.
        /// </summary>
        public static string EncodingProcessEnded {
            get {
                return ResourceManager.GetString("EncodingProcessEnded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while encoding the card, 
        ///service {0} raised an error: {1} : {2}.
        ///.
        /// </summary>
        public static string EncodingRecordError {
            get {
                return ResourceManager.GetString("EncodingRecordError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Successful encoding of record {0} : {1}.
        /// </summary>
        public static string EncodingRecordSucess {
            get {
                return ResourceManager.GetString("EncodingRecordSucess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please enter all needed fields informations..
        /// </summary>
        public static string EnterFieldsInformation {
            get {
                return ResourceManager.GetString("EnterFieldsInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ENTRY POINT : BEGIN....
        /// </summary>
        public static string EntryPointBegin {
            get {
                return ResourceManager.GetString("EntryPointBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ENTRY POINT : END....
        /// </summary>
        public static string EntryPointEnd {
            get {
                return ResourceManager.GetString("EntryPointEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The data field {0} is not in the correct format, please fill in the correct values.
        ///
        ///{1}.
        /// </summary>
        public static string FormatError {
            get {
                return ResourceManager.GetString("FormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Group;Permission.
        /// </summary>
        public static string GroupUserPermissionString {
            get {
                return ResourceManager.GetString("GroupUserPermissionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Information.
        /// </summary>
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 
        ///Do you want to configure this card to be locked by task {0} : {1}?
        ///(This means that only this software with the same configuration will be able to encode this chip).
        ///.
        /// </summary>
        public static string KeyLockConfirm {
            get {
                return ResourceManager.GetString("KeyLockConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Task is locked by {0} : {1}.
        ///
        ///Please use the software with the same configuration to encode this chip.
        ///.
        /// </summary>
        public static string KeyLockedError {
            get {
                return ResourceManager.GetString("KeyLockedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while setting the chip lock : {0}. Please restart the task..
        /// </summary>
        public static string KeyLockError {
            get {
                return ResourceManager.GetString("KeyLockError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Link.
        /// </summary>
        public static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please authenticate with administrator rights before continuing..
        /// </summary>
        public static string NeedAdminAuthentication {
            get {
                return ResourceManager.GetString("NeedAdminAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Please enter the authentication key before continuing..
        /// </summary>
        public static string NeedAuthentication {
            get {
                return ResourceManager.GetString("NeedAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Not enough credits on card: {0}, Your balance is: {1}.
        /// </summary>
        public static string NotEnoughCredits {
            get {
                return ResourceManager.GetString("NotEnoughCredits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Plugin {0} didn&apos;t find the required device.
        /// </summary>
        public static string PluginChip {
            get {
                return ResourceManager.GetString("PluginChip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chip driver.
        /// </summary>
        public static string PluginChipDriver {
            get {
                return ResourceManager.GetString("PluginChipDriver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Configuration storage.
        /// </summary>
        public static string PluginConfigurationStorage {
            get {
                return ResourceManager.GetString("PluginConfigurationStorage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CryptoOperation.
        /// </summary>
        public static string PluginCryptoOperation {
            get {
                return ResourceManager.GetString("PluginCryptoOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Database.
        /// </summary>
        public static string PluginDatabase {
            get {
                return ResourceManager.GetString("PluginDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DataSource.
        /// </summary>
        public static string PluginDataSource {
            get {
                return ResourceManager.GetString("PluginDataSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EncodeHook.
        /// </summary>
        public static string PluginEncodeHook {
            get {
                return ResourceManager.GetString("PluginEncodeHook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service.
        /// </summary>
        public static string PluginService {
            get {
                return ResourceManager.GetString("PluginService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TaskLog.
        /// </summary>
        public static string PluginTaskLog {
            get {
                return ResourceManager.GetString("PluginTaskLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creating step {0}...
        /// </summary>
        public static string ProcessCreationStep {
            get {
                return ResourceManager.GetString("ProcessCreationStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ready to encode. Please insert card..
        /// </summary>
        public static string ProcessDefaultMessage {
            get {
                return ResourceManager.GetString("ProcessDefaultMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while encoding..
        /// </summary>
        public static string ProcessErrorMessage {
            get {
                return ResourceManager.GetString("ProcessErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Processing. Please wait....
        /// </summary>
        public static string ProcessProcessingMessage {
            get {
                return ResourceManager.GetString("ProcessProcessingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Encoding process completed. Please remove card..
        /// </summary>
        public static string ProcessSuccessMessage {
            get {
                return ResourceManager.GetString("ProcessSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while connecting to the reader.
        /// </summary>
        public static string ReaderConnectionError {
            get {
                return ResourceManager.GetString("ReaderConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à An error occured while reading the card
        ///the process has been canceled.
        ///.
        /// </summary>
        public static string ReadRecordError {
            get {
                return ResourceManager.GetString("ReadRecordError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Root Chip.
        /// </summary>
        public static string RootChip {
            get {
                return ResourceManager.GetString("RootChip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Root chip.
        /// </summary>
        public static string RootChipDescription {
            get {
                return ResourceManager.GetString("RootChipDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A self service encoding system for Mifare 1K and 4K.
        /// </summary>
        public static string SelfServiceDescription {
            get {
                return ResourceManager.GetString("SelfServiceDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DataWriter Self service.
        /// </summary>
        public static string SelfServiceName {
            get {
                return ResourceManager.GetString("SelfServiceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A task is already in progress.
        /// </summary>
        public static string TaskLocked {
            get {
                return ResourceManager.GetString("TaskLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Task.
        /// </summary>
        public static string TaskName {
            get {
                return ResourceManager.GetString("TaskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Void.
        /// </summary>
        public static string Void {
            get {
                return ResourceManager.GetString("Void", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Void (Debug chip).
        /// </summary>
        public static string VoidDescription {
            get {
                return ResourceManager.GetString("VoidDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Waiting for card insertion....
        /// </summary>
        public static string WaitingInsertion {
            get {
                return ResourceManager.GetString("WaitingInsertion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Waiting for card removal....
        /// </summary>
        public static string WaitingRemoval {
            get {
                return ResourceManager.GetString("WaitingRemoval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Work controller.
        /// </summary>
        public static string WorkControllerLink {
            get {
                return ResourceManager.GetString("WorkControllerLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Card is associated with another task(s) : {0}.
        ///
        ///Please use the appropriate task to encode this card.
        ///.
        /// </summary>
        public static string WrongCardIdentifier {
            get {
                return ResourceManager.GetString("WrongCardIdentifier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The card is not the correct type!.
        /// </summary>
        public static string WrongCardType {
            get {
                return ResourceManager.GetString("WrongCardType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inconsistent number of encoded records.
        /// </summary>
        public static string WrongNbEncodedRecords {
            get {
                return ResourceManager.GetString("WrongNbEncodedRecords", resourceCulture);
            }
        }
    }
}
