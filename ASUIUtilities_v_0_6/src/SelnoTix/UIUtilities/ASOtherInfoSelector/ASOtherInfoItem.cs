/*
 * Holds one selectable item-18 entry with a maximum length, an optional default value and a
 * summary of the values other sources supply for it. ToString gives indicator/value text and falls
 * back to the other sources' values when the entry is not selected.
 */
using System.Collections.Generic;
using System.Linq;
using Selnotix.Domain.Item18;
using EnumUtilities;

namespace SelnoTix.UIUtilities.ASOtherInfoSelector
{
    public class ASOtherInfoItem : ASOtherInfoItemBase
    {
        public ASOtherInfoItem(string itemIndicator, string itemValue, Dictionary<Item18Sources, string> valuesFromOtherSources, 
            string tooltip, int length, bool isEnabled = true) 
            : base(itemIndicator, itemValue, tooltip, isEnabled)
        {
            ValuesFromOtherSources = valuesFromOtherSources;
            ValuesFromOtherSourcesString = string.Join(System.Environment.NewLine, valuesFromOtherSources.Where(pair => !string.IsNullOrEmpty(pair.Value)).Select(pair => EnumHelper.Description(pair.Key) + " : " + pair.Value)); ;
            HasValuesFromOtherSource = valuesFromOtherSources.Any(v => !string.IsNullOrEmpty(v.Value));
            Length = length;
        }

        public int Length { get; }
        private Dictionary<Item18Sources, string> ValuesFromOtherSources { get; }
        public string ValuesFromOtherSourcesString { get; }
        public bool HasValuesFromOtherSource { get; }

        /// <summary>
        /// OtherInformationViewModel copies this into ItemValue when IsSelected changes while the
        /// value is empty.
        /// </summary>
        private string _defaultValue;
        public string DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                _defaultValue = value;
                RaisePropertyChanged("DefaultValue");
            }
        }

        public void ClearSelection()
        {
            ItemValue = "";
            IsSelected = false;
        }

        public override string ToString()
        {
            string displayString = "";
            if (HasValuesFromOtherSource)
            {
                // Unlike the summary string, this join keeps empty values: for indicator EET with
                // values "0130" then "", an unselected item shows "EET/0130 " with a trailing
                // space.
                string valuesFromOtherSourcesString = string.Join(" ", ValuesFromOtherSources.Select(pair => pair.Value));
                displayString = IsSelected 
                    ? $"{ItemIndicator}/{ItemValue}" 
                    : $"{ItemIndicator}/{valuesFromOtherSourcesString}";
            }
            else
            {
                // With no other-source values, an unselected item renders as empty text.
                displayString = IsSelected ? $"{ItemIndicator}/{ItemValue}" : string.Empty;
            }
            return displayString;
        }
    }
}
