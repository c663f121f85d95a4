// Stands in for Telerik UI for WPF's map providers: MapProviderBase, TiledProvider (tiles from a URL
// template) and OpenStreetMapProvider.
using System;
using System.Globalization;

namespace Telerik.Windows.Controls.Map
{
    public abstract class MapProviderBase
    {
        /// <summary>The id of the map source chosen by SetMapSource.</summary>
        public string MapSourceId { get; private set; }

        /// <summary>Chooses one of the provider's map sources by its id.</summary>
        public virtual void SetMapSource(string uniqueId)
        {
            MapSourceId = uniqueId;
        }

        /// <summary>The image of one tile (256 pixels square), or null where the provider has none.</summary>
        public abstract Uri GetTile(int zoomLevel, int tileX, int tileY);

        public int MinZoomLevel { get; set; } = 1;

        public int MaxZoomLevel { get; set; } = 20;
    }

    /// <summary>
    /// Tiles read from UrlTemplate, in which {z} (or {zoom}), {x} and {y} are replaced by the tile's
    /// zoom level and position; none above MaxZoomLevel.
    /// </summary>
    public class TiledProvider : MapProviderBase
    {
        public string UrlTemplate { get; set; }

        public override Uri GetTile(int zoomLevel, int tileX, int tileY)
        {
            string template = UrlTemplate;
            if (string.IsNullOrWhiteSpace(template) || zoomLevel > MaxZoomLevel || zoomLevel < MinZoomLevel) return null;
            string url = template.Replace("{zoom}", zoomLevel.ToString(CultureInfo.InvariantCulture))
                                 .Replace("{z}", zoomLevel.ToString(CultureInfo.InvariantCulture))
                                 .Replace("{x}", tileX.ToString(CultureInfo.InvariantCulture))
                                 .Replace("{y}", tileY.ToString(CultureInfo.InvariantCulture));
            return Uri.TryCreate(url, UriKind.Absolute, out Uri uri) ? uri : null;
        }
    }

    /// <summary>OpenStreetMap tiles: the standard map, or the humanitarian one.</summary>
    public class OpenStreetMapProvider : TiledProvider
    {
        public OpenStreetMapProvider()
        {
            MaxZoomLevel = 18;
            UrlTemplate = "https://tile.openstreetmap.org/{z}/{x}/{y}.png";
        }

        public override void SetMapSource(string uniqueId)
        {
            base.SetMapSource(uniqueId);
            UrlTemplate = uniqueId != null && uniqueId.EndsWith("OpenStreetHumanitarianSource", StringComparison.Ordinal)
                ? "https://tile-a.openstreetmap.fr/hot/{z}/{x}/{y}.png"
                : "https://tile.openstreetmap.org/{z}/{x}/{y}.png";
        }
    }
}
