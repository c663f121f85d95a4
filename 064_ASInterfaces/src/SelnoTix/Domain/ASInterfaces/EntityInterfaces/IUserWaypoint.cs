namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IUserWaypoint
    {
        string Identifier { get; }
    }
}
