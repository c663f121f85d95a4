namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IEWindType
    {
        string Name { get; }
    }
}
