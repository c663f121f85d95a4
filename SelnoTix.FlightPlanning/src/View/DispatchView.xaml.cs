/*
 * Code-behind for the dispatch view that sets up zoom on the responsive grid and routes a few
 * input events to DispatchViewModel. A right-click writes the single-engine operations calculation
 * log to a temporary file and opens it in Notepad. Pressing Return in either address box runs the
 * matching add-address command.
 */
using SelnoTix.FlightPlanning.ViewModel;

using System.Diagnostics;
using System.IO;
using System.Windows.Input;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for DispatchView.xaml
    /// </summary>
    public partial class DispatchView : FlightViewBase
    {
        public DispatchView()
        {
            InitializeComponent();

            // The starting zoom comes from the saved DispatchViewZoom setting. The result is
            // stored in the ZoomExtension property inherited from FlightViewBase.
            ZoomExtension = new ZoomExtension(ResponsiveGrid, Properties.Settings.Default.DispatchViewZoom);
        }

        private void UIElement_OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var viewModel = DataContext as DispatchViewModel;
            if (viewModel == null)
                return;

            // GetTempFileName creates a new, uniquely named empty file on each right-click, so
            // earlier logs are not overwritten.
            var path = Path.GetTempFileName();
            var content = viewModel.GetSingleEngineOpsCalculationLog();
            File.WriteAllText(path, content);

            Process.Start("Notepad.exe", path);
        }

        private void AFTNAddresses_OnKeyDown(object sender, KeyEventArgs e)
        {
            // Only the Return key triggers an add; any other key is ignored by this handler.
            if (e.Key == Key.Return)
            {
                var viewModel = DataContext as DispatchViewModel; 
                if (viewModel != null)
                {
                    viewModel.AddAFTNAddressCommand.Execute(null);
                }
            }
        }

        private void ADAddresses_OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var viewModel = DataContext as DispatchViewModel;
                if (viewModel != null)
                {
                    viewModel.AddADAddressCommand.Execute(null);
                }
            }
        }
    }
}
