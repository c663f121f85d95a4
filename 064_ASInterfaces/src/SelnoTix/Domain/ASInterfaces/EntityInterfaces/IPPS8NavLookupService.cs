namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public interface IPPS8NavLookupService
    {
    }
}
