namespace WebAutorouteGenerator
{
    /// <summary>Which end of the autoroute segments at an SRS point is cut off: from, to, or both.</summary>
    public enum PartOfSegment
    {
        Start,
        End,
        Both
    }
}
