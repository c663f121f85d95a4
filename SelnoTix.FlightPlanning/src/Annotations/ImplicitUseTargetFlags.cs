using System;

namespace SelnoTix.FlightPlanning.Annotations
{

    /// <summary>
    /// Bit flags: Default and Itself are both 1, and WithMembers is 1 | 2 = 3.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        /// <summary>Members of entity marked with an attribute are used.</summary>
        Members = 2,
        /// <summary>Entity marked with an attribute and its members are used.</summary>
        WithMembers = Itself | Members,
    }

}
