/*
 * Drives a card print job. InitTask binds a printer driver, a personalization software and
 * optionally a template; NewCard fills a card from a field dictionary; DockCard, PrintCard and
 * EjectCard move and print the physical card. The instance fields hold this per-task state, so
 * InitTask must run before NewCard or the card operations, and UnInitTask drops most of it again.
 * When no card printer name is configured, the printer stays null and the card-movement and print
 * calls only log. The static methods work apart from any task, reading, creating, replacing and
 * deleting stored templates through the DataPrinter repository layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing.Printing;
using System.Drawing;
using DataPrinter.Db.Data;
using DataPrinter.Core;
using DataPrinter.Core.Objects;
using libprintingmanager;
using log4net;
using CommonLib;

namespace DataWriterReaderLib.Printing
{
    /// <summary>
    /// PrintingEngine.
    /// </summary>
    public class PrintingEngine
    {
        /// <summary>
        /// One logger for the whole type, used for Info progress messages.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(typeof(PrintingEngine));

        /// <summary>
        /// Initializes static members of the <see cref="PrintingEngine" /> class.
        /// </summary>
        static PrintingEngine()
        {
            // Runs once before the first instance is created or any static member is used, so this
            // initialization precedes any template or repository access.
            DataPrinter.UI.InitializationHelper.Init(false);
        }

        /// <summary>
        /// Settings for the current task. Unlike the other fields below, UnInitTask does not clear
        /// it, so NewCard still reads it afterwards.
        /// </summary>
        private PrintingEngineConfig currentEngineConfig;
        /// <summary>
        /// Null when the print configuration names no card printer; DockCard, EjectCard and
        /// PrintCard check it before acting.
        /// </summary>
        private IPrinter currentPrinter;
        private PrintingConfiguration currentPrinterConfig;
        /// <summary>
        /// Resolved in InitTask by name; InitForTemplate and GetTemplates both go through it.
        /// </summary>
        private IPersonalizationSoftware currentSoftware;
        /// <summary>
        /// The template NewCard builds cards from; it can be replaced mid-task when the template is
        /// chosen per card from a field.
        /// </summary>
        private libprintingmanager.Template currentTemplate;

        /// <summary>
        /// Inits the task.
        /// </summary>
        /// <param name="printConfig">The print config.</param>
        /// <param name="engineConfig">The engine config.</param>
        /// <exception cref="System.Exception">Cannot found printer driver `" + currentPrinterConfig.PrinterProxyName + "`.</exception>
        public void InitTask(DWSharedConfiguration.PrintConfiguration printConfig, PrintingEngineConfig engineConfig)
        {
            // The configs are stored before any lookup, so they are already set even if a step
            // below throws.
            currentEngineConfig = engineConfig;
            currentPrinterConfig = printConfig.Config;
            if (string.IsNullOrEmpty(printConfig.PrintingSoftware))
            {
                // Writes the default back into the caller's PrintConfiguration, so the caller sees
                // the chosen software name afterwards.
                printConfig.PrintingSoftware = "DataPrinter";
            }

            // A printer is only set up when a card printer name is given. The driver is looked up
            // by the proxy name, and Initialize receives the card printer name after the proxy
            // configuration is applied.
            if (currentPrinterConfig != null && !string.IsNullOrEmpty(currentPrinterConfig.CardPrinterName))
            {
                currentPrinter = PrinterHelper.GetPrinterByName(currentPrinterConfig.PrinterProxyName);
                if (currentPrinter == null)
                {
                    throw new Exception(string.Format("Cannot found printer driver `{0}`.", currentPrinterConfig.PrinterProxyName));
                }

                // initialize printer
                currentPrinter.SetConfiguration(currentPrinterConfig.PrinterProxyConfig);
                currentPrinter.Initialize(currentPrinterConfig.CardPrinterName);
            }

            // The name comparison is exact and case-sensitive, and the first match wins if several
            // softwares share a name.
            currentSoftware = PersonalizationSoftwareHelper.GetAllPersonalizationSoftwares()
                .FirstOrDefault(p => p.Name == printConfig.PrintingSoftware);
            if (currentSoftware == null)
            {
                throw new Exception(Properties.Resources.CannotFoundSoftware + " `" + printConfig.PrintingSoftware + "`.");
            }

            // Initialized before any template load, because InitForTemplate calls Load on it.
            currentSoftware.Initialize();

            var templateName = engineConfig.TemplateName;
            // The test uses the untrimmed name, so a name of only spaces passes here but trims to
            // an empty string that InitForTemplate ignores; " Badge " is loaded as "Badge".
            if (!string.IsNullOrEmpty(engineConfig.TemplateName))
            {
                InitForTemplate(templateName.Trim());
            }
        }

        /// <summary>
        /// Inits for template.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <exception cref="System.Exception">Cannot found printing template `" + templateName + "`.</exception>
        public void InitForTemplate(string templateName)
        {
            // A null or empty name leaves the current template unchanged. Otherwise the Load
            // result replaces it, and a null result throws after currentTemplate has already been
            // set to null.
            if (!string.IsNullOrEmpty(templateName))
            {
                log.Info(string.Format("Initializing template {0}...", templateName));
                currentTemplate = currentSoftware.Load(templateName);
                if (currentTemplate == null)
                {
                    throw new Exception(string.Format("Cannot found printing template `{0}`.", templateName));
                }
                log.Info("Template initialized.");
            }
        }

        /// <summary>
        /// Uns the init task.
        /// </summary>
        public void UnInitTask()
        {
            // Clears the printer, software and template but not the engine config; the printer
            // gets no call here, so a card still in it is not ejected.
            currentPrinterConfig = null;
            currentPrinter = null;
            currentTemplate = null;
            currentSoftware = null;
            log.Info("Printing engine uninitialized for previous task.");
        }

        /// <summary>
        /// Creates a printing engine card.
        /// </summary>
        /// <param name="fields">The fields.</param>
        /// <returns>PrintingEngineCard.</returns>
        public PrintingEngineCard NewCard(IDictionary<string, object> fields)
        {
            log.Info("New card...");
            PrintingEngineCard card = null;
            // When the engine config names no template (null or whitespace), the template can come
            // per card from the field named by PrintingEngineField, provided AskTemplate is off
            // and the dictionary holds that key.
            if (currentEngineConfig.TemplateName == null || string.IsNullOrEmpty(currentEngineConfig.TemplateName.Trim()))
            {
                if (currentEngineConfig.PrintingEngineField != null && !string.IsNullOrEmpty(currentEngineConfig.PrintingEngineField.Trim())
                    && !currentEngineConfig.AskTemplate
                    && fields.ContainsKey(currentEngineConfig.PrintingEngineField.Trim()))
                {
                    string templateName = fields[currentEngineConfig.PrintingEngineField.Trim()].ToString();
                    // Reloads only when the name differs, so successive cards whose field holds
                    // "A", "A", "B" load A once and B once. Unlike the InitTask path, the value is
                    // not trimmed.
                    if (currentTemplate == null || currentTemplate.Name != templateName)
                    {
                        InitForTemplate(templateName);
                    }
                }
            }

            // With no template loaded the method returns null rather than throwing, so callers
            // must check the result.
            if (currentTemplate != null)
            {
                card = new PrintingEngineCard(currentTemplate.CreateCard(null, null));
                // Field values are pushed onto the fresh card before it is returned.
                card.SyncCardFields(fields, false);
            }
            return card;
        }

        /// <summary>
        /// Docks the card.
        /// </summary>
        public void DockCard(string cardType)
        {
            log.Info("Move card for encoding...");
            // cardType is passed to the driver unchanged; with no printer the call only logs.
            if (currentPrinter != null)
            {
                currentPrinter.MoveCardForEncoding(cardType);
            }
        }

        /// <summary>
        /// Ejects the card.
        /// </summary>
        public void EjectCard()
        {
            log.Info("Eject card...");
            if (currentPrinter != null)
            {
                currentPrinter.Eject();
            }
        }

        /// <summary>
        /// Prints the card.
        /// </summary>
        /// <param name="card">The card.</param>
        public void PrintCard(PrintingEngineCard card)
        {
            log.Info("Move card for printer...");
            if (currentPrinter != null)
            {
                // The print document is built before the card is moved, and the driver then prints
                // card.CardToPrint through it using the configured print context.
                PrintDocument doc = CreatePrintDocument();
                currentPrinter.MoveCardForPrinting();
                currentPrinter.Print(doc, currentPrinterConfig.PrintContext, card.CardToPrint);
            }
        }

        /// <summary>
        /// Prints the card.
        /// </summary>
        /// <param name="front">The front.</param>
        /// <param name="back">The back.</param>
        public void PrintCard(Image front, Image back)
        {
            log.Info("Move card for printer...");
            if (currentPrinter != null)
            {
                // Same sequence as the card overload, but the front and back images go to the
                // driver directly instead of a PrintingEngineCard.
                PrintDocument doc = CreatePrintDocument();
                currentPrinter.MoveCardForPrinting();
                currentPrinter.Print(doc, currentPrinterConfig.PrintContext, front, back);
            }
        }

        protected PrintDocument CreatePrintDocument()
        {
            // Returns null when no printer is set; both PrintCard overloads call this only after
            // their own printer check.
            if (currentPrinter == null)
            {
                return null;
            }
            PrintDocument doc = new PrintDocument();
            // Targets the card printer by name, and the explicit StandardPrintController prints
            // without the status dialog that PrintDocument otherwise adds.
            doc.PrinterSettings.PrinterName = currentPrinterConfig.CardPrinterName;
            doc.PrintController = new StandardPrintController();
            return doc;
        }

        /// <summary>
        /// Gets the templates.
        /// </summary>
        /// <returns>IList&lt;System.String&gt;.</returns>
        public string[] GetTemplates(string filter = null)
        {
            List<string> result = new List<string>();
            // Without software, as before InitTask or after UnInitTask, the result is an empty
            // array, not null.
            if (currentSoftware != null)
            {
                IList<libprintingmanager.Template> templates = currentSoftware.GetTemplates();
                // A filter is matched exactly against each template's Category; a null or empty
                // filter returns every template name.
                if (!string.IsNullOrEmpty(filter))
                {
                    result = templates.Where(t => t.Category == filter).Select(t => t.Name).ToList();
                }
                else
                {
                    result.AddRange(templates.Select(t => t.Name).ToList());
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Deletes the stored template whose Name equals templateId. An incomplete database
        /// configuration or an unknown name makes this a silent no-op.
        /// </summary>
        public static void RemoveTemplate(string templateId)
        {
            // 获得DataPrinterConfiguration
            DataPrinterConfiguration config = DataPrinterConfiguration.GetSingletonInstance();
            if (config != null && config.DbConfig != null && config.DbConfig.DbLayerFactory != null)
            {
                // 创建DataPrinter的Repository工厂
                IDataPrinterDbLayerRepositoriesFactory dataPrinterDbLayerRepFactory = DataPrinterDbLayerFactory.GetDataPrinterDbLayerRepositoriesFactory(config.DbConfig.DbLayerFactory);
                // 使用工厂创建模板Repository接口对象,实际上创建了一个模板Repository对象
                using (DataPrinter.Db.Data.Repositories.ITemplateRepository templateRepository = dataPrinterDbLayerRepFactory.CreateTemplateRepository(null))
                {
                    var template = templateRepository.FindOne(t => t.Name == templateId);
                    if (template != null)
                    {
                        templateRepository.Delete(template);
                        // The delete is persisted only when SaveChanges runs on the repository's
                        // unit of work.
                        templateRepository.UnitOfWork.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces a template by deleting it and importing content under the same name. Returns
        /// the new name, or null when the configuration is incomplete or no template of that name
        /// exists, in which case nothing is created.
        /// </summary>
        public static string UpdateTemplate(string templateId, string content)
        {
            // 获得DataPrinterConfiguration
            DataPrinterConfiguration config = DataPrinterConfiguration.GetSingletonInstance();
            if (config != null && config.DbConfig != null && config.DbConfig.DbLayerFactory != null)
            {
                // 创建DataPrinter的Repository工厂
                IDataPrinterDbLayerRepositoriesFactory dataPrinterDbLayerRepFactory = DataPrinterDbLayerFactory.GetDataPrinterDbLayerRepositoriesFactory(config.DbConfig.DbLayerFactory);
                // 使用工厂创建模板Repository接口对象,实际上创建了一个模板Repository对象
                using (DataPrinter.Db.Data.Repositories.ITemplateRepository templateRepository = dataPrinterDbLayerRepFactory.CreateTemplateRepository(null))
                {
                    var template = templateRepository.FindOne(t => t.Name == templateId);
                    if (template != null)
                    {
                        templateRepository.Delete(template);
                        // The deletion is committed before CreateTemplate runs with its own
                        // repository, so the two steps do not share one unit of work and a failed
                        // import leaves no template under that name.
                        templateRepository.UnitOfWork.SaveChanges();
                        return CreateTemplate(templateId, content);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Imports serialized template text and stores it under templateName, overriding any name
        /// the imported content carries. Returns that name, or null when the database configuration
        /// is incomplete. No check is made for an existing template with the same name.
        /// </summary>
        public static string CreateTemplate(string templateName, string content)
        {
            // 获得DataPrinterConfiguration
            DataPrinterConfiguration config = DataPrinterConfiguration.GetSingletonInstance();
            if (config != null && config.DbConfig != null && config.DbConfig.DbLayerFactory != null)
            {
                // 创建DataPrinter的Repository工厂
                IDataPrinterDbLayerRepositoriesFactory dataPrinterDbLayerRepFactory = DataPrinterDbLayerFactory.GetDataPrinterDbLayerRepositoriesFactory(config.DbConfig.DbLayerFactory);
                // 使用工厂创建模板Repository接口对象,实际上创建了一个模板Repository对象
                using (DataPrinter.Db.Data.Repositories.ITemplateRepository templateRepository = dataPrinterDbLayerRepFactory.CreateTemplateRepository(null))
                {
                    // The string is written with StreamWriter's default UTF-8 encoding and
                    // flushed, and the stream is rewound so Import reads from the first byte;
                    // without the Flush or the rewind, Import would see no data.
                    MemoryStream ms = new MemoryStream();
                    StreamWriter sw = new StreamWriter(ms);
                    sw.Write(content);
                    sw.Flush();
                    ms.Position = 0;
                    DataPrinter.Core.Objects.Template template = DataPrinter.Core.Objects.Template.Import(ms);
                    template.Name = templateName;
                    templateRepository.Add(template);
                    templateRepository.UnitOfWork.SaveChanges();
                    return template.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the fields of a template.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns>IDictionary&lt;System.String, System.Object&gt;.</returns>
        public static IDictionary<string, object> GetFields(string templateName)
        {
            // Returns null when the configuration is incomplete or the template is unknown.
            // Otherwise it returns a possibly empty map from field name to stored value, gathered
            // across all card sides.
            IDictionary<string, object> result = null;
            // 获得DataPrinterConfiguration
            DataPrinterConfiguration config = DataPrinterConfiguration.GetSingletonInstance();
            if (config != null && config.DbConfig != null && config.DbConfig.DbLayerFactory != null)
            {
                // 创建DataPrinter的Repository工厂
                IDataPrinterDbLayerRepositoriesFactory dataPrinterDbLayerRepFactory = DataPrinterDbLayerFactory.GetDataPrinterDbLayerRepositoriesFactory(config.DbConfig.DbLayerFactory);
                // 使用工厂创建模板Repository接口对象,实际上创建了一个模板Repository对象
                using (DataPrinter.Db.Data.Repositories.ITemplateRepository templateRepository = dataPrinterDbLayerRepFactory.CreateTemplateRepository(null))
                {
                    DataPrinter.Core.Objects.Template template = templateRepository.FindOne(t => t.Name == templateName);
                    if (template != null)
                    {
                        result = new Dictionary<string, object>();
                        foreach (DataPrinter.Core.Objects.CardSide side in template.CardSides)
                        {
                            foreach (var field in side.Fields)
                            {
                                // Unnamed fields are skipped, and a name that appears on several
                                // sides keeps the value from the first field enumerated.
                                if (!string.IsNullOrEmpty(field.Name) && !result.ContainsKey(field.Name))
                                {
                                    result.Add(field.Name, GetFieldValue(field));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Picture fields become byte arrays decoded from their hex text, and an empty picture
        /// becomes a zero-length array. Other fields return their Value string as is. A null field
        /// or any exception during decoding yields null.
        /// </summary>
        protected static object GetFieldValue(global::DataPrinter.Core.Objects.Field field)
        {
            object value = null;
            if (field != null)
            {
                try
                {
                    if (field.TypeName == "Picture")
                    {
                        value = new byte[0];
                        if (!string.IsNullOrEmpty(field.Value))
                        {
                            value = ByteArrayToString.HexStringToByteArray(field.Value);
                        }
                    }
                    else
                    {
                        value = field.Value;
                    }
                }
                catch (Exception)
                {
                    value = null;
                }
            }
            return value;
        }
    }
}
