using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASRWAnalysis.Entity.Aircraft_Extension
{
    /// <summary>
    /// An option the provider offers for an aircraft's analysis in one phase (runway contaminant,
    /// MEL item, bleeds...): its id, name and group, whether it is selected by default and the
    /// options it excludes.
    /// </summary>
    public class EAircraftContaminationOption
    {
        public EAircraftContaminationOption(int id, string name, string group, RunwayAnalysisFlightPhase phase, bool isDefault, int[] conflictingOptionIds)
        {
            ID = id;
            Name = name;
            Group = group;
            Phase = phase;
            IsDefault = isDefault;
            ConflictingOptionIds = conflictingOptionIds ?? new int[0];
        }

        public int ID { get; }
        public string Name { get; }
        public string Group { get; }
        public RunwayAnalysisFlightPhase Phase { get; }
        public bool IsDefault { get; }
        public int[] ConflictingOptionIds { get; }

        public override string ToString() => Name;
    }

    /// <summary>A flaps setting the provider holds for an aircraft in one phase.</summary>
    public class EAircraftFlapsConfiguration : IEAircraftFlapsConfiguration, IERunwayAnalysisFlapSetting
    {
        public EAircraftFlapsConfiguration(string setting, RunwayAnalysisFlightPhase phase, bool isDefault)
        {
            Setting = setting;
            FlightPhase = phase;
            IsDefault = isDefault;
        }

        public string Setting { get; }
        public RunwayAnalysisFlightPhase FlightPhase { get; }
        public bool IsDefault { get; }

        public override string ToString() => Setting;
    }
}
