/*
 * Names three stats kinds, numbered by default from zero in the order shown.
 */
namespace AtomicBiz.View_Models
{
    public enum StatsType
    {
        Document,
        Fragments,
        All
    }
}
