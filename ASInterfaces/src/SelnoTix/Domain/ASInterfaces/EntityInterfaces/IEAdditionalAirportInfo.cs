using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// What an account adds to an airport: category, SID/STAR distances, notes and the aircraft they apply to.
    /// </summary>
    public partial interface IEAdditionalAirportInfo
    {
        string GetIdentifier();
        bool Equals(IEAdditionalAirportInfo other);
        bool ShouldUseSIDSTARInATC { get; }
        string SIDDistance { get; }
        string STARDistance { get; }
        string AirportCategory { get; }
        string Comment { get; }
        string ImportantInformation { get; set; }
        IEAdditionalAirportFrequencyInformation FrequencyInformation { get; }
        IEnumerable<string> TypeOfAircrafts { get; }
        IEnumerable<string> TailNumbers { get; }
    }
}
