using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIInfrastructure.Ribbon
{
    /// <summary>
    /// An item of the ribbon model that the shell's ribbon view binds to.
    /// </summary>
    public abstract class ARibbonBase : ObservableObject
    {
        private string m_Text;

        public string Text
        {
            get { return m_Text; }
            set { Set(() => Text, ref m_Text, value); }
        }
    }

    public class ARibbonGroup : ARibbonBase
    {
    }

    public class ARibbonPage : ARibbonBase
    {
    }

    public class ASRibbonContextPageGroup : ObservableObject
    {
    }

    public class ASRibbonPageGroup : ObservableObject
    {
    }

    public class ARibbonBigButtonItem : ARibbonBase
    {
    }

    public class ARibbonSmallButtonItem : ARibbonBase
    {
    }

    public class ASRibbonCheckBoxItem : ARibbonBase
    {
    }

    public class ASRibbonMenuButton : ARibbonBase
    {
    }

    public class ASRibbonPromptTextBox : ARibbonBase
    {
    }

    public class ARibbonRadioButtonItem : ARibbonBase
    {
    }

    public class ARibbonBigToggleButtonItem : ARibbonBase
    {
    }

    public class ARibbonRadioButtonCollectionItem : ARibbonBase
    {
    }

    public class ASRibbonComboBox : ARibbonBase
    {
    }
}
