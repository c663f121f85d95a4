using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight;
using Telerik.Windows.Controls.Map;

namespace NavDatabaseViewer
{
    /// <summary>
    /// Base of the browser view models: the parent view model and its user, and the best map view
    /// around the elements drawn.
    /// </summary>
    public abstract class NavDataViewModelBase : ViewModelBase
    {
        protected NavDataViewModelBase(NavDatabasesViewModel parent)
        {
            Parent = parent;
        }

        public NavDatabasesViewModel Parent { get; private set; }

        public IUser User
        {
            get { return Parent == null ? null : Parent.User; }
        }

        /// <summary>
        /// The rectangle around every located element and polyline point, at least minimumSize
        /// (degrees of longitude and latitude) wide and high.
        /// </summary>
        protected LocationRect GetBestView(Size minimumSize, IEnumerable<FrameworkElement> elements)
        {
            List<Location> locations = new List<Location>();
            foreach (FrameworkElement element in elements ?? Enumerable.Empty<FrameworkElement>())
            {
                if (element is MapPolyline polyline && polyline.Points != null)
                {
                    locations.AddRange(polyline.Points);
                }
                else
                {
                    Location location = MapLayer.GetLocation(element);
                    if (!location.IsEmpty)
                    {
                        locations.Add(location);
                    }
                }
            }

            if (locations.Count == 0)
            {
                return new LocationRect();
            }

            double north = locations.Max(l => l.Latitude), south = locations.Min(l => l.Latitude);
            double east = locations.Max(l => l.Longitude), west = locations.Min(l => l.Longitude);
            double grow = Math.Max(0, minimumSize.Height - (north - south)) / 2;
            north += grow;
            south -= grow;
            grow = Math.Max(0, minimumSize.Width - (east - west)) / 2;
            east += grow;
            west -= grow;
            return new LocationRect(new Location(north, west), new Location(south, east));
        }
    }
}
