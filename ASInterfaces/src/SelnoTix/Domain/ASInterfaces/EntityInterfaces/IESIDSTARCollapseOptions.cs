/*
 * Four settable flags choose which SID, STAR and missed approach segments collapse on the main and
 * alternate routes.
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IESIDSTARCollapseOptions
    {
        bool CollapseMainRouteSID { get; set; }
        bool CollapseMainRouteSTAR { get; set; }
        bool CollapseAlternateRouteSIDMissedApproach { get; set; }
        bool CollapseAlternateRouteSTAR { get; set; }
    }
}
