/*
 * Holds two strings as one pair, the item type of dual-value lists.
 */
namespace Core.Common
{
    public class DualValueObj
    {
        public string Value1 { get; set; }
        public string Value2 { get; set; }
    }
}
