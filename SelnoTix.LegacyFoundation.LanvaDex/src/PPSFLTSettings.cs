using System.Collections.Generic;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// The PPS settings sent with the flight, by name; a name given twice throws.
    /// </summary>
    public class PPSFLTSettings : Dictionary<string, string>
    {
    }
}
