/*
 * Holds the display names for the male, female, children and infant passenger types; only
 * MalePaxTypeName raises PropertyChanged, the other three are plain auto-properties.
 */
using System;
using GalaSoft.MvvmLight;

namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorNameParameters : ViewModelBase
    {
        private string _malePaxTypeName;
        public String MalePaxTypeName
        {
            get => _malePaxTypeName;
            set
            {
                _malePaxTypeName = value;
                RaisePropertyChanged("MalePaxTypeName");
            }
        }

        public String FemalePaxTypeName { get; set; }

        public String ChildrenPaxTypeName { get; set; }

        public String InfantPaxTypeName { get; set; }
    }
}
