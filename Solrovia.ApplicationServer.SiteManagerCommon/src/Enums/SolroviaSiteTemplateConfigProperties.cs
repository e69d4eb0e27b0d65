/*
 * Numbers the configurable site template properties from 0 to 31 without gaps: identity and
 * password, postal and contact details, latitude and longitude, then the controller, router,
 * public and line card IP addresses.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	/// <summary>
	/// Defines the configurable properties of a site template.
	/// </summary>
	public enum SolroviaSiteTemplateConfigProperties
	{
		SiteID = 0,
		SiteName = 1,
		Password = 2,
		RegionName = 3,
		Street = 4,
		City = 5,
		State = 6,
		ZipCode = 7,
		Country = 8,
		Phone = 9,
		Fax = 10,
		EmailAddress = 11,
		WebsiteAddress = 12,
		/// <summary>
		/// Each coordinate is split into degree, minutes, seconds and direction members.
		/// </summary>
		LatDegree = 13,
		LatMinutes = 14,
		LatSeconds = 15,
		LatDirection = 16,
		LongDegree = 17,
		LongMinutes = 18,
		LongSeconds = 19,
		LongDirection = 20,
		ControllerIPAddress = 21,
		ControllerSubnetMask = 22,
		DefaultRouterIPAddress = 23,
		AlternativeRouterIPAddress = 24,
		PublicIPAddress = 25,
		LinecardAIpAddress1 = 26,
		LinecardAIpAddress2 = 27,
		LinecardBIpAddress1 = 28,
		LinecardBIpAddress2 = 29,
		BackupLinecardIpAddress1 = 30,
		BackupLinecardIpAddress2 = 31
	}
}
