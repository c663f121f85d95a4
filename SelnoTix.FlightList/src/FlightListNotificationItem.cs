/*
 * Abstract base for flight-list notification entries, holding an image and tooltip text, with a
 * property-changed event.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace SelnoTix.FlightList
{
    public abstract class FlightListNotificationItem : INotifyPropertyChanged
    {
        public ImageSource Image { get; set; }

        public string ToolTipText { get; set; }
        
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
