using System.Runtime.InteropServices;

namespace SelnoTix.FlightPlanning.View.Helper_classes
{
    /// <summary>
    /// Can be registered with InternetBrowser.objectForScripting, so
    /// JavaScript can call back into the application
    /// </summary>
    [ComVisible(true)]
    public class WebBrowserCallBackHandler
    {
        /// <summary>
        /// This delegate signature can be used by subscribers of the 
        /// <see cref="CallBackEvent"/>.
        /// </summary>
        /// <param name="args">Arguments passed from JavaScript</param>
        public delegate void CallBackDelegate(string args);

        /// <summary>
        /// This event handler is subscribed by interested subscribers.
        /// This is more like an external callback
        /// </summary>
        public event CallBackDelegate CallBackEvent;

        /// <summary>
        /// Called from Javascript
        /// </summary>
        /// <param name="args"></param>
        public void AsCallBack(string args)
        {
            // With no subscriber, a call from script is ignored. ComVisible on the class is what
            // allows the browser control to expose it to page script.
            if (CallBackEvent != null)
                CallBackEvent(args);
        }
    }
}
