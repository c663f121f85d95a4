using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.AvoidCountry
{
    /// <summary>A country a flight can avoid: its name and its two-letter code (the value the FLT file stores).</summary>
    public class CountryDisplayItem : ICountryDisplayItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public override string ToString() => Name;
    }

    public static class CountryListHelper
    {
        /// <summary>The countries of the world by their ISO two-letter code, in name order.</summary>
        public static List<CountryDisplayItem> GetCountryDisplayItems()
        {
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(c => new RegionInfo(c.Name))
                .GroupBy(r => r.TwoLetterISORegionName).Select(g => g.First())
                .Select(r => new CountryDisplayItem { Name = r.EnglishName, Value = r.TwoLetterISORegionName })
                .OrderBy(i => i.Name).ToList();
        }
    }
}
