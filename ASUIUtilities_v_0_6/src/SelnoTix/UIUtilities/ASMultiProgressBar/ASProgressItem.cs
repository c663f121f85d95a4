/*
 * Describes one unit of work for the multi-progress bar: a name, the text to display and a module
 * id, all set once by the constructor through private setters that raise PropertyChanged. Dispose
 * releases nothing itself; it only raises Disposing for its subscribers.
 */
using System;
using System.ComponentModel;

namespace SelnoTix.UIUtilities.ASMultiProgressBar
{
    public class ASProgressItem : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _loadingText;
        private string _loadItemName;
        private Guid _moduleId;

        public string LoadItemName
        {
            get { return _loadItemName; }
            private set
            {
                _loadItemName = value;
                NotifyPropertyChanged(LoadItemName);
            }
        }

        public string LoadingText
        {
            get { return _loadingText; }
            private set
            {
                _loadingText = value;
                NotifyPropertyChanged(LoadingText);
            }
        }

        public Guid ModuleId
        {
            get { return _moduleId; }
            private set
            {
                _moduleId = value;
                NotifyPropertyChanged("ModuleId");
            }
        }

        public ASProgressItem(string loadingItemName, string loadingText, Guid moduleId)
        {
            // These setters notify during construction, before any handler can have subscribed.
            LoadItemName = loadingItemName;
            LoadingText = loadingText;
            ModuleId = moduleId;
        }

        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public void Dispose()
        {
            // Copying to a local means an unsubscribe on another thread between the check and the
            // call cannot leave a null delegate to invoke; each call to Dispose raises the event
            // again.
            EventHandler handler = Disposing;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler Disposing;

    }
}
