namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEStandardAlternateAirport
    {

    }
}
