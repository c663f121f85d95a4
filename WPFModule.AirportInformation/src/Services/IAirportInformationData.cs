using System.Collections.ObjectModel;

namespace WPFModule.AirportInformation.Services
{
    /// <summary>
    /// An airport's information as the module shows it: the fixed airport values, its runways,
    /// and the editable remarks and contacts.
    /// </summary>
    public interface IAirportInformationData
    {
        string ICAO { get; }
        string IATA { get; }
        string Name { get; }
        double? Latitude { get; }
        double? Longitude { get; }
        string FormatedLatitude { get; }
        string FormatedLongitude { get; }
        string Elevation { get; }
        string RunwayLength { get; }
        string Var { get; }
        string PCN { get; }
        string FireCat { get; }
        ObservableCollection<Runway> Runways { get; }
        string Remarks { get; set; }
        ObservableCollection<Contact> Contacts { get; set; }
    }

    /// <summary>
    /// A contact of an airport.
    /// </summary>
    public interface IContact
    {
        string Header { get; set; }
        string Name { get; set; }
        string Phone { get; set; }
        string Mobile { get; set; }
        string Fax { get; set; }
        string Email { get; set; }
        string Remarks { get; set; }
    }
}
