/*
 * Pairs an item id with a category id and holds no logic.
 */
namespace Core.Common.Helpers
{
    public class Category
    {
        public int ItemId { get; set; }
        public int CategoryId { get; set; }        
    }
}
