using BRARINIA.ZENRELIA.EBLCloud.Wrappers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace BRARINIA.ZENRELIA.EBLCloud.Rest
{
    /// <summary>
    /// Client of the EBLCloud REST API: lists the fire alarm systems and the SSD file versions stored
    /// for one of them, downloads a version and uploads a new one. Answers are JSON read into the
    /// wrapper classes; a failed request throws HttpRequestException.
    /// </summary>
    public class EBLCloudRestClient
    {
        private HttpClient myClient;

        /// <param name="theRestApiUri">Base address of the API, e.g. "https://server/rest/api/v1/".</param>
        public EBLCloudRestClient(string theRestApiUri, string theUsername, string thePassword)
        {
            myClient = new HttpClient();
            // The base address must end in "/" so "systems" resolves below it.
            myClient.BaseAddress = new Uri(theRestApiUri.EndsWith("/") ? theRestApiUri : theRestApiUri + "/");
            myClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            myClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes(theUsername + ":" + thePassword)));
        }

        public async Task<List<FireAlarmSystem>> GetFireAlarmSystemsAsync()
        {
            return await GetAsync<List<FireAlarmSystem>>("systems");
        }

        public async Task<List<SSDFileVersion>> GetSSDFileVersionsAsync(Guid theSystemId)
        {
            return await GetAsync<List<SSDFileVersion>>("systems/" + theSystemId + "/ssdfiles");
        }

        /// <summary>
        /// Stores the file of the version at theLocalFileName.
        /// </summary>
        public async Task DownloadSSDFileAsync(SSDFileVersion theVersion, string theLocalFileName)
        {
            using (HttpResponseMessage response = await myClient.GetAsync(theVersion.File))
            {
                response.EnsureSuccessStatusCode();
                using (FileStream fs = new FileStream(theLocalFileName, FileMode.Create, FileAccess.Write))
                {
                    await response.Content.CopyToAsync(fs);
                }
            }
        }

        /// <summary>
        /// Uploads the file as a new version of the system and returns the version EBLCloud made.
        /// </summary>
        public async Task<SSDFileVersion> UploadSSDFileAsync(Guid theSystemId, string theLocalFileName, string theDescription)
        {
            using (MultipartFormDataContent content = new MultipartFormDataContent())
            {
                content.Add(new StringContent(theDescription ?? ""), "description");
                content.Add(new ByteArrayContent(File.ReadAllBytes(theLocalFileName)), "file", Path.GetFileName(theLocalFileName));
                using (HttpResponseMessage response = await myClient.PostAsync("systems/" + theSystemId + "/ssdfiles", content))
                {
                    response.EnsureSuccessStatusCode();
                    return JsonConvert.DeserializeObject<SSDFileVersion>(await response.Content.ReadAsStringAsync());
                }
            }
        }

        private async Task<T> GetAsync<T>(string theUri)
        {
            using (HttpResponseMessage response = await myClient.GetAsync(theUri))
            {
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
