/*
 * A child window that hosts a web browser for risk assessment. It closes with DialogResult true
 * when the page's script calls back through the handler, or when a CloseMessage arrives, in which
 * case Save gives true. Closing detaches both paths.
 */
using System.ComponentModel;
using SelnoTix.FlightPlanning.View.Helper_classes;
using SelnoTix.FlightPlanningViewBaseClasses.Messages;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.UIUtilities.ASChildWindowBase;
using GalaSoft.MvvmLight.Messaging;

namespace SelnoTix.FlightPlanning.View
{
	/// <summary>
	/// Interaction logic for RiskAssessmentWebView.xaml
	/// </summary>
	public partial class RiskAssessmentWebView : ASChildWindowBase
	{
		#region C'tor/D'tor

		public RiskAssessmentWebView()
		{
			InitializeComponent();

			var evtHandler = new WebBrowserCallBackHandler();
			evtHandler.CallBackEvent += HandlerOnCallBackEvent;
			// Makes the handler reachable from the page's script.
			RiskAssessmentBrowser.ObjectForScripting = evtHandler;

			Messenger.Default.Register<CloseMessage>(this, HandleCloseMessage);
			Closing += OnClosing;
		}

		#endregion // C'tor/D'tor

		#region private Methods

		void HandleCloseMessage(CloseMessage message)
		{
			DialogResult = message.Result == MessageResult.Save;
			Close();
		}

		void OnClosing(object sender, CancelEventArgs cancelEventArgs)
		{
			// The CloseMessage registration and the script handler are both released here, so
			// neither can reach the window once it is closing.
			Messenger.Default.Unregister<CloseMessage>(this, HandleCloseMessage);
			((WebBrowserCallBackHandler) RiskAssessmentBrowser.ObjectForScripting).CallBackEvent -= HandlerOnCallBackEvent;
			RiskAssessmentBrowser.ObjectForScripting = null;
		}

		void HandlerOnCallBackEvent(string args)
		{
			DialogResult = true;
			Close();
		}

		#endregion  // private Methods

	}
}
