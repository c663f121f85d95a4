/*
 * Wraps a navigation point and renders it as a text line: identifier, ICAO and position in
 * hours-minutes form.
 */
namespace SelnoTix.FlightPlanning.ViewModel
{
    using SelnoTix.NavigationDatabase.Interfaces;
    using SelnoTix.Utility.ASGeometry.Coordinates;
    using System;

    public class ViaPointItem
    {
        public IPoint Point { get; set; }

        /// <summary>
        /// A missing identifier or ICAO prints as "?", so the result looks like "ABC(?) - ...". A
        /// null Point throws here.
        /// </summary>
        public override String ToString()
        {
            String ident = Point.Identifier ?? "?";
            String icao = Point.ICAO ?? "?";
            // A null formatted position leaves the text after the dash empty.
            String latStr = Point.Position.ToGradString(GradientFormat.HoursMinutes, "F2", null) ?? "";
            Point.Position.ToGradString(GradientFormat.HoursMinutes, "F3", null);

            return String.Format("{0}({1}) - {2}", ident, icao, latStr);

        }
    }
}
