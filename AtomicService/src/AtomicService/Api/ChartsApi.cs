/*
 * Sends chart changes to a remote charts service as JSON over HTTP POST and turns the service's
 * JSON reply into a ChartsResponse. Both methods follow the same steps: stamp the chart with the
 * current UTC time, derive a token from its UniqueId and that time, post it, then read the reply.
 * A failure at any step is logged and reported as a response with Status 400 and the exception
 * message instead of being thrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using Atomic.Api;
using Atomic.Api.Helpers;
using Atomic.Api.Stats;
using Core.Common;

namespace AtomicService.Api
{
    public class ChartsApi
    {
        public ChartsResponse DeleteChart(ChartViewModel chart)
        {
            // The default Status of 400 is what the caller gets if anything below throws before
            // the server's reply is parsed.
            var response = new ChartsResponse() { Status = 400 };

            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(WebAddress.Of("https://www.charts-service.example/Writer/ChartsUpdate/Delete"));

                httpWebRequest.ContentType = "application/json";

                httpWebRequest.Method = "POST";

                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    // The invariant culture fixes the format whatever the machine locale is,
                    // giving for example "03/07/2024 14:05:09.123".
                    chart.Date = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);

                    // The token is built from Date, so Date must be set first, and both are
                    // serialized with the chart.
                    chart.Token = TokenHelper.EncryptToBase64String(chart.UniqueId, chart.Date);

                    string json = new JavaScriptSerializer().Serialize(chart);

                    streamWriter.Write(json);
                }

                // HttpWebRequest throws a WebException for error status codes, so those end in the
                // catch block with Status still 400.
                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();

                    // This replaces the default response, so Status and Message now come entirely
                    // from the server's JSON.
                    response = new JavaScriptSerializer().Deserialize<ChartsResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                // Only Message is set here, so a failure after a successful parse keeps the
                // server's Status.
                response.Message = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// The same exchange as DeleteChart, but it posts to the service's Create endpoint.
        /// </summary>
        public ChartsResponse UpdateChart(ChartViewModel chart)
        {
            var response = new ChartsResponse() { Status = 400 };

            try
            {
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(WebAddress.Of("https://www.charts-service.example/Writer/ChartsUpdate/Create"));

                httpWebRequest.ContentType = "application/json";

                httpWebRequest.Method = "POST";

                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                {
                    chart.Date = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss.fff", CultureInfo.InvariantCulture);

                    chart.Token = TokenHelper.EncryptToBase64String(chart.UniqueId, chart.Date);

                    string json = new JavaScriptSerializer().Serialize(chart);

                    streamWriter.Write(json);
                }

                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    var result = streamReader.ReadToEnd();

                    response = new JavaScriptSerializer().Deserialize<ChartsResponse>(result);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex);

                response.Message = ex.Message;
            }

            return response;
        }
    }
}
