namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEAircraftCruiseProfile
    {
        int Id { get; }
        int Index { get; }
        string Name { get; }
        IEWeightLimitationList WeightLimits { get; }
    }
}
