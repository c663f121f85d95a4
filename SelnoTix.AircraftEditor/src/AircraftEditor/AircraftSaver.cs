/*
 * Writes an edited aircraft back into its fixed-layout .ac6 binary image and saves that image to
 * disk. SaveAircraft backs up the existing file, then GetUpdatedByteArray runs a long fixed
 * sequence of writers over the aircraft's own byte array. Most writers encode one value as
 * zero-padded ASCII, a 4-byte float or a 2-byte short at a fixed offset. The image is read as
 * 1000-byte blocks: block 2 holds mass limits and the fuel-tank and arm tables, blocks 3–8 the
 * configurations, 9 onward climb, 11 onward cruise, 17 descent and holding, 23 onward ETOPS, and
 * 19000 the notes. Block writers copy a block, edit the copy and write it back, so the call order
 * matters wherever they share bytes with earlier single-field writes.
 */
namespace AircraftEditor
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using CustomSettingsSelector = SelnoTix.UIUtilities.CustomSettingsSelector;
    using SelnoTix.AircraftEditor;
    using SelnoTix.Domain.Aircraft;
    using SelnoTix.UIUtilities;
    using SelnoTix.UIUtilities.AircraftViewer;
    using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
    using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
    using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
    using SelnoTix.UIUtilities.AircraftViewer.DescentProfiles;
    using SelnoTix.UIUtilities.AircraftViewer.Enums;
    using SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles;
    using SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles;
    using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
    using SelnoTix.UIUtilities.AircraftViewer.Utilities;
    using SelnoTix.UIUtilities.AircraftViewer.WeightLimits;
    using SelnoTix.Utility.ASUnits;
    using SelnoTix.Utility.ASUnits.ASMass;
    using SelnoTix.Utility.ASUnits.Length;
    using SelnoTix.Utility.ASUnits.Time;

    /// <summary>
    /// Apart from the read-only position table, the class holds no state, so one instance can save
    /// several aircraft in turn. All the work happens inside one SaveAircraft call.
    /// </summary>
    public class AircraftSaver
    {
        /// <summary>
        /// With the id+2 block mapping used by UpdateConfiguration and ClearConfiguration, ids 1..6
        /// occupy blocks 3..8 (bytes 3000–8999), directly before the first climb block at 9000.
        /// </summary>
        private const int MaxMassAndBalanceConfigurations = 6; // always 6
        /// <summary>
        /// Bounds the pax slot loop. Slot 9 starts at 99 + 8*44 = 451 inside the configuration
        /// block, and its priority byte is at 113 + 352 = 465.
        /// </summary>
        private const int MaxPaxCompartments = 9; // always 9
        /// <summary>
        /// Cargo slots share the 44-byte stride of the pax slots. Cargo slot 9 therefore has its
        /// arm float at 123 + 8*44 = 475, ending at byte 478 of the configuration block.
        /// </summary>
        private const int MaxCargoCompartments = 9; // same as max pax 
        /// <summary>
        /// Besides bounding the crew slots, this constant is also the width of the tail number and
        /// dinghy colour fields, the stride of the crew name list, and the ten-row cap on climb,
        /// cruise, ETOPS, descent and holding tables. Changing it moves all of those at once.
        /// </summary>
        private const int MaxCrewCompartments = 10; // not the same as pax
        /// <summary>
        /// Bounds the tank loop in UpdateFuelTankList. Tank slot 9 starts at 99 + 8*30 = 339 inside
        /// block 2.
        /// </summary>
        private const int MaxFuelTanks = 9; // always 9
        /// <summary>
        /// Arms reuse the 30-byte tank stride. Arm 6 has its mass at 117 + 5*30 = 267 and its
        /// maximum at 275 in block 2.
        /// </summary>
        private const int MaxArms = 6;

        /// <summary>
        /// Two performance weights closer than this count as the same weight when points are
        /// grouped. A difference of exactly this value is neither below it nor above it, so such a
        /// point falls into neither the max-weight group nor the other-weights group.
        /// </summary>
        private const double WeightTolerance = 0.0001;

        /// <summary>
        /// The four other-information lines are 54-byte fields at fixed positions that are not in
        /// index order. An index of 4 or more throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<int, int> OtherInformationFilePositions = new Dictionary<int, int>
        {
            { 0, 1074 },
            { 1, 1182 },
            { 2, 1128 },
            { 3, 1480 }
        };

        /// <summary>
        /// Entry point for a save. The path, backup, byte update and write run in that order, and
        /// only the final WriteAllBytes changes the .ac6 itself.
        /// </summary>
        public void SaveAircraft(AircraftEditorAircraftData aircraftData)
        {
            // 'as' gives null for any other aircraft type, and the next line then throws
            // NullReferenceException before any file is touched.
            var aircraft = aircraftData.Aircraft as EAC6Aircraft;

            // The file name is built from the aircraft's Directory and Name. For example,
            // directory "Dir" and name "XYZ" give Dir\XYZ.ac6.
            var ac6Path = Path.Combine(aircraft.Directory, $"{aircraft.Name}.ac6");

            // The backup is taken before the bytes are built, so a failed build still replaces the
            // previous .bak.
            BackupOldFile(ac6Path);

            // Any exception from the writers leaves the .ac6 untouched, because the write happens
            // only after this returns. Such exceptions include text too wide for its field, empty
            // performance data or more than four other-information lines.
            var bytes = GetUpdatedByteArray(aircraftData);

            // No writer resizes the array, so the file is rewritten with exactly the length
            // AC6Data had when it was loaded.
            File.WriteAllBytes(ac6Path, bytes);
        }

        /// <summary>
        /// Runs every writer over the aircraft's AC6Data in a fixed order and returns that same
        /// array. Where offsets overlap, the later writer wins. Writers that copy whole blocks must
        /// run after the single-field writes that land in the same block, or those values would be
        /// replaced by stale bytes.
        /// </summary>
        private byte[] GetUpdatedByteArray(AircraftEditorAircraftData aircraftData)
        {
            // This is the same cast as in SaveAircraft, which has already used the result, so it
            // is not null here.
            var aircraft = aircraftData.Aircraft as EAC6Aircraft;

            // This is the byte array held by the aircraft itself, and every update below writes
            // into it directly.
            var bytes = aircraft.AC6Data;

            // From here down to the ETOPS extra approach fuel, each writer stores one field at an
            // absolute offset in the image. The block-based writers follow after that.
            UpdateTailNumber(bytes, aircraftData.AircraftTail);
            UpdateAircraftModel(bytes, aircraftData.Type.AircraftModel);
            UpdateAircraftIcaoType(bytes, aircraftData.Type.AircraftIcaoType);
            UpdateAircraftHoldingRules(bytes, aircraftData.Type.HoldingRule);
            UpdateAircraftFuelBurnDeviation(bytes, aircraftData.FuelBurnDeviation);
            UpdateAircraftSpeedDeviation(bytes, aircraftData.SpeedDeviation);
            UpdateAircraftOperationalCost(bytes, aircraftData.OperationalCost.Value);
            UpdateAircraftWeightUnit(bytes, aircraftData.Type.WeightUnit);
            UpdateAircraftMinRunwayLength(bytes, aircraftData.Type.MinRunwayLength);
            UpdateAircraftGSMMobileNumber(bytes, aircraftData.AircraftMobileNumber);
            UpdateAircraftCode42Settings(bytes, aircraftData.CustomSettings);
            UpdateAircraftAlternateCBAccount(bytes, aircraftData.AlternateCBAccount);
            UpdateAircraftCustomDataSetFolder(bytes, aircraftData.CustomDataSetFolder);
            UpdateMinOAT(bytes, aircraftData.Type.MinOAT);
            UpdateOATLimit(bytes, aircraftData.Type.LimitOAT);
            UpdateAircraftEngines(bytes, aircraftData.Type.EngineName);
            // OfType splits the one certification list into its adequate-airport and ETOPS kinds,
            // so each writer sees only its own kind and ignores the other.
            UpdateAircraftAdequateAirportCertifications(bytes, aircraftData.AircraftCertifications.OfType<AircraftEditorAdequateCertification>());
            UpdateAircraftETOPSCertifications(bytes, aircraftData.AircraftCertifications.OfType<AircraftEditorETOPSCertification>());
            UpdateAircraftSingleEngineGlideRatio(bytes, aircraftData.SingleEngineOpsGlideRatio);
            UpdateAircraftShouldPrintSingleEngineOpsReport(bytes, aircraftData.ShouldPrintSingleEngineOpsReport);
            UpdateAircraftFuelType(bytes, aircraftData.Type.FuelType);
            UpdateAircraftTaxiBurnRatePerMinute(bytes, aircraftData.Type.TaxiBurnRatePerMin);
            UpdateAircraftCompanyFuel(bytes, aircraftData.Type.CompanyFuel);
            UpdateAircraftMinAlternateFuel(bytes, aircraftData.MinAlternateFuel);
            UpdateAircraftExtraDestinationApproachFuel(bytes, aircraftData.ExtraDestinationApproachFuel);
            UpdateAircraftExtraAlternateApproachFuel(bytes, aircraftData.ExtraAlternateApproachFuel);
            UpdateTemplateOrientation(bytes, aircraftData.FlightLog.FlightLogOrientation);
            UpdateTemplateTopTextFileName(bytes, aircraftData.FlightLog.TemplateTopTextFileName);
            UpdateTemplateNavTextFileName(bytes, aircraftData.FlightLog.TemplateNavTextFileName);
            UpdateTemplateEndTextFileName(bytes, aircraftData.FlightLog.TemplateEndTextFileName);
            UpdateATCInfoIdent(bytes, aircraftData.ATCInfo.Ident);
            UpdateATCInfoFlightRules(bytes, aircraftData.ATCInfo.Rules);
            // Only the ShortDescription text of the default flight type is stored, in a field one
            // byte wide. A longer description throws.
            UpdateATCInfoTypeOfFlight(bytes, aircraftData.ATCInfo.DefaultTypeOfFlight.ShortDescription);
            UpdateATCInfoTypeOfAircraft(bytes, aircraftData.ATCInfo.TypeOfAircraft);
            UpdateATCInfoWakeTurbulenceCategory(bytes, aircraftData.ATCInfo.WakeTurbulenceCategory);
            UpdateATCInfoEquipment(bytes, aircraftData.ATCInfo.Equipment);
            UpdateATCInfoSSR(bytes, aircraftData.ATCInfo.SSR);
            UpdateATCInfoEmergencyRadio(bytes, aircraftData.ATCInfo.EmergencyRadio);
            UpdateATCInfoSurvivalEquipment(bytes, aircraftData.ATCInfo.SurvivalEquipment);
            UpdateATCInfoLifeJackets(bytes, aircraftData.ATCInfo.Jackets);
            UpdateATCInfoDinghies(bytes, aircraftData.ATCInfo.Dinghies);
            UpdateATCInfoAircraftColorAndMarkings(bytes, aircraftData.ATCInfo.ColorAndMarkings);
            UpdateATCInfoOtherInformation(bytes, aircraftData.ATCInfo.OtherInformation);
            UpdateATCRemarks(bytes, aircraftData.ATCInfo.Remarks);
            UpdateRouteType(bytes, aircraftData.CompanyRouteType);
            UpdateRouteReserveSTD(bytes, aircraftData.RouteReserveSTD);
            UpdateDPPRouteReserve(bytes, aircraftData.DPPRouteReserve);
            UpdateDPPAltRouteReserve(bytes, aircraftData.DPPAltRouteReserve);
            UpdateOxygenPaxTime(bytes, aircraftData.Type.OxygenPaxTime);
            UpdateMACPos(bytes, aircraftData.Type.MACPos);
            UpdateMACChord(bytes, aircraftData.Type.MACChord);
            UpdateGainLossCostTon(bytes, aircraftData.Type.GainLossCostTon);
            UpdateETOPSExtraApproachFuel(bytes, aircraftData.ETOPSExtraApproachFuel);
            // From here on, the writers copy 1000-byte blocks, edit them and write them back,
            // instead of writing single fields in place.
            UpdateMassAndBalanceWeights(bytes, aircraftData);
            UpdateConfigurationList(bytes, aircraftData.Type.ConfigurationList);
            UpdateFuelTankList(bytes, aircraftData.Type.FuelTankSpecifications);
            UpdateArms(bytes, aircraftData.Type.ArmList);
            UpdateClimbProfiles(bytes, aircraftData.ClimbProfiles);
            UpdateCruiseProfiles(bytes, aircraftData.CruiseProfiles);
            UpdateDescentProfiles(bytes, aircraftData.DescentProfiles);
            UpdateHoldingProfiles(bytes, aircraftData.HoldingProfiles);
            UpdateETOPSProfiles(bytes, aircraftData.ETOPSProfiles, aircraftData.Type.WeightUnit);
            UpdateNotes(bytes, aircraftData.Notes);
            return bytes;
        }

        /// <summary>
        /// Edits a copy of block 2 and writes the four mass limits as floats at its first 16 bytes.
        /// Block 2 also holds alternate and company fuel, MAC, oxygen, OAT and gain/loss fields
        /// from earlier writes. Those values survive the round trip because the copy is taken after
        /// them.
        /// </summary>
        private void UpdateMassAndBalanceWeights(byte[] bytes, AircraftEditorAircraftData aircraftData)
        {
            // Block 2 covers bytes 2000–2999, and the returned section holds its own copy of them.
            var aircraftByteSection = GetAircraftByteSection(bytes, 2);

            UpdateMaxRampMass(aircraftByteSection, aircraftData.MassAndBalanceData.MaxRampMass);
            UpdateMaxTakeoffMass(aircraftByteSection, aircraftData.MassAndBalanceData.MaxTakeOffMass);
            UpdateMaxZeroFuelMass(aircraftByteSection, aircraftData.MassAndBalanceData.MaxZeroFuelMass);
            UpdateMaxLandingMass(aircraftByteSection, aircraftData.MassAndBalanceData.MaxLandingMass);

            ReplaceBytes(bytes, aircraftByteSection.Startpos, aircraftByteSection.Bytes);
        }

        /// <summary>
        /// A float in pounds at block offset 0, which is absolute 2000. The double-to-float cast
        /// keeps about seven significant digits, e.g. 123456.78 lb is stored as 123456.78125.
        /// </summary>
        private void UpdateMaxRampMass(AircraftByteSection aircraftByteSection, ASMass maxRampMass)
        {
            float value = (float)maxRampMass.InPounds();

            UpdateFloatValue(aircraftByteSection.Bytes, 0, value);
        }

        /// <summary>
        /// A float in pounds at block offset 4, which is absolute 2004.
        /// </summary>
        private void UpdateMaxTakeoffMass(AircraftByteSection aircraftByteSection, ASMass maxTakeoffMass)
        {
            float value = (float)maxTakeoffMass.InPounds();

            UpdateFloatValue(aircraftByteSection.Bytes, 4, value);
        }

        /// <summary>
        /// A float in pounds at block offset 8, which is absolute 2008.
        /// </summary>
        private void UpdateMaxZeroFuelMass(AircraftByteSection aircraftByteSection, ASMass maxZeroFuelMass)
        {
            float value = (float)maxZeroFuelMass.InPounds();

            UpdateFloatValue(aircraftByteSection.Bytes, 8, value);
        }

        /// <summary>
        /// A float in pounds at block offset 12, ending at 2015, just before the minimum alternate
        /// fuel at 2016.
        /// </summary>
        private void UpdateMaxLandingMass(AircraftByteSection aircraftByteSection, ASMass maxLandingMass)
        {
            float value = (float)maxLandingMass.InPounds();

            UpdateFloatValue(aircraftByteSection.Bytes, 12, value);
        }

        /// <summary>
        /// Occupies bytes 212–221 and ends exactly where the fuel-burn deviation text starts at
        /// 222. A tail longer than ten ASCII characters throws and aborts the save.
        /// </summary>
        private void UpdateTailNumber(byte[] bytes, string aircraftTail)
        {
            // The tail number is 10 bytes wide, which is the value of MaxCrewCompartments.
            UpdateStringValue(bytes, 212, MaxCrewCompartments, aircraftTail);
        }

        /// <summary>
        /// Twenty zero-padded ASCII characters at 99–118. A shorter model leaves trailing zero
        /// bytes.
        /// </summary>
        private void UpdateAircraftModel(byte[] bytes, string aircraftModel)
        {
            UpdateStringValue(bytes, 99, 20, aircraftModel);
        }

        /// <summary>
        /// A four-character field. Text longer than four characters throws.
        /// </summary>
        private void UpdateAircraftIcaoType(byte[] bytes, string aircraftIcaoType)
        {
            // UpdateATCInfoTypeOfAircraft writes the same 4 bytes at 1009 later, so its value wins
            // over the ICAO type.
            UpdateStringValue(bytes, 1009, 4, aircraftIcaoType);
        }

        /// <summary>
        /// Turns each holding rule into the one-letter code stored at byte 129. For example, FAA
        /// gives "F" and STD gives "Z".
        /// </summary>
        private void UpdateAircraftHoldingRules(byte[] bytes, AircraftHoldingRules holdingRules)
        {
            var aircraftHoldingRules = string.Empty;

            // Unrecognised rules leave the byte as zero.
            switch (holdingRules)
            {
                case AircraftHoldingRules.ICAO_C_D:
                    aircraftHoldingRules = "J";
                    break;
                case AircraftHoldingRules.ICAO_AB:
                    aircraftHoldingRules = "V";
                    break;
                case AircraftHoldingRules.STD:
                    aircraftHoldingRules = "Z";
                    break;
                case AircraftHoldingRules.FAA:
                    aircraftHoldingRules = "F";
                    break;
                case AircraftHoldingRules.BK17:
                    aircraftHoldingRules = "S";
                    break;
                default:
                    aircraftHoldingRules = string.Empty;
                    break;
            }

            UpdateStringValue(bytes, 129, 1, aircraftHoldingRules);
        }

        /// <summary>
        /// Stored as text, not binary. The double is rounded until it fits 5 characters at 222.
        /// Example: -12.3456 gives "-12.346" (7 characters), then "-12.35" (6), then "-12.3", which
        /// is written.
        /// </summary>
        private void UpdateAircraftFuelBurnDeviation(byte[] bytes, double aircraftFuelBurnDeviation)
        {
            const int maxStringLength = 5;

            var fuelBurnDeviationString = ConvertDoubleToFixedLengthString(aircraftFuelBurnDeviation, maxStringLength);

            UpdateStringValue(bytes, 222, maxStringLength, fuelBurnDeviationString);
        }

        /// <summary>
        /// Uses the same text encoding as the fuel-burn deviation, with 5 characters at 349. 349 +
        /// 5 = 354 is where the GSM number starts.
        /// </summary>
        private void UpdateAircraftSpeedDeviation(byte[] bytes, double aircraftSpeedDeviation)
        {
            const int maxStringLength = 5;

            var speedDeviationString = ConvertDoubleToFixedLengthString(aircraftSpeedDeviation, maxStringLength);

            UpdateStringValue(bytes, 349, maxStringLength, speedDeviationString);
        }

        /// <summary>
        /// Stored as a binary float at 132, unlike the two deviations, which are written as text.
        /// </summary>
        private void UpdateAircraftOperationalCost(byte[] bytes, double operationalCost)
        {
            float value = (float)operationalCost;

            UpdateFloatValue(bytes, 132, value);
        }

        /// <summary>
        /// Any unit that is not Kilogram, including a null unit, is written as "L" at byte 131.
        /// </summary>
        private void UpdateAircraftWeightUnit(byte[] bytes, IMassUnit weightUnit)
        {
            var maxStringLength = 1;

            var weightUnitString = weightUnit is Kilogram ? "K" : "L";

            UpdateStringValue(bytes, 131, maxStringLength, weightUnitString);
        }

        /// <summary>
        /// The (int) cast truncates toward zero before formatting, e.g. 5999.9 ft is written as
        /// "5999". Lengths of 100000 ft or more need six characters and throw.
        /// </summary>
        private void UpdateAircraftMinRunwayLength(byte[] bytes, ASLength minRunwayLength)
        {
            var maxStringLength = 5;

            var minRunwayLengthString = ((int)minRunwayLength.InFeet()).ToString();

            UpdateStringValue(bytes, 195, maxStringLength, minRunwayLengthString);
        }

        /// <summary>
        /// Fifteen characters at 354–368, ending where the custom-settings string starts at 369.
        /// </summary>
        private void UpdateAircraftGSMMobileNumber(byte[] bytes, string gsmMobileNumber)
        {
            UpdateStringValue(bytes, 354, 15, gsmMobileNumber);
        }

        /// <summary>
        /// The settings generator is given the field width of 25. The field covers 369–393, just
        /// before the first ETOPS certification field at 394.
        /// </summary>
        private void UpdateAircraftCode42Settings(byte[] bytes, IEnumerable<CustomSettingsSelector.CustomSetting> customSettings)
        {
            var settings = AircraftCustomSettingsHandler.GenerateCustomSettingsString(customSettings, 25);

            UpdateStringValue(bytes, 369, 25, settings);
        }

        /// <summary>
        /// Thirty zero-padded characters starting at 226.
        /// </summary>
        private void UpdateAircraftAlternateCBAccount(byte[] bytes, string alternateCBAccount)
        {
            UpdateStringValue(bytes, 226, 30, alternateCBAccount);
        }

        /// <summary>
        /// Eight characters at 287. A longer folder name throws.
        /// </summary>
        private void UpdateAircraftCustomDataSetFolder(byte[] bytes, string customDataSetFolder)
        {
            UpdateStringValue(bytes, 287, 8, customDataSetFolder);
        }

        /// <summary>
        /// Thirty characters at 257–286, ending just before the custom data set folder at 287.
        /// </summary>
        private void UpdateAircraftEngines(byte[] bytes, string engineName)
        {
            UpdateStringValue(bytes, 257, 30, engineName);
        }

        /// <summary>
        /// Stores only the emergency distance (187) and time (191) of the first adequate-airport
        /// certification, each as up to four characters of text. With no certification, both fields
        /// are zero-filled.
        /// </summary>
        private void UpdateAircraftAdequateAirportCertifications(byte[] bytes, IEnumerable<AircraftEditorAdequateCertification> adequateAirportCertifications)
        {
            if(adequateAirportCertifications == null || !adequateAirportCertifications.Any())
            {
                UpdateStringValue(bytes, 187, 4, string.Empty);
                UpdateStringValue(bytes, 191, 4, string.Empty);
                return;
            }

            var firstCertification = adequateAirportCertifications.First();
            // Only the first certification is stored. Distances are rounded half away from zero,
            // e.g. 120.5 NM is written as "121".
            var distanceInNM = firstCertification.EmergencyFlightDistance == null ? 0 : (int)Math.Round(firstCertification.EmergencyFlightDistance.InNauticalMiles(), 0, MidpointRounding.AwayFromZero);
            // A missing distance or time is written as "0", not left blank. A rounded value of
            // five digits or more does not fit and throws.
            var timeInMinutes = firstCertification.EmergencyFlightTime == null ? 0 : (int)Math.Round(firstCertification.EmergencyFlightTime.InMinutes(), 0, MidpointRounding.AwayFromZero);

            UpdateStringValue(bytes, 187, 4, distanceInNM.ToString());
            UpdateStringValue(bytes, 191, 4, timeInMinutes.ToString());
        }

        /// <summary>
        /// Visits all three slots on every call. Listed certifications fill slots 1..3 in list
        /// order and the remaining slots are cleared, so a shorter list removes the entries saved
        /// before. Certifications after the third are not written.
        /// </summary>
        private void UpdateAircraftETOPSCertifications(byte[] bytes, IEnumerable<AircraftEditorETOPSCertification> etopsCertifications)
        {
            var etopsCertificationList = etopsCertifications.ToList();
            const int maxNumberOfEtopsCertifications = 3;

            for (var index = 1; index <= maxNumberOfEtopsCertifications; index++)
            {
                if (etopsCertificationList.Count >= index)
                {
                    var certification = etopsCertificationList[index - 1];

                    // The Value properties are written with their default ToString text, which
                    // must fit 4 characters or the write throws. DrawCircleOnCB is stored as "Y"
                    // or as a zero byte.
                    UpdateETOPSCertification(bytes, index, certification.EmergencyFlightDistanceValue.ToString(), certification.EmergencyFlightTimeValue.ToString(), certification.DrawCircleOnCB ? "Y" : "");
                }
                else
                {
                    ClearETOPSCertification(bytes, index);
                }
            }
        }

        private void ClearETOPSCertification(byte[] bytes, int index)
        {
            UpdateETOPSCertification(bytes, index, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Each certification has 8 bytes: time in the first four and distance in the next four.
        /// Example: certification 2 gets offset 8, time at 402, distance at 406, and its flag at
        /// 394 + 55 = 449. Certification 3's flag lands at 450, just before the glide ratio at 451.
        /// </summary>
        private void UpdateETOPSCertification(byte[] bytes, int certificationId, string distance, string time, string showOnCB)
        {
            const int firstFieldIndex = 394;

            // first 24 bytes contains the time and distances for all devications, for all etops certifcations
            var offset = (certificationId * 8) - 8;
            var index = firstFieldIndex + offset;
            UpdateStringValue(bytes, index, 4, time);
            
            index = firstFieldIndex + offset + 4;
            UpdateStringValue(bytes, index, 4, distance);

            // extra 3 bytes from firstFieldIndex + 24 + 30 
            // first byte is for 1st etops, second is for the second etops, and third is for the third etops
            // the value is replaced for the correct certificationId
            offset = certificationId - 1 + 54;
            index = firstFieldIndex + offset;
            UpdateStringValue(bytes, index, 1, showOnCB);

        }

        /// <summary>
        /// Two characters at 451–452. A ratio of 100 or more, or below -9, needs three characters
        /// and throws.
        /// </summary>
        private void UpdateAircraftSingleEngineGlideRatio(byte[] bytes, int singleEngineGlideRatio)
        {
            const int maxStringLength = 2;

            UpdateStringValue(bytes, 451, maxStringLength, singleEngineGlideRatio.ToString());
        }

        /// <summary>
        /// "Y" or a zero byte at 453.
        /// </summary>
        private void UpdateAircraftShouldPrintSingleEngineOpsReport(byte[] bytes, bool shouldPrintSingleEngineOpsReport)
        {
            UpdateStringValue(bytes, 453, 1, shouldPrintSingleEngineOpsReport ? "Y" : "");
        }

        /// <summary>
        /// Every fuel type other than AvGas is written as "J" at byte 130.
        /// </summary>
        private void UpdateAircraftFuelType(byte[] bytes, AircraftFuelType fuelType)
        {
            var fuelTypeString = string.Empty;

            if (fuelType == AircraftFuelType.AvGas)
            {
                fuelTypeString = "A";
            }
            else
            {
                fuelTypeString = "J";
            }

            UpdateStringValue(bytes, 130, 1, fuelTypeString);
        }

        private void UpdateAircraftTaxiBurnRatePerMinute(byte[] bytes, ASMass taxiBurnRatePerMinute)
        {
            // This rounds to whole pounds first and then scales by 10. For example, 12.4 lb is
            // stored as 120, so tenths are always 0. Values above 3276 lb overflow the short.
            UpdateShortValue(bytes, 17036, (short)(Math.Round(taxiBurnRatePerMinute.InPounds(), 0, MidpointRounding.AwayFromZero) * 10));
        }

        /// <summary>
        /// The int result converts implicitly to float, e.g. 1234.5 lb is rounded to 1235 and
        /// stored as 1235.0f at 2020, inside block 2.
        /// </summary>
        private void UpdateAircraftCompanyFuel(byte[] bytes, ASMass companyFuel)
        {
            // The rounded whole pounds are stored as a float.
            UpdateFloatValue(bytes, 2020, (int)Math.Round(companyFuel.InPounds(), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Uses the same encoding as company fuel, four bytes earlier at 2016. For example, 250.5
        /// lb is stored as 251.0f.
        /// </summary>
        private void UpdateAircraftMinAlternateFuel(byte[] bytes, ASMass minAlternateFuel)
        {
            UpdateFloatValue(bytes, 2016, (int) Math.Round(minAlternateFuel.InPounds(), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Whole pounds, rounded half away from zero (e.g. 99.5 becomes 100), as a 2-byte short at
        /// 17038. This is offset 38 of block 17.
        /// </summary>
        private void UpdateAircraftExtraDestinationApproachFuel(byte[] bytes, ASMass extraDestinationApproachFuel)
        {
            UpdateShortValue(bytes, 17038, (short)Math.Round(extraDestinationApproachFuel.InPounds(), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// The next short after the destination value, at 17040, with the same rounding.
        /// </summary>
        private void UpdateAircraftExtraAlternateApproachFuel(byte[] bytes, ASMass extraAlternateApproachFuel)
        {
            UpdateShortValue(bytes, 17040, (short)Math.Round(extraAlternateApproachFuel.InPounds(), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Any orientation other than Landscape is written as "P".
        /// </summary>
        private void UpdateTemplateOrientation(byte[] bytes, FlightLogOrientation flightLogOrientation)
        {
            UpdateStringValue(bytes, 162, 1, flightLogOrientation == FlightLogOrientation.Landscape ? "L" : "P");
        }

        private void UpdateTemplateTopTextFileName(byte[] bytes, string templateTopTextFileName)
        {
            UpdateStringValue(bytes, 136, 8, templateTopTextFileName);
        }

        /// <summary>
        /// The end template sits before the nav template in the file (144 against 152), the reverse
        /// of the call order. This does not matter, because the three 8-byte fields at 136, 144 and
        /// 152 do not overlap.
        /// </summary>
        private void UpdateTemplateEndTextFileName(byte[] bytes, string templateEndTextFileName)
        {
            UpdateStringValue(bytes, 144, 8, templateEndTextFileName);
        }

        private void UpdateTemplateNavTextFileName(byte[] bytes, string templateNavTextFileName)
        {
            UpdateStringValue(bytes, 152, 8, templateNavTextFileName);
        }

        /// <summary>
        /// Seven characters at 1000–1006. The ATC fields after it are packed without gaps: rules
        /// 1007, flight type 1008, aircraft type 1009–1012, wake category 1013.
        /// </summary>
        private void UpdateATCInfoIdent(byte[] bytes, string atcInfoIdent)
        {
            UpdateStringValue(bytes, 1000, 7, atcInfoIdent);
        }

        private void UpdateATCInfoFlightRules(byte[] bytes, string flightRules)
        {
            UpdateStringValue(bytes, 1007, 1, flightRules);
        }

        private void UpdateATCInfoTypeOfFlight(byte[] bytes, string typeOfFlight)
        {
            UpdateStringValue(bytes, 1008, 1, typeOfFlight);
        }

        private void UpdateATCInfoTypeOfAircraft(byte[] bytes, string typeOfAircraft)
        {
            UpdateStringValue(bytes, 1009, 4, typeOfAircraft);
        }

        private void UpdateATCInfoWakeTurbulenceCategory(byte[] bytes, string wakeTurbulenceCategory)
        {
            UpdateStringValue(bytes, 1013, 1, wakeTurbulenceCategory);
        }

        /// <summary>
        /// Sixty characters at 1420–1479, ending where the fourth other-information line starts at
        /// 1480.
        /// </summary>
        private void UpdateATCInfoEquipment(byte[] bytes, string equipment)
        {
            UpdateStringValue(bytes, 1420, 60, equipment);
        }

        /// <summary>
        /// Twenty characters at 1400–1419, directly before the equipment field.
        /// </summary>
        private void UpdateATCInfoSSR(byte[] bytes, string ssr)
        {
            UpdateStringValue(bytes, 1400, 20, ssr);
        }

        /// <summary>
        /// Three characters at 1027. Survival equipment (1030) and life jackets (1034) follow
        /// without gaps.
        /// </summary>
        private void UpdateATCInfoEmergencyRadio(byte[] bytes, string emergencyRadio)
        {
            UpdateStringValue(bytes, 1027, 3, emergencyRadio);
        }

        private void UpdateATCInfoSurvivalEquipment(byte[] bytes, string survivalEquipment)
        {
            UpdateStringValue(bytes, 1030, 4, survivalEquipment);
        }

        private void UpdateATCInfoLifeJackets(byte[] bytes, string lifeJackets)
        {
            UpdateStringValue(bytes, 1034, 4, lifeJackets);
        }

        /// <summary>
        /// A null DinghiesInfo writes count and capacity as "0", no cover and an empty colour. The
        /// four fields fill 1038–1053 without gaps: count 2, capacity 3, cover 1 and colour 10
        /// bytes.
        /// </summary>
        private void UpdateATCInfoDinghies(byte[] bytes, DinghiesInfo dinghiesInfo)
        {
            UpdateATCInfoNumberOfDinghies(bytes, dinghiesInfo == null ? "0" : dinghiesInfo.NumberOfDinghies.ToString());
            UpdateATCInfoDinghiesCapacity(bytes, dinghiesInfo == null ? "0" : dinghiesInfo.DinghiesCapacity.ToString());
            UpdateATCInfoDinghiesCover(bytes, dinghiesInfo?.DoesDinghiesHaveCover ?? false);
            UpdateATCInfoDinghiesColor(bytes, dinghiesInfo == null ? "" : dinghiesInfo.DinghiesColor);
        }

        private void UpdateATCInfoNumberOfDinghies(byte[] bytes, string numberOfDinghies)
        {
            UpdateStringValue(bytes, 1038, 2, numberOfDinghies);
        }

        private void UpdateATCInfoDinghiesCapacity(byte[] bytes, string dinghiesCapacity)
        {
            UpdateStringValue(bytes, 1040, 3, dinghiesCapacity);
        }

        private void UpdateATCInfoDinghiesCover(byte[] bytes, bool doesDinghiesHaveCover)
        {
            // Unlike the other yes/no bytes in this class, "no" is stored here as a space rather
            // than a zero byte.
            UpdateStringValue(bytes, 1043, 1, doesDinghiesHaveCover ? "Y" : " ");
        }

        private void UpdateATCInfoDinghiesColor(byte[] bytes, string dinghiesColor)
        {
            // Ten characters, reusing MaxCrewCompartments as the width. The field ends at 1053,
            // just before colour and markings at 1054.
            UpdateStringValue(bytes, 1044, MaxCrewCompartments, dinghiesColor);
        }

        private void UpdateATCInfoAircraftColorAndMarkings(byte[] bytes, string aircraftColorAndMarkings)
        {
            // Twenty characters at 1054–1073, ending where the first other-information line starts
            // at 1074.
            UpdateStringValue(bytes, 1054, 20, aircraftColorAndMarkings);
        }

        /// <summary>
        /// Writes at least the four slots. For example, two lines write slots 0 and 1 and zero-fill
        /// slots 2 and 3.
        /// </summary>
        private void UpdateATCInfoOtherInformation(byte[] bytes, List<OtherInfo> otherInfo)
        {
            // Slots beyond the lines given are written empty, so lines that are no longer present
            // are cleared.
            for (var infoIndex = 0; infoIndex < Math.Max(otherInfo.Count, OtherInformationFilePositions.Count); ++infoIndex)
            {
                var otherInformation = infoIndex < otherInfo.Count ? otherInfo[infoIndex].Information : string.Empty;

                UpdateATCInfoOtherInformation(bytes, infoIndex, otherInformation);
            }
        }

        /// <summary>
        /// Translates the line index into its absolute position, e.g. index 2 goes to 1128, then
        /// writes 54 zero-padded characters there.
        /// </summary>
        private void UpdateATCInfoOtherInformation(byte[] bytes, int otherInfoIndex, string otherInfo)
        {
            var otherInfoPosition = OtherInformationFilePositions[otherInfoIndex];

            UpdateStringValue(bytes, otherInfoPosition, 54, otherInfo);
        }

        /// <summary>
        /// Remarks use the 54-byte slot after the other-information lines at 1074, 1128 and 1182,
        /// so that range is laid out without gaps up to 1289.
        /// </summary>
        private void UpdateATCRemarks(byte[] bytes, string remarks)
        {
            UpdateStringValue(bytes, 1236, 54, remarks);
        }

        /// <summary>
        /// A single character at 160. An empty or null route type leaves a zero byte.
        /// </summary>
        private void UpdateRouteType(byte[] bytes, string routeType)
        {
            UpdateStringValue(bytes, 160, 1, routeType);
        }

        /// <summary>
        /// Twelve characters at 200–211, directly before the tail number at 212.
        /// </summary>
        private void UpdateRouteReserveSTD(byte[] bytes, string routeReserveSTD)
        {
            UpdateStringValue(bytes, 200, 12, routeReserveSTD);
        }

        /// <summary>
        /// Twelve characters at 317. The alternate reserve follows at 329, so the pair ends at 340.
        /// </summary>
        private void UpdateDPPRouteReserve(byte[] bytes, string dppRouteReserve)
        {
            UpdateStringValue(bytes, 317, 12, dppRouteReserve);
        }

        private void UpdateDPPAltRouteReserve(byte[] bytes, string dppAltRouteReserve)
        {
            UpdateStringValue(bytes, 329, 12, dppAltRouteReserve);
        }

        private void UpdateOxygenPaxTime(byte[] bytes, ASTime oxygenPaxTime)
        {
            // The time is converted to hours and rounded to one decimal, e.g. 95 minutes becomes
            // 1.6.
            var oxygenTime = (float)Math.Round(oxygenPaxTime.In(new Hour(), -1), 1, MidpointRounding.AwayFromZero);

            UpdateFloatValue(bytes, 2399, oxygenTime);
        }

        private void UpdateETOPSExtraApproachFuel(byte[] bytes, ASMass etopsExtraApproachFuel)
        {
            var value = (int)Math.Round(etopsExtraApproachFuel.InPounds(), 0, MidpointRounding.AwayFromZero);

            UpdateShortValue(bytes, 17048, (short)value);
        }

        private void UpdateMACPos(byte[] bytes, double macPos)
        {
            float parsedValue = (float)macPos;

            UpdateFloatValue(bytes, 2024, parsedValue);
        }

        private void UpdateMACChord(byte[] bytes, double macChord)
        {
            float parsedValue = (float)macChord;

            UpdateFloatValue(bytes, 2028, parsedValue);
        }

        /// <summary>
        /// A float at 2409, between the minimum OAT short at 2407 and the OAT limit short at 2413.
        /// All three are in block 2 and are written before that block is copied.
        /// </summary>
        private void UpdateGainLossCostTon(byte[] bytes, double gainLossTon)
        {
            float parsedValue = (float)gainLossTon;

            UpdateFloatValue(bytes, 2409, parsedValue);
        }

        /// <summary>
        /// A signed short, so negative temperatures are stored as they are.
        /// </summary>
        private void UpdateMinOAT(byte[] bytes,  short minOutsideAirTemperature)
        {
            UpdateShortValue(bytes, 2407, minOutsideAirTemperature);
        }

        private void UpdateOATLimit(byte[] bytes, short oatLimit)
        {
            UpdateShortValue(bytes, 2413, oatLimit);
        }

        /// <summary>
        /// A null list, or null Configurations, returns without touching blocks 3–8, so the saved
        /// configurations keep their bytes. An empty Configurations list instead clears all six
        /// blocks.
        /// </summary>
        private void UpdateConfigurationList(byte[] bytes, AircraftEditorConfigurationList configurationList)
        {
            if (configurationList == null || configurationList.Configurations == null)
            {
                return;
            }

            // Removals run only after every existing configuration has been written. Each id owns
            // its own block, so the order does not change the result.
            var indexesRemoved = new List<int>();
            for (var index = 1; index <= MaxMassAndBalanceConfigurations; index++)
            {
                // Slots are matched by Id, not list position. Configurations with an Id outside
                // 1..6 are never written, and a duplicate Id writes only the first match.
                var configuration = configurationList.Configurations.FirstOrDefault(c => c.Id == index);

                if (configuration == null)
                {
                    indexesRemoved.Add(index);
                }
                else
                {
                    UpdateConfiguration(bytes, configuration);
                }
            }

            foreach (var configurationRemoved in indexesRemoved)
            {
                ClearConfiguration(bytes, configurationRemoved);
            }
        }

        /// <summary>
        /// Zeroes the whole block, including name, masses, flags and every compartment table.
        /// Nothing from the configuration survives.
        /// </summary>
        private void ClearConfiguration(byte[] bytes, int index)
        {
            // clearing configuration is creating an empty byte array with 1000 lenght
            var emptyConfigurationBytes = new byte[1000];

            // Must match the start used by UpdateConfiguration, block id+2: configuration 1 is at
            // 3000 and configuration 6 is at 8000.
            var startIndex = (index + 2) * 1000;

            ReplaceBytes(bytes, startIndex, emptyConfigurationBytes);
        }

        /// <summary>
        /// Edits a copy of the configuration's block and writes it back. Block layout: dry mass 0,
        /// dry arm 4, pax weights 10–33, crew count 34, name 36, male and female names 56 and 64,
        /// autoload flags 72 and 73, field 18 at 74–98, and the compartment tables from 99.
        /// </summary>
        private void UpdateConfiguration(byte[] bytes, AircraftEditorConfiguration configuration)
        {
            if (configuration == null)
            {
                return;
            }
            // Configuration ids are offset by two blocks because blocks 0–2 hold the aircraft-wide
            // data.
            var aircraftByteSection = GetAircraftByteSection(bytes, configuration.Id + 2);

            UpdateConfigurationName(aircraftByteSection.Bytes, configuration.Name);
            UpdateConfigurationDryMass(aircraftByteSection.Bytes, configuration.DryMass);
            UpdateConfigurationNumberOfCrew(aircraftByteSection.Bytes, configuration.NumberOfCrew);
            UpdateConfigurationDryArm(aircraftByteSection.Bytes, configuration.DryArm);
            UpdateConfigurationAutoLoadPaxStrategy(aircraftByteSection.Bytes, configuration.AutoloadPax);
            UpdateConfigurationAutoLoadCargoStrategy(aircraftByteSection.Bytes, configuration.AutoloadCargo);
            UpdateConfigurationATCField18(aircraftByteSection.Bytes, configuration.ATCField18);
            // ToList on a null compartment collection throws ArgumentNullException, which aborts
            // the save.
            UpdateConfigurationPaxCompartments(aircraftByteSection.Bytes, configuration.PaxCompartments.ToList());
            UpdateConfigurationCargoCompartments(aircraftByteSection.Bytes, configuration.CargoCompartments.ToList());
            UpdateConfigurationCrewCompartments(aircraftByteSection.Bytes, configuration.CrewCompartments.ToList());
            // NameParameters and WeightParameters are dereferenced directly, so a null value
            // throws NullReferenceException.
            UpdateConfigurationPaxNameParameters(aircraftByteSection.Bytes, configuration.NameParameters);
            UpdateConfigurationPaxWeightParameters(aircraftByteSection.Bytes, configuration.WeightParameters);

            ReplaceBytes(bytes, aircraftByteSection.Startpos, aircraftByteSection.Bytes);
        }

        /// <summary>
        /// Twenty characters at 36–55, ending just before the male pax type name at 56.
        /// </summary>
        private void UpdateConfigurationName(byte[] bytes, string configurationName)
        { 
            UpdateStringValue(bytes, 36, 20, configurationName);
        }

        private void UpdateConfigurationDryMass(byte[] bytes, ASMass dryMass)
        {
            UpdateFloatValue(bytes, 0, (float)dryMass.InPounds());
        }

        /// <summary>
        /// Two characters at 34. A crew of 100 or more throws.
        /// </summary>
        private void UpdateConfigurationNumberOfCrew(byte[] bytes, int numberOfCrew)
        {
            UpdateStringValue(bytes, 34, 2, numberOfCrew.ToString());
        }

        /// <summary>
        /// BaseValue is cast to float with no unit conversion call here, unlike the masses, which
        /// go through InPounds.
        /// </summary>
        private void UpdateConfigurationDryArm(byte[] bytes, Measurement<IUnit> dryArm)
        {
            UpdateFloatValue(bytes, 4, (float)dryArm.BaseValue);
        }

        /// <summary>
        /// Only Forward gives "Y"; every other strategy is written as "N". The cargo flag below
        /// follows the same rule at 73.
        /// </summary>
        private void UpdateConfigurationAutoLoadPaxStrategy(byte[] bytes, AircraftViewerPaxLoadStrategy paxLoadStrategy)
        {
            UpdateStringValue(bytes, 72, 1, paxLoadStrategy == AircraftViewerPaxLoadStrategy.Forward ? "Y" : "N");
        }

        private void UpdateConfigurationAutoLoadCargoStrategy(byte[] bytes, AircraftViewerCargoLoadStrategy cargoLoadStrategy)
        {
            UpdateStringValue(bytes, 73, 1, cargoLoadStrategy == AircraftViewerCargoLoadStrategy.Forward ? "Y" : "N");
        }

        /// <summary>
        /// Twenty-five characters at 74–98, filling the gap up to the first pax compartment at 99.
        /// </summary>
        private void UpdateConfigurationATCField18(byte[] bytes, string atcField18)
        {
            UpdateStringValue(bytes, 74, 25, atcField18);
        }

        /// <summary>
        /// A null list leaves every tank slot as it was. An empty list clears all nine slots.
        /// </summary>
        private void UpdateFuelTankList(byte[] bytes, List<AircraftEditorFuelTankSpecification> fuelTankSpecifications)
        {
            if (fuelTankSpecifications == null)
            {
                return;
            }

            // The fuel tank and arm tables share block 2 (bytes 2000–2999) with the mass limits,
            // company fuel and MAC fields. The block is copied and written back whole.
            var fuelTankBytes = new byte[1000];
            var offsetIndex = 2000;
            // This copy is taken after UpdateMassAndBalanceWeights and the single-field writes
            // have already written into block 2. Taking it earlier would overwrite those values
            // with stale bytes.
            Buffer.BlockCopy(bytes, offsetIndex, fuelTankBytes, 0, 1000);
            var indexesRemoved = new List<int>();
            for (var index = 1; index <= MaxFuelTanks; index++)
            {
                // Tanks are matched by Id, as configurations are, so list order does not matter.
                // Tanks with an Id outside 1..9 are never written.
                var fuelTankSpecification = fuelTankSpecifications.FirstOrDefault(c => c.Id == index);

                if (fuelTankSpecification == null)
                {
                    indexesRemoved.Add(index);
                }
                else
                {
                    UpdateFuelTank(fuelTankBytes, fuelTankSpecification);

                    if (fuelTankSpecification.IsBallastTank)
                    {
                        // Byte 40 of the block holds the id of the ballast tank as one ASCII
                        // digit. If several tanks are flagged, the last one in id order wins, and
                        // ids above 9 would not fit.
                        UpdateStringValue(fuelTankBytes, 40, 1, fuelTankSpecification.Id.ToString());
                    }
                }
            }

            // remove extra fuel tanks not needed
            foreach (var fuelTankRemoved in indexesRemoved)
            {
                // Each cleared slot gets an empty identifier and zero capacity and arm, through
                // the same three-field writer as a real tank.
                ClearFuelTank(fuelTankBytes, fuelTankRemoved);
            }

            ReplaceBytes(bytes, offsetIndex, fuelTankBytes);
        }

        private void UpdateFuelTank(byte[] fuelTankBytes, AircraftEditorFuelTankSpecification specification)
        {
            if (specification == null)
            {
                return;
            }

            UpdateFuelTank(fuelTankBytes, specification.Id, specification.Identifier, specification.MaxCapacity, specification.Station);
        }

        private void ClearFuelTank(byte[] fuelTankBytes, int index)
        {
            //empty fueltank id is a 0 measurement with no unit
            UpdateFuelTank(fuelTankBytes, index, "", ASMass.Zero, ASGenericMeasurement.CreateWithNoUnit(0));
        }

        /// <summary>
        /// Each tank takes a 30-byte slot with the identifier at 99, the capacity at 109 and the
        /// arm at 113, relative to block 2. Example: tank 3 has its identifier at 159.
        /// </summary>
        private void UpdateFuelTank(byte[] bytes, int fuelTankId, string identifier, ASMass maxCapacity, Measurement<IUnit> arm)
        {
            //sets FuelTankID
            var fieldIndex = GetFuelTankFieldIndex(fuelTankId, 99);
            UpdateStringValue(bytes, fieldIndex, 10, identifier);

            // sets Max capacity in lbs
            fieldIndex = GetFuelTankFieldIndex(fuelTankId, 109);
            UpdateFloatValue(bytes, fieldIndex, (float)maxCapacity.InPounds());

            // sets arm
            fieldIndex = GetFuelTankFieldIndex(fuelTankId, 113);
            UpdateFloatValue(bytes, fieldIndex, (float)arm.BaseValue);
        }

        /// <summary>
        /// Turns a 1-based tank id into a position inside block 2. Example: id 9 with offset 99
        /// gives 99 + 270 - 30 = 339.
        /// </summary>
        private int GetFuelTankFieldIndex(int fuelTankId, int offset)
        {
            return offset + fuelTankId * 30 - 30;
        }
        
        /// <summary>
        /// A null list leaves all arm slots unchanged, and an empty list zeroes all six. The copy
        /// of block 2 is edited and written back whole.
        /// </summary>
        private void UpdateArms(byte[] bytes, List<MassAndArm> arms)
        {
            if (arms == null)
            {
                return;
            }

            // This buffer is the same block 2 as the fuel tanks, re-read after UpdateFuelTankList
            // wrote it back, so the tank edits survive. Arm slots reuse the 30-byte stride at
            // offsets 117–128 of each slot.
            var fuelTankBytes = new byte[1000];
            var offsetIndex = 2000;
            Buffer.BlockCopy(bytes, offsetIndex, fuelTankBytes, 0, 1000);
            var indexesRemoved = new List<int>();
            for (var index = 1; index <= MaxArms; index++)
            {
                // Arms are matched by Id, so list order does not matter, and a duplicate Id writes
                // only its first match.
                var arm = arms.FirstOrDefault(c => c.Id == index);

                if (arm == null)
                {
                    indexesRemoved.Add(index);
                }
                else
                {
                    UpdateArm(fuelTankBytes, arm);
                }
            }

            // remove extra Arms not needed
            foreach (var fuelTankRemoved in indexesRemoved)
            {
                ClearArm(fuelTankBytes, fuelTankRemoved);
            }


            ReplaceBytes(bytes, offsetIndex, fuelTankBytes);
        }

        private void UpdateArm(byte[] armsBytes, MassAndArm arm)
        {
            if (arm == null)
            {
                return;
            }

            UpdateArm(armsBytes, arm.Id, arm.Mass, arm.MinArm, arm.MaxArm);
        }

        /// <summary>
        /// Clearing writes a zero mass and zero minimum and maximum arms into the slot.
        /// </summary>
        private void ClearArm(byte[] armsBytes, int index)
        {
            UpdateArm(armsBytes, index, ASMass.Zero, 0, 0);
        }

        /// <summary>
        /// Example: arm 2 writes its mass at 147, its minimum at 151 and its maximum at 155.
        /// </summary>
        private void UpdateArm(byte[] bytes, int armId, ASMass mass, double minArm, double maxArm)
        {
            // sets mass in lbs
            var fieldIndex = GetArmFieldIndex(armId, 117);
            UpdateFloatValue(bytes, fieldIndex, (float)mass.InPounds());

            // sets min arm
            fieldIndex = GetArmFieldIndex(armId, 121);
            UpdateFloatValue(bytes, fieldIndex, (float)minArm);

            // sets max arm
            fieldIndex = GetArmFieldIndex(armId, 125);
            UpdateFloatValue(bytes, fieldIndex, (float)maxArm);
        }

        /// <summary>
        /// Uses the same 30-byte stride as the tanks. Arm 6 with offset 125 gives 125 + 180 - 30 =
        /// 275, so the last arm field ends at 278.
        /// </summary>
        private int GetArmFieldIndex(int armId, int offset)
        {
            return offset + armId * 30 - 30;
        }
        
        /// <summary>
        /// Null leaves the pax slots untouched. Otherwise all nine slots are written, each either
        /// from the compartment with a matching Id or cleared.
        /// </summary>
        private void UpdateConfigurationPaxCompartments(byte[] bytes, List<IAircraftPaxCompartmentSpecification> paxCompartments)
        {
            if (paxCompartments == null)
            {
                return;
            }

            var indexesRemoved = new List<int>();
            for (var index = 1; index <= MaxPaxCompartments; index++)
            {
                var paxCompartment = paxCompartments.FirstOrDefault(p => p.Id == index);

                if (paxCompartment == null)
                {
                    indexesRemoved.Add(index);
                }
                else
                {
                    UpdateConfigurationPaxCompartment(bytes, paxCompartment);
                }
            }

            foreach (var paxCompartmentRemoved in indexesRemoved)
            {
                ClearConfigurationPaxCompartment(bytes, paxCompartmentRemoved);
            }
        }

        private void UpdateConfigurationPaxCompartment(byte[] bytes, IAircraftPaxCompartmentSpecification paxCompartment)
        {
            if (paxCompartment == null)
            {
                return;
            }

            // The compartment is broken into its five fields, and the writer below places each one
            // at its slot offset.
            UpdateConfigurationPaxCompartment(bytes, paxCompartment.Id, paxCompartment.Identifier, paxCompartment.NumberOfSeats, paxCompartment.Station, paxCompartment.Priority);
        }

        private void ClearConfigurationPaxCompartment(byte[] bytes, int paxCompartmentId)
        {
            UpdateConfigurationPaxCompartment(bytes, paxCompartmentId, "", 0, ASGenericMeasurement.CreateWithNoUnit(0), "");
        }

        /// <summary>
        /// Pax slots are 44 bytes apart inside the configuration block. For example, compartment 1
        /// occupies 99–113, and compartment 2 starts at 143.
        /// </summary>
        private void UpdateConfigurationPaxCompartment(byte[] bytes, int paxCompartmentId, string identifier, int numberOfSeats, Measurement<IUnit> arm, string priority)
        {
            var paxCompartmentFieldIndex = GetPaxCompartmentFieldIndex(paxCompartmentId, 99);

            UpdateStringValue(bytes, paxCompartmentFieldIndex, 8, identifier);

            // Number of seats
            paxCompartmentFieldIndex = GetPaxCompartmentFieldIndex(paxCompartmentId, 107);

            // The int seat count is cast to short. In the default unchecked context only its low
            // 16 bits are kept.
            UpdateShortValue(bytes, paxCompartmentFieldIndex, (short)numberOfSeats);

            // Arm
            paxCompartmentFieldIndex = GetPaxCompartmentFieldIndex(paxCompartmentId, 109);

            UpdateFloatValue(bytes, paxCompartmentFieldIndex, (float)arm.BaseValue);

            // Priority
            paxCompartmentFieldIndex = GetPaxCompartmentFieldIndex(paxCompartmentId, 113);

            UpdateStringValue(bytes, paxCompartmentFieldIndex, 1, priority);
        }

        private int GetPaxCompartmentFieldIndex(int paxCompartmentId, int offset)
        {
            // Example: compartment 3 with offset 107 gives 107 + 132 - 44 = 195, the position of
            // its seat count.
            return offset + paxCompartmentId * 44 - 44;
        }

        private void UpdateConfigurationCargoCompartments(byte[] bytes, List<AircraftEditorCargoCompartmentSpecification> cargoCompartments)
        {
            if (cargoCompartments == null)
            {
                return;
            }

            var indexesRemoved = new List<int>();
            for (var index = 1; index <= MaxCargoCompartments; index++)
            {
                var cargoCompartment = cargoCompartments.FirstOrDefault(p => p.Id == index);

                if (cargoCompartment == null)
                {
                    indexesRemoved.Add(index);
                }
                else
                {
                    UpdateConfigurationCargoCompartment(bytes, cargoCompartment);
                }
            }

            foreach (var cargoCompartmentRemoved in indexesRemoved)
            {
                ClearConfigurationCargoCompartment(bytes, cargoCompartmentRemoved);
            }
        }

        private void UpdateConfigurationCargoCompartment(byte[] bytes, AircraftEditorCargoCompartmentSpecification cargoCompartment)
        {
            if (cargoCompartment == null)
            {
                return;
            }

            UpdateConfigurationCargoCompartment(bytes, cargoCompartment.Id, cargoCompartment.Identifier, cargoCompartment.MaxWeight, cargoCompartment.Station);
        }

        private void ClearConfigurationCargoCompartment(byte[] bytes, int cargoCompartmentId)
        {
            UpdateConfigurationCargoCompartment(bytes, cargoCompartmentId, "", ASMass.Zero, ASGenericMeasurement.CreateWithNoUnit(0));
        }

        /// <summary>
        /// Cargo fields share the 44-byte pax slot, starting at 114. For example, cargo 1 uses
        /// 114–126, right after pax priority at 113.
        /// </summary>
        private void UpdateConfigurationCargoCompartment(byte[] bytes, int cargoCompartmentId, string identifier, ASMass maxWeight, Measurement<IUnit> arm)
        {
            // The identifier takes 5 bytes at 114, the max weight a float at 119 and the arm a
            // float at 123. Cargo compartment 2 therefore starts at 158.
            var cargoCompartmentFieldIndex = GetCargoCompartmentFieldIndex(cargoCompartmentId, 114);

            UpdateStringValue(bytes, cargoCompartmentFieldIndex, 5, identifier);

            //max weight
            cargoCompartmentFieldIndex = GetCargoCompartmentFieldIndex(cargoCompartmentId, 119);

            UpdateFloatValue(bytes, cargoCompartmentFieldIndex, (float)maxWeight.InPounds());

            //Arm
            cargoCompartmentFieldIndex = GetCargoCompartmentFieldIndex(cargoCompartmentId, 123);

            UpdateFloatValue(bytes, cargoCompartmentFieldIndex, (float)arm.BaseValue);
        }

        private int GetCargoCompartmentFieldIndex(int cargoCompartmentId, int offset)
        {
            // Example: cargo compartment 4 with offset 119 gives 119 + 176 - 44 = 251, the
            // position of its max weight.
            return offset + cargoCompartmentId * 44 - 44;
        }

        /// <summary>
        /// Covers ten crew slots, one more than pax and cargo, with the same rule: each slot is
        /// written from a matching Id or cleared.
        /// </summary>
        private void UpdateConfigurationCrewCompartments(byte[] bytes, List<AircraftEditorCrewCompartmentSpecification> crewCompartments)
        {
            if (crewCompartments == null)
            {
                return;
            }

            var indexesRemoved = new List<int>();
            for (var index = 1; index <= MaxCrewCompartments; index++)
            {
                var crewCompartment = crewCompartments.FirstOrDefault(p => p.Id == index);

                if (crewCompartment == null)
                {
                    indexesRemoved.Add(index);
                }
                else
                {
                    UpdateConfigurationCrewCompartment(bytes, crewCompartment);
                }
            }

            foreach (var crewCompartmentRemoved in indexesRemoved)
            {
                ClearConfigurationCrewCompartment(bytes, crewCompartmentRemoved);
            }
        }

        private void UpdateConfigurationCrewCompartment(byte[] bytes, AircraftEditorCrewCompartmentSpecification crewCompartment)
        {
            if (crewCompartment == null)
            {
                return;
            }

            UpdateConfigurationCrewCompartment(bytes, crewCompartment.Id, crewCompartment.Identifier, crewCompartment.Weight, crewCompartment.Station);
        }

        private void ClearConfigurationCrewCompartment(byte[] bytes, int crewCompartmentId)
        {
            UpdateConfigurationCrewCompartment(bytes, crewCompartmentId, "", ASMass.Zero, ASGenericMeasurement.CreateWithNoUnit(0));
        }

        /// <summary>
        /// Crew data is split over two tables. Names sit in a list with a 10-byte stride from 559.
        /// Weight and arm sit at 127 and 131, after each cargo slot in the 44-byte stride, at the
        /// slot picked by GetRealOffset. Example: crew 10 has its name at 649 and its weight at 127
        /// + 5*44 = 347.
        /// </summary>
        private void UpdateConfigurationCrewCompartment(byte[] bytes, int crewCompartmentId, string identifier, ASMass weight, Measurement<IUnit> arm)
        {
            //crew Identifier
            var crewCompartmentFieldIndex = GetCrewCompartmentNameIndex(crewCompartmentId, 559);

            UpdateStringValue(bytes, crewCompartmentFieldIndex, 10, identifier);

            // weight
            var realOffset = GetRealOffset(crewCompartmentId - 1);
            crewCompartmentFieldIndex = GetCrewCompartmentFieldIndex(127, realOffset);

            UpdateFloatValue(bytes, crewCompartmentFieldIndex, (float)weight.InPounds());

            //Arm
            crewCompartmentFieldIndex = GetCrewCompartmentFieldIndex(131, realOffset);

            UpdateFloatValue(bytes, crewCompartmentFieldIndex, (float)arm.BaseValue);
        }

        /// <summary>
        /// Example: crew 4 with offset 559 gives 559 + 3*10 = 589. The list ends at 658 for crew
        /// 10.
        /// </summary>
        private int GetCrewCompartmentNameIndex(int crewCompartmentId, int offset)
        {
            return offset + (crewCompartmentId - 1) * MaxCrewCompartments;
        }

        /// <summary>
        /// Takes the slot number already remapped by GetRealOffset, not the crew id, and multiplies
        /// it by the 44-byte stride.
        /// </summary>
        private int GetCrewCompartmentFieldIndex(int offset, int realOffset)
        {
            return offset + realOffset * 44;
        }
        /// <summary>
        /// Maps a zero-based crew compartment index to its slot in the 44-byte stride of the
        /// configuration record. Indexes 0..3 map to themselves; 4→6, 5→7, 6→8, 7→4, 8→9, 9→5, so
        /// the byte layout is not in id order. Any index outside 0..9 falls to slot 0 and would
        /// overwrite the first crew compartment. Example: crew id 8 gives index 7, slot 4, so the
        /// weight goes to 127 + 4*44 = 303.
        /// </summary>
        int GetRealOffset(int crewCompartmentId)
        {
            int offset = 0;
            if (crewCompartmentId <= 3)
            {
                offset = crewCompartmentId;
            }
            else if (crewCompartmentId == 4)
            {
                offset = 6;
            }
            else if (crewCompartmentId == 5)
            {
                offset = 7;
            }
            else if (crewCompartmentId == 6)
            {
                offset = 8;
            }
            else if (crewCompartmentId == 7)
            {
                offset = 4;
            }
            else if (crewCompartmentId == 8)
            {
                offset = 9;
            }
            else if (crewCompartmentId == 9)
            {
                offset = 5;
            }

            return offset;
        }

        /// <summary>
        /// Eight characters each, at 56–63 and 64–71, just before the autoload flags at 72.
        /// </summary>
        private void UpdateConfigurationPaxNameParameters(byte[] configurationBytes, AircraftEditorNameParameters nameParameters)
        {
            UpdateStringValue(configurationBytes, 56, 8, nameParameters.MalePaxTypeName);
            UpdateStringValue(configurationBytes, 64, 8, nameParameters.FemalePaxTypeName);
        }

        /// <summary>
        /// The male, female, children and infant weights land as pound floats at 10, 14, 18 and 22.
        /// </summary>
        private void UpdateConfigurationPaxWeightParameters(byte[] configurationBytes, AircraftEditorWeightParameters weightParameters)
        {
            UpdateFloatValue(configurationBytes, 10, (float)weightParameters.MalePaxWeight.InPounds());
            UpdateFloatValue(configurationBytes, 14, (float)weightParameters.FemalePaxWeight.InPounds());
            UpdateFloatValue(configurationBytes, 18, (float)weightParameters.ChildrenPaxWeight.InPounds());
            UpdateFloatValue(configurationBytes, 22, (float)weightParameters.InfantPaxWeight.InPounds());
            UpdateFloatValue(configurationBytes, 30, (float)weightParameters.StandardLuggagePaxWeight.InPounds());
            // The adult weight is at 26 and the luggage weight at 30, so the write order does not
            // follow the offsets.
            UpdateFloatValue(configurationBytes, 26, (float)weightParameters.AdultPaxWeight.InPounds());
        }

        /// <summary>
        /// Each line break ends up as the single byte 245 in the stored notes. For example,
        /// "A\r\nB" becomes 'A', 245, 'B', followed by zero bytes.
        /// </summary>
        private void UpdateNotes(byte[] bytes, string notes)
        {
            // Windows and old Mac line endings are first folded into a single '\n'. This ensures
            // each line break becomes exactly one byte before the 245 substitution below.
            var updatedNotes = (notes ?? "").Replace("\r\n", "\n");
            updatedNotes = updatedNotes.Replace("\r", "\n");

            // The notes block is always exactly 1000 bytes at 19000, so unused space is
            // zero-filled. Text longer than 1000 ASCII bytes makes the BlockCopy throw, and
            // nothing is written.
            var notesBytes = new byte[1000];
            var stringToBytes = Encoding.ASCII.GetBytes(updatedNotes ?? "");
            Buffer.BlockCopy(stringToBytes, 0, notesBytes, 0, stringToBytes.Length);
            // replace 10 with 245 (10 means line end in .net)
            for (var noteByteIndex = 0; noteByteIndex < notesBytes.Length; noteByteIndex++)
            {
                if (notesBytes[noteByteIndex] == 10)
                {
                    notesBytes[noteByteIndex] = 245;
                }
            }
            ReplaceBytes(bytes, 19000, notesBytes);
        }

        /// <summary>
        /// Writes a fixed-width ASCII field: a null string gives an all-zero field, and shorter
        /// text is zero-padded. Characters outside ASCII become '?' under Encoding.ASCII. Text
        /// longer than the length makes BlockCopy throw an ArgumentException, so callers must
        /// respect the width.
        /// </summary>
        private void UpdateStringValue(byte[] bytes, int index, int length, string stringValue)
        {
            // The new zeroed buffer is what clears leftover characters when a value is shorter
            // than the old one. For example, writing "AB" over "ABCD" leaves "AB" followed by two
            // zero bytes.
            var stringBytes = new byte[length];
            var stringToBytes = Encoding.ASCII.GetBytes(stringValue ?? "");

            Buffer.BlockCopy(stringToBytes, 0, stringBytes, 0, stringToBytes.Length);

            ReplaceBytes(bytes, index, stringBytes);
        }

        /// <summary>
        /// Uses BitConverter, so the byte order is the machine's own, little-endian on .NET
        /// Framework on Windows.
        /// </summary>
        private void UpdateFloatValue(byte[] bytes, int index, float value)
        {
            var bytesValue = BitConverter.GetBytes(value);

            ReplaceBytes(bytes, index, bytesValue);
        }

        /// <summary>
        /// Writes two bytes in the same machine byte order as UpdateFloatValue.
        /// </summary>
        private void UpdateShortValue(byte[] bytes, int index, short value)
        {
            var bytesValue = BitConverter.GetBytes(value);

            ReplaceBytes(bytes, index, bytesValue);
        }

        /// <summary>
        /// A negative index is silently ignored. Any other out-of-range write throws from
        /// BlockCopy, so the whole save aborts before the file is written.
        /// </summary>
        private void ReplaceBytes(byte[] src, int index, byte[] repl)
        {
            if (index < 0) return;

            Buffer.BlockCopy(repl, 0, src, index, repl.Length);
        }

        /// <summary>
        /// Copies the existing .ac6 to a .bak beside it. An older .bak is deleted first, because
        /// File.Copy without the overwrite flag throws when the target exists. When there is no
        /// .ac6 yet, nothing is copied.
        /// </summary>
        private void BackupOldFile(string aircraftFilePath)
        {
            if (File.Exists(aircraftFilePath))
            {
                var backupPath = aircraftFilePath.Replace(".ac6", ".bak");

                if (File.Exists(backupPath))
                {
                    File.Delete(backupPath);
                }

                File.Copy(aircraftFilePath, backupPath);
            }
        }

        /// <summary>
        /// Rounds with fewer and fewer decimals until the invariant-culture text fits. Example with
        /// length 5: 1.23456 first gives "1.235" (3 decimals), which already fits. With 123.456, 3
        /// and 2 decimals are too long, so 1 decimal gives "123.5". It throws only when even 0
        /// decimals is too long, e.g. 123456.
        /// </summary>
        private string ConvertDoubleToFixedLengthString(double number, int maxStringLength)
        {
            string result = null;
            // The search starts at length-2 decimals because the shortest value with that many
            // decimals is "d." plus the digits.
            var numberOfDecimalsToShow = maxStringLength - 2;
            var lengthOfStringIsTooBig = true;

            while (lengthOfStringIsTooBig && numberOfDecimalsToShow >= 0)
            {
                // Math.Round here uses the default round-half-to-even rule, unlike the
                // AwayFromZero rounding used elsewhere. The invariant culture keeps "." as the
                // separator on every locale. Example: 12344.5 only fits at 0 decimals and becomes
                // "12344".
                result = Math.Round(number, numberOfDecimalsToShow).ToString(CultureInfo.InvariantCulture);

                lengthOfStringIsTooBig = result.Length > maxStringLength;

                numberOfDecimalsToShow--;
            }

            if (lengthOfStringIsTooBig)
            {
                throw new ApplicationException(string.Format("Number value could not be formatted to a string of max length: {0}", maxStringLength));
            }

            return result;
        }

        /// <summary>
        /// The file is a series of 1000-byte blocks, and this copies block N from byte N*1000. The
        /// caller edits the copy and must write it back with ReplaceBytes, or the changes are lost.
        /// </summary>
        private static AircraftByteSection GetAircraftByteSection(byte[] bytes, int configurationId)
        {
            var sectionBytes = new byte[1000];

            // Example: id 2 starts at 2000, and configuration id 1 is block 3 at 3000.
            var startPos = configurationId * 1000;

            // BlockCopy throws ArgumentException if the image ends before byte N*1000 + 1000, and
            // that aborts the whole save.
            Buffer.BlockCopy(bytes, startPos, sectionBytes, 0, 1000);

            return new AircraftByteSection(startPos, sectionBytes);
        }

        private double GetWeightInLbs(AircraftdataWeight weight)
        {
            return WeightHelper.GetWeightInLbs(weight);
        }

        /// <summary>
        /// Climb profiles fill blocks 9, 10, … in enumeration order, with no upper limit enforced
        /// here. Extra profiles would run into the cruise blocks starting at 11.
        /// </summary>
        private void UpdateClimbProfiles(byte[] bytes, IEnumerable<AircraftViewerClimbProfileData> climbProfiles)
        {
            var climbIndex = 10;
            foreach (var climbProfile in climbProfiles)
            {
                // The index starts at 10 and is decremented by one, so the first climb profile
                // lands in block 9.
                var aircraftByteSection = GetAircraftByteSection(bytes, climbIndex - 1);

                UpdateClimbProfile(aircraftByteSection.Bytes, climbProfile);

                ReplaceBytes(bytes, aircraftByteSection.Startpos, aircraftByteSection.Bytes);

                ++climbIndex;
            }
        }

        /// <summary>
        /// Climb block layout: lower-weight headers at 0 and 4, name at 8–25, warm and cold ISA
        /// magnitudes at 36 and 38, then up to ten 30-byte rows from 99. Bytes with no writer here
        /// keep their old values.
        /// </summary>
        private void UpdateClimbProfile(byte[] climbBytes, AircraftViewerClimbProfileData climbProfile)
        {
            UpdateClimbProfileName(climbBytes, climbProfile.Name);

            UpdateClimbProfileFlightlevels(climbBytes, climbProfile);

            UpdateClimbProfileIsaValues(climbBytes, climbProfile);

            UpdateClimbProfileWeightValues(climbBytes, climbProfile);

            UpdateClimbProfilePerformanceData(climbBytes, climbProfile);
        }

        /// <summary>
        /// Example: weights 60000, 55000 and 50000 with ISA -10, 0 and +10 present only at 60000.
        /// All three ISA sets of 60000 go to the max-weight writer, and the ISA 0 points of 55000
        /// and 50000 go to the other-weights writer.
        /// </summary>
        private void UpdateClimbProfilePerformanceData(byte[] climbBytes, AircraftViewerClimbProfileData climbProfile)
        {
            var maxWeight = GetMaxWeight(climbProfile);
            // The heaviest weight holds all ISA variants. Lighter weights are stored only at ISA
            // 0, so any other points for them are dropped.
            var performanceDataMaxWeight = climbProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value - maxWeight)<WeightTolerance);

            UpdateClimbProfilePerformanceDataMaxWeight(climbBytes, performanceDataMaxWeight);

            var performanceDataOtherWeights = climbProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value-maxWeight)>WeightTolerance && p.IsaDeviation==0);

            UpdateClimbProfilePerformanceDataOtherWeights(climbBytes, performanceDataOtherWeights);
        }

        /// <summary>
        /// Row layout inside each 30 bytes: level 99, ISA 0 time 101, fuel float 103, distance 107,
        /// warm time 113, cold time 115, and the times of the second and third weights at 117 and
        /// 119.
        /// </summary>
        private void UpdateClimbProfilePerformanceDataMaxWeight(byte[] climbBytes, IEnumerable<AircraftViewerClimbPerformanceData> climbPerformanceData)
        {
            var climbPerformanceDataList = climbPerformanceData.ToList();

            // Min and Max throw on an empty sequence, so every profile needs performance data at
            // its max weight.
            var climbPerformanceDataIsaZero = climbPerformanceDataList.Where(p => p.IsaDeviation == 0).OrderBy(p => p.Flightlevel.Level).ToList();

            // The coldest and warmest deviations present are the ones stored. If only ISA 0
            // exists, the minus and plus columns repeat the ISA 0 times.
            var minIsa = climbPerformanceDataList.Min(p => p.IsaDeviation);

            var climbPerformanceDataIsaMinus = climbPerformanceDataList.Where(p => p.IsaDeviation == minIsa).OrderBy(p => p.Flightlevel.Level).ToList();

            var maxIsa = climbPerformanceDataList.Max(p => p.IsaDeviation);

            var climbPerformanceDataIsaPlus = climbPerformanceDataList.Where(p => p.IsaDeviation == maxIsa).OrderBy(p => p.Flightlevel.Level).ToList();

            // Flight-level rows are 30 bytes apart, and the loop is capped at 10 rows by reusing
            // MaxCrewCompartments.
            for (var index = 1; index <= MaxCrewCompartments; index++)
            {
                // Each ISA set is sorted by level and filled row by row, so the n-th point of a
                // set goes into row n whatever its own flight level is.
                if (climbPerformanceDataIsaZero.Count >= index)
                {
                    // Example: row 2 writes its ISA 0 time at 131, its fuel at 133 and its
                    // distance at 137.
                    var fieldIndex = 101 + (index * 30) - 30;
                    var climbTime = (short)Math.Round(climbPerformanceDataIsaZero[index - 1].ClimbTimeInMinutes, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(climbBytes, fieldIndex, climbTime);

                    fieldIndex = 103 + (index * 30) - 30;
                    var fuel = GetWeightInLbs(climbPerformanceDataIsaZero[index - 1].Fuel);
                    UpdateFloatValue(climbBytes, fieldIndex, (float)fuel);

                    fieldIndex = 107 + (index * 30) - 30;
                    var distance = climbPerformanceDataIsaZero[index - 1].DistanceInNM;
                    // The distance is truncated, not rounded, unlike the times.
                    UpdateShortValue(climbBytes, fieldIndex, (short)distance);
                }

                // For the cold and warm deviations only the time is stored. Their fuel and
                // distance are not written.
                if (climbPerformanceDataIsaMinus.Count >= index)
                {
                    var fieldIndex = 115 + (index * 30) - 30;
                    var climbTime = (short)Math.Round(climbPerformanceDataIsaMinus[index - 1].ClimbTimeInMinutes, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(climbBytes, fieldIndex, climbTime);

                }

                if (climbPerformanceDataIsaPlus.Count >= index)
                {
                    var fieldIndex = 113 + (index * 30) - 30;
                    var climbTime = (short)Math.Round(climbPerformanceDataIsaPlus[index - 1].ClimbTimeInMinutes, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(climbBytes, fieldIndex, climbTime);
                }

            }
        }


        /// <summary>
        /// Example: other weights 55000 and 50000 give ISA 0 times at 117 and 119 of each row. A
        /// set for 45000 would not be written.
        /// </summary>
        private void UpdateClimbProfilePerformanceDataOtherWeights(byte[] climbBytes, IEnumerable<AircraftViewerClimbPerformanceData> climbPerformanceData)
        {
            var climbPerformanceDataList = climbPerformanceData.ToList();
            // Weights are ordered heaviest first, so the first list is the second-heaviest weight
            // overall and goes at +117. The next goes at +119, and lower weights are not stored
            // for climb.
            var weights = climbPerformanceDataList.Select(p => p.Weight.Value).Distinct().OrderByDescending(w=>w).ToList();

            List<AircraftViewerClimbPerformanceData> climbProfilePerfomanceDataIsaZeroNextWeight = null;

            List<AircraftViewerClimbPerformanceData> climbProfilePerfomanceDataIsaZeroNextToNextWeight = null;

            if (weights.Count>0)
            {
                climbProfilePerfomanceDataIsaZeroNextWeight = climbPerformanceDataList.Where(p => Math.Abs(p.Weight.Value - weights.First()) < WeightTolerance && p.IsaDeviation == 0).OrderBy(p => p.Flightlevel.Level)
                    .ToList();
            }
            if (weights.Count > 1)
            {
                climbProfilePerfomanceDataIsaZeroNextToNextWeight = climbPerformanceDataList
                    .Where(p => Math.Abs(p.Weight.Value - weights.Skip(1).First()) < WeightTolerance && p.IsaDeviation == 0).OrderBy(p => p.Flightlevel.Level).ToList();
            }

            for (var index = 1; index <= MaxCrewCompartments; index++)
            {
                if (climbProfilePerfomanceDataIsaZeroNextWeight != null && climbProfilePerfomanceDataIsaZeroNextWeight.Count >= index)
                {
                    var fieldIndex = 117 + (index * 30) - 30;
                    var climbTime = (short)Math.Round(climbProfilePerfomanceDataIsaZeroNextWeight[index - 1].ClimbTimeInMinutes, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(climbBytes, fieldIndex, climbTime);
                }
                if (climbProfilePerfomanceDataIsaZeroNextToNextWeight != null && climbProfilePerfomanceDataIsaZeroNextToNextWeight.Count >= index)
                {
                    var fieldIndex = 119 + (index * 30) - 30;
                    var climbTime = (short)Math.Round(climbProfilePerfomanceDataIsaZeroNextToNextWeight[index - 1].ClimbTimeInMinutes, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(climbBytes, fieldIndex, climbTime);
                }
            }
        }


        /// <summary>
        /// Returns 0.0 for a null profile, null data or empty data instead of throwing. The cruise
        /// and ETOPS overloads below use the same rule.
        /// </summary>
        private double GetMaxWeight(AircraftViewerClimbProfileData climbProfile)
        {
            if (climbProfile == null || climbProfile.PerformanceData == null || !climbProfile.PerformanceData.Any())
            {
                return 0.0;
            }

            return climbProfile.PerformanceData.Select(p => p.Weight.Value).Distinct().Max();
        }

        /// <summary>
        /// Example: weights 60000, 55000 and 50000 write 55000 at 0 and 50000 at 4, each converted
        /// to pounds through GetWeightInLbs.
        /// </summary>
        private void UpdateClimbProfileWeightValues(byte[] climbBytes, AircraftViewerClimbProfileData climbProfile)
        {
            var unit = climbProfile.Weights.First().Unit;
            // The unit of the first entry in Weights is applied to every distinct value. Empty
            // Weights throws. The heaviest value is skipped because the file keeps only the lower
            // weights as headers.
            var weights = climbProfile.PerformanceData.Select(p => p.Weight.Value).Distinct().OrderByDescending(i=>i).ToList().Select(w=>new AircraftdataWeight(w,unit)).ToList();

            if (weights.Count > 1)
            {
                UpdateFloatValue(climbBytes, 0, (float)GetWeightInLbs(weights.Skip(1).First()));
            }

            if (weights.Count > 2)
            {
                UpdateFloatValue(climbBytes, 4, (float)GetWeightInLbs(weights.Skip(2).First()));
            }
        }

        /// <summary>
        /// Uses distinct levels in ascending order, one per row. Levels after the tenth are not
        /// written.
        /// </summary>
        private void UpdateClimbProfileFlightlevels(byte[] climbBytes, AircraftViewerClimbProfileData climbProfile)
        {
            var flightlevels = climbProfile.PerformanceData.Select(p => p.Flightlevel.Level).Distinct().OrderBy(i => i).ToList();

            for (var index = 1; index <= MaxCrewCompartments; index++)
            {
                if (flightlevels.Count >= index)
                {
                    // Flight levels start at 99, one byte before the time field at 101, and are
                    // spaced 30 bytes apart.
                    var fieldIndex = 100 + (index * 30) - 30 - 1;
                    var flightlevel = flightlevels[index - 1];

                    UpdateShortValue(climbBytes, fieldIndex, (short)flightlevel);
                }
                
            }
        }

        /// <summary>
        /// Empty performance data makes Min throw InvalidOperationException, which aborts the save.
        /// </summary>
        private void UpdateClimbProfileIsaValues(byte[] climbBytes, AircraftViewerClimbProfileData climbProfile)
        {
            var isaValues = climbProfile.PerformanceData.Select(p => p.IsaDeviation).Distinct().OrderBy(i => i).ToList();
            var isaMin = isaValues.Min();
            var isaMax = isaValues.Max();

            // Both are stored as magnitudes, with the cold deviation at 38 and the warm one at 36.
            // The sign is dropped, e.g. -20 is stored as 20.
            UpdateShortValue(climbBytes, 38, (short)Math.Abs(isaMin));
            UpdateShortValue(climbBytes, 36, (short)Math.Abs(isaMax));
        }

        /// <summary>
        /// Eighteen zero-padded characters at 8–25, directly before the ISA magnitudes at 36.
        /// </summary>
        private void UpdateClimbProfileName(byte[] climbBytes, string name)
        {
            UpdateStringValue(climbBytes, 8, 18, name);
        }

        private void UpdateCruiseProfiles(byte[] bytes, IEnumerable<AircraftViewerCruiseProfileData> cruiseProfiles)
        {
            // Cruise profiles fill blocks 11, 12, … in order and collide with later blocks if
            // there are too many.
            var cruiseIndex = 12;
            foreach (var cruiseProfile in cruiseProfiles)
            {
                var aircraftByteSection = GetAircraftByteSection(bytes, cruiseIndex - 1);

                UpdateCruiseProfile(aircraftByteSection.Bytes, cruiseProfile);

                ReplaceBytes(bytes, aircraftByteSection.Startpos, aircraftByteSection.Bytes);

                ++cruiseIndex;
            }
        }

        /// <summary>
        /// Cruise block layout: weight headers at 0 and 4, warm and cold ISA magnitudes at 8 and
        /// 10, name at 12–29, cruise index text at 39–41, ten 40-byte rows from 99, a 20-byte-row
        /// table from 499, further headers at 699–710, and other-ISA weight limits from 711.
        /// </summary>
        private void UpdateCruiseProfile(byte[] cruiseBytes, AircraftViewerCruiseProfileData cruiseProfile)
        {
            UpdateCruiseProfileName(cruiseBytes, cruiseProfile.Name);

            UpdateCruiseProfileCruiseMacIndex(cruiseBytes, cruiseProfile.CruiseIndex);

            UpdateCruiseProfileIsaValues(cruiseBytes, cruiseProfile);

            UpdateCruiseProfileWeightValues(cruiseBytes, cruiseProfile);

            UpdateCruiseProfilePerformanceData(cruiseBytes, cruiseProfile);

            UpdateWeightLimits(cruiseBytes, cruiseProfile.WeightLimits);
        }

        /// <summary>
        /// Splits the points the same way as climb. Cruise, however, keeps speed and fuel for up to
        /// six weights, where climb keeps only times for three.
        /// </summary>
        private void UpdateCruiseProfilePerformanceData(byte[] cruiseBytes, AircraftViewerCruiseProfileData cruiseProfile)
        {
            var maxWeight = GetMaxWeight(cruiseProfile);
            var cruisePerformanceDataMaxWeight = cruiseProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value - maxWeight) < WeightTolerance);

            UpdateCruiseProfilePerformanceDataMaxWeight(cruiseBytes, cruisePerformanceDataMaxWeight);

            var cruisePerformanceDataOtherWeights = cruiseProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value-maxWeight)>WeightTolerance && p.IsaDeviation==0);

            UpdateCruiseProfilePerformanceDataOtherWeights(cruiseBytes, cruisePerformanceDataOtherWeights);

        }

        private void UpdateCruiseProfilePerformanceDataMaxWeight(byte[] cruiseBytes,
            IEnumerable<AircraftViewerCruisePerformanceData> cruisePerformanceData)
        {
            var cruisePerformanceDataList = cruisePerformanceData.ToList();

            var cruisePerformanceDataIsaZero = cruisePerformanceDataList.Where(p => p.IsaDeviation == 0).OrderBy(p=>p.Flightlevel.Level).ToList();

            var minIsa = cruisePerformanceDataList.Min(p => p.IsaDeviation);

            var cruisePerformanceDataIsaMinus = cruisePerformanceDataList.Where(p => p.IsaDeviation == minIsa).OrderBy(p => p.Flightlevel.Level).ToList();

            var maxIsa = cruisePerformanceDataList.Max(p => p.IsaDeviation);

            var cruisePerformanceDataIsaPlus = cruisePerformanceDataList.Where(p => p.IsaDeviation == maxIsa).OrderBy(p => p.Flightlevel.Level).ToList();

            const int offset = 40;
            const int firstField = 99;

            // Cruise rows are 40 bytes apart. Within a row: speed ISA0 +0, plus +2, minus +4,
            // weight2 +6, weight3 +8, then fuel ISA0 +14, plus +18, minus +22, weight2 +26,
            // weight3 +30, and the weight limit at +10 (109).
            for (var index = 0; index < MaxCrewCompartments; index++)
            {
                // The index is zero-based, so row n starts at 99 + 40n. For example, the fourth
                // level (index 3) writes its speed at 219 and its fuel at 233.
                if (cruisePerformanceDataIsaZero.Count > index)
                {
                    var fieldIndex = firstField + (index * offset);
                    var speedInKnots = (int)Math.Round(cruisePerformanceDataIsaZero[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 14 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(cruisePerformanceDataIsaZero[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float) fuelBurnInLbs);
                }

                // Unlike climb, the cold and warm sets store both speed and fuel: cold at +4 and
                // +22, warm at +2 and +18.
                if (cruisePerformanceDataIsaMinus.Count > index)
                {
                    var fieldIndex = firstField + 4 + (index * offset);
                    var speedInKnots = (int)Math.Round(cruisePerformanceDataIsaMinus[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 22 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(cruisePerformanceDataIsaMinus[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float)fuelBurnInLbs);
                }

                if (cruisePerformanceDataIsaPlus.Count > index)
                {
                    var fieldIndex = firstField + 2 + (index * offset);
                    var speedInKnots = (int)Math.Round(cruisePerformanceDataIsaPlus[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 18 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(cruisePerformanceDataIsaPlus[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float) fuelBurnInLbs);
                }
            }
        }
        /// <summary>
        /// Handles weights two to six. The first two of them use the 40-byte rows, with speed at
        /// +6/+8 and fuel at +26/+30. The next three use the 20-byte table from 499. Example: index
        /// 2 of the fourth weight writes speed at 539 and fuel at 545.
        /// </summary>
        private void UpdateCruiseProfilePerformanceDataOtherWeights(byte[] cruiseBytes,
            IEnumerable<AircraftViewerCruisePerformanceData> cruisePerformanceData)
        {
            var cruisePerformanceDataList = cruisePerformanceData.ToList();
            // Sorted heaviest first. The max weight was filtered out earlier, so weights[0] is the
            // second-heaviest weight of the profile.
            var weights = cruisePerformanceDataList.Select(p => p.Weight.Value).Distinct().OrderByDescending(w=>w).ToList();

            List<AircraftViewerCruisePerformanceData> cruiseProfilePerfomanceDataIsaZeroNextWeight = null;
            List<AircraftViewerCruisePerformanceData> cruiseProfilePerfomanceDataIsaZeroNextToNextWeight = null;
            List<AircraftViewerCruisePerformanceData> cruiseProfilePerfomanceDataIsaZeroNextToNextToNextWeight = null;
            List<AircraftViewerCruisePerformanceData> cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight = null;
            List<AircraftViewerCruisePerformanceData> cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight = null;

            if (weights.Count > 0)
            {
                cruiseProfilePerfomanceDataIsaZeroNextWeight = cruisePerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();

            }
            if (weights.Count > 1)
            {
                cruiseProfilePerfomanceDataIsaZeroNextToNextWeight = cruisePerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(1).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }
            if (weights.Count > 2)
            {
                cruiseProfilePerfomanceDataIsaZeroNextToNextToNextWeight = cruisePerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(2).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }
            if (weights.Count > 3)
            {
                cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight = cruisePerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(3).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }
            if (weights.Count > 4)
            {
                cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight = cruisePerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(4).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }

            const int offset = 40;
            const int firstField = 99;
            for (var index = 0; index < MaxCrewCompartments; index++)
            {

                if (cruiseProfilePerfomanceDataIsaZeroNextWeight != null && cruiseProfilePerfomanceDataIsaZeroNextWeight.Count > index)
                {
                    var fieldIndex = firstField + 6 + (index * offset);
                    var speedInKnots = (int)Math.Round(cruiseProfilePerfomanceDataIsaZeroNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 26 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(cruiseProfilePerfomanceDataIsaZeroNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float)fuelBurnInLbs);
                }
                if (cruiseProfilePerfomanceDataIsaZeroNextToNextWeight != null && cruiseProfilePerfomanceDataIsaZeroNextToNextWeight.Count > index)
                {

                    var fieldIndex = firstField + 6 + 2 + (index * offset);
                    var speedInKnots = (int)Math.Round(cruiseProfilePerfomanceDataIsaZeroNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 26 + 4 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(cruiseProfilePerfomanceDataIsaZeroNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float)fuelBurnInLbs);
                }
                if(cruiseProfilePerfomanceDataIsaZeroNextToNextToNextWeight != null && cruiseProfilePerfomanceDataIsaZeroNextToNextToNextWeight.Count > index)
                {
                    // The fourth to sixth weights use a second table from 499 with 20-byte rows:
                    // speeds at +0/+2/+4 and fuel at +6/+10/+14.
                    var fieldIndex = firstField + 400 + (index * 20);
                    var speedInKnots = (int)Math.Round(cruiseProfilePerfomanceDataIsaZeroNextToNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 406 + (index * 20);
                    var fuelBurnInLbs = GetWeightInLbs(cruiseProfilePerfomanceDataIsaZeroNextToNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float)fuelBurnInLbs);
                }

                if (cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight != null && cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight.Count > index)
                {
                    var fieldIndex = firstField + 400 + 2 + (index * 20);
                    var speedInKnots = (int)Math.Round(cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 406 + 4 + (index * 20);
                    var fuelBurnInLbs = GetWeightInLbs(cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float)fuelBurnInLbs);
                }

                if (cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight != null && cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight.Count > index)
                {
                    var fieldIndex = firstField + 400 + 4 + (index * 20);
                    var speedInKnots = (int)Math.Round(cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(cruiseBytes, fieldIndex, (short)speedInKnots);

                    fieldIndex = firstField + 406 + 8 + (index * 20);
                    var fuelBurnInLbs = GetWeightInLbs(cruiseProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(cruiseBytes, fieldIndex, (float)fuelBurnInLbs);
                }



            }
        }

        private double GetMaxWeight(AircraftViewerCruiseProfileData cruiseProfile)
        {
            if (cruiseProfile == null || cruiseProfile.PerformanceData == null || !cruiseProfile.PerformanceData.Any())
            {
                return 0.0;
            }

            return cruiseProfile.PerformanceData.Select(p => p.Weight.Value).Distinct().Max();
        }

        /// <summary>
        /// Example with weights 70000, 65000, 60000, 55000, 50000 and 45000: 65000 goes to 0, 60000
        /// to 4, 55000 to 699, 50000 to 703 and 45000 to 707, each written in pounds.
        /// </summary>
        private void UpdateCruiseProfileWeightValues(byte[] cruiseBytes, AircraftViewerCruiseProfileData cruiseProfile)
        {
            var unit = cruiseProfile.Weights.First().Unit;
            var weights = cruiseProfile.PerformanceData.Select(p => p.Weight.Value).Distinct().OrderByDescending(i => i).ToList().Select(w=>new AircraftdataWeight(w,unit)).ToList();

            // The weight headers for weights 2–6 are split: two at the block start and three just
            // before the second table, at 699, 703 and 707.
            const int firstField = 0;
            const int secondField = 4;
            const int thirdField = 699;
            const int fourthField = 703;
            const int fifthField = 707;

            var fieldIndex = 0;

            if (weights.Count > 1)
            {
                fieldIndex = firstField;
                UpdateFloatValue(cruiseBytes, fieldIndex, (float) GetWeightInLbs(weights.Skip(1).First()));
            }

            if (weights.Count > 2)
            {
                fieldIndex = secondField;
                UpdateFloatValue(cruiseBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(2).First()));
            }

            if (weights.Count > 3)
            {
                fieldIndex = thirdField;
                UpdateFloatValue(cruiseBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(3).First()));
            }

            if (weights.Count > 4)
            {
                fieldIndex = fourthField;
                UpdateFloatValue(cruiseBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(4).First()));
            }

            if (weights.Count > 5)
            {
                fieldIndex = fifthField;
                UpdateFloatValue(cruiseBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(5).First()));
            }

            
        }

        /// <summary>
        /// Cruise keeps the magnitudes at 10 (cold) and 8 (warm), not at climb's 38 and 36. The
        /// sign is dropped in the same way.
        /// </summary>
        private void UpdateCruiseProfileIsaValues(byte[] cruiseBytes, AircraftViewerCruiseProfileData cruiseProfile)
        {
            var isaValues = cruiseProfile.PerformanceData.Select(p => p.IsaDeviation).Distinct().OrderBy(i => i).ToList();
            var isaMin = isaValues.Min();
            var isaMax = isaValues.Max();

            UpdateShortValue(cruiseBytes, 10, (short)Math.Abs(isaMin));
            UpdateShortValue(cruiseBytes, 8, (short)Math.Abs(isaMax));
        }

        private void UpdateCruiseProfileName(byte[] cruiseBytes, string name)
        {
            // The padding is with spaces, unlike the zero-padded names elsewhere. A null name
            // throws.
            UpdateStringValue(cruiseBytes, 12, 18, name.PadRight(18));
        }

        /// <summary>
        /// Up to three characters at 39. An index of 1000 or more, or below -99, throws.
        /// </summary>
        private void UpdateCruiseProfileCruiseMacIndex(byte[] cruiseBytes, int cruiseIndex)
        {
            UpdateStringValue(cruiseBytes, 39, 3, cruiseIndex.ToString());
        }

        private void UpdateDescentProfiles(byte[] bytes, IEnumerable<AircraftViewerDescentProfileData> descentProfiles)
        {
            // The descent profile sits in block 17. Single throws unless there is exactly one
            // profile.
            var descentIndex = 17;
            var descentProfile = descentProfiles.Single();
            var aircraftByteSection = GetAircraftByteSection(bytes, descentIndex);

            UpdateDescentProfile(aircraftByteSection.Bytes, descentProfile);

            ReplaceBytes(bytes, aircraftByteSection.Startpos, aircraftByteSection.Bytes);
        }

        /// <summary>
        /// Descent block layout: name at 0–17, then 10-byte rows from 99 with time, fuel and
        /// distance. This block also holds the taxi burn and approach fuels at 36, 38, 40 and 48,
        /// written earlier at absolute 17036–17049, and the copy carries them through.
        /// </summary>
        private void UpdateDescentProfile(byte[] descentBytes, AircraftViewerDescentProfileData descentProfile)
        {
            UpdateDescentProfileName(descentBytes, descentProfile.Name);

            UpdateDescentProfilePerformanceData(descentBytes, descentProfile.PerformanceData);
        }

        private void UpdateDescentProfileName(byte[] descentBytes, string name)
        {
            UpdateStringValue(descentBytes, 0, 18, name);
        }

        /// <summary>
        /// Rows follow the list order as given, with no sorting by level, and at most ten are
        /// written. Fuel is a whole-pound short here, not a float as in climb.
        /// </summary>
        private void UpdateDescentProfilePerformanceData(byte[] descentBytes, IEnumerable<AircraftViewerDescentPerformanceData> descentPerformanceData)
        {
            var descentPerformanceDataList = descentPerformanceData.ToList();

            for (var index = 1; index <= descentPerformanceDataList.Count; index++)
            {
                if (index > MaxCrewCompartments)
                {
                    return;
                }

                var performanceData = descentPerformanceDataList[index - 1];

                // Descent rows are 10 bytes: time at 99, fuel at 101, distance at 103. Holding
                // fuel flow reuses the same rows at +6 (105).
                var timeOffsetIndex = 99 + (index * 10) - 10;
                var timeInMinutes = (short)Math.Round(performanceData.DescentTimeInMinutes, 0, MidpointRounding.AwayFromZero);
                UpdateShortValue(descentBytes, timeOffsetIndex, timeInMinutes);

                var fuelOffsetIndex = 101 + (index * 10) - 10;
                var fuelInPounds = (short)Math.Round(GetWeightInLbs(performanceData.Fuel), 0, MidpointRounding.AwayFromZero);
                UpdateShortValue(descentBytes, fuelOffsetIndex, fuelInPounds);

                var distanceOffsetIndex = 103 + (index * 10) - 10;
                var distanceInNM = (short)Math.Round(performanceData.DistanceInNM, 0, MidpointRounding.AwayFromZero);
                UpdateShortValue(descentBytes, distanceOffsetIndex, distanceInNM);
            }
        }

        private void UpdateHoldingProfiles(byte[] bytes, IEnumerable<AircraftViewerHoldingProfileData> holdingProfiles)
        {
            // Holding also uses block 17, so this reads the bytes the descent write just stored.
            // The two must keep running in this order, and their fields must not overlap.
            var holdingIndex = 17;
            // Single again requires exactly one holding profile and throws otherwise.
            var holdingProfile = holdingProfiles.Single();
            var aircraftByteSection = GetAircraftByteSection(bytes, holdingIndex);

            UpdateHoldingProfile(aircraftByteSection.Bytes, holdingProfile);

            ReplaceBytes(bytes, aircraftByteSection.Startpos, aircraftByteSection.Bytes);
        }

        private void UpdateHoldingProfile(byte[] holdingBytes, AircraftViewerHoldingProfileData holdingProfile)
        {
            // Eighteen characters at 18–35, directly after the descent name.
            UpdateStringValue(holdingBytes, 18, 18, holdingProfile.Name);

            // A float at 42 that keeps any fraction, unlike the deviation short at 46, which is
            // rounded.
            var basicHoldingMassInPounds = (float)holdingProfile.HoldingBasicMass.In<Pound>();
            UpdateFloatValue(holdingBytes, 42, basicHoldingMassInPounds);

            // The value is converted with In<Pound> on a per-1000 quantity and then rounded to a
            // whole short.
            var fuelDeviationPer1000PoundsMass = (short)Math.Round(holdingProfile.FuelDeviationPer1000MassUnits.In<Pound>(), 0, MidpointRounding.AwayFromZero);
            UpdateShortValue(holdingBytes, 46, fuelDeviationPer1000PoundsMass);

            UpdateHoldingProfilePerformanceData(holdingBytes, holdingProfile.PerformanceData);
        }
        
        /// <summary>
        /// Only fuel flow is written, at 105 of each 10-byte row. It fills the two bytes after the
        /// descent distance at 103, and only the first ten entries are written.
        /// </summary>
        private void UpdateHoldingProfilePerformanceData(byte[] holdingBytes, IEnumerable<AircraftViewerHoldingPerformanceData> holdingPerformanceData)
        {
            var holdingPerformanceDataList = holdingPerformanceData.ToList();

            for (var index = 1; index <= holdingPerformanceDataList.Count; index++)
            {
                if (index > MaxCrewCompartments)
                {
                    return;
                }

                var performanceData = holdingPerformanceDataList[index - 1];

                var fuelFlowOffsetIndex = 105 + (index * 10) - 10;
                var fuelFlowInPounds = (short)Math.Round(GetWeightInLbs(performanceData.FuelFlow), 0, MidpointRounding.AwayFromZero);
                UpdateShortValue(holdingBytes, fuelFlowOffsetIndex, fuelFlowInPounds);

            }
        }

        private void UpdateETOPSProfiles(byte[] bytes, IEnumerable<AircraftViewerETOPSProfileData> etopsProfiles, IMassUnit aircraftWeightUnit)
        {
            // The index starts at 18 and is offset by 5, so ETOPS profiles start at block 23.
            var etopsIndex = 18;
            foreach (var etopsProfile in etopsProfiles)
            {
                var aircraftByteSection = GetAircraftByteSection(bytes, etopsIndex + 5);

                UpdateETOPSProfile(aircraftByteSection.Bytes, etopsProfile, aircraftWeightUnit);

                ReplaceBytes(bytes, aircraftByteSection.Startpos, aircraftByteSection.Bytes);

                ++etopsIndex;
            }
        }

        /// <summary>
        /// ETOPS blocks reuse the cruise layout for name, ISA values, weight headers, performance
        /// rows and weight limits. They add text fields: ice drag at 42, anti-ice at 45, APU fuel
        /// at 48–52 and depressurization steps at 78–89.
        /// </summary>
        private void UpdateETOPSProfile(byte[] etopsBytes, AircraftViewerETOPSProfileData etopsProfile, IMassUnit aircraftWeightUnit)
        {
            UpdateETOPSProfileName(etopsBytes, etopsProfile.Name);

            UpdateETOPSDepressurizationDescentData(etopsBytes, etopsProfile.DepressurizationDescentData);
            
            UpdateETOPSAntiIceInPercent(etopsBytes, etopsProfile.AntiIceInPercent);

            UpdateETOPSIceDragInPercent(etopsBytes, etopsProfile.IceDragInPercent);

            // The APU fuel is written in the aircraft's own weight unit, not pounds like the other
            // masses.
            UpdateETOPSAPUFuelPerHour(etopsBytes, etopsProfile.APUFuelPerHour.In(aircraftWeightUnit, -1));

            UpdateETOPSProfileIsaValues(etopsBytes, etopsProfile);

            UpdateETOPSProfileWeightValues(etopsBytes, etopsProfile);

            UpdateETOPSProfilePerformanceData(etopsBytes, etopsProfile);

            UpdateWeightLimits(etopsBytes, etopsProfile.WeightLimits);
        }


        /// <summary>
        /// Uses the same grouping as cruise: the heaviest weight keeps every ISA set, and lighter
        /// weights keep only their ISA 0 points.
        /// </summary>
        private void UpdateETOPSProfilePerformanceData(byte[] etopsBytes, AircraftViewerETOPSProfileData etopsProfile)
        {
            var maxWeight = GetMaxWeight(etopsProfile);
            var etopsPerformanceDataMaxWeight = etopsProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value - maxWeight) < WeightTolerance);

            UpdateETOPSProfilePerformanceDataMaxWeight(etopsBytes, etopsPerformanceDataMaxWeight);

            var etopsPerformanceDataOtherWeights = etopsProfile.PerformanceData.Where(p => Math.Abs(p.Weight.Value - maxWeight) > WeightTolerance && p.IsaDeviation == 0);

            UpdateETOPSProfilePerformanceDataOtherWeights(etopsBytes, etopsPerformanceDataOtherWeights);

        }

        /// <summary>
        /// Uses the same 40-byte rows from 99 as cruise. The cold and warm sets write both speed
        /// and fuel.
        /// </summary>
        private void UpdateETOPSProfilePerformanceDataMaxWeight(byte[] etopsBytes,
            IEnumerable<AircraftViewerCruisePerformanceData> etopsPerformanceData)
        {
            var etopsPerformanceDataList = etopsPerformanceData.ToList();

            var etopsPerformanceDataIsaZero = etopsPerformanceDataList.Where(p => p.IsaDeviation == 0).OrderBy(p => p.Flightlevel.Level).ToList();

            var minIsa = etopsPerformanceDataList.Min(p => p.IsaDeviation);

            var etopsPerformanceDataIsaMinus = etopsPerformanceDataList.Where(p => p.IsaDeviation == minIsa).OrderBy(p => p.Flightlevel.Level).ToList();

            var maxIsa = etopsPerformanceDataList.Max(p => p.IsaDeviation);

            var etopsPerformanceDataIsaPlus = etopsPerformanceDataList.Where(p => p.IsaDeviation == maxIsa).OrderBy(p => p.Flightlevel.Level).ToList();

            const int offset = 40;
            const int firstField = 99;

            for (var index = 0; index < MaxCrewCompartments; index++)
            {
                if (etopsPerformanceDataIsaZero.Count > index)
                {
                    var fieldIndex = firstField + (index * offset);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsPerformanceDataIsaZero[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 14 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(etopsPerformanceDataIsaZero[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }

                if (etopsPerformanceDataIsaMinus.Count > index)
                {
                    var fieldIndex = firstField + 4 + (index * offset);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsPerformanceDataIsaMinus[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 22 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(etopsPerformanceDataIsaMinus[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }

                if (etopsPerformanceDataIsaPlus.Count > index)
                {
                    var fieldIndex = firstField + 2 + (index * offset);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsPerformanceDataIsaPlus[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 18 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(etopsPerformanceDataIsaPlus[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }
            }
        }
        /// <summary>
        /// Mirrors the cruise writer for other weights. The second and third weights go into the
        /// 40-byte rows and the fourth to sixth into the 20-byte table from 499. Any further
        /// weights are not written.
        /// </summary>
        private void UpdateETOPSProfilePerformanceDataOtherWeights(byte[] etopsBytes,
            IEnumerable<AircraftViewerCruisePerformanceData> etopsPerformanceData)
        {
            var etopsPerformanceDataList = etopsPerformanceData.ToList();
            var weights = etopsPerformanceDataList.Select(p => p.Weight.Value).Distinct().OrderByDescending(w => w).ToList();

            List<AircraftViewerCruisePerformanceData> etopsProfilePerfomanceDataIsaZeroNextWeight = null;
            List<AircraftViewerCruisePerformanceData> etopsProfilePerfomanceDataIsaZeroNextToNextWeight = null;
            List<AircraftViewerCruisePerformanceData> etopsProfilePerfomanceDataIsaZeroNextToNextToNextWeight = null;
            List<AircraftViewerCruisePerformanceData> etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight = null;
            List<AircraftViewerCruisePerformanceData> etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight = null;

            if (weights.Count > 0)
            {
                etopsProfilePerfomanceDataIsaZeroNextWeight = etopsPerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();

            }
            if (weights.Count > 1)
            {
                etopsProfilePerfomanceDataIsaZeroNextToNextWeight = etopsPerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(1).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }
            if (weights.Count > 2)
            {
                etopsProfilePerfomanceDataIsaZeroNextToNextToNextWeight = etopsPerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(2).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }
            if (weights.Count > 3)
            {
                etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight = etopsPerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(3).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }
            if (weights.Count > 4)
            {
                etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight = etopsPerformanceDataList.Where(
                        p => Math.Abs(p.Weight.Value - weights.Skip(4).First()) < WeightTolerance && p.IsaDeviation == 0)
                    .OrderBy(p => p.Flightlevel.Level).ToList();
            }

            const int offset = 40;
            const int firstField = 99;
            for (var index = 0; index < MaxCrewCompartments; index++)
            {
                if (etopsProfilePerfomanceDataIsaZeroNextWeight != null && etopsProfilePerfomanceDataIsaZeroNextWeight.Count > index)
                {
                    var fieldIndex = firstField + 6 + (index * offset);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsProfilePerfomanceDataIsaZeroNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 26 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(etopsProfilePerfomanceDataIsaZeroNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }
                if (etopsProfilePerfomanceDataIsaZeroNextToNextWeight != null && etopsProfilePerfomanceDataIsaZeroNextToNextWeight.Count > index)
                {

                    var fieldIndex = firstField + 6 + 2 + (index * offset);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsProfilePerfomanceDataIsaZeroNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 26 + 4 + (index * offset);
                    var fuelBurnInLbs = GetWeightInLbs(etopsProfilePerfomanceDataIsaZeroNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }
                if (etopsProfilePerfomanceDataIsaZeroNextToNextToNextWeight != null && etopsProfilePerfomanceDataIsaZeroNextToNextToNextWeight.Count > index)
                {
                    var fieldIndex = firstField + 400 + (index * 20);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsProfilePerfomanceDataIsaZeroNextToNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 406 + (index * 20);
                    var fuelBurnInLbs = GetWeightInLbs(etopsProfilePerfomanceDataIsaZeroNextToNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }

                if (etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight != null && etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight.Count > index)
                {
                    var fieldIndex = firstField + 400 + 2 + (index * 20);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 406 + 4 + (index * 20);
                    var fuelBurnInLbs = GetWeightInLbs(etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }

                if (etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight != null && etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight.Count > index)
                {
                    var fieldIndex = firstField + 400 + 4 + (index * 20);
                    var cruiseSpeedInKnots = (int)Math.Round(etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight[index].SpeedInKnots, 0, MidpointRounding.AwayFromZero);
                    UpdateShortValue(etopsBytes, fieldIndex, (short)cruiseSpeedInKnots);

                    fieldIndex = firstField + 406 + 8 + (index * 20);
                    var fuelBurnInLbs = GetWeightInLbs(etopsProfilePerfomanceDataIsaZeroNextToNextNextToNextToNextWeight[index].FuelBurnPerHour);
                    UpdateFloatValue(etopsBytes, fieldIndex, (float)fuelBurnInLbs);
                }



            }
        }


        private double GetMaxWeight(AircraftViewerETOPSProfileData cruiseProfile)
        {
            if (cruiseProfile == null || cruiseProfile.PerformanceData == null || !cruiseProfile.PerformanceData.Any())
            {
                return 0.0;
            }

            return cruiseProfile.PerformanceData.Select(p => p.Weight.Value).Distinct().Max();
        }

        /// <summary>
        /// Places the headers as cruise does: second and third weights at 0 and 4, fourth to sixth
        /// at 699, 703 and 707.
        /// </summary>
        private void UpdateETOPSProfileWeightValues(byte[] etopsBytes, AircraftViewerETOPSProfileData etopsProfile)
        {
            var unit = etopsProfile.Weights.First().Unit;
            var weights = etopsProfile.PerformanceData.Select(p => p.Weight.Value).Distinct().OrderByDescending(i => i).ToList().Select(w=>new AircraftdataWeight(w,unit)).ToList();

            const int firstField = 0;
            const int secondField = 4;
            const int thirdField = 699;
            const int fourthField = 703;
            const int fifthField = 707;

            var fieldIndex = 0;

            if (weights.Count > 1)
            {
                fieldIndex = firstField;
                UpdateFloatValue(etopsBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(1).First()));
            }

            if (weights.Count > 2)
            {
                fieldIndex = secondField;
                UpdateFloatValue(etopsBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(2).First()));
            }

            if (weights.Count > 3)
            {
                fieldIndex = thirdField;
                UpdateFloatValue(etopsBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(3).First()));
            }

            if (weights.Count > 4)
            {
                fieldIndex = fourthField;
                UpdateFloatValue(etopsBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(4).First()));
            }

            if (weights.Count > 5)
            {
                fieldIndex = fifthField;
                UpdateFloatValue(etopsBytes, fieldIndex, (float)GetWeightInLbs(weights.Skip(5).First()));
            }


        }

        private void UpdateETOPSDepressurizationDescentData(byte[] etopsBytes, AircraftViewerDepressurizationDescentData aircraftViewerDepressurizationDescentData)
        {
            // Four 3-character text fields, padded with spaces: first level at 78, first time at
            // 81, second level at 84, second time at 87. The blanking below runs only for a
            // non-null, empty step list.
            var maxLength = 3;
            // Set everything to empty string
            if (aircraftViewerDepressurizationDescentData?.DepressurizationDescentSteps?.Any()==false)
            {
                UpdateStringValue(etopsBytes, 78, maxLength, "".PadRight(maxLength));
                UpdateStringValue(etopsBytes, 81, maxLength, "".PadRight(maxLength));
                UpdateStringValue(etopsBytes, 84, maxLength, "".PadRight(maxLength));
                UpdateStringValue(etopsBytes, 87, maxLength, "".PadRight(maxLength));
            }

            // One step fills the first pair, and exactly two steps also fill the second from the
            // last. Three or more steps leave the second pair unchanged.
            if (aircraftViewerDepressurizationDescentData.DepressurizationDescentSteps.Count>= 1)
            {
                var step = aircraftViewerDepressurizationDescentData.DepressurizationDescentSteps.First();

                // A level of 1000 or more needs four characters and throws.
                UpdateStringValue(etopsBytes, 78, maxLength, step.FlightLevel.Level.ToString().PadRight(maxLength));
                // The time is the Duration of the value, written as text in a 3-character field.
                UpdateStringValue(etopsBytes, 81, maxLength, step.TimeInMinutes.Duration.ToString().PadRight(maxLength));
            }
            if (aircraftViewerDepressurizationDescentData.DepressurizationDescentSteps.Count == 2)
            {
                var step = aircraftViewerDepressurizationDescentData.DepressurizationDescentSteps.Last();
                UpdateStringValue(etopsBytes, 84, maxLength, step.FlightLevel.Level.ToString().PadRight(maxLength));
                UpdateStringValue(etopsBytes, 87, maxLength, step.TimeInMinutes.Duration.ToString().PadRight(maxLength));
            }

        }

        /// <summary>
        /// Uses the cruise positions: the cold magnitude at 10 and the warm one at 8.
        /// </summary>
        private void UpdateETOPSProfileIsaValues(byte[] etopsBytes, AircraftViewerETOPSProfileData etopsProfile)
        {
            var isaValues = etopsProfile.PerformanceData.Select(p => p.IsaDeviation).Distinct().OrderBy(i => i).ToList();
            var isaMin = isaValues.Min();
            var isaMax = isaValues.Max();

            UpdateShortValue(etopsBytes, 10, (short)Math.Abs(isaMin));
            UpdateShortValue(etopsBytes, 8, (short)Math.Abs(isaMax));
        }

        /// <summary>
        /// Padded with spaces to 18 characters, as in cruise. A null name throws at PadRight.
        /// </summary>
        private void UpdateETOPSProfileName(byte[] etopsBytes, string name)
        {
            var maxLength = 18;
            UpdateStringValue(etopsBytes, 12, maxLength, name.PadRight(maxLength));
        }

        private void UpdateETOPSAntiIceInPercent(byte[] etopsBytes, double antiIceInPercent)
        {
            var maxLength = 3; 
            // Three characters at 45–47, directly after the ice drag field at 42–44.
            UpdateStringValue(etopsBytes, 45, maxLength, StringFunctions.GetValueAsString(antiIceInPercent, maxLength, PaddingType.PadRight, true));
        }

        private void UpdateETOPSIceDragInPercent(byte[] etopsBytes, double iceDragInPercent)
        {
            var maxLength = 3;
            UpdateStringValue(etopsBytes, 42, maxLength, StringFunctions.GetValueAsString(iceDragInPercent, maxLength, PaddingType.PadRight, true));
        }

        private void UpdateETOPSAPUFuelPerHour(byte[] etopsBytes, double apuFuelPerHour)
        {
            var maxLength = 5;
            // Five characters at 48–52, in the aircraft weight unit chosen by the caller.
            UpdateStringValue(etopsBytes, 48, maxLength, StringFunctions.GetValueAsString(apuFuelPerHour, maxLength, PaddingType.PadRight, true));
        }

        /// <summary>
        /// ISA 0 limits go into the main 40-byte rows, and the -20, -10, +10 and +20 limits into
        /// the 16-byte table from 711. A null WeightLimits throws.
        /// </summary>
        private void UpdateWeightLimits(byte[] bytes, AircraftViewerWeightLimitsData weightLimits)
        {
            UpdateISAZeroWeightLimits(bytes, weightLimits);

            UpdateOtherISAValuesWeightLimits(bytes, weightLimits);
        }

        /// <summary>
        /// Limits are placed in list order, not matched to flight levels. The n-th ISA 0 limit
        /// lands at 109 + 40n, so the third one (index 2) goes to 189, rounded to whole pounds.
        /// </summary>
        private void UpdateISAZeroWeightLimits(byte[] bytes, AircraftViewerWeightLimitsData weightLimits)
        {
            const int offset = 40;
            const int firstField = 109;

            // Each ISA 0 limit goes at 109 plus a 40-byte row, alongside the cruise row data.
            var weightLimitationWithIsaZero = weightLimits.WeightLimitData.Where(w => w.IsaDeviation == 0).ToList();

            for (var index = 0; index < weightLimitationWithIsaZero.Count; index++)
            {
                var fieldIndex = firstField + (index * offset);
                var calculatedWeight = Math.Round(GetWeightInLbs(weightLimitationWithIsaZero[index].WeightLimitation), 0,
                    MidpointRounding.AwayFromZero);
                UpdateFloatValue(bytes, fieldIndex, (float)calculatedWeight);
            }
        }

        /// <summary>
        /// Only deviations of exactly -10, -20, +10 and +20 are stored, and any other deviation is
        /// skipped. Example: the second ISA +10 limit goes to 711 + 8 + 16 = 735.
        /// </summary>
        private void UpdateOtherISAValuesWeightLimits(byte[] bytes, AircraftViewerWeightLimitsData weightLimits)
        {
            const int extraOffset = 16;
            const int firstField = 711;

            var isaMinus10 = -10;
            var weightLimitationWithIsaMinus10 = weightLimits.WeightLimitData.Where(w => w.IsaDeviation == isaMinus10).ToList();
            for (var index = 0; index < weightLimitationWithIsaMinus10.Count; index++)
            {
                // ISA -10 limits start at 711 with 16-byte rows. The -20, +10 and +20 columns
                // follow at +4, +8 and +12.
                var fieldIndex = firstField + ((index + 1) * extraOffset) - extraOffset;
                var calculatedWeight = Math.Round(GetWeightInLbs(weightLimitationWithIsaMinus10[index].WeightLimitation), 0,
                    MidpointRounding.AwayFromZero);

                UpdateFloatValue(bytes, fieldIndex, (float)calculatedWeight);
            }

            var isaMinus20 = -20;
            var weightLimitationWithIsaMinus20 = weightLimits.WeightLimitData.Where(w => w.IsaDeviation == isaMinus20).ToList();
            // These three loops start at 0, like the ISA -10 loop.
            for (var index = 0; index < weightLimitationWithIsaMinus20.Count; index++)
            {
                var fieldIndex = firstField + 4 + ((index + 1) * extraOffset) - extraOffset;
                var calculatedWeight = Math.Round(GetWeightInLbs(weightLimitationWithIsaMinus20[index].WeightLimitation), 0,
                    MidpointRounding.AwayFromZero);

                UpdateFloatValue(bytes, fieldIndex, (float)calculatedWeight);
            }

            var isaPlus10 = 10;
            var weightLimitationWithIsaPlus10 = weightLimits.WeightLimitData.Where(w => w.IsaDeviation == isaPlus10).ToList();
            for (var index = 0; index < weightLimitationWithIsaPlus10.Count; index++)
            {
                var fieldIndex = firstField + 8 + ((index + 1) * extraOffset) - extraOffset;
                var calculatedWeight = Math.Round(GetWeightInLbs(weightLimitationWithIsaPlus10[index].WeightLimitation), 0,
                    MidpointRounding.AwayFromZero);

                UpdateFloatValue(bytes, fieldIndex, (float)calculatedWeight);
            }

            var isaPlus20 = 20;
            var weightLimitationWithIsaPlus20 = weightLimits.WeightLimitData.Where(w => w.IsaDeviation == isaPlus20).ToList();
            for (var index = 0; index < weightLimitationWithIsaPlus20.Count; index++)
            {
                var fieldIndex = firstField + 12 + ((index + 1) * extraOffset) - extraOffset;
                var calculatedWeight = Math.Round(GetWeightInLbs(weightLimitationWithIsaPlus20[index].WeightLimitation), 0,
                    MidpointRounding.AwayFromZero);

                UpdateFloatValue(bytes, fieldIndex, (float)calculatedWeight);
            }
        }
    }
}
