/*
 * Turns one record of raw navigation data into a clsMapItem that wraps the nav object matching the
 * record's type code. The shorter overload forwards with MinFl 0 and MaxFl 999. Coordinates are
 * divided by PositionFactor and the frequency by 100, and every branch copies the same set of
 * fields onto its object. Exceptions are wrapped in a new Exception that keeps the original as its
 * inner exception.
 */
using SelnoTix.Legacy;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using System;

namespace PPSData
{
    public class NAVItems
    {
        public static clsMapItem GetNavItem(string Type, string Id, double Lat, double Lon, string Icao, string Name, string Awy, double Freq, int Var, int Nummer, string FIR, string RVSMEnEx, string MNPSEnEx, int PositionFactor)
        {
            try
            {
                return GetNavItem(Type, Id, Lat, Lon, Icao, Name, Awy, Freq, Var, Nummer, FIR, RVSMEnEx, MNPSEnEx, 0, 999, PositionFactor);
            }
            catch (Exception exception)
            {
                throw new Exception("MapItems - clsMAPItems", exception);
            }
        }

        public static clsMapItem GetNavItem(string Type, string Id, double Lat, double Lon, string Icao, string Name, string Awy, double Freq, int Var, int Nummer, string FIR, string RVSMEnEx, string MNPSEnEx, int MinFl, int MaxFl, int PositionFactor)
        {
            try
            {
                // A null or empty RVSM or MNPS flag becomes "0", which is the value the checks
                // below treat as unset.
                if (string.IsNullOrEmpty(RVSMEnEx))
                {
                    RVSMEnEx = "0";
                }
                if (string.IsNullOrEmpty(MNPSEnEx))
                {
                    MNPSEnEx = "0";
                }
                // Both coordinates are divided by PositionFactor, so Lat 50123 with a factor of
                // 1000 gives 50.123. The division is done in double, so a factor of 0 yields
                // infinity or NaN rather than an exception.
                clsPosition PositionItem = new clsPosition(Lat / PositionFactor, Lon / PositionFactor);
                clsMapItem MapItem = null;
                // Frequency arrives in hundredths: 11470 becomes 114.7.
                double FreqMHz = Freq / 100;
                // Any RVSM flag other than "0" replaces the given type code, so such a record is
                // always built as clsRVSM whatever code it came with.
                if (RVSMEnEx != "0")
                {
                    Type = "R";
                }
                switch (Type)
                {
                    case "A":
                    case "I":
                    case "O":
                        clsAWYFix AWYFix = new clsAWYFix(PositionItem, Id);
                        AWYFix.Icao = Icao;
                        AWYFix.Name = Name;
                        AWYFix.Awy = Awy;
                        AWYFix.Freq = FreqMHz;
                        AWYFix.Var = Var;
                        AWYFix.FIR = FIR;
                        AWYFix.RVSMEnEx = RVSMEnEx;
                        AWYFix.MNPSEnEx = MNPSEnEx;
                        AWYFix.Number = Nummer;
                        MapItem = new clsMapItem(AWYFix);
                        if ((Type == "O") | (MNPSEnEx != "0"))
                        {
                            MapItem.Type = MapItemType.NOPTrack;
                        }
                        break;

                    case "N":
                        clsNDB NDB = new clsNDB(PositionItem, Id);
                        NDB.Icao = Icao;
                        NDB.Name = Name;
                        NDB.Awy = Awy;
                        NDB.Freq = FreqMHz;
                        NDB.Var = Var;
                        NDB.FIR = FIR;
                        NDB.RVSMEnEx = RVSMEnEx;
                        NDB.MNPSEnEx = MNPSEnEx;
                        NDB.Number = Nummer;
                        MapItem = new clsMapItem(NDB);
                        break;

                    case "T":
                        clsTACAN TACAN = new clsTACAN(PositionItem, Id);
                        TACAN.Icao = Icao;
                        TACAN.Name = Name;
                        TACAN.Awy = Awy;
                        TACAN.Freq = FreqMHz;
                        TACAN.Var = Var;
                        TACAN.FIR = FIR;
                        TACAN.RVSMEnEx = RVSMEnEx;
                        TACAN.MNPSEnEx = MNPSEnEx;
                        TACAN.Number = Nummer;
                        MapItem = new clsMapItem(TACAN);
                        break;

                    case "R":
                        clsRVSM RVSM = new clsRVSM(PositionItem, Id);
                        RVSM.Icao = Icao;
                        RVSM.Name = Name;
                        RVSM.Awy = Awy;
                        RVSM.Freq = FreqMHz;
                        RVSM.Var = Var;
                        RVSM.FIR = FIR;
                        RVSM.RVSMEnEx = RVSMEnEx;
                        RVSM.MNPSEnEx = MNPSEnEx;
                        RVSM.Number = Nummer;
                        MapItem = new clsMapItem(RVSM);
                        break;

                    case "D":
                    case "V":
                        {
                            clsVOR VOR = new clsVOR(PositionItem, Id);
                            VOR.Icao = Icao;
                            VOR.Name = Name;
                            VOR.Awy = Awy;
                            VOR.Freq = FreqMHz;
                            VOR.Var = Var;
                            VOR.FIR = FIR;
                            VOR.RVSMEnEx = RVSMEnEx;
                            VOR.MNPSEnEx = MNPSEnEx;
                            VOR.Number = Nummer;
                            MapItem = new clsMapItem(VOR);
                            break;
                        }

                    // An unknown type code builds nothing, so the method returns null and callers
                    // must check for it.
                    default:
                        break;
                }
                if (MapItem != null)
                {
                    // Number is stored on the map item as well as on the wrapped nav object.
                    MapItem.Number = Nummer;
                }
                return MapItem;
            }
            catch (Exception exception)
            {
                throw new Exception("MapItems - clsMAPItems", exception);
            }
        }
    }
}
