/*
 * Holds one preview pane's state for binding: its header, its generated element, and two flags. It
 * also holds the refresh and generate callbacks that its host assigns. Hosts learn about changes
 * through PropertyChanged and the two events. This class never calls RefreshContent or
 * GenerateUIElement itself.
 */
using System;
using System.Windows;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.Preview_Control
{
    /// <summary>
    /// A preview pane's content: made by GenerateUIElement, refreshed by RefreshContent, flagged when new data comes.
    /// </summary>
    public class ASPreviewItem : ObservableObject, IPreviewItem
    {
        private bool m_IsPreviewVisible;
        private bool m_IsDataAvailable;
        private UIElement m_UIElement;

        public event EventHandler NewDataAvailable;
        public event EventHandler IsVisibleChanged;

        public string Header { get; set; }
        public Action RefreshContent { get; set; }
        public Func<UIElement> GenerateUIElement { get; set; }

        public bool IsPreviewVisible
        {
            get { return m_IsPreviewVisible; }
            set
            {
                // Set returns true only when the value actually changes, so IsVisibleChanged fires
                // once per real change, after PropertyChanged.
                if (Set(() => IsPreviewVisible, ref m_IsPreviewVisible, value))
                {
                    IsVisibleChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsDataAvailable
        {
            get { return m_IsDataAvailable; }
            set { Set(() => IsDataAvailable, ref m_IsDataAvailable, value); }
        }

        public UIElement UIElement
        {
            get { return m_UIElement; }
            set { Set(() => UIElement, ref m_UIElement, value); }
        }

        public void SignalNewDataAvailable()
        {
            // The flag is set first so NewDataAvailable handlers read true. The event fires on
            // every call, even when the flag was already true.
            IsDataAvailable = true;
            NewDataAvailable?.Invoke(this, EventArgs.Empty);
        }

        public void SignalDataNotAvailable()
        {
            // Raises no event other than PropertyChanged, and that only when the flag was true.
            IsDataAvailable = false;
        }
    }
}
