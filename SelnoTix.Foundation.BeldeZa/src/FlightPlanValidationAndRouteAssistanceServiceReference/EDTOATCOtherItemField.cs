using Selnotix.Domain.Item18;

namespace SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference
{
    public partial class EDTOATCOtherItemField
    {
        /// <summary>Where the field comes from (not sent to the service).</summary>
        public Item18Sources Source { get; set; }

        /// <summary>The field as item 18 text, KEY/text.</summary>
        public override string ToString() => Key + "/" + Text;
    }
}
