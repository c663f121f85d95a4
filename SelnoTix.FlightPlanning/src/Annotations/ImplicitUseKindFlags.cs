using System;

namespace SelnoTix.FlightPlanning.Annotations
{

    /// <summary>Implicit use of an entity (ie. class, method, variable etc.).</summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default is Access | Assign | InstantiatedWithFixedConstructorSignature = 1 | 2 | 4 = 7.
        /// The values are powers of two so that any combination stays distinct.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Entity marked with an attribute is accessed.</summary>
        Access = 1,
        /// <summary>Entity marked with an attribute is assigned a value (e.g. _ = myField).</summary>
        Assign = 2,
        /// <summary>Entity marked with an attribute is instantiated.</summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>Entity marked with an attribute is instantiated.</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

}
