/*
 * Gender filter; Male and Female share their values with NameType's first-name kinds.
 */
namespace Scribbler.Code.NameGenerator
{
    public enum Gender
    {
        Any,
        Male = 2,
        Female = 3,
    }
}
