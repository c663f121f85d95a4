using System.Linq;
using Selnotix.Domain.Item18;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels
{
    /// <summary>
    /// Puts an item 18 container into the NM service's other-information fields, merged by key and
    /// source as the domain's EDTOATCOtherItemFieldList does.
    /// </summary>
    public static class ATCItem18Converter
    {
        public static EDTOATCOtherItemFieldList ConvertToATCOtherItemFields(Item18Container item18Container)
        {
            var fields = new SelnoTix.Domain.ServiceInterfaces.Entity.EDTOATCOtherItemFieldList(item18Container).ATCOtherItemFields;
            return new EDTOATCOtherItemFieldList
            {
                ATCOtherItemFields = new EDTOATCOtherItemFieldCollection(
                    fields.Select(f => new EDTOATCOtherItemField { Key = f.Key, Text = f.Text, Source = f.Source }))
            };
        }
    }
}
