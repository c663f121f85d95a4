/*
 * Builds a CustomSetting for every StamDataFplVerCodes value, or for a chosen subset, in the order
 * Enum.GetValues returns them. Each setting's name and description come from
 * PPSStamDataSettingCodesAndNames, and its code name comes from the provider's settings helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Business.Configuration.Providers;

namespace SelnoTix.UIUtilities.CustomSettingsSelector
{
    public partial class CustomSetting
    {
        public static List<CustomSetting> GenerateAllPossibleSettings(IEnumerable<StamDataFplVerCodes> filter = null)
        {
            var settings = new List<CustomSetting>();
            var allValues = Enum.GetValues(typeof(StamDataFplVerCodes)).Cast<StamDataFplVerCodes>();

            // A null filter keeps every code, and an empty filter gives an empty list. A code
            // listed twice in the filter still yields one setting, and the filter's own order is
            // ignored.
            if (filter != null)
            {
                // With a filter, only codes in the filter are kept, in enum order; the filter is
                // checked once for each enum value.
                allValues = allValues.Where(c => filter.Contains(c));
            }

            foreach (var code in allValues)
            {
                var name = PPSStamDataSettingCodesAndNames.GetSettingName(code);
                var description = PPSStamDataSettingCodesAndNames.GetSettingDescription(code);
                settings.Add(new CustomSetting(name, SelnoTix.Business.Configuration.Providers.PPSStamDataProvider.PPSStamDataSettingsHelper.GetCodeName(code), description));
            }

            return settings;
        }
    }
}
