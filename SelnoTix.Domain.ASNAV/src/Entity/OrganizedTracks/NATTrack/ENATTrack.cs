/*
 * NAT-specific track and eastbound and westbound level types that add nothing beyond their
 * distinct type.
 */
namespace SelnoTix.Domain.ASNAV.Entity.OrganizedTracks.NATTrack
{
    public class ENATTrack : EOrganizedTrack
    {
    }

    public class ENATTrackEastboundLevelDefinition : EOrganizedTrackLevelDefinition
    {
    }

    public class ENATTrackWestboundLevelDefinition : EOrganizedTrackLevelDefinition
    {
    }
}
