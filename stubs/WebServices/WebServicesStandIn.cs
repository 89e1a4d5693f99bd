// Stand-in for the web services the writer calls, on 127.0.0.1 only:
// - the charts service: a chart posted as JSON to /Writer/ChartsUpdate/Create is kept under its
//   UniqueId (a new one or an update), one posted to /Writer/ChartsUpdate/Delete is removed; each
//   answer is {"Status":200,"Message":...}, or Status 401 when the token (Base64 of
//   "UniqueId|Date") does not match. A kept chart is shown at /Writer/Charts/?chart=UniqueId.
// - the updates feed: /atomicUpdates.json serves the file it is given.
// Start: mono WebServices.exe PORT [UPDATES.json]; point the programs at it with
// IXTETO_WEB_ADDRESS=http://127.0.0.1:PORT. The charts live while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace WebServices
{
    public class WebServicesStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Dictionary<string, object>> charts = new Dictionary<string, Dictionary<string, object>>();
        private readonly string updatesFile;

        public WebServicesStandIn(int port, string updatesFile)
        {
            this.updatesFile = updatesFile;
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            new WebServicesStandIn(int.Parse(args[0]), args.Length > 1 ? Path.GetFullPath(args[1]) : null);
            Console.WriteLine($"Serving on http://127.0.0.1:{args[0]}/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose() => listener.Close();

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed
                }

                try
                {
                    lock (charts)
                        Answer(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            var json = new JavaScriptSerializer();
            var path = request.Url.AbsolutePath;
            if (request.HttpMethod == "POST" && path.StartsWith("/Writer/ChartsUpdate/"))
            {
                var chart = json.Deserialize<Dictionary<string, object>>(new StreamReader(request.InputStream).ReadToEnd());
                var id = Convert.ToString(chart["UniqueId"]);
                var token = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{id}|{chart["Date"]}"));
                int status = 200;
                string message;
                if (token != Convert.ToString(chart["Token"]))
                {
                    status = 401;
                    message = "The token does not match the chart.";
                }
                else if (path.EndsWith("/Delete"))
                    message = charts.Remove(id) ? "Chart deleted." : "No such chart.";
                else
                {
                    charts[id] = chart;
                    message = "Chart saved.";
                }
                Write(response, "application/json", json.Serialize(new { Status = status, Message = message }));
            }
            else if (path == "/Writer/Charts/" && charts.TryGetValue(request.QueryString["chart"] ?? string.Empty, out var shown))
            {
                string Field(string name) => WebUtility.HtmlEncode(shown.TryGetValue(name, out var value) ? Convert.ToString(value) : string.Empty);
                Write(response, "text/html", $"<html><head><title>{Field("Title")}</title></head><body><h1>{Field("Title")}</h1>" +
                    $"<p>{Field("Name")}, {Field("Month")}/{Field("Year")}: a target of {Field("WordTarget")} words and {Field("TimeTarget")} minutes.</p></body></html>");
            }
            else if (path == "/atomicUpdates.json" && updatesFile != null)
                Write(response, "application/json", File.ReadAllText(updatesFile));
            else
                response.StatusCode = 404;
        }

        private static void Write(HttpListenerResponse response, string type, string body)
        {
            var bytes = Encoding.UTF8.GetBytes(body);
            response.ContentType = type + "; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
