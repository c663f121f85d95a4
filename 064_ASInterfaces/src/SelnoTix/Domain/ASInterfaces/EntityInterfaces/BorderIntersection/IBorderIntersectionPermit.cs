namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.BorderIntersection
{
    public interface IBorderIntersectionPermit
    {
    }
}
