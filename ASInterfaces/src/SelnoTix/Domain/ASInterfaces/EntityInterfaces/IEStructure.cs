namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>The load of an aircraft for a flight: its passenger and crew compartments.</summary>
    public interface IEStructure
    {
        IEPaxCompartmentList PaxCompartmentList { get; }
        IECrewCompartmentList CrewCompartmentList { get; }
    }

    /// <summary>Passengers by number only (NoPax), or as a mix of passenger types.</summary>
    public enum PaxLoadType
    {
        NoPax,
        PaxMix
    }

    public interface IEPaxCompartmentList
    {
        PaxLoadType PaxCompartmentLoadType { get; }
        bool StandardLuggageEnabled { get; }
        int TotalNumberOf(PaxTypes paxType);
        int TotalNumberOfPax();
        void SetPax(int number, PaxTypes paxType, bool resetAll);
    }
}
