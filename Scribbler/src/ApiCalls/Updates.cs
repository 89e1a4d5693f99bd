/*
 * Fetches the update description as JSON and returns it as UpdatesOut. It returns null when the
 * request fails, the status is not a success, or the body cannot be read. Every error is logged
 * rather than thrown.
 */
using Atomic.Api;
using Core.Common;
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;

namespace Scribbler.ApiCalls
{
    public class Updates
    {
        public UpdatesOut CheckForUpdates()
        {
            UpdatesOut result = null;
            try
            {
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new Uri(WebAddress.Of("https://updates.example/atomicUpdates.json"));
                    client.DefaultRequestHeaders.Accept.Clear();
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    //Get the API result
                    string urlString = WebAddress.Of("https://updates.example/atomicUpdates.json");
                    // Blocks the calling thread on .Result until the response arrives. Because the
                    // URL is absolute, the base address has no effect on this call.
                    HttpResponseMessage response = client.GetAsync(urlString).Result;
                    if (response.IsSuccessStatusCode)
                    {
                        try
                        {
                            // ReadAsAsync deserializes the body with the default formatters from
                            // System.Net.Http.Formatting. A body that fails to parse is logged
                            // here, and result stays null.
                            result = response.Content.ReadAsAsync<UpdatesOut>().Result;
                        }
                        catch (Exception ex)
                        {
                            Logger.LogException(ex, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false);
            }
            return result;
        }
    }
}
