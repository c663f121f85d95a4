using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.ASEquipmentsSelector
{
    /// <summary>
    /// One ICAO item 10 equipment code that can be ticked; CodeOrder is its place in the written code.
    /// </summary>
    public class ASEquipSelectorItem : ObservableObject
    {
        private bool m_IsSelected;

        public ASEquipSelectorItem(string code, int codeOrder)
        {
            Code = code;
            CodeOrder = codeOrder;
        }

        public string Code { get; }
        public int CodeOrder { get; }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { Set(() => IsSelected, ref m_IsSelected, value); }
        }

        public virtual ASEquipSelectorItem Clone()
        {
            return new ASEquipSelectorItem(Code, CodeOrder) { IsSelected = IsSelected };
        }

        /// <summary>Item 10a, radio communication, navigation and approach aid equipment (S first, then A to Z).</summary>
        public static IEnumerable<ASEquipSelectorItem> GetAvailableEquipment10ASelectorItems()
        {
            return CreateItems("S", "A", "B", "C", "D", "E1", "E2", "E3", "F", "G", "H", "I",
                "J1", "J2", "J3", "J4", "J5", "J6", "J7", "K", "L", "M1", "M2", "M3", "O",
                "P1", "P2", "P3", "P4", "P5", "P6", "P7", "P8", "P9", "R", "T", "U", "V", "W", "X", "Y", "Z");
        }

        /// <summary>Item 10b, surveillance equipment (SSR mode, then ADS-B, ADS-C).</summary>
        public static IEnumerable<ASEquipSelectorItem> GetAvailableEquipment10BSelectorItems()
        {
            return CreateItems("A", "C", "E", "H", "I", "L", "P", "S", "X",
                "B1", "B2", "U1", "U2", "V1", "V2", "D1", "G1");
        }

        private static IEnumerable<ASEquipSelectorItem> CreateItems(params string[] codes)
        {
            return codes.Select((c, i) => new ASEquipSelectorItem(c, i)).ToList();
        }
    }

    /// <summary>
    /// An equipment entry offering several codes of which the ticked RadioButtonChoices are written.
    /// </summary>
    public class ASEquipMultipleChoiceItem : ASEquipSelectorItem
    {
        public ASEquipMultipleChoiceItem(string code, int codeOrder, IEnumerable<ASEquipSelectorItem> choices)
            : base(code, codeOrder)
        {
            RadioButtonChoices = new ObservableCollection<ASEquipSelectorItem>(choices);
        }

        public ObservableCollection<ASEquipSelectorItem> RadioButtonChoices { get; }

        public override ASEquipSelectorItem Clone()
        {
            return new ASEquipMultipleChoiceItem(Code, CodeOrder, RadioButtonChoices.Select(c => c.Clone())) { IsSelected = IsSelected };
        }
    }

    /// <summary>
    /// What the equipment selector command is opened with: the items and whether they are item 10a or 10b.
    /// </summary>
    public class EquipmentParameters
    {
        public ObservableCollection<ASEquipSelectorItem> Equipments { get; set; }
        public EquipmentType Type { get; set; }
    }
}
