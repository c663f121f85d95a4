using System.ComponentModel;
using ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// The user's legacy PPS program settings (edited in the control panel's property grid), kept
    /// in the settings store under the user's account.
    /// </summary>
    public class clsPPSSettings
    {
        private readonly IUser User;

        public clsPPSSettings(IUser user)
        {
            User = user;
        }

        [Description("The FIRs the route calculation avoids, separated by spaces.")]
        public string AvoidFIR { get; set; }

        private string Section => "PPSSettings_" + User.CurrentAccount.Name;

        public void Load()
        {
            AvoidFIR = Conversions.ToString(MSettingsManager.Instance().GetSetting("PPS", Section, "AvoidFIR", ""));
        }

        public bool Save()
        {
            MSettingsManager.Instance().SaveSetting("PPS", Section, "AvoidFIR", AvoidFIR ?? "");
            return true;
        }
    }
}
