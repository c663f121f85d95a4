namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// How an aircraft's index (dry operating index) is formed from its moment:
    /// weight x (arm - reference point) / divisor + constant, weight in the unit named (L pounds, else kilograms).
    /// </summary>
    public interface IEIndex
    {
        double ReferencePoint { get; }
        double DividedBy { get; }
        double Add { get; }
        string WeightUnit { get; }
    }
}
