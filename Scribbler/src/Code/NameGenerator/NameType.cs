/*
 * Kind of name; Names casts each line's second field to these values.
 */
namespace Scribbler.Code.NameGenerator
{
    public enum NameType
    {
        Surname = 1,
        FirstNameMale = 2,
        FirstNameFemale = 3
    }
}
