namespace AutorouteClasses
{
    // The enums of SelnoTix.Legacy.AutorouteClasses (DataTypes.cs, EdgeType.cs, NodeType.cs)
    // with the same values, in this model's namespace where AutorouteClasses and FastRouting name them.

    /// <summary>The type of the AutorouteItem.</summary>
    public enum AutorouteItemType
    {
        Airport = 0,
        Waypoint = 1,
        UDWP = 2
    }

    /// <summary>The kind of an autoroute segment; NAT and SRS keep their distances by default.</summary>
    public enum ASType
    {
        Airway = 0,
        SRS = 1,
        Random = 2,
        DCT = 3,
        NAT = 4,
        AUSOTS = 5,
        PACOTS = 6
    }

    /// <summary>The limit setting of the Autoroute.</summary>
    public enum AutorouteLimitSetting
    {
        Normal = 0,
        Quick = 1,
        Default = 2
    }

    /// <summary>The method of distance calculation of the Autoroute (the values of PPSData.CalcMethod).</summary>
    public enum AutorouteCalcMethod
    {
        Distance = 1,
        CALVELIA = 2
    }

    public enum EdgeType
    {
        Default,
        Parallel
    }

    public enum NodeType
    {
        Default,
        Source,
        Sink,
        Force
    }
}
