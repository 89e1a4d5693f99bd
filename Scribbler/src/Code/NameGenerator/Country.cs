/*
 * Name origin; Names casts each line's third field to these values.
 */
namespace Scribbler.Code.NameGenerator
{
    public enum Country
    {
        Any,
        UK,
        Ireland,
        Spain,
        France,
        Germany
    }
}
