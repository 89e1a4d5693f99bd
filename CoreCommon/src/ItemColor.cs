/*
 * Six colour slots numbered 1 to 6; the default value 0 names no member.
 */
namespace Core.Common
{
    public enum ItemColor
    {
        One=1,
        Two,
        Three,
        Four,
        Five,
        Six
    }
}
