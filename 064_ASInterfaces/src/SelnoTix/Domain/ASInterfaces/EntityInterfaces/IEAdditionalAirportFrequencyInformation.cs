namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    public partial interface IEAdditionalAirportFrequencyInformation
    {

    }
}
