/*
 * Keeps the ATC message text of one flight log and shows it in a preview pane. The preview item
 * builds a read-only monospaced text box bound to ATCMessage. RefreshPreview regenerates the text
 * and then tells the preview that new data is there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.Preview_Control;

namespace SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels
{
    /// <summary>
    /// The form's ATC message preview: the ICAO FPL text of the flight log, remade on RefreshPreview.
    /// </summary>
    public class ATCViewModel : ASViewModelBase
    {
        private readonly EDTOFlightLog m_FlightLog;
        private readonly ASPreviewItem m_PreviewItem;
        private string m_ATCMessage;

        public ATCViewModel(EDTOFlightLog flightLog)
        {
            m_FlightLog = flightLog;
            // The preview item calls back into this view model both to build its content and to
            // refresh it.
            m_PreviewItem = new ASPreviewItem { Header = "ATC", GenerateUIElement = CreatePreviewContent, RefreshContent = RefreshPreview };
        }

        public string ATCRoute { get; set; }

        public ASPreviewItem PreviewItem => m_PreviewItem;

        public string ATCMessage
        {
            get { return m_ATCMessage; }
            private set
            {
                m_ATCMessage = value;
                // Raising the change lets the bound preview text box pick up each new message.
                RaisePropertyChanged(() => ATCMessage);
            }
        }

        public void RefreshPreview()
        {
            ATCMessage = DTOFlightLogConverter.GenerateShortATC(m_FlightLog);
            // The preview is signalled only after ATCMessage is set, so it sees the new text.
            m_PreviewItem.SignalNewDataAvailable();
        }

        private UIElement CreatePreviewContent()
        {
            var text = new TextBox { IsReadOnly = true, FontFamily = new FontFamily("Courier New"), DataContext = this };
            // The text box binds to this view model by property name, so later changes to
            // ATCMessage update the box without rebuilding it.
            text.SetBinding(TextBox.TextProperty, nameof(ATCMessage));
            return text;
        }
    }
}
