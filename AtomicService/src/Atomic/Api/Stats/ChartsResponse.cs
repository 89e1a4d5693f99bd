/*
 * The result of a charts service call: a status code and a message.
 */
namespace Atomic.Api.Stats
{
    public class ChartsResponse
    {
        public int Status { get; set; }

        public string Message { get; set; }
    }
}
