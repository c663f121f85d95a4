/*
 * Base class for flight views that holds a ZoomExtension, which derived views such as DispatchView
 * assign in their constructors.
 */
using System.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    public class FlightViewBase : UserControl
    {
        private ZoomExtension zoomExtension;

        public ZoomExtension ZoomExtension
        {
            get { return zoomExtension; }
            set { zoomExtension = value; }
        }
    }
}
