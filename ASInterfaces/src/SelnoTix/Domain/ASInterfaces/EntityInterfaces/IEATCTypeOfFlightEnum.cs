/*
 * Numbers S, N, G, M and X from 0 to 4, and every other member is an alias; for example, STANDARD
 * equals G (2).
 */
namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public enum IEATCTypeOfFlightEnum
    {
        S,
        N,
        G,
        M,
        X,
        Scheduled = S,
        Non_Scheduled = N,
        General_Aviation = G,
        Military = M,
        Other_not_Specified = X,
        STANDARD = G,
        NON_SCHEDULED = N,
        SCHEDULED = S,
        MILITARY = M,
        OTHER = X,
        NonScheduled = N,
        Other = X
    }
}
