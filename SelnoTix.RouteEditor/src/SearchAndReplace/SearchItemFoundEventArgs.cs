namespace SelnoTix.RouteEditor.SearchAndReplace
{
    /// <summary>The item that a search of the route list found.</summary>
    public class SearchItemFoundEventArgs : System.EventArgs
    {
        public SearchItemFoundEventArgs(object searchItem)
        {
            SearchItem = searchItem;
        }

        public object SearchItem { get; private set; }
    }
}
