namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public enum IEATCTypeOfFlightEnum
    {
        S,
        N,
        G,
        M,
        X,
        Scheduled,
        Non_Scheduled,
        General_Aviation,
        Military,
        Other_not_Specified,
        STANDARD,
        NON_SCHEDULED,
        SCHEDULED,
        MILITARY,
        OTHER,
        NonScheduled,
        Other
    }
}
