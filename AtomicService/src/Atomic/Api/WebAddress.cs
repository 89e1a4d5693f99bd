using System;

namespace Atomic.Api
{
    // The web services' addresses. The setting IXTETO_WEB_ADDRESS (an environment variable, such as
    // http://127.0.0.1:8765), when set, takes the place of the scheme and host of the address the
    // code names, so that runs and tests reach a stand-in.
    public static class WebAddress
    {
        public const string Setting = "IXTETO_WEB_ADDRESS";

        public static string Of(string address)
        {
            var host = Environment.GetEnvironmentVariable(Setting);
            return string.IsNullOrEmpty(host) ? address : host.TrimEnd('/') + new Uri(address).PathAndQuery;
        }
    }
}
