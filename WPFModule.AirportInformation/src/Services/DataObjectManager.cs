/*
 * Both conversions build a fresh AirportInformationData from clones of the contacts and runways,
 * then copy the scalar fields with Copy. The source and the result therefore share no contact or
 * runway objects. Only the conversion from provider data calls SetReadyForDirt, so that copy
 * starts clean and later edits count as changes.
 */
using System.Linq;

namespace WPFModule.AirportInformation.Services
{
    /// <summary>
    /// Copies the provider's airport data into the module's AirportInformationData (with its own
    /// runways and contacts, clean for dirty tracking) and back.
    /// </summary>
    internal class DataObjectManager : IDataObjectManager
    {
        public IAirportInformationData ConvertToAirportInformationData(IAirportInformationData providerData)
        {
            // Null lists from the provider become empty ones. ConvertToProviderData has no such
            // guard and expects both lists to be set.
            var rtn = new AirportInformationData(providerData.Contacts?.Select(c => c.Clone()) ?? Enumerable.Empty<Contact>(), providerData.Runways?.Select(r => r.Clone()) ?? Enumerable.Empty<Runway>());
            Copy(providerData, rtn);
            rtn.SetReadyForDirt();
            return rtn;
        }

        public IAirportInformationData ConvertToProviderData(IAirportInformationData airportInformation)
        {
            var rtn = new AirportInformationData(airportInformation.Contacts.Select(c => c.Clone()), airportInformation.Runways.Select(r => r.Clone()));
            Copy(airportInformation, rtn);
            return rtn;
        }

        public IContact CreateContact()
        {
            return new Contact();
        }

        /// <summary>
        /// Any new field of the airport data has to be added here as well, or both conversions drop
        /// it.
        /// </summary>
        private static void Copy(IAirportInformationData from, AirportInformationData to)
        {
            to.ICAO = from.ICAO;
            to.IATA = from.IATA;
            to.Name = from.Name;
            to.Latitude = from.Latitude;
            to.Longitude = from.Longitude;
            to.FormatedLatitude = from.FormatedLatitude;
            to.FormatedLongitude = from.FormatedLongitude;
            to.Elevation = from.Elevation;
            to.RunwayLength = from.RunwayLength;
            to.Var = from.Var;
            to.PCN = from.PCN;
            to.FireCat = from.FireCat;
            to.Remarks = from.Remarks;
        }
    }
}
