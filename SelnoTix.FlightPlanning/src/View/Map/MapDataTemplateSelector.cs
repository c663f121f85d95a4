/*
 * Picks which of five XAML-assigned templates renders a map item, based on the item's exact
 * runtime type; an unmatched item gets the default DataTemplateSelector behaviour.
 */
using System.Windows;
using System.Windows.Controls;
using SelnoTix.FlightPlanning.ViewModel.Map;

namespace SelnoTix.FlightPlanning.View.Map
{
    public class MapDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate PolylineTemplate { get; set; }
        public DataTemplate PointTemplate { get; set; }
        public DataTemplate ImagePointTempalte { get; set; }
        public DataTemplate EllipseTemplate { get; set; }
        public DataTemplate LabelTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // A null item gets no template.
            if (item == null)
                return null;

            // Exact type equality is used, not 'is', so a subclass of a listed type matches none
            // of these checks and falls through to the base selector.
            if (item.GetType() == typeof(ASMapLine))
                return PolylineTemplate;
            if (item.GetType() == typeof(ASMapLabel))
                return LabelTemplate;
            if (item.GetType() == typeof(ASMapPoint))
                return PointTemplate;
            if (item.GetType() == typeof(ASImageMapPoint))
                return ImagePointTempalte;
            if (item.GetType() == typeof(ASMapEllipse))
                return EllipseTemplate;

            return base.SelectTemplate(item, container);
        }
    }
}
