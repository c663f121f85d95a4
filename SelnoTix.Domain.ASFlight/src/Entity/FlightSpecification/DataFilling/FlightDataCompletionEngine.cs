using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Completes a flight with the user's data: one filler per kind of data; GetAndFillData runs
    /// the filler of the kind asked for (a kind without a filler leaves the flight as it is).
    /// PreFillData and PostFillData run the set-up fillers whose function is Pre or Post.
    /// </summary>
    public partial class FlightDataCompletionEngine
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(FlightDataCompletionEngine));

        private static readonly FillerDataTypes[] DefaultFillerTypes =
        {
            FillerDataTypes.Mel, FillerDataTypes.PostFill, FillerDataTypes.EnrouteAlternate, FillerDataTypes.Email,
            FillerDataTypes.SignatureData, FillerDataTypes.StandardFooter, FillerDataTypes.PreparationDoc
        };

        private readonly IUser m_User;
        private readonly Dictionary<FillerDataTypes, IFlightDataFiller> m_Fillers = new Dictionary<FillerDataTypes, IFlightDataFiller>();

        public FlightDataCompletionEngine(IUser user)
        {
            m_User = user;
        }

        /// <summary>Sets up the filler of every kind this engine fills, replacing those set before.</summary>
        public void SetupDefaultFillers()
        {
            foreach (FillerDataTypes dataType in DefaultFillerTypes)
            {
                m_Fillers[dataType] = CreateFiller(dataType, null);
            }
        }

        /// <summary>The user's settings that decide how the flight is filed and fuelled.</summary>
        public void SetUserSettingsData(IEFlightSpecification flightSpec)
        {
            EFlightSpecification spec = flightSpec as EFlightSpecification;
            if (spec == null)
                return;

            var userSettings = ASConfiguration.EApplication.UserInstance(m_User).UserSettings;
            spec.IncludeEETInATCRemarks = userSettings.IncludeEETInRemarks;
            spec.IncludeSIDSTARInATCRoute = userSettings.IncludeSIDSTARInATC;
            spec.IsERAFlight = userSettings.UseEnRouteAlternate;
        }

        /// <summary>Runs the set-up fillers that fill a flight before it is calculated.</summary>
        public void PreFillData(IEFlightSpecification flightSpec) => FillData(FillerFunctionTypes.Pre, flightSpec);

        /// <summary>Runs the set-up fillers that complete a flight once its route and levels are chosen.</summary>
        public void PostFillData(IEFlightSpecification flightSpec) => FillData(FillerFunctionTypes.Post, flightSpec);

        /// <summary>
        /// A filler handler (the ERA search of the flight) gives a filler of its own for this call.
        /// </summary>
        public void GetAndFillData(FillerDataTypes dataType, IEFlightSpecification flightSpec, IFlightLog flightLog = null, IEFlightDataFillerHandler fillerHandler = null)
        {
            IFlightDataFiller filler;
            if (fillerHandler != null || !m_Fillers.TryGetValue(dataType, out filler))
            {
                filler = CreateFiller(dataType, fillerHandler);
            }
            filler?.FillData(flightSpec, flightLog);
        }

        private void FillData(FillerFunctionTypes functionType, IEFlightSpecification flightSpec)
        {
            foreach (IFlightDataFiller filler in m_Fillers.Values.Where(f => f.FillerFunctionType == functionType).ToList())
            {
                filler.FillData(flightSpec, null);
            }
        }

        private IFlightDataFiller CreateFiller(FillerDataTypes dataType, IEFlightDataFillerHandler fillerHandler)
        {
            IFlightDataFiller filler;
            switch (dataType)
            {
                case FillerDataTypes.Mel: filler = new MelDataFiller(m_User); break;
                case FillerDataTypes.PostFill: filler = new PostFillDataFiller(m_User); break;
                case FillerDataTypes.EnrouteAlternate: filler = new EnrouteAlternateDataFiller(m_User, fillerHandler as IEERAHandler); break;
                case FillerDataTypes.Email: filler = new EmailDataFiller(m_User); break;
                case FillerDataTypes.SignatureData: filler = new SignatureDataFiller(m_User); break;
                case FillerDataTypes.StandardFooter: filler = new StandardFooterDataFiller(m_User); break;
                case FillerDataTypes.PreparationDoc: filler = new PreparationDocDataFiller(m_User); break;
                default: return null;
            }
            filler.DataLoadError += (sender, args) => s_Log.WarningFormat("{0}: {1}", dataType, args.Message);
            return filler;
        }
    }
}
