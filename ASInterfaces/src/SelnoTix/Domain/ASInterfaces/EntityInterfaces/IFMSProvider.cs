namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public enum FMSProviderType
    {
        HoneyWell,
        GlassCockpit,
        GarminF,
        FRCA,
        ASFMS
    }

    /// <summary>
    /// An FMS provider the user files flight plans to.
    /// </summary>
    public interface IFMSProvider
    {
        FMSProviderType FMSType { get; }
    }
}
