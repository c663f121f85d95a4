/*
 * Copies runway, RCF, adequate, driftdown, single-engine, aircraft and take-off mass data from a
 * parsed FLTFile onto an EFlightSpecification. Airports are resolved by ICAO through
 * GetAirportManagerInstance, keyed on the flight's departure time. An airport that cannot be
 * resolved is logged and skipped, except an RCF airport during a recalculation, which throws. The
 * errorResult is passed by ref through the steps, and the code and text are set before each parse.
 * If a conversion then throws, errorResult still names the step that was running.
 * InitializeAircraftMassLimits stops as soon as a step sets ErrorOccurred.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.LegacyFoundation;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules;
using SelnoTix.Domain.ASFlight.Entity.SingleEngineOps;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASStringUtility;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using System.Runtime.CompilerServices;
using System.Data.SqlTypes;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.ASUnits;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Net.Http;
using System.Transactions;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Mediator
{
	public partial class MFlightFLTLoader
	{
		#region Initialize

		#region FLT -> Specification

		/// <summary>
		/// Resolves up to five runways from the navigation repository. A runway is resolved only
		/// when its airport is already set on flightSpec and the file names a runway for it. Each
		/// match needs both the airport identifier and the runway identifier to be equal.
		/// </summary>
		private void InitializeRunways(FLTFile FLT, EFlightSpecification flightSpec, IERecalcFlightSpecification recalcFlight,
			ref FlightSpecificationErrorResult errorResult)
		{
			//Read all runways from the navigation database, and compare them to get a perfect match to the selected aerodrome;
			var runwayData = NavigationDataManagerAccessor.Instance(flightSpec.DepartureTime == DateTime.MinValue ? DateTime.UtcNow : flightSpec.DepartureTime, true).Repository;
			if (flightSpec.DepartureAirport != null && !string.IsNullOrEmpty(FLT.DepartureRunway))
			{
				// FirstOrDefault yields null when nothing matches, so an unknown runway name
				// clears any runway already set here instead of keeping it.
				flightSpec.DepartureRunway =
					runwayData.Runways.FirstOrDefault(
						r => r.Airport.Identifier == flightSpec.DepartureAirport.Identifier && r.Identifier == FLT.DepartureRunway);
			}
			if (flightSpec.DestinationAirport != null && !string.IsNullOrEmpty(FLT.DestinationRunway))
			{
				flightSpec.DestinationRunway =
					runwayData.Runways.FirstOrDefault(
						r => r.Airport.Identifier == flightSpec.DestinationAirport.Identifier && r.Identifier == FLT.DestinationRunway);
			}
			if (flightSpec.ALT1 != null && !string.IsNullOrEmpty(FLT.ALT1Runway))
			{
				flightSpec.ALT1Runway =
					runwayData.Runways.FirstOrDefault(r => r.Airport.Identifier == flightSpec.ALT1.Identifier && r.Identifier == FLT.ALT1Runway);
			}
			if (flightSpec.ALT2 != null && !string.IsNullOrEmpty(FLT.ALT2Runway))
			{
				flightSpec.ALT2Runway =
					runwayData.Runways.FirstOrDefault(r => r.Airport.Identifier == flightSpec.ALT2.Identifier && r.Identifier == FLT.ALT2Runway);
			}
			// The DALT runway is read from the file's TOALTRunway field, not from a field named
			// after DALT.
			if (flightSpec.DALT != null && !string.IsNullOrEmpty(FLT.TOALTRunway))
			{
				flightSpec.DALTRunway =
					runwayData.Runways.FirstOrDefault(r => r.Airport.Identifier == flightSpec.DALT.Identifier && r.Identifier == FLT.TOALTRunway);
			}
		}

		/// <summary>
		/// Merges RCF settings from the file and the recalculation request, then resolves the RCF
		/// airport, its route and an optional alternate. The recalculation wins field by field: for
		/// example, if the request gives only RCFWaypoint, the file's airport and routes are kept.
		/// </summary>
		private void InitializeRCFAirports(FLTFile FLT, EFlightSpecification flightSpec, IERecalcFlightSpecification recalcFlight,
			ref FlightSpecificationErrorHandling.FlightSpecificationErrorResult errorResult)
		{
			var rcfAirport = FLT.RCFAirport;
			var rcfWaypoint = FLT.RCFWaypoint;
			var rcfRoute = FLT.RCFRoute;
			var rcfALTAirport = FLT.RCFALT;
			var rcfALTRoute = FLT.RCFALTRoute;

			// Overrides happen only for non-empty request values, so a blank field in recalcFlight
			// never erases a value read from the file.
			if (recalcFlight != null)
			{
				if (!string.IsNullOrEmpty(recalcFlight.RCFAirport))
				{
					rcfAirport = recalcFlight.RCFAirport;
				}
				if (!string.IsNullOrEmpty(recalcFlight.RCFWaypoint))
				{
					rcfWaypoint = recalcFlight.RCFWaypoint;
				}
				if (!string.IsNullOrEmpty(recalcFlight.RCFRoute))
				{
					rcfRoute = recalcFlight.RCFRoute;
				}
				if (!string.IsNullOrEmpty(recalcFlight.RCFALTAirport))
				{
					rcfALTAirport = recalcFlight.RCFALTAirport;
				}
				if (!string.IsNullOrEmpty(recalcFlight.RCFALTRoute))
				{
					rcfALTRoute = recalcFlight.RCFALTRoute;
				}
			}

			// With no RCF airport, none of the RCF fields are touched, even if the file holds a
			// waypoint, route or alternate.
			if (!string.IsNullOrEmpty(rcfAirport))
			{
				var airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(rcfAirport);
				if (airport != null)
				{
					flightSpec.RCFAirport = airport;
					// RCFWaypoint must be assigned before CreateRCFRoute, which reads it back from
					// flightSpec.
					flightSpec.RCFWaypoint = rcfWaypoint;
					// The RCF route is always built under instrument flight rules. The alternate
					// route below uses the flight's own FlightRules.
					flightSpec.RCFRoute = flightSpec.RCFFlightRouteController.CreateRCFRoute(new EInstrumentalFlightRules(), rcfRoute, flightSpec.RCFWaypoint);
					// The alternate is considered only after the primary RCF airport resolves. An
					// unknown alternate ICAO is dropped without a log entry.
					if (!string.IsNullOrEmpty(rcfALTAirport))
					{
						var alternateAirport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(rcfALTAirport);
						if (alternateAirport != null)
						{
							flightSpec.RCFAlternate = alternateAirport;
							flightSpec.RCFALTRoute = flightSpec.RCFAlternateFlightRouteController.CreateFlightRoute(flightSpec.FlightRules, rcfALTRoute);
						}
					}
				}
				else
				{
					// During a recalculation an unknown RCF airport is fatal. On a plain file load
					// it is only a warning, and the RCF fields stay as they were.
					if(recalcFlight != null)
					{
						ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).FatalErrorFormat("Unidentifiable RCF airport with ICAO {0}", rcfAirport);
						throw new Exception(string.Format("Unidentifiable RCF airport with ICAO {0}", rcfAirport));
					}
					else
					{
						ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).WarningFormat("Unidentifiable RCF airport with ICAO {0} found, ignoring", rcfAirport);
					}
				}
			}
		}

		/// <summary>
		/// Builds the user-defined adequate airport list from the file's entries. Unresolvable ICAO
		/// codes are logged and left out. Duplicates are kept in file order. The list on flightSpec
		/// is replaced only when the file has entries. If every entry fails, an empty list is
		/// assigned, not null.
		/// </summary>
		private void InitializeAdequateAirports(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
		{
			if (FLT.AvailableAdequateAirportList != null && FLT.AvailableAdequateAirportList.Any())
			{
				var airportList = new List<IAirport>();
				foreach (var a in FLT.AvailableAdequateAirportList)
				{
					var airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(a.Identifier); 
					if (airport != null)
					{
						ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).DebugFormat("Adequate airport added: {0}", airport.Identifier);
						airportList.Add(airport);
					}
					else
					{
						ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).WarningFormat("Unidentifiable adequate airport found, {0}, ignoring", a.ToFLTLine());
					}
				}
				flightSpec.UserDefinedAdequateAirportList = airportList;
			}
		}

		/// <summary>
		/// Same pattern as the adequate airports, but for the driftdown list. Successful additions
		/// are not logged here.
		/// </summary>
		private void InitializeDriftdownAirports(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
		{
			if (FLT.DriftdownAirportList != null && FLT.DriftdownAirportList.Any())
			{
				var airportList = new List<IAirport>();
				foreach (var d in FLT.DriftdownAirportList)
				{
					var airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(d.Identifier);
					if (airport != null)
					{
						airportList.Add(airport);
					}
					else
					{
						ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).WarningFormat("Unidentifiable driftdown airport found, {0}, ignoring", d.ToFLTLine());
					}
				}
				flightSpec.DriftdownAirportList = airportList;
			}
		}

		/// <summary>
		/// Builds DestinationSingleEngineOpsData from the file's single-engine airports and
		/// sequences. Nothing is assigned when the file has no single-engine airports, and the
		/// sequences are then ignored too.
		/// </summary>
		private void InitializeSingleEngineOpsData
			(
				FLTFile FLT,
				EFlightSpecification flightSpec,
				ref FlightSpecificationErrorResult errorResult
			)
		{
			if (FLT.SingleEngineOpsAirports != null &&
				FLT.SingleEngineOpsAirports.Any())
			{
				var airportList = new List<SingleEngineOpsAirport>();
				foreach (var d in FLT.SingleEngineOpsAirports)
				{
					var airport = GetAirportManagerInstance(flightSpec.DepartureTime).GetAirportByICAO(d.AirportIcaoCode);
					if (airport != null)
					{
						// Glide range and safety margin are taken as nautical miles. The flight
						// level is converted to feet by multiplying by 100, so level 350 becomes
						// 35000 ft.
						var singleEngineRange = ASLength.Create(new NauticalMile(), d.SingleEngineGlideRange);
						var safetyMargin = ASLength.Create(new NauticalMile(), d.SafetyMargin);
						var basedOnFL = ASLength.Create(new Feet(), d.BasedOnFlightlevel * 100);
						airportList.Add(new SingleEngineOpsAirport(airport, singleEngineRange, basedOnFL, safetyMargin));
					}
					else
					{
						ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader)).WarningFormat("Unidentifiable single engine airport found, {0}, ignoring", d.ToFLTLine());
					}
				}

				// Sequences are converted without regard to which airports resolved. Any failure
				// in GetSequenceType propagates out of this method.
				var opsSequenceList = new List<ISingleEngineOpsSequence>();
				foreach (var sequence in FLT.SingleEngineOpsSequences)
				{
					opsSequenceList.Add(ConvertSingleEngineOpsSequence(sequence));
				}
				flightSpec.DestinationSingleEngineOpsData = new SingleEngineOpsData
					(
						airportList,
					    opsSequenceList, 
						"Single engine operations data retrieved from Brarafen flight"
					);
				// The flight spec is attached to the new data before the airport ranges are
				// refreshed from its airport list.
				flightSpec.DestinationSingleEngineOpsData.SetFlightSpecData(flightSpec);
				
				MSingleEngineOpsCalculator.RefreshAirportRanges(flightSpec.DestinationSingleEngineOpsData.
					SingleEngineOpsAirportList);
			}
		}

		/// <summary>
		/// Maps one file sequence to a SingleEngineOpsSequence. The type, entry position and both
		/// times go through the constructor, and the exit position is set through the initializer.
		/// </summary>
		private ISingleEngineOpsSequence ConvertSingleEngineOpsSequence
			(
				PPSFLTSEOpsSequence opsSequence
			)
		{
			var entryPosition = new ASSphereCoord2D(opsSequence.EntryLatitude, opsSequence.EntryLongitude);
			// Each position is read from the sequence's own entry or exit coordinates.
			var exitPosition = new ASSphereCoord2D(opsSequence.ExitLatitude, opsSequence.ExitLongitude);

			return  new SingleEngineOpsSequence
				(
					GetSequenceType(opsSequence.SequenceType), 
					entryPosition, 
					opsSequence.EntryTime,
					opsSequence.ExitTime
				)	
			{ExitPosition = exitPosition};
			
		}

		private SingleEngineOpsSequenceType GetSequenceType(string sequenceType)
		{
			// Enum.Parse is case-sensitive here and throws ArgumentException for a name that
			// matches no member.
			return (SingleEngineOpsSequenceType)Enum.Parse(typeof(SingleEngineOpsSequenceType), sequenceType);
		}

		/// <summary>
		/// Loads the aircraft for the file's AircraftId and sets its state on flightSpec. It then
		/// applies FMS upload, speed and fuel-burn deviations, and ETOPS circles. A missing
		/// aircraft sets ErrorOccurred with the aircraft id and user name and returns before any
		/// other field is touched.
		/// </summary>
		private void InitializeAircraft(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
		{
			var currentAircaft = m_aircraftRepository.GetAircraft((FLT.AircraftId));
			if (currentAircaft != null)
			{
				flightSpec.AircraftState = currentAircaft.CreateStateObject() as SelnoTix.Domain.Aircraft.EAircraftState;
			}
			else
			{
				SetErrorResultErrorCodeAndErrorString(ref errorResult, 
											FlightSpecificationErrorCode.ErrorUnableToFindAircraftForUser,
											String.Format(FlightSpecificationErrorTexts.ErrorUnableToFindAircraftForUser, 
											FLT.AircraftId, m_user.UserName.UserName));
				
				errorResult.ErrorOccurred = true;
				return;
			}
			// The aircraft's default can only switch upload on. Otherwise ShouldUploadFMS keeps
			// whatever value it already had.
			if (flightSpec.Aircraft.FMS != null && flightSpec.Aircraft.FMS.UploadFlightsToFMSAsDefault)
			{
				flightSpec.ShouldUploadFMS = true;
			}
			// An FMS value of "1" turns upload on, but only if the aircraft has an FMS definition.
			// Any other non-empty value turns it off, even when the aircraft default is on. An
			// empty value leaves the default in place.
			if (!String.IsNullOrEmpty(FLT.FMS))
			{
				if (FLT.FMS.Equals("1"))
				{
					if (flightSpec.Aircraft.FMS == null)
					{
						ASLogManager.Instance.GetLogger(typeof (MFlightFLTLoader)).Warning("Upload to FMS is true, but selected aircraft has no FMS definition");
					}
					else
					{
						flightSpec.ShouldUploadFMS = true;
					}
				}
				else
				{
					flightSpec.ShouldUploadFMS = false;
				}
			}
			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorParsingAircraftSpeedDeviation,
										FlightSpecificationErrorTexts.ErrorParsingAircraftSpeedDeviation);
			// The en-GB culture fixes '.' as the decimal separator, so "2.5" parses to 2.5
			// whatever the machine locale. An empty field keeps the current deviation.
			flightSpec.AircraftSpeedDeviation = String.IsNullOrEmpty(FLT.AircraftSpeedDeviation) ? flightSpec.AircraftSpeedDeviation : Convert.ToDouble(FLT.AircraftSpeedDeviation, CultureInfo.CreateSpecificCulture("en-GB"));

			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorParsingAircraftFuelBurnDeviation,
										FlightSpecificationErrorTexts.ErrorParsingAircraftFuelBurnDeviation);
			flightSpec.AircraftFuelBurnDeviation = String.IsNullOrEmpty(FLT.AircraftFuelDevPct) ? flightSpec.AircraftFuelBurnDeviation : Convert.ToDouble(FLT.AircraftFuelDevPct, CultureInfo.CreateSpecificCulture("en-GB"));

			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorInitializingETOPSCircles,
										FlightSpecificationErrorTexts.ErrorInitializingETOPSCircles);
			// These flags record which circle types the file lists. They become ShowOnCB on the
			// circles built from the aircraft's ETOPS certificates.
			bool etopsEntry = false;
			bool etopsExit = false;
			bool etopsAlt = false;

			if (FLT.ETOPSCirclesList != null && FLT.ETOPSCirclesList.Count() > 0)
			{
				foreach (var circle in FLT.ETOPSCirclesList)
				{
					// A custom circle needs an integer nautical-mile distance, so "120.5" fails
					// TryParse and no custom circle is set. If several custom circles parse, the
					// last one wins.
					if (circle.TypeOfCircle.Equals(TypeOfETOPSCircle.CustomCircle.ToString()))
					{
						int nauticalMiles = 0;
						if (Int32.TryParse(circle.FlightDistance, out nauticalMiles))
						{
							ASLength distance = ASLength.Create<NauticalMile>(nauticalMiles);
							flightSpec.ETOPSCircleCustom = new EETOPSCircle
							{
								TypeOfCircle = TypeOfETOPSCircle.CustomCircle,
								FlightDistance = distance,
								ShowOnCB = true,
								ShowOnMap = true
							};
						}
					}
					if (circle.TypeOfCircle.Equals(TypeOfETOPSCircle.EntryETOPSCircle.ToString()))
						etopsEntry = true;
					if (circle.TypeOfCircle.Equals(TypeOfETOPSCircle.ExitETOPSCircle.ToString()))
						etopsExit = true;
					if (circle.TypeOfCircle.Equals(TypeOfETOPSCircle.AltETOPSCircle.ToString()))
						etopsAlt = true;
				}
			}

			// Certificates are mapped by position: the first becomes the entry circle, the second
			// the exit circle, and the third the alternate circle. Any further ones are counted
			// but ignored. For example, with two certificates and only ExitETOPSCircle in the
			// file, the entry circle has ShowOnCB false, the exit circle true, and no alternate
			// circle exists.
			int numberOfETOPSCircle = 0;
			// The dictionary is recreated on every call, so circles from an earlier load never
			// carry over.
			flightSpec.ETOPSCirclesStructual = new Dictionary<int, IEETOPSCircle>();
			var etopsCerts = (currentAircaft as SelnoTix.Domain.Aircraft.EAircraft).GetEtopsCertificates();
			foreach (var cert in etopsCerts)
			{
				if (numberOfETOPSCircle == 0)
				{
					EETOPSCircle entryCircle = new EETOPSCircle
					{
						TypeOfCircle = TypeOfETOPSCircle.EntryETOPSCircle,
						FlightDistance = cert.EmergencyFlightDistance,
						FlightTime = cert.EmergencyFlightTime.TimeSpan,
						ShowOnCB = etopsEntry,
						ShowOnMap = true
					};
					flightSpec.ETOPSCirclesStructual.Add(numberOfETOPSCircle, entryCircle);
				}
				if (numberOfETOPSCircle == 1)
				{
					EETOPSCircle exitCircle = new EETOPSCircle
					{
						TypeOfCircle = TypeOfETOPSCircle.ExitETOPSCircle,
						FlightDistance = cert.EmergencyFlightDistance,
						FlightTime = cert.EmergencyFlightTime.TimeSpan,
						ShowOnCB = etopsExit,
						ShowOnMap = true
					};
					flightSpec.ETOPSCirclesStructual.Add(numberOfETOPSCircle, exitCircle);
				}
				if (numberOfETOPSCircle == 2)
				{
					EETOPSCircle altCircle = new EETOPSCircle
					{
						TypeOfCircle = TypeOfETOPSCircle.AltETOPSCircle,
						FlightDistance = cert.EmergencyFlightDistance,
						FlightTime = cert.EmergencyFlightTime.TimeSpan,
						ShowOnCB = etopsAlt,
						ShowOnMap = true
					};
					flightSpec.ETOPSCirclesStructual.Add(numberOfETOPSCircle, altCircle);
				}
				numberOfETOPSCircle++;
			}
		}

		/// <summary>
		/// Runs the take-off step, then the landing step, and returns early once either one sets
		/// ErrorOccurred.
		/// </summary>
		private void InitializeAircraftMassLimits(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
		{
			InitializeAircraftTakeOffMassLimit(FLT, flightSpec, ref errorResult);
			if (errorResult.ErrorOccurred) return;
			InitializeAircraftLandingMassLimit(FLT, flightSpec, ref errorResult);
			if (errorResult.ErrorOccurred) return;
		}

		/// <summary>
		/// Fills the structural, uploaded, user-specified, runway-analysis and driftdown take-off
		/// limits. The four file values are read as pounds through parsePPSDouble. A null or
		/// unparsable value leaves the existing limit unchanged. Each step first sets its own error
		/// code and text.
		/// </summary>
		private void InitializeAircraftTakeOffMassLimit(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult)
		{
			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorInitializingTakeOffMassLimitStructural,
										FlightSpecificationErrorTexts.ErrorInitializingTakeOffMassLimitStructural);
			// The structural limit starts at zero pounds. It stays zero when the aircraft or its
			// type is missing.
			flightSpec.TakeOffMassLimitStructural = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create(0, new SelnoTix.Utility.ASUnits.ASMass.Pound());
			if (flightSpec.Aircraft != null && flightSpec.Aircraft.Type != null)
			{
				flightSpec.TakeOffMassLimitStructural = flightSpec.Aircraft.Type.MaxTakeOffMass;
			}
			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorInitializingTakeOffMassLimitCBUploaded,
										FlightSpecificationErrorTexts.ErrorInitializingTakeOffMassLimitCBUploaded);

			double takeOffMassLimitCBUploaded;
			if (FLT.TakeOffMassLimit != null && parsePPSDouble(FLT.TakeOffMassLimit, out takeOffMassLimitCBUploaded))
			{
				flightSpec.TakeOffMassLimitCBUploaded = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create(takeOffMassLimitCBUploaded, new SelnoTix.Utility.ASUnits.ASMass.Pound());
			}

			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorInitializingTakeOffMassLimitUserSpecified,
										FlightSpecificationErrorTexts.ErrorInitializingTakeOffMassLimitUserSpecified);
			double takeOffMassLimitUserSpecified;
			if (FLT.TakeOffMassLimitUserSpecified != null && parsePPSDouble(FLT.TakeOffMassLimitUserSpecified, out takeOffMassLimitUserSpecified))
			{
				flightSpec.TakeOffMassLimitUserSpecified = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create(takeOffMassLimitUserSpecified, new SelnoTix.Utility.ASUnits.ASMass.Pound());
			}

			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorInitializingTakeOffMassLimitRunwayAnalysis,
										FlightSpecificationErrorTexts.ErrorInitializingTakeOffMassLimitRunwayAnalysis);
			double takeOffMassLimitRunwayAnalysis;
			if (FLT.TakeOffMassLimitRunwayAnalysis != null && parsePPSDouble(FLT.TakeOffMassLimitRunwayAnalysis, out takeOffMassLimitRunwayAnalysis))
			{
				flightSpec.TakeOffMassLimitRunwayAnalysis = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create(takeOffMassLimitRunwayAnalysis, new SelnoTix.Utility.ASUnits.ASMass.Pound());
			}

			SetErrorResultErrorCodeAndErrorString(ref errorResult,
										FlightSpecificationErrorCode.ErrorInitializingTakeOffMassLimitDriftdownAnalysis,
										FlightSpecificationErrorTexts.ErrorInitializingTakeOffMassLimitDriftdownAnalysis);
			// The file's driftdown-analysis value is stored in
			// TakeOffMassLimitEnrouteTerrainAnalysis.
			double takeOffMassLimitEnrouteTerrainAnalysis;
			if (FLT.TakeOffMassLimitDriftdownAnalysis != null && parsePPSDouble(FLT.TakeOffMassLimitDriftdownAnalysis, out takeOffMassLimitEnrouteTerrainAnalysis))
			{
				flightSpec.TakeOffMassLimitEnrouteTerrainAnalysis = SelnoTix.Utility.ASUnits.ASMass.ASMass.Create(takeOffMassLimitEnrouteTerrainAnalysis, new SelnoTix.Utility.ASUnits.ASMass.Pound());
			}
		}
		#endregion
		#endregion
	}
}
