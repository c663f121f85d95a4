using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SelnoTix.FlightPlanningViewBaseClasses.Utility
{
    /// <summary>
    /// Folder of the application's images that an image is looked up in.
    /// </summary>
    public enum ImageCategory
    {
        Icons,
        IconDraftFlightStatus,
        ViewsIcons
    }

    /// <summary>
    /// Loads the application's images by file name from its Images resource folder
    /// (Images/&lt;category&gt;/&lt;name&gt;), once per name.
    /// </summary>
    public class BitmapLoader
    {
        private static readonly BitmapLoader s_Instance = new BitmapLoader();
        private readonly Dictionary<string, ImageSource> m_Cache = new Dictionary<string, ImageSource>();

        public static BitmapLoader Instance
        {
            get { return s_Instance; }
        }

        public ImageSource Load(string name, ImageCategory category = ImageCategory.Icons)
        {
            return LoadImageSource(name, category);
        }

        public ImageSource LoadImageSource(string name, ImageCategory category)
        {
            string path = string.Format("pack://application:,,,/Images/{0}/{1}", category, name);
            lock (m_Cache)
            {
                ImageSource image;
                if (!m_Cache.TryGetValue(path, out image))
                {
                    var bitmap = new BitmapImage(new Uri(path, UriKind.Absolute));
                    bitmap.Freeze();
                    image = bitmap;
                    m_Cache[path] = image;
                }
                return image;
            }
        }
    }
}
