using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using SelnoTix.UIUtilities.ASChildWindowBase;
using GalaSoft.MvvmLight.Messaging;
using SelnoTix.FlightPlanning.View.Helper_classes;
using SelnoTix.FlightPlanningViewBaseClasses.Messages;
using System.ComponentModel;

namespace SelnoTix.FlightPlanning.View.RunwayAnalysis
{
    /// <summary>
    /// Interaction logic for RunwayAnalysisWebView.xaml
    /// </summary>
    public partial class RunwayAnalysisWebView : ASChildWindowBase
    {
        public RunwayAnalysisWebView(RunwayAnalysisWebViewModel viewModel) : base(viewModel, false)
        {
            InitializeComponent();

            var htmlContentHandler = new WebBrowserCallBackHandler();
            htmlContentHandler.CallBackEvent += HandlerOnCallBackEvent;
            // Page script can reach this handler through window.external and call AsCallBack,
            // which raises CallBackEvent and closes this window.
            RunwayAnalysisBrowser.ObjectForScripting = htmlContentHandler;
            RunwayAnalysisBrowser.Navigate(viewModel.RunwayAnalysisUri);
            // Closing is hooked here so the message registration and the scripting handler are
            // released whenever the window closes.
            Messenger.Default.Register<CloseMessage>(this, HandleCloseMessage);
            Closing += OnClosing;
        }

        /// <summary>
        /// Callback used for when a close message is sent from the VM
        /// </summary>
        /// <param name="message"></param>
        private void HandleCloseMessage(CloseMessage message)
        {
            // Only an Ok result counts as success. Any other result closes the window with
            // DialogResult false.
            DialogResult = (message.Result == MessageResult.Save);
            Close();
        }

        /// <summary>
        /// Close all handles for when the window is closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="cancelEventArgs"></param>
        private void OnClosing(object sender, CancelEventArgs cancelEventArgs)
        {
            // Unregistering stops the shared Messenger from delivering close messages to this
            // closed window.
            Messenger.Default.Unregister<CloseMessage>(this, HandleCloseMessage);
            ((WebBrowserCallBackHandler)RunwayAnalysisBrowser.ObjectForScripting).CallBackEvent -= HandlerOnCallBackEvent;
            // Clearing ObjectForScripting stops the page from reaching the handler after the
            // window has closed.
            RunwayAnalysisBrowser.ObjectForScripting = null;
        }

        /// <summary>
        /// Callback used for when the RunwayAnalysis script has run to completion, and has run back into the application
        /// </summary>
        /// <param name="args"></param>
        private void HandlerOnCallBackEvent(string args)
        {
            // Assume this callback means the calculation was OK
            DialogResult = true;
            // Any argument from the script is treated as a successful run.
            Close();
        }
    }
}
