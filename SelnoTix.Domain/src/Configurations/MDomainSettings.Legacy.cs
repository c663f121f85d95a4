using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy;

namespace SelnoTix.Domain.Configurations
{
    public partial class MDomainSettings
    {
        /// <summary>
        /// The FIRs the user's legacy PPS settings avoid, separated by spaces.
        /// </summary>
        public string AvoidFIR(IUser user)
        {
            var settings = new clsPPSSettings(user);
            settings.Load();
            return settings.AvoidFIR;
        }
    }
}
