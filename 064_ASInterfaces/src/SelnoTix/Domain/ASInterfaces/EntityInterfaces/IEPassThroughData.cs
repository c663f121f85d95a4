namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEPassThroughData
    {
        string Value { get; }
    }
}
