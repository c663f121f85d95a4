using System.Collections.Generic;
using Telerik.Windows.Data;

namespace SelnoTix.RouteEditor.ViewModel.Helpers
{
    /// <summary>The route list's filters, by name: all routes, those valid or not for the selected NAV cycle, the invalid and the marked ones.</summary>
    public class RouteFilterDescriptorFactory
    {
        public const string AllRoutes = "All routes";
        public const string ValidForNavCycle = "Valid for NAV cycle";
        public const string NotValidForNavCycle = "Not valid for NAV cycle";
        public const string InvalidRoutes = "Invalid routes";
        public const string MarkedRoutes = "Marked routes";

        public IEnumerable<string> CreateRouteFilterDescriptorKeys()
        {
            return new[] { AllRoutes, ValidForNavCycle, NotValidForNavCycle, InvalidRoutes, MarkedRoutes };
        }

        /// <summary>The filter of that name for the NAV cycle; an unknown name shows all routes.</summary>
        public IFilterDescriptor GetFilterDescriptor(string key, string navCycle)
        {
            switch (key)
            {
                case ValidForNavCycle:
                    return new FilterDescriptor("ValidForNAVCycle", FilterOperator.IsEqualTo, navCycle ?? string.Empty);
                case NotValidForNavCycle:
                    return new FilterDescriptor("ValidForNAVCycle", FilterOperator.IsNotEqualTo, navCycle ?? string.Empty);
                case InvalidRoutes:
                    return new FilterDescriptor("IsValid", FilterOperator.IsEqualTo, false);
                case MarkedRoutes:
                    return new FilterDescriptor("MarkedForAction", FilterOperator.IsEqualTo, true);
                default:
                    return new CompositeFilterDescriptor();
            }
        }
    }
}
