using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    /// <summary>
    /// The wind source of a calculation. TypeId is the WINDTYPE value of the FLT file
    /// (1 forecasted, 2 historical, 3 fixed component, 4 customized historical).
    /// </summary>
    public abstract class WindType : IEWindType
    {
        public abstract int TypeId { get; }
        public abstract string Name { get; }
        public abstract bool IsForecastedType { get; }
        public override string ToString() => Name;
    }

    public class ForecastedWindType : WindType
    {
        public override int TypeId => 1;
        public override string Name => "Forecasted Winds";
        public override bool IsForecastedType => true;
    }

    public class HistoricalWindType : WindType
    {
        public override int TypeId => 2;
        public override string Name => "Historical Winds";
        public override bool IsForecastedType => false;
    }

    public class FixedComponentWindType : WindType
    {
        public override int TypeId => 3;
        public override string Name => "Fixed Wind Component";
        public override bool IsForecastedType => false;
    }
}
