// PortParameterTranslator names the site-manager protocol classes by their namespace's last part.
global using CommunicationProtocols = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
// PeerParametersTranslator names the alarm filter bits of each link (peer-to-peer, host, TFTP) by three names of one enum.
global using PeerToPeerFilterSettingFlag = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.PeerToPeerAlarmFilterSetting;
global using HliFilterSettingFlag = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.PeerToPeerAlarmFilterSetting;
global using TftpFilterSettingFlag = Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.PeerToPeerAlarmFilterSetting;

// Translator files import these namespaces of the site-manager and Zendenex model; declaring them here lets
// those using directives resolve. The types the translators do use are in the parts that own their names.
namespace Solrovia.ApplicationServer.AlveVik { }
namespace Solrovia.ApplicationServer.Configuration { }
namespace Solrovia.ApplicationServer.Contracts { }
namespace Solrovia.ApplicationServer.LocalDatabase { }
namespace Solrovia.ApplicationServer.LocalDatabase.NetworkTables { }
namespace Solrovia.ApplicationServer.ConfigurationServer.ConfigurationManagement.Queries { }
namespace Solrovia.ApplicationServer.SiteManagerResources.Enums.Area { }
namespace Solrovia.ApplicationServer.SiteManagerResources.DataTypes { }
namespace Solrovia.ApplicationServer.SiteManagerCommon.Contract { }
namespace Solrovia.ApplicationServer.SiteManagerCommon.Constants { }
namespace Solrovia.ApplicationServer.SiteManagerCommon.Diagnostics.Exceptions { }
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.Interface { }
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.j2A0Protocols { }
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.j400mProtocols { }
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.j81mProtocols { }
namespace Solrovia.Data.Configuration { }
namespace Solrovia.Emcs.Configuration.Interfaces { }
namespace Solrovia.Emcs.Translation.Utils { }
namespace Solrovia.Emcs.Translation.Zendenex.AlveVikAPI { }
namespace Solrovia.Emcs.Translation.Zendenex.PortalManagement { }
namespace Solrovia.Emcs.Translation.Zendenex.Configuration.Core { }
namespace Solrovia.Emcs.Translation.Zendenex.Configuration.CustomEncoder { }
namespace Solrovia.Emcs.Translation.Zendenex.Configuration.Interface { }
namespace Solrovia.Emcs.Translation.Zendenex.Configuration.PelnoZo.Translation105X { }
namespace Solrovia.Emcs.Translation.Zendenex.Configuration.ZendenexConfiguration { }
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X.ConfigurationManagement.Translation.Entities { }
namespace Solrovia.Messaging.PelnoZo { }
namespace Solrovia.Messaging.PelnoZo.PortConfiguration { }
