/*
 * Static entry points that give an aircraft's analysis options and flaps settings for a user. Each
 * call resolves the user's runway analysis manager and forwards the call only when that manager is
 * the concrete MRWAnalysisManager, whose lookup methods are internal.
 */
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASRWAnalysis.Manager;

namespace SelnoTix.Domain.ASRWAnalysis.Entity.Aircraft_Extension
{
    /// <summary>
    /// The analysis options and flaps settings of an aircraft, as the user's runway analysis
    /// provider holds them for its tail.
    /// </summary>
    public static class EAircraftFlapsExtension
    {
        public static bool TryGetContaminationOptions(IEAircraft aircraft, IUser user, out Dictionary<int, EAircraftContaminationOption> options)
        {
            // The out value is set first, because it must be assigned when the manager test fails
            // and the forwarding call never runs.
            options = null;
            // A missing or different manager implementation gives false with null options.
            return Manager(user) is MRWAnalysisManager manager && manager.TryGetContaminationOptions(aircraft, out options);
        }

        public static bool TryGetFlapsConfigurations(IEAircraft aircraft, IUser user, out List<EAircraftFlapsConfiguration> flaps)
        {
            flaps = null;
            return Manager(user) is MRWAnalysisManager manager && manager.TryGetFlapsConfigurations(aircraft, out flaps);
        }

        /// <summary>
        /// The manager is resolved again on every call rather than cached, so it always follows the
        /// user's current manager repository.
        /// </summary>
        private static IMRWAnalysisManager Manager(IUser user) =>
            ASConfiguration.EApplication.UserInstance(user).ResolveManager(typeof(IMRWAnalysisManager)) as IMRWAnalysisManager;
    }
}
