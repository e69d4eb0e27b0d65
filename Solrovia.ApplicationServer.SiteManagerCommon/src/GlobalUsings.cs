// The property-saving helper of the site objects; the hardware, protocol and schedule blocks call it unqualified too.
global using static Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.AlveVik;
