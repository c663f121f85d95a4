using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;

namespace SelnoTix.Domain.Configurations
{
    public partial class MDomainSettings
    {
        /// <summary>
        /// The FIRs the user's legacy PPS settings (SelnoTix.Legacy.clsPPSSettings) avoid, separated by
        /// spaces. The class is reached by name until 005 declares it; then it can be used directly.
        /// </summary>
        public string AvoidFIR(IUser user)
        {
            var type = typeof(MSettingsManager).Assembly.GetType("SelnoTix.Legacy.clsPPSSettings", true);
            var settings = System.Activator.CreateInstance(type, user);
            type.GetMethod("Load", System.Type.EmptyTypes).Invoke(settings, null);
            return (string)type.GetProperty("AvoidFIR").GetValue(settings);
        }
    }
}
