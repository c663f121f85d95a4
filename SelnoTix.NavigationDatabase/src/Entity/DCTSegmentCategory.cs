/*
 * Holds a numeric id and a display name for a segment category.
 */
namespace SelnoTix.NavigationDatabase.Entity
{
    public class DCTSegmentCategory
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
    }
}
