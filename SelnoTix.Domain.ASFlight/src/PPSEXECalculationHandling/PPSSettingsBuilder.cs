/*
 * Gathers the flight-plan option values for one user and one aircraft into a single
 * PPSSettingsCollection. GetAllSettings walks every StamDataFplVerCodes value. For each one it
 * first takes the user's stored setting, or, for the FMS codes, whether the user's FMS provider
 * list has a matching type. It then adds a forced true entry when the aircraft's
 * AircraftCode42Settings lists that code's name. After the codes, twelve printer layout values
 * read from the user's account configuration are appended. Because the collection merges entries
 * by CodeName, later additions overwrite earlier values rather than duplicating them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Business.Configuration.Providers.PPSStamDataProvider;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// Holds only the user and aircraft given at construction and caches nothing, so every
    /// GetAllSettings call re-reads the user settings, the FMS provider list and the account
    /// configuration.
    /// </summary>
    public class PPSSettingsBuilder
    {
        /// <summary>
        /// Used by every user-setting lookup and by GetConfiguration, which dereferences
        /// CurrentAccount, so it must not be null when GetAllSettings runs.
        /// </summary>
        public IUser User { get; }
        /// <summary>
        /// Only consulted for per-code overrides; a null aircraft makes GetAircraftSettingOverRide
        /// throw a NullReferenceException.
        /// </summary>
        public IEAircraft Aircraft { get; }
        public PPSSettingsBuilder(IUser user, IEAircraft aircraft)
        {
            User = user;
            Aircraft = aircraft;
        }

        /// <summary>
        /// Maps one code to the matching field of the user's settings and wraps it together with
        /// the code; it always returns a new PPSSetting, so every code gets a user entry in
        /// GetAllSettings.
        /// </summary>
        private PPSSetting GetUserSetting(StamDataFplVerCodes code)
        {
            // Stays null for codes that fall to the default branch, so those codes are still
            // emitted, carrying a null value.
            object v = default;
            switch (code)
            {
                // Each case repeats the full lookup through UserInstance(User), but only one case
                // runs per call; the property's value is stored as object whatever its type.
                case StamDataFplVerCodes.Autopax: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.AutoPax; break; }
                case StamDataFplVerCodes.SecondAltn: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.SecondALT; break; }
                case StamDataFplVerCodes.DisableAdditionalFuel: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DisableAdditionalFuel; break; }
                case StamDataFplVerCodes.DynA: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseDYNA; break; }
                case StamDataFplVerCodes.DynB: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseDYNB; break; }
                case StamDataFplVerCodes.DynC: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseDYNC; break; }
                case StamDataFplVerCodes.GainLossInEUR: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.GainLossValuesInEUR; break; }
                case StamDataFplVerCodes.IncludeETFInRemarks: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.IncludeEETInRemarks; break; }
                case StamDataFplVerCodes.UseFixedFligtlevel: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseFixedFlightlevel; break; }
                case StamDataFplVerCodes.IctOper: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.IsITX; break; }
                case StamDataFplVerCodes.IATACodes: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseIATAAirportIdentifiers; break; }
                case StamDataFplVerCodes.FormatFuelValuesInPounds: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.ShowFuelValuesInThousandsOfPounds; break; }
                case StamDataFplVerCodes.NoFirstLine: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotPrintFirstLine; break; }
                case StamDataFplVerCodes.NavlogBegin: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseThreeLinesForNavLog; break; }
                case StamDataFplVerCodes.NoAdditionalInfo: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotShowAdditionalInfoOnATCFlightplan; break; }
                case StamDataFplVerCodes.HideHorLines: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotShowHorisontalLines; break; }
                case StamDataFplVerCodes.HideHorLinesMiddle: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotShowTwoHorisontalLines; break; }
                case StamDataFplVerCodes.HideClimbCruiseDescent: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotShowClimbCruiseDescentOnFlightlog; break; }
                case StamDataFplVerCodes.HideLines: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotPrintLinesOnFlightlog; break; }
                case StamDataFplVerCodes.NoLinesEver: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotPrintAnyLinesOnFlightlog; break; }
                case StamDataFplVerCodes.NoNavlog: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.DoNotPrintNavLog; break; }
                case StamDataFplVerCodes.WindShearNew: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PerformNewWindShearFactorCalculation; break; }
                case StamDataFplVerCodes.Etops_2hours_above_airport_open: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseOpeningHoursPlus2OnEtops; break; }
                case StamDataFplVerCodes.OptFli: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.IsOPTFL; break; }
                case StamDataFplVerCodes.OFP2Times: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintOFP2Times; break; }
                case StamDataFplVerCodes.OFP3Times: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintOFP3Times; break; }
                case StamDataFplVerCodes.NoAdequate: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.ShouldPrintAdequatesOnCharts; break; }
                case StamDataFplVerCodes.ShouldPrintATCFlightPlan: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.ShouldPrintATCFlightplan; break; }
                case StamDataFplVerCodes.PrintLatLonList: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintLatLonList; break; }
                case StamDataFplVerCodes.PrintAdequateList: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintAdequateList; break; }
                case StamDataFplVerCodes.PrintDiversionRevExp: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintDiversionRoutings; break; }
                case StamDataFplVerCodes.ShouldRasterSecondLine: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.ShouldRasterSecondLine; break; }
                case StamDataFplVerCodes.PrintRCFNavLogFlightPlan: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintRCFNavLog; break; }
                case StamDataFplVerCodes.ShouldPrintRVSMCheckFlightPlan: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintRVSMCheck; break; }
                case StamDataFplVerCodes.UseAdequateOwnFileButNotCharts: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UseAdequateAirportsFromOwnFile; break; }
                case StamDataFplVerCodes.UsePaxTBNOnATCFlightplan: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.UsePaxTBNOnATCFlightplan; break; }
                case StamDataFplVerCodes.PrintTOCAndTODOnFlightlog: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.PrintTOCAndTODOnFlightlog; break; }
                case StamDataFplVerCodes.ShowFuelValuesInTonnes: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.ShowFuelValuesInTonnes; break; }
                case StamDataFplVerCodes.ExtraFuel: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.ExtraFuelSetting; break; }
                case StamDataFplVerCodes.PrintEOFToNextPage: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.EndOfPageOnNextPage; break; }
                case StamDataFplVerCodes.PrintEOF2ToNextPage: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.EndOfPage2TimesOnNextPage; break; }
                case StamDataFplVerCodes.PrintEOF3ToNextPage: { v = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.EndOfPage3TimesOnNextPage; break; }

                // These ten FMS codes share one branch, and their value is a bool from the
                // provider list check rather than a stored user field.
                case StamDataFplVerCodes.GarminF:
                case StamDataFplVerCodes.Frca:
                case StamDataFplVerCodes.Fsc:
                case StamDataFplVerCodes.GlasCockpit:
                case StamDataFplVerCodes.HoneywellFms:
                case StamDataFplVerCodes.Urge:
                case StamDataFplVerCodes.Unknown:
                case StamDataFplVerCodes.Honeywell:
                case StamDataFplVerCodes.Asfms:
                case StamDataFplVerCodes.AsfmsV2: v = DoesFMSProviderListContain(code); break;
                // Any code not listed above keeps the null value.
                default: v = default; break;
            }
            return new PPSSetting(code, v);
        }

        /// <summary>
        /// Answers whether the user's FMS provider list has an entry whose FMSType matches the
        /// given code; for example, Asfms yields true if any provider has FMSType ASFMS.
        /// </summary>
        private bool DoesFMSProviderListContain(StamDataFplVerCodes code)
        {
            var ret = false;
            // Read again on each call, so one GetAllSettings pass fetches the list once for each
            // of the ten FMS codes.
            var list = ASConfiguration.EApplication.GenericInstance.UserInstance(User).UserSettings.GetFMSProviders;
            // A missing list counts as no providers, so the FMS code reports false.
            if (list == null) return ret;
            switch (code)
            {
                case StamDataFplVerCodes.Honeywell: ret = list.Any(f => f.FMSType == FMSProviderType.HoneyWell); break;
                case StamDataFplVerCodes.GlasCockpit: ret = list.Any(f => f.FMSType == FMSProviderType.GlassCockpit); break;
                case StamDataFplVerCodes.GarminF: ret = list.Any(f => f.FMSType == FMSProviderType.GarminF); break;
                case StamDataFplVerCodes.Frca: ret = list.Any(f => f.FMSType == FMSProviderType.FRCA); break;
                case StamDataFplVerCodes.Asfms: ret = list.Any(f => f.FMSType == FMSProviderType.ASFMS); break;
                // Fsc, HoneywellFms, Urge, Unknown and AsfmsV2 reach this method from
                // GetUserSetting but have no type mapped here, so they always come back false.
                default: ret = false; break;
            }

            return ret;
        }

        /// <summary>
        /// Returns a true setting when the aircraft's AircraftCode42Settings contains the code's
        /// name as given by PPSStamDataSettingsHelper.GetCodeName, and null otherwise; null means
        /// the user value stands.
        /// </summary>
        private PPSSetting GetAircraftSettingOverRide(StamDataFplVerCodes code)
        {
            if (!Aircraft.AircraftCode42Settings.Contains(PPSStamDataSettingsHelper.GetCodeName(code)))
                return null;

            // The override can only switch an option on; an aircraft has no way here to force a
            // code to false.
            return new PPSSetting(code,true);
        }

        /// <summary>
        /// Builds the full settings set; the order of adds matters because
        /// PPSSettingsCollection.Add keeps the first entry for a CodeName and overwrites its Value
        /// on later adds.
        /// </summary>
        public PPSSettingsCollection GetAllSettings()
        {
            var retVal = new PPSSettingsCollection();
            // Enum.GetValues covers every declared code, including Unknown and the codes
            // GetUserSetting does not map.
            foreach (var value in Enum.GetValues(typeof(StamDataFplVerCodes)).Cast<StamDataFplVerCodes>())
            {
                var set = GetUserSetting(value);
                if (set != null)
                    retVal.Add(set);


                // Added after the user value so that, if both share a CodeName, the aircraft's
                // true replaces it: a user with Autopax off whose aircraft lists Autopax's code
                // name ends with one Autopax entry whose value is true.
                set = GetAircraftSettingOverRide(value);
                if (set != null)
                    retVal.Add(set);
            }

            // Printer values go in last; one whose CodeName is already present would overwrite
            // that earlier value instead of adding a new entry.
            foreach (var pSetting in GetPrinterSettings())
            {
                retVal.Add(pSetting);
            }

            return retVal;
        }
        /// <summary>
        /// Produces twelve entries in a fixed order: page width in characters, page length in
        /// lines, font size and left margin, for the portrait, landscape and price-offer layouts in
        /// turn.
        /// </summary>
        private List<PPSPrinterSetting> GetPrinterSettings()
        {
            var ppsSettings = new List<PPSPrinterSetting>();
            // The configuration is fetched once here and all twelve values are read from it.
            var config = GetConfiguration(User);
            var PageWidth = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PortraitPageWidth, config.Printing.Portrait.PageWidthChar);
            ppsSettings.Add(PageWidth);
            var PageLength = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PortraitPageHeight, config.Printing.Portrait.PageLengthLines);
            ppsSettings.Add(PageLength);
            var FontSize = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PortraitFontSize, config.Printing.Portrait.FontSize);
            ppsSettings.Add(FontSize);
            var MarginLeft = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PortraitMarginLeft, config.Printing.Portrait.MarginLeft);
            ppsSettings.Add(MarginLeft);
            // The locals are reused for each layout; the list already holds the previous objects,
            // so reassigning them does not change what was added.
            PageWidth = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.LandscapePageWidth, config.Printing.Landscape.PageWidthChar);
            ppsSettings.Add(PageWidth);
            PageLength = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.LandscapePageHeight, config.Printing.Landscape.PageLengthLines);
            ppsSettings.Add(PageLength);
            FontSize = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.LandscapeFontSize, config.Printing.Landscape.FontSize);
            ppsSettings.Add(FontSize);
            MarginLeft = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.LandscapeMarginLeft, config.Printing.Landscape.MarginLeft);
            ppsSettings.Add(MarginLeft);
            PageWidth = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PriceOfferPageWidth, config.Printing.PriceOffer.PageWidthChar);
            ppsSettings.Add(PageWidth);
            PageLength = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PriceOfferPageHeight, config.Printing.PriceOffer.PageLengthLines);
            ppsSettings.Add(PageLength);
            FontSize = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PriceOfferFontSize, config.Printing.PriceOffer.FontSize);
            ppsSettings.Add(FontSize);
            MarginLeft = new PPSPrinterSetting(Domain.Configurations.Adapters.PPSPrinterSettingsCodes.PriceOfferMarginLeft, config.Printing.PriceOffer.MarginLeft);
            ppsSettings.Add(MarginLeft);
            return ppsSettings;
        }
        /// <summary>
        /// Resolves the account configuration by building a configuration Account from the user's
        /// current account ICAO_ID and a configuration User from the user's name string, password
        /// and that account, then passing that User to Config.GetConfiguration.
        /// </summary>
        private PPS8Configuration GetConfiguration(IUser user)
        {
            var account = new SelnoTix.Business.Configuration.Account(user.CurrentAccount.ICAO_ID);
            var u = new SelnoTix.Business.Configuration.User(user.UserNameString, user.Password, account);

            return SelnoTix.Business.Configuration.Config.GetConfiguration(u);
        }
    }

}
