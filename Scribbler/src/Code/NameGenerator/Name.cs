/*
 * One generated-name entry: its text, its kind and its country.
 */
namespace Scribbler.Code.NameGenerator
{
    public class Name
    {
        public string NameValue { get; set; }
        public Country Country { get; set; }
        public NameType Type { get; set; }
    }
}
