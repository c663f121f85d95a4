/*
 * Chooses the data template for each item. An item of exactly type ASOtherAirportItem gets the
 * airport template, and an ASOtherInfoItem gets the template that matches its ItemIndicator (STS,
 * PBN, DOF or EUR), or the general one. Any other non-null item gets the general template, and
 * null yields no template.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class ASOtherInfoTemplateSelector : DataTemplateSelector
    {
        public DataTemplate OtherInfoTemplate { get; set; }
        public DataTemplate OtherInfoSTSTemplate { get; set; }
        public DataTemplate OtherInfoPBNTemplate { get; set; }
        public DataTemplate OtherInfoDOFTemplate { get; set; }
        public DataTemplate OtherInfoEURTemplate { get; set; }
        public DataTemplate OtherAirportTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
                return null;

            // This is an exact type comparison, so subclasses of ASOtherAirportItem fall through
            // to the later checks.
            if (item.GetType() == typeof(ASOtherAirportItem))
            {
                return OtherAirportTemplate;
            }

            //Other information item
            if (!(item is ASOtherInfoItem otherInfoItem))
                return OtherInfoTemplate;

            switch (otherInfoItem.ItemIndicator)
            {
                case "STS":
                    return OtherInfoSTSTemplate;
                case "PBN":
                    return OtherInfoPBNTemplate;
                case "DOF":
                    return OtherInfoDOFTemplate;
                case "EUR":
                    return OtherInfoEURTemplate;
                default:
                    return OtherInfoTemplate;
            }
        }
    }
}
