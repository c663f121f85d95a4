namespace SelnoTix.Domain.ASInterfaces.Enums
{
    public enum DraftFlightSource
    {
        FILE,
        FPS,
        NULL,
        OPEN
    }
}
