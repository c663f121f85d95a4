namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>The crew members stored at one location (crew.csv), by their id.</summary>
    public interface IECrewRepository
    {
        ICrewMember GetCrewMember(string crewMemberId);
        void Clean();
    }

    /// <summary>A crew member named by a recalculation request: the FLT crew type code (CMD, COP, CA1..CA5, ACM, ACM2, DISP) and the member's id.</summary>
    public interface IERecalcCrewMember
    {
        string Type { get; }
        string Name { get; }
    }
}
