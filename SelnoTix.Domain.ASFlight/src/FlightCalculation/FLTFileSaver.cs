/*
 * Builds the text of an FLT file from an FLTFile and can write it to disk. GetFLTText walks the
 * settings in a fixed order and passes each one to Line, which writes "KEY;value" only when the
 * value has text. List data then goes through Block, which wraps its lines between START<name>;
 * and END<name>; markers and drops empty lists entirely. The route point blocks come last and are
 * built by RoutePoints from the four complete route paths. SaveFLTFile checks its inputs, writes
 * the whole text in one call and turns every failure into SaveFileResult.error; the class holds no
 * state, so one instance can serve any number of files.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SelnoTix.LegacyFoundation.LanvaDex;

namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    /// <summary>
    /// Writes an FLT file: the engine's calculation input, in the layout FLTFileReader reads (one
    /// "KEY;value" line per setting, blocks between START...; and END...; lines), followed by the
    /// FBO aircraft lines and the route point blocks of the destination and alternate routes (ROUTEPATH, ROUTEPATHALT1,
    /// ROUTEPATHALT2, ROUTEPATHDALT; one point a line: id;type;ident;latitude;longitude;flight
    /// level;airway;FIR).
    /// </summary>
    public class FLTFileSaver
    {
        /// <summary>Error when the file is null, its folder is missing or writing fails.</summary>
        public SaveFileResult SaveFLTFile(string path, FLTFile fltFile)
        {
            // A path with no folder part, such as "flight.flt", gives an empty directory name that
            // Directory.Exists rejects. A null path fails the same way. Both return error before
            // any text is built.
            if (fltFile == null || !Directory.Exists(Path.GetDirectoryName(path)))
                return SaveFileResult.error;
            try
            {
                // The whole text is built before the file is opened, so an exception while
                // building leaves any existing file untouched. WriteAllText replaces an existing
                // file rather than appending to it.
                File.WriteAllText(path, GetFLTText(fltFile));
                return SaveFileResult.OK;
            }
            catch (Exception)
            {
                // Any exception becomes the same error result and the exception itself is
                // discarded. This covers exceptions from building the text as well as from the
                // file system, such as access denied or a locked file.
                return SaveFileResult.error;
            }
        }

        /// <summary>
        /// Returns the complete file text with "\r\n" line ends on every platform. The order of the
        /// calls below is the order of the lines in the file. Keys are written exactly as given,
        /// unusual spellings included, so changing a key changes what a reader of the file sees. A
        /// null f throws here.
        /// </summary>
        public string GetFLTText(FLTFile f)
        {
            StringBuilder sb = new StringBuilder();
            // Booleans are turned into "True" or "False" with ToString, so they are always
            // written, also when false, unlike the conditional flags further down.
            Line(sb, "TDCFORCE;", f.ForceTOCTOD.ToString());
            Line(sb, "PPSFLTVER;", f.FLTVersion);
            Line(sb, "CBUSER;", f.AccountName);
            Line(sb, "STATUS;", f.Status);
            Line(sb, "DOF;", f.DOF);
            Line(sb, "DEP;", f.ADEP);
            Line(sb, "DEST;", f.DEST);
            Line(sb, "ADEPDAYLIGHTSAVINGSINSEC;", f.ADEPDaylightSavingInSec);
            Line(sb, "DESTDAYLIGHTSAVINGSINSEC;", f.DESTDaylightSavingInSec);
            Line(sb, "ALT1DAYLIGHTSAVINGSINSEC;", f.ALT1DaylightSavingInSec);
            Line(sb, "ALT2DAYLIGHTSAVINGSINSEC;", f.ALT2DaylightSavingInSec);
            Line(sb, "ADEPTIMEZONEOFFSETINSEC;", f.ADEPTimeZoneOffsetInSec);
            Line(sb, "DESTTIMEZONEOFFSETINSEC;", f.DESTTimeZoneOffsetInSec);
            Line(sb, "ALT1TIMEZONEOFFSETINSEC;", f.ALT1TimeZoneOffsetInSec);
            Line(sb, "ALT2TIMEZONEOFFSETINSEC;", f.ALT2TimeZoneOffsetInSec);
            // The first alternate goes under the key ALT;, not ALT1;, while the second uses ALT2;.
            Line(sb, "ALT;", f.ALT1);
            Line(sb, "ALT2;", f.ALT2);
            Line(sb, "TOALT;", f.TakeOffAlternate);
            Line(sb, "CLIMBDATAADJUSTMENTS;", f.ClimbDataAdjustments);
            Line(sb, "ISRCINFLIGHT;", f.IsReclearenceFlight.ToString());
            Line(sb, "RIFDP;", f.RIFDP);
            Line(sb, "ROUTESOURCE;", f.RouteSource);
            Line(sb, "ROUTEID;", f.RouteId);
            Line(sb, "RUTENAME;", f.RouteName);
            Line(sb, "ROUTEREMARK;", f.RouteRemark);
            Line(sb, "ALT1ROUTESOURCE;", f.Alt1RouteSource);
            Line(sb, "ALT1ROUTEID;", f.Alt1RouteId);
            Line(sb, "ALT1ROUTENAME;", f.Alt1RouteName);
            Line(sb, "ALT1ROUTEREMARK;", f.Alt1RouteRemark);
            Line(sb, "ALT2ROUTESOURCE;", f.Alt2RouteSource);
            Line(sb, "ALT2ROUTEID;", f.Alt2RouteId);
            Line(sb, "ALT2ROUTENAME;", f.Alt2RouteName);
            Line(sb, "ALT2ROUTEREMARK;", f.Alt2RouteRemark);
            Line(sb, "LASTOPTIMIZEDROUTETIME;", f.LastOptimizedRouteTime);
            Line(sb, "ATC;", f.ATCRoute);
            Line(sb, "ATCA1;", f.ATCA1);
            Line(sb, "ATCA2;", f.ATCA2);
            // The departure alternate values (ATCDALT, and FLDALT below) are written under the
            // TO-prefixed keys ATCATO; and FLATO;.
            Line(sb, "ATCATO;", f.ATCDALT);
            Line(sb, "ACFT;", f.AircraftId);
            Line(sb, "CMD;", f.Captain);
            Line(sb, "COP;", f.CoPilot);
            Line(sb, "ACM;", f.AdditionalCrewMember1);
            Line(sb, "ACM2;", f.AdditionalCrewMember2);
            Line(sb, "CA1;", f.CabinAttendant1);
            Line(sb, "CA2;", f.CabinAttendant2);
            Line(sb, "CA3;", f.CabinAttendant3);
            Line(sb, "CA4;", f.CabinAttendant4);
            Line(sb, "CA5;", f.CabinAttendant5);
            Line(sb, "FLT;", f.Ident);
            Line(sb, "COMFLIGHTNO;", f.CommercialFlightNumber);
            Line(sb, "ATCCALLSIGN;", f.ATCId);
            Line(sb, "STD;", f.STD);
            Line(sb, "STA;", f.ScheduledTimeOfArrival);
            Line(sb, "PAX;", f.TotalPAX);
            Line(sb, "TOTALPAXWEIGHT;", f.TotalPAXWeight);
            Line(sb, "PAXM;", f.NumberOfMales);
            Line(sb, "PAXF;", f.NumberOfFemales);
            Line(sb, "PAXC;", f.NumberOfChildren);
            Line(sb, "PAXI;", f.NumberOfInfants);
            Line(sb, "FUEL;", f.ActualFuel);
            Line(sb, "FL;", f.FL);
            Line(sb, "FLA1;", f.FLA1);
            Line(sb, "FLA2;", f.FLA2);
            Line(sb, "FLATO;", f.FLDALT);
            Line(sb, "FMSUPLOAD;", f.FMS);
            Line(sb, "EROPS;", f.IsEropsEtops);
            Line(sb, "EROPSALT;", f.EtopsAlternates);
            Line(sb, "ETOPSMIN;", f.EtopsMinutes);
            Line(sb, "ETOPSMILES;", f.EtopsMiles);
            Line(sb, "AUTOMAN;", f.AutoManual);
            Line(sb, "UNIQUEID;", f.UniqueId);
            Line(sb, "GUFI;", f.Gufi);
            Line(sb, "NEXTLEGPOLICY;", f.NextLegFuelPolicy);
            Line(sb, "COMPANYFUEL;", f.CompanyFuel);
            Line(sb, "FUELPOLICYCODE;", f.FuelPolicyCode);
            Line(sb, "FUELPOLICYVALUE;", f.FuelPolicyValue);
            Line(sb, "NEXTLEGMINREQFUEL;", f.NextLegMinReqFuel);
            Line(sb, "NEXTLEGACTFUEL;", f.NextLegActFuel);
            Line(sb, "ISRCFFLIGHT;", f.IsRCFFlight);
            Line(sb, "RCFAIRPORT;", f.RCFAirport);
            Line(sb, "CONTFUELDEPDEST;", f.ContingencyFuelDepDest);
            Line(sb, "CONTFUELDEPDESTERA;", f.ContingencyFuelDepDestIfERAEnabled);
            Line(sb, "CONTFUELDESTALT;", f.ContingencyFuelDESTALTN);
            // These ERA and RCF flags also pass through ToString, so each one always leaves a True
            // or False line.
            Line(sb, "CONTFUELERAREQUIRED;", f.IsERAAirportRequired.ToString());
            Line(sb, "RCFFUELDPDEST;", f.RCFFuelDPDest);
            Line(sb, "RCFFUELDEPDEST2;", f.RCFFuelDepRCFDest2);
            Line(sb, "RCFFUELDPDEST2ERA;", f.RCFFuelDepDest2IfERAEnabled);
            Line(sb, "RCFFUELDEST2ALT;", f.RCFFuelDEST2ALTN);
            Line(sb, "RCFFUELERAREQUIRED;", f.IsRCFERAAirportRequired.ToString());
            Line(sb, "ISRCFFUELERAFLIGHT;", f.IsRCFERAFlight.ToString());
            Line(sb, "USEEASAFUELSCHEME;", f.UseEasaFuelScheme.ToString());
            Line(sb, "RCFWAYP;", f.RCFWaypoint);
            Line(sb, "RCFATC;", f.RCFRoute);
            Line(sb, "RCFALT;", f.RCFALT);
            Line(sb, "RCFALTATC;", f.RCFALTRoute);
            Line(sb, "ISERAFLIGHT;", f.IsERAFlight);
            Line(sb, "ERAAIRPORT;", f.ERAAirport);
            Line(sb, "WINDTYPE;", f.WindType);
            Line(sb, "WINDTYPEVALUE;", f.WindTypeValue);
            Line(sb, "WINDMONTH;", f.WindMonth);
            Line(sb, "WINDPROB;", f.WindProb);
            Line(sb, "ACFTCONFIG;", f.AircraftConfiguration);
            Line(sb, "CRUISEPROFILE;", f.CruiseProfile);
            Line(sb, "ALTERNATESCRUISEPROFILE;", f.AlternateCruiseProfile);
            Line(sb, "MIXPROFILE;", f.InterpolatedCruiseProfileMachIndex);
            Line(sb, "SID;", f.SIDId);
            Line(sb, "SIDSOURCE;", f.SIDSource);
            Line(sb, "DEPRWY;", f.DepartureRunway);
            Line(sb, "STAR;", f.STARId);
            Line(sb, "STARSOURCE;", f.STARSource);
            Line(sb, "DESTRWY;", f.DestinationRunway);
            Line(sb, "STARALT1;", f.STARALT1Id);
            Line(sb, "STARALT1SOURCE;", f.STARALT1Source);
            Line(sb, "ALT1RWY;", f.ALT1Runway);
            Line(sb, "STARALT2;", f.STARALT2Id);
            Line(sb, "STARALT2SOURCE;", f.STARALT2Source);
            Line(sb, "ALT2RWY;", f.ALT2Runway);
            Line(sb, "TOALTSTARSOURCE;", f.STARTOALTSource);
            Line(sb, "TOALTRWY;", f.TOALTRunway);
            Line(sb, "STARRCFDEST2;", f.STARRCFDest2Id);
            Line(sb, "RCFDEST2STARSOURCE;", f.STARRCFDest2Source);
            Line(sb, "RCFDEST2RWY;", f.RCFDest2Runway);
            Line(sb, "STARRCFDEST2ALT;", f.STARRCFDest2AltId);
            Line(sb, "RCFDEST2ALTSTARSOURCE;", f.STARRCFDest2AltSource);
            Line(sb, "RCFDEST2ALTRWY;", f.RCFDest2AltRunway);
            Line(sb, "DEPALT1;", f.DEPALT1Id);
            Line(sb, "DEPALT1SOURCE;", f.DEPALT1Source);
            // ToString writes the text form of these values; when they are enums that is the
            // member name, not its number.
            Line(sb, "DEPTYPEALT1;", f.DEPTYPEALT1.ToString());
            Line(sb, "DEPALT2;", f.DEPALT2Id);
            Line(sb, "DEPALT2SOURCE;", f.DEPALT2Source);
            Line(sb, "DEPTYPEALT2;", f.DEPTYPEALT2.ToString());
            Line(sb, "DEPTOALT;", f.DEPTOALTId);
            Line(sb, "DEPTOALTSOURCE;", f.DEPTOALTSource);
            Line(sb, "DEPRCFDEST2ALT;", f.DEPRCFDest2AltId);
            Line(sb, "DEPRCFDEST2ALTSOURCE;", f.DEPRCFDest2AltSource);
            Line(sb, "DEPTYPERCFDEST2ALT;", f.DEPTYPERCFDest2Alt.ToString());
            Line(sb, "APPROACH;", f.ApproachId);
            Line(sb, "APPROACHPATHIDENTIFIER;", f.ApproachPathIdentifier);
            Line(sb, "APPROACHALT1;", f.ApproachALT1Id);
            Line(sb, "APPROACHALT1PATHIDENTIFIER;", f.ApproachALT1PathIdentifier);
            Line(sb, "APPROACHALT2;", f.ApproachALT2Id);
            Line(sb, "APPROACHALT2PATHIDENTIFIER;", f.ApproachALT2PathIdentifier);
            Line(sb, "APPROACHTOALT;", f.ApproachTOALTId);
            Line(sb, "APPROACHTOALTPATHIDENTIFIER;", f.ApproachTOALTPathIdentifier);
            Line(sb, "APPROACHRCFDEST2;", f.ApproachRCFDest2Id);
            Line(sb, "APPROACHRCFDEST2PATHIDENTIFIER;", f.ApproachRCFDest2PathIdentifier);
            Line(sb, "APPROACHRCFDEST2ALT;", f.ApproachRCFDest2AltId);
            Line(sb, "APPROACHRCFDEST2ALTPATHIDENTIFIER;", f.ApproachRCFDest2AltPathIdentifier);
            Line(sb, "MINCONTFUEL;", f.MinContigencyFuel);
            Line(sb, "INCLUDECONTIGENCYINTIME;", f.IncludeContigencyTimeInEndurance.ToString());
            Line(sb, "CALCULATECONTIGENCYTOALTERNATE;", f.CalculateContigencyToAlternates.ToString());
            Line(sb, "CONTINGENCYFUELISFIXED;", f.ContingencyFuelIsFixed.ToString());
            Line(sb, "CONTINGENCYMINUTESISLESSER;", f.ContingencyMinutesIsLesser.ToString());
            Line(sb, "CONTINGENCYPERCENTAGE;", f.ContingencyPercentage);
            Line(sb, "CONTINGENCYCUSTOMPERCENTAGE;", f.ContingencyCustomPercentage);
            Line(sb, "DEFAULTSIDDISTANCE;", f.DefaultSIDDistance);
            Line(sb, "DEFAULTSTARDISTANCE;", f.DefaultSTARDistance);
            Line(sb, "COLLAPSEMAINROUTESID;", f.CollapseMainRouteSID.ToString());
            Line(sb, "COLLAPSEMAINROUTESTAR;", f.CollapseMainRouteSTAR.ToString());
            Line(sb, "COLLAPSEALTERNATEROUTESID;", f.CollapseAlternateRouteSID.ToString());
            Line(sb, "COLLAPSEALTERNATEROUTESTAR;", f.CollapseAlternateRouteSTAR.ToString());
            Line(sb, "PAXTYPESTRING;", f.PaxTypeString);
            Line(sb, "TAXIFUEL;", f.TaxiOutFuel);
            Line(sb, "TAXIINFUEL;", f.TaxiInFuel);
            Line(sb, "TAXITIME;", f.TaxiOutTime);
            Line(sb, "TAXIINTIME;", f.TaxiInTime);
            Line(sb, "MINALTFUEL;", f.MinAltFuel);
            Line(sb, "DESTAPPROACHFUEL;", f.DestApproachFuel);
            Line(sb, "ALTAPPROACHFUEL;", f.AltApproachFuel);
            Line(sb, "ENABLESTDLUGGAGE;", f.UseStandardLuggage.ToString());
            Line(sb, "ATCOTHERINFO;", f.ATCOtherInfo);
            Line(sb, "ITEM18DATA;", f.Item18Data);
            Line(sb, "SCHGUID;", f.SchGuid);
            Line(sb, "ZZZZASDEP;", f.ZZZZAsDep.ToString());
            Line(sb, "ZZZZASDEST;", f.ZZZZAsDest.ToString());
            Line(sb, "CREWNAMES;", f.CrewNames);
            Line(sb, "CREWWEIGHTS;", f.CrewWeights);
            Line(sb, "CREWARMS;", f.CrewArms);
            Line(sb, "CATERINGWEIGHT;", f.CateringWeight);
            Line(sb, "CATERINGARM;", f.CateringArm);
            Line(sb, "CREWGSM;", f.CrewGSMNumbers);
            Line(sb, "CREWIDNUMBERS;", f.CrewIdNumbers);
            Line(sb, "CREWROLES;", f.CrewRoles);
            Line(sb, "ATCSSR;", f.ATCSSR);
            Line(sb, "ATCEQUIP;", f.ATCEquipment);
            Line(sb, "MINGAINLOSS;", f.MinimumGainLoss);
            Line(sb, "ATCTYPEOFFLIGHT;", f.ATCTypeOfFlight);
            Line(sb, "USESIDSTARINATC;", f.IncludeSIDSTARInATCRoute.ToString());
            Line(sb, "USESIDINATC;", f.IncludeSIDInATCRoute.ToString());
            Line(sb, "USESTARINATC;", f.IncludeSTARInATCRoute.ToString());
            Line(sb, "NEXTLEGFUEL;", f.NextLegFuel);
            Line(sb, "EXTRAFUELUPPERBOUND;", f.ExtraFuelUpperBound);
            // Written only when true, as the bare key with no semicolon and no value; false leaves
            // no line at all.
            if (f.UseSpecifiedATCRoutingForFiling) sb.Append("USESPECATCROUTINGFORFILING\r\n");
            // Line adds no separator of its own, so flag keys without a semicolon produce lines
            // such as DISABLEFUELCHECKSTrue. The line is left out entirely when the flag is false.
            if (f.DisableFuelChecks) Line(sb, "DISABLEFUELCHECKS", "True");
            Line(sb, "FUELCHECKATLEASTEVERY;", f.FuelCheckAtLeastEvery);
            Line(sb, "AIRCRAFTSOURCE;", f.AircraftSource);
            Line(sb, "AIRCRAFTDATA;", f.AircraftData);
            Line(sb, "PPSCalculationMode;", f.PPSCalculationMode);
            Line(sb, "STAYTIME;", f.STAYTime);
            Line(sb, "STAYFUEL;", f.STAYFuel);
            Line(sb, "STAYINFO;", f.STAYInfo);
            if (f.DisableETOPS_E_ENT_E_EXT) Line(sb, "DISABLEETOPSEENTEEXT", "True");
            if (f.DisableETPPoints) Line(sb, "DISABLEETPPOINTS", "True");
            if (f.UseALT2AsInfoOnly) Line(sb, "ALT2ASINFOONLY", "True");
            if (f.UseIsolatedAerodromeProcedure) Line(sb, "ISOLATEDAERODROME", "True");
            Line(sb, "FUELPRICECURRENCY;", f.FuelPriceCurrency);
            Line(sb, "FUELPRICE;", f.FuelCostPerLiter);
            Line(sb, "FUELPRICEPERLBS;", f.FuelCostPerLbs);
            Line(sb, "AIRCRAFTPRICE;", f.AircraftPrice);
            if (f.UseEuroAsDefaultCurrency) Line(sb, "USEEURASDEFAULTCURRENCY", "True");
            if (f.NONJAR) Line(sb, "NONJAR", "True");
            Line(sb, "AVOIDFIR;", f.AvoidFIR);
            Line(sb, "ATCRULE;", f.ATCFlightRules);
            if (f.AllowUnderFuel) Line(sb, "ALLOWUNDERFUEL", "True");
            if (f.ShowMassBalanceWarnings) Line(sb, "SHOWMASSBALANCEWARNINGS", "True");
            if (f.EnableFlightlevelOptimization) Line(sb, "ENABLEOPTFL", "True");
            // These three keys are mixed case, as is PPSCalculationMode above, and are written
            // exactly as given.
            Line(sb, "AFTNAddresses;", f.AFTNAddresses);
            Line(sb, "DeselectedAFTNAddresses;", f.DeselectedAFTNAddresses);
            Line(sb, "ADAddresses;", f.ADAddresses);
            Line(sb, "LOADTYPE;", f.LoadType);
            Line(sb, "ZEROFUELMASS;", f.ZeroFuelMass);
            Line(sb, "CARGO;", f.TotalLuggage);
            Line(sb, "CARGODISTR;", f.CargoMassDistr);
            Line(sb, "LASTCARGOVALUE;", f.LastCargoValue);
            Line(sb, "SHOULDCARRYMAXLOAD;", f.ShouldCarryMaxLoad.ToString());
            Line(sb, "ALLOWCARGOOFFLOAD;", f.AllowCargoOffLoad.ToString());
            Line(sb, "AIRCRAFTSPEEDDEV;", f.AircraftSpeedDeviation);
            Line(sb, "AIRCRAFTFUELDEVPCT;", f.AircraftFuelDevPct);
            Line(sb, "DRYOPERATINGMASS;", f.DryOperatingMass);
            Line(sb, "DRYOPERATINGMASSUSERSPECIFIED;", f.DryOperatingMassUserSpecified);
            Line(sb, "TAKEOFFMASSLIMIT;", f.TakeOffMassLimit);
            Line(sb, "TAKEOFFMASSLIMITUSERSPECIFIED;", f.TakeOffMassLimitUserSpecified);
            Line(sb, "TAKEOFFMASSLIMITRUNWAYANALYSIS;", f.TakeOffMassLimitRunwayAnalysis);
            Line(sb, "TAKEOFFMASSLIMITDRIFTDOWNANALYSIS;", f.TakeOffMassLimitDriftdownAnalysis);
            Line(sb, "LANDINGMASSLIMIT;", f.LandingMassLimit);
            Line(sb, "LANDINGMASSLIMITUSERSPECIFIED;", f.LandingMassLimitUserSpecified);
            Line(sb, "LANDINGMASSLIMITRUNWAYANALYSIS;", f.LandingMassLimitRunwayAnalysis);
            Line(sb, "FREETEXT1;", f.Freetext1);
            Line(sb, "FREETEXT2;", f.Freetext2);
            Line(sb, "FREETEXT3;", f.Freetext3);
            Line(sb, "FUELPOLICYTXT;", f.FuelPolicyComment);
            Line(sb, "FINALMIN;", f.FinalFuelInMin);
            Line(sb, "ADDITIONALFUEL;", f.AdditionalFuelInLbs);
            Line(sb, "ADDFUELMIN;", f.AdditionalFuelInMin);
            Line(sb, "HOLDINGTYPE;", f.HoldingType);
            Line(sb, "HOLDINGSPECIFICATION;", f.HoldingSpecification);
            Line(sb, "HOLDINGCRUISEPROFILE;", f.HoldingFuelCruiseProfile);
            Line(sb, "HOLDINGMIXPROFILE;", f.InterpolatedHoldingFuelCruiseProfileMachIndex);
            Line(sb, "HOLDINGFUELMANUAL;", f.HoldingFuelManuel);
            Line(sb, "BALFUEL;", f.BallastFuel);
            Line(sb, "DEPFUELPRICE;", f.DepFuelPrice);
            Line(sb, "DEPFUELPRICECURRENCY;", f.DepFuelPriceCurrency);
            Line(sb, "DESTFUELPRICE;", f.DestFuelPrice);
            Line(sb, "DESTFUELPRICECURRENCY;", f.DestFuelPriceCurrency);
            Line(sb, "ICINGPERCENTAGE;", f.IcingPercentage);
            Line(sb, "EXTERNALFLIGHTID;", f.ExternalFlightId);
            Line(sb, "URFMILID;", f.URFMilitaryId);
            Line(sb, "URFID;", f.URFId);
            Line(sb, "SCHEDULEFLIGHTID;", f.ScheduleFlightId);
            Line(sb, "ISPDPFLIGHT;", f.IsPDPFlight.ToString());
            Line(sb, "PDPALTERNATE;", f.PDPAlternate);
            Line(sb, "PDPPOINT;", f.PDPPoint);
            Line(sb, "PDPPOINTLAT;", f.PDPPointLat);
            Line(sb, "PDPPOINTLON;", f.PDPPointLon);
            Line(sb, "PDPROUTEPOINTINDEX;", f.PDPRoutePointIndex);
            Line(sb, "PDPATCROUTE;", f.PDPATCRoute);
            Line(sb, "PDPTRIPFUEL;", f.PDPTripFuel);
            Line(sb, "PDPTRIPTIME;", f.PDPTripTime);
            Line(sb, "ADDITIONALSIDDIST;", f.AdditionalSIDDistance);
            Line(sb, "ADDITIONALSTARDIST;", f.AdditionalSTARDistance);
            Line(sb, "ADDITIONALDEPDISTALT1;", f.AdditionalDEPALT1Distance);
            Line(sb, "ADDITIONALDEPDISTALT2;", f.AdditionalDEPALT2Distance);
            Line(sb, "ADDITIONALDEPDISTTOALT;", f.AdditionalDEPTODistance);
            Line(sb, "ADDITIONALDEPDISTRCFDEST2ALT;", f.AdditionalDEPRCFDest2AltDistance);
            Line(sb, "ADDITIONALSTARDISTALT1;", f.AdditionalSTARALT1Distance);
            Line(sb, "ADDITIONALSTARDISTALT2;", f.AdditionalSTARALT2Distance);
            Line(sb, "ADDITIONALSTARDISTTOALT;", f.AdditionalSTARTODistance);
            Line(sb, "ADDITIONALSTARDISTRCFDEST2;", f.AdditionalSTARRCFDest2Distance);
            Line(sb, "ADDITIONALSTARDISTRCFDEST2ALT;", f.AdditionalSTARRCFDest2AltDistance);
            Line(sb, "DRAWSEOPSAPTS;", f.DrawSingleEngineOpsAirports.ToString());
            // The FBO lines are the last single-value settings; everything after them is a block.
            Line(sb, "FBOTYPEOFAIRCRAFT;", f.FBOTypeOfAircraft);
            Line(sb, "FBOAIRCRAFTTAILNUMBER;", f.FBOAircraftTailnumber);
            Line(sb, "FBOTRUEAIRSPEED;", f.FBOTrueAirSpeed);
            // A block appears only when its list is non-null and has at least one entry. The ?.
            // turns a null list into null, which Block skips, so an absent list gets no START/END
            // pair. Each entry supplies its own text through ToFLTLine.
            Block(sb, "ETOPS", f.ExOPSAirportList?.Select(a => a.ToFLTLine()));
            Block(sb, "ETOPSCIRCLES", f.ETOPSCirclesList?.Select(c => c.ToFLTLine()));
            // The pass-through list is written as it stands, one element per line, with no
            // conversion per element.
            Block(sb, "PASSTHROUGHDATA", f.PassThroughDataList);
            Block(sb, "STANDARDALTERNATE", f.StandardAlternateAirportList?.Select(a => a.ToFLTLine()));
            Block(sb, "STANDARDALTERNATEATCROUTES", f.StandardAlternateATCRouteList?.Select(r => r.ToFLTLine()));
            Block(sb, "ADEQUATE", f.AvailableAdequateAirportList?.Select(a => a.ToFLTLine()));
            Block(sb, "DRIFTDOWNAIRPORTS", f.DriftdownAirportList?.Select(a => a.ToFLTLine()));
            Block(sb, "NEXTLEG", f.FLTNextLegList?.Select(l => l.ToFLTLine()));
            // The TLR and driftdown texts are single strings. A null or empty text becomes null,
            // so no block is written. A non-empty text becomes one block line, any line breaks
            // inside it included.
            Block(sb, "TLR", string.IsNullOrEmpty(f.RWATLR) ? null : new[] { f.RWATLR });
            Block(sb, "DRIFTDOWN", string.IsNullOrEmpty(f.Driftdown) ? null : new[] { f.Driftdown });
            Block(sb, "SEOPSAPTS", f.SingleEngineOpsAirports?.Select(a => a.ToFLTLine()));
            Block(sb, "SEOPSSEQ", f.SingleEngineOpsSequences?.Select(s => s.ToFLTLine()));
            // Each stay becomes one line of eight semicolon-separated fields. The duration is
            // written as hours, minutes and seconds in six digits, so 1 h 30 min gives 013000.
            // Fuel uses the invariant culture, so a decimal point stays a point. Information
            // follows, then the flight-rule and place fields for the from and to ends.
            Block(sb, "STAY", f.Stay?.Select(s => string.Join(";", s.Identifier, s.Duration.ToString("hhmmss", CultureInfo.InvariantCulture),
                s.Fuel.ToString(CultureInfo.InvariantCulture), s.Information, s.FromIFRVFR, s.From, s.ToIFRVFR, s.To)));
            // The route paths come last, main route first; a route with no points writes no block.
            Block(sb, "ROUTEPATH", RoutePoints(f.CompleteRoutePath));
            Block(sb, "ROUTEPATHALT1", RoutePoints(f.CompleteRoutePathAlt1));
            Block(sb, "ROUTEPATHALT2", RoutePoints(f.CompleteRoutePathAlt2));
            Block(sb, "ROUTEPATHDALT", RoutePoints(f.CompleteRoutePathDAlt));
            // When every value is empty and every list is absent, the result is an empty string.
            return sb.ToString();
        }

        /// <summary>
        /// Turns each route point into id;type;ident;latitude;longitude;flight level;airway;FIR. A
        /// null or empty list gives null rather than an empty sequence, so Block writes nothing for
        /// it. string.Join writes a null field as an empty string, so a point without an airway
        /// leaves two adjacent semicolons before the FIR.
        /// </summary>
        private static IEnumerable<string> RoutePoints(List<FLTRoutePoint> points) =>
            points == null || points.Count == 0 ? null
                : points.Select(p => string.Join(";", p.Id, p.PointType, p.Identifier, p.Latitude, p.Longitude, p.Flightlevel, p.AirwayIdentifier, p.FIR));

        /// <summary>
        /// Writes one line; the key passed in already ends with its separator. Values are converted
        /// with the invariant culture, so a double 0.5 is written as 0.5 whatever the machine's
        /// regional settings. A null value converts to an empty string.
        /// </summary>
        private static void Line(StringBuilder sb, string key, object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // Null or empty text skips the line, so an unset setting leaves no trace rather than a
            // bare key. The value is trimmed, so " EKCH " is written as EKCH. A value of only
            // spaces passes this check, though, and writes the key with nothing after it.
            if (!string.IsNullOrEmpty(text))
                sb.Append(key).Append(text.Trim()).Append("\r\n");
        }

        /// <summary>
        /// Encloses lines between START&lt;name&gt;; and END&lt;name&gt;; marker lines. The
        /// sequence is enumerated twice, once by Any and once by the loop, so a Select projection
        /// runs again for its first element.
        /// </summary>
        private static void Block(StringBuilder sb, string name, IEnumerable<string> lines)
        {
            // An absent or empty list writes no markers at all, so a reader never meets an empty
            // START/END pair.
            if (lines == null || !lines.Any())
                return;
            sb.Append("START").Append(name).Append(";\r\n");
            foreach (string line in lines)
                sb.Append(line).Append("\r\n");
            // The END marker carries the same name as START; for example, ETOPS gives STARTETOPS;
            // … ENDETOPS;.
            sb.Append("END").Append(name).Append(";\r\n");
        }
    }
}
