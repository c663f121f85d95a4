using System;

namespace SelnoTix.Domain.ASInterfaces.ClimbDataAdjustments
{
    /// <summary>
    /// Adjustments of the climb data (app setting and FLT field CLIMBDATAADJUSTMENTS), combinable by name.
    /// </summary>
    [Flags]
    public enum ClimbDataAdjustments
    {
        None = 0
    }
}
