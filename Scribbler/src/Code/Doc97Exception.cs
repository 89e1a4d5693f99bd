/*
 * Thrown when a document cannot be opened (an old format, password protected or corrupt), so
 * that the page that loads it gives a message rather than crashing.
 */
using System;

namespace Scribbler.Code
{
    public class Doc97Exception : Exception
    {
        public Doc97Exception(string message) : base(message)
        {
        }
    }
}
