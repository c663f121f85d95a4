namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IFPSError
    {
        string Code { get; }
        string Description { get; }
        string Type { get; }
    }
}
