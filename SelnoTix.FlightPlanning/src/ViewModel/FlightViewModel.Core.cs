using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Members of the flight view model that its parts use and none of them declared.
    /// </summary>
    public partial class FlightViewModel
    {
        /// <summary>
        /// Callback of a general warning that came without one: the dialog has closed itself, the answer is logged.
        /// </summary>
        private void GeneralWarningDialogCallBackCommand(UserInteractionResults callBackResult)
        {
            m_log.Debug(string.Format("General warning answered: {0}", callBackResult));
        }
    }
}
