using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Entity
{
    /// <summary>
    /// How the fuel load of a flight is decided: the policy type (its FLT code is the plan code),
    /// the amount or time the type needs, the minimum gain/loss for tankering and the next-leg use.
    /// </summary>
    public abstract class EFuelPolicy
    {
        protected EFuelPolicy(FuelLoadPolicyType policyType, ASMass companyFuel, NextLegFuelPolicySettings nextLegFuelPolicy)
        {
            PolicyType = policyType;
            CompanyFuel = companyFuel;
            NextLegFuelPolicy = nextLegFuelPolicy;
        }

        public FuelLoadPolicyType PolicyType { get; set; }

        /// <summary>Fuel amount of the policy; the value policy's Value, the relative policy's offset.</summary>
        public abstract ASMass Mass { get; }

        /// <summary>Time form of the policy value as "HHMM"; "0000" or empty means none.</summary>
        public string PolicyValueTime { get; set; }

        public string Comment { get; set; }

        public int MinimumGainLoss { get; set; }

        public NextLegFuelPolicySettings NextLegFuelPolicy { get; set; }

        /// <summary>Company (unit reserve) fuel the policy was made with.</summary>
        public ASMass CompanyFuel { get; }
    }

    /// <summary>A policy with a fixed fuel amount.</summary>
    public class EValueFuelPolicy : EFuelPolicy
    {
        public EValueFuelPolicy(FuelLoadPolicyType policyType, ASMass value)
            : this(policyType, value, null, NextLegFuelPolicySettings.DontUseNextLeg)
        {
        }

        public EValueFuelPolicy(FuelLoadPolicyType policyType, ASMass value, ASMass companyFuel, NextLegFuelPolicySettings nextLegFuelPolicy)
            : base(policyType, companyFuel, nextLegFuelPolicy)
        {
            Value = value;
        }

        public ASMass Value { get; set; }

        public override ASMass Mass => Value;
    }

    /// <summary>A policy relative to the computed minimum: an offset, bounded above.</summary>
    public class ERelativeFuelPolicy : EFuelPolicy
    {
        public ERelativeFuelPolicy(FuelLoadPolicyType policyType, ASMass offSet, ASMass upperBound, ASMass companyFuel, NextLegFuelPolicySettings nextLegFuelPolicy)
            : base(policyType, companyFuel, nextLegFuelPolicy)
        {
            OffSet = offSet;
            UpperBound = upperBound;
        }

        public ASMass OffSet { get; set; }

        public ASMass UpperBound { get; set; }

        public override ASMass Mass => OffSet;
    }

    public static class EFuelPolicyFactory
    {
        /// <summary>
        /// Every plan code carries its amount as a value (the FLT file writes one FUELPOLICYVALUE
        /// for it), so the factory gives a value policy.
        /// </summary>
        public static EFuelPolicy CreateFuelPolicy(FuelLoadPolicyType policyType, ASMass value, ASMass companyFuel, NextLegFuelPolicySettings nextLegFuelPolicy)
        {
            return new EValueFuelPolicy(policyType, value, companyFuel, nextLegFuelPolicy);
        }
    }
}
