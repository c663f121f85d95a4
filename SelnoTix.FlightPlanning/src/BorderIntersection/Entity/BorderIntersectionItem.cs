using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Country;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.Domain.BorderIntersection.Entity
{
   /// <summary>
   /// What a crossing row is: a route way point, the departure or destination airport, a country
   /// border (entry), a FIR border (entry) or both borders at once.
   /// </summary>
   public enum BorderIntersectionItemType
   {
      WayPoint,
      CountryIntersection,
      FIRIntersection,
      CountryAndFIRIntersection,
      DepartureAirport,
      DestinationAirport,
      CountryEntry = CountryIntersection,
      FirEntry = FIRIntersection
   }

   /// <summary>
   /// One row of a border intersection calculation along the route: where it is, how far from the
   /// start, when it is passed, which country and FIR it enters, and the permit the user notes for it.
   /// </summary>
   public class BorderIntersectionItem
   {
      private string _permit;
      private bool _isSelected;

      public BorderIntersectionItemType BorderIntersectionItemType { get; set; }
      public ICoordinate Position { get; set; }
      public double Elevation { get; set; }
      /// <summary>Distance from the start of the route, in nautical miles.</summary>
      public double DistanceFromStart { get; set; }
      public TimeSpan EET { get; set; }
      public DateTime ETA { get; set; }
      public string WayPoint { get; set; }
      public string ConnectionToNextItem { get; set; }
      public string CountryName { get; set; }
      public string CountryISO { get; set; }
      /// <summary>The country entered at this crossing.</summary>
      public ICountryCode CountryEntryArea { get; set; }
      public string FIRName { get; set; }
      public string FIRICAOCode { get; set; }

      public event EventHandler PermitChanged;
      public event EventHandler IsSelectedChanged;

      public string Permit
      {
         get { return _permit; }
         set
         {
            if (_permit == value) return;
            _permit = value;
            PermitChanged?.Invoke(this, EventArgs.Empty);
         }
      }

      public bool IsSelected
      {
         get { return _isSelected; }
         set
         {
            if (_isSelected == value) return;
            _isSelected = value;
            IsSelectedChanged?.Invoke(this, EventArgs.Empty);
         }
      }
   }
}
