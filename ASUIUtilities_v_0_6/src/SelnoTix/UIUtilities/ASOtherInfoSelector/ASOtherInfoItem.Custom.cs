/*
 * Holds the view state for an airport entry that can be given either as a code or as raw
 * coordinates, edited in a pop-up window whose visibility this class drives. Latitude, longitude
 * and elevation are stored as nullable numbers behind string properties, so text that fails to
 * parse becomes null and reads back as empty. The set command turns a complete set of numbers into
 * either coordinate text for the item value (when there is no code) or a user airport built around
 * the code. Cancelling and every visibility change reload the code and numbers from the stored
 * item value and airport, and coordinateItemValue tells the two kinds of item value apart.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SelnoTix.Domain.Airport;
using Selnotix.Domain.Item18;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using EnumUtilities;
using SelnoTix.Utility.ASGeometry.Coordinates;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class ASOtherAirportItem : ASOtherInfoItemBase
    {
        public ASOtherAirportItem(string itemIndicator, string itemValue,
            Dictionary<Item18Sources, string> valuesFromOtherSources, string tooltip, bool isEnabled = true) : base(
            itemIndicator, itemValue, tooltip, isEnabled)
        {
            ValuesFromOtherSources = valuesFromOtherSources;
            // Skips sources with empty values and puts each remaining one on its own line, as the
            // source description, " : " and the value.
            ValuesFromOtherSourcesString = string.Join(System.Environment.NewLine, valuesFromOtherSources.Where(pair => !string.IsNullOrEmpty(pair.Value)).Select(pair => EnumHelper.Description(pair.Key) + " : " + pair.Value)); ;
            HasValuesFromOtherSource = valuesFromOtherSources.Any(v => !string.IsNullOrEmpty(v.Value));
        }

        private Dictionary<Item18Sources, string> ValuesFromOtherSources { get; }
        public string ValuesFromOtherSourcesString { get; }
        public bool HasValuesFromOtherSource { get; }

        public string Latitude
        {
            get
            {
                // The getter formats the parsed number, not the typed text, so under a culture
                // using a dot "12.50" reads back as "12.5".
                if (!latitude.HasValue)
                {
                    return "";
                }
                return latitude.ToString();
            }
            set
            {
                double number;
                // Parsing uses the current culture; any text that fails, including an empty
                // string, clears the stored value rather than keeping the previous one.
                if (double.TryParse(value, out number))
                {
                    latitude = number;
                }
                else
                {
                    latitude = null;
                }
            }
        }

        public string Longitude
        {
            get
            {
                if (!longitude.HasValue)
                {
                    return "";
                }
                return longitude.ToString();
            }
            set
            {
                double number;
                if (double.TryParse(value, out number))
                {
                    longitude = number;
                }
                else
                {
                    longitude = null;
                }
            }
        }

        public string Elevation
        {
            get
            {
                if (!elevation.HasValue)
                {
                    return "";
                }
                return elevation.ToString();
            }
            set
            {
                int number;
                // Elevation must parse as an integer, so "120.5" is treated like invalid text and
                // clears the value.
                if (int.TryParse(value, out number))
                {
                    elevation = number;
                }
                else
                {
                    elevation = null;
                }
            }
        }

        public IAirport OtherAirport
        {
            get { return otherAirport; }
            set
            {
                otherAirport = value;
                RaisePropertyChanged(() => OtherAirport);
            }
        }

        public string OtherAirportCode
        {
            get { return otherAirportCode; }
            set
            {
                otherAirportCode = value;
                RaisePropertyChanged(() => OtherAirportCode);
            }
        }

        public Visibility OtherAirportWindowVisibility
        {
            get { return otherAirportWindowVisibility; }
            set
            {
                otherAirportWindowVisibility = value;
                // Every visibility change reloads the code from the item value (blank when the value
                // is coordinate text), discarding unsaved edits in the code box.
                OtherAirportCode = CodeFromItemValue();
                RaisePropertyChanged(() => OtherAirportWindowVisibility);
            }
        }

        public string OtherAirportWindowTitle
        {
            get { return "Specify " + ItemIndicator + "/ Airport"; }
        }

        public ICommand OpenOtherAirportWindowCommand { get
            {
                return new RelayCommand(() =>
                {
                    OtherAirportWindowVisibility = Visibility.Visible;
                });
            } 
        }

        public ICommand CancelOtherAirportWindowCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    CancelOtherAirport();
                });
            }
        }

        public ICommand SetOtherAirportCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    // All three numbers are required, but the code may be blank, which selects the
                    // coordinate form below.
                    if (latitude != null && longitude != null && elevation != null)
                    {
                        double lat = latitude ?? 0;
                        double lon = longitude ?? 0;
                        int elev = elevation ?? 0;
                        // With no code, the item value becomes the ICAO-style coordinate string,
                        // remembered in coordinateItemValue so CodeFromItemValue can later show a
                        // blank code for it.
                        if (string.IsNullOrWhiteSpace(OtherAirportCode))
                        {
                            ASSphereCoord3D coord = new ASSphereCoord3D(lat, lon, elev);
                            coordinateItemValue = coord.ToIcaoString();
                            base.ItemValue = coordinateItemValue;
                        }
                        else
                        {
                            // EPoint.idCounter is read and then advanced, so each airport built
                            // here takes the next id from that shared counter.
                            var point = new EPoint(EPoint.idCounter++, lat, lon, "", "", OtherAirportCode, "", "0", "", otherAirportCode);

                            OtherAirport = new EUserAirport(
                                point,
                                false,
                                "0",
                                AirportTypeEnum.Intl,
                                "",
                                false,
                                ""
                                );

                            
                            // Elevation is kept only on this 3D position, which CancelOtherAirport
                            // reads back later.
                            OtherAirport.SetPosition(new ASSphereCoord3D(lat, lon, elev));


                            // With a code, the item value is just the code, and the numbers live
                            // only on OtherAirport.
                            base.ItemValue = OtherAirportCode;
                        }
                        RaisePropertyChanged(() => OtherAirport);
                        RaisePropertyChanged(() => ItemValue);
                        // Hiding the window copies the item value back into the code field, or blanks it
                        // when the value is coordinate text.
                        OtherAirportWindowVisibility = Visibility.Hidden;
                    }
                    else
                    {
                        // Lists each blank number and also the code when the code box is blank;
                        // with only elevation empty and a code filled in, the message names just
                        // Elevation.
                        var missingFields =
                            "The following fields must not be left blank:" +
                            (latitude == null ? "\n - Latitude" : "") +
                            (longitude == null ? "\n - Longitude" : "") +
                            (elevation == null ? "\n - Elevation" : "") +
                            (string.IsNullOrWhiteSpace(OtherAirportCode) ?
                            "\n - " + ToString() + " code" : "");

                        MessageBox.Show(missingFields,
                                "Unable to set a " + ItemIndicator + "/ airport",
                                 MessageBoxButton.OK,
                                 MessageBoxImage.Exclamation);
                    }
                });
            }
        }

        public void ClearSelection()
        {
            IsSelected = false;
            ItemValue = "";

            OtherAirportCode = "";
            // Empty strings fail to parse, which leaves latitude, longitude and elevation null.
            Longitude = "";
            Latitude = "";
            Elevation = "";
            // The airport object is kept but loses its position, so a later cancel finds no
            // position and blanks the numbers.
            OtherAirport?.SetPosition(null);

            // The numeric setters raise no change notification themselves, so these explicit
            // raises refresh the bound boxes.
            RaisePropertyChanged(() => Latitude);
            RaisePropertyChanged(() => Longitude);
            RaisePropertyChanged(() => Elevation);
        }

        private void CancelOtherAirport()
        {
            // Hiding already reloads the code through the visibility setter; the numbers are then
            // restored from the last airport position, discarding unsaved edits.
            OtherAirportWindowVisibility = Visibility.Hidden;
            OtherAirportCode = CodeFromItemValue();

            if (otherAirport?.Position != null)
            {
                Latitude = otherAirport.Position.Latitude.ToString() ?? "";
                Longitude = otherAirport.Position.Longitude.ToString() ?? "";
                // Elevation is restored only from a 3D position; for any other position type the
                // elevation box keeps whatever was typed.
                if (otherAirport.Position is ASSphereCoord3D position3D)
                {
                    Elevation = position3D.Elevation.ToString() ?? "";
                }
            }
            else
            {
                Latitude = "";
                Longitude = "";
                Elevation = "";
            }
            RaisePropertyChanged(() => Latitude);
            RaisePropertyChanged(() => Longitude);
            RaisePropertyChanged(() => Elevation);
        }

        /// <summary>
        /// Gives the item value as the code, except blank when the item value equals the coordinate
        /// text this class last wrote, so coordinates never appear in the code box.
        /// </summary>
        private string CodeFromItemValue()
        {
            if (!string.IsNullOrEmpty(coordinateItemValue) && base.ItemValue == coordinateItemValue)
            {
                return "";
            }
            return base.ItemValue;
        }

        /// <summary>
        /// Last coordinate text written to the item value; null until the coordinate branch of the
        /// set command runs.
        /// </summary>
        private string coordinateItemValue;
        private double? latitude;
        private double? longitude;
        private int? elevation;
        private string otherAirportCode;
        private IAirport otherAirport;
        private Visibility otherAirportWindowVisibility = Visibility.Hidden;
    }
}
