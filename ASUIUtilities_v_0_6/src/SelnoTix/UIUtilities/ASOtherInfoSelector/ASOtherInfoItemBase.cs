/*
 * Base class for one selectable indicator-and-text pair in a bindable list. Derived classes pass
 * in the indicator, starting value, tooltip and enabled flag. Views follow the change
 * notifications that ItemValue and IsSelected raise.
 */
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    /// <summary>
    /// One item 18 indicator ("STS", "RMK", ...) with its text; an item given a value starts selected.
    /// </summary>
    public abstract class ASOtherInfoItemBase : ObservableObject
    {
        private string m_ItemValue;
        private bool m_IsSelected;

        protected ASOtherInfoItemBase(string itemIndicator, string itemValue, string tooltip, bool isEnabled)
        {
            ItemIndicator = itemIndicator;
            m_ItemValue = itemValue;
            // The starting selection uses IsNullOrEmpty, while HasValue uses IsNullOrWhiteSpace.
            // So a value of "  " starts selected yet reports HasValue as false.
            m_IsSelected = !string.IsNullOrEmpty(itemValue);
            Tooltip = tooltip;
            IsEnabled = isEnabled;
        }

        public string ItemIndicator { get; }
        public string Tooltip { get; }
        public bool IsEnabled { get; }

        public string ItemValue
        {
            get { return m_ItemValue; }
            set
            {
                m_ItemValue = value;
                RaisePropertyChanged(() => ItemValue);
                // HasValue is derived from the value, so its change is announced at the same time.
                // Both setters notify even when the value is unchanged, and changing the value
                // never touches IsSelected.
                RaisePropertyChanged(() => HasValue);
            }
        }

        public bool HasValue
        {
            get { return !string.IsNullOrWhiteSpace(m_ItemValue); }
        }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }
    }
}
