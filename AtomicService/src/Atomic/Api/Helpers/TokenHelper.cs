using System;
using System.Text;

namespace Atomic.Api.Helpers
{
    public static class TokenHelper
    {
        // The chart's id and the time of the request, as "id|date" in Base64 (UTF-8).
        public static string EncryptToBase64String(string uniqueId, string date)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes($"{uniqueId}|{date}"));
        }
    }
}
