using Telerik.Windows.Controls.Map;

namespace SelnoTix.UIUtilities.Map
{
    /// <summary>
    /// Map tiles from a configured URL template ({z}/{x}/{y}), up to the given tile level.
    /// </summary>
    public class MapProvider : TiledProvider
    {
        public MapProvider(string url, int maxTileLevel)
        {
            UrlTemplate = url;
            MaxZoomLevel = maxTileLevel;
        }
    }
}
