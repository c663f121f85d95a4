using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using GalaSoft.MvvmLight;
using System;
using System.Windows.Media.Imaging;

namespace SelnoTix.UIInfrastructure.Ribbon
{
    /// <summary>
    /// An item of the ribbon model that the shell's ribbon binds to: text, tool tip, command and
    /// the order within its group. A Binding member is applied by the ribbon view to the control
    /// it makes for the item (CommandBinding to Command, IsEnabledBinding to IsEnabled, ...).
    /// </summary>
    public abstract class ARibbonBase : ObservableObject
    {
        private string m_Text;
        private object m_ToolTip;
        private ICommand m_Command;
        private object m_CommandParameter;

        protected ARibbonBase()
        {
            Children = new ObservableCollection<ARibbonBase>();
        }

        protected ARibbonBase(string text, ICommand command) : this()
        {
            m_Text = text;
            m_Command = command;
        }

        public string Text
        {
            get { return m_Text; }
            set { Set(() => Text, ref m_Text, value); }
        }

        public object ToolTip
        {
            get { return m_ToolTip; }
            set { Set(() => ToolTip, ref m_ToolTip, value); }
        }

        public int OrderPriority { get; set; }

        public ICommand Command
        {
            get { return m_Command; }
            set { Set(() => Command, ref m_Command, value); }
        }

        public object CommandParameter
        {
            get { return m_CommandParameter; }
            set { Set(() => CommandParameter, ref m_CommandParameter, value); }
        }

        public Binding CommandBinding { get; set; }

        public Binding CommandParameterBinding { get; set; }

        public Binding IsEnabledBinding { get; set; }

        /// <summary>
        /// Items shown in the drop-down of a split or menu button.
        /// </summary>
        public ObservableCollection<ARibbonBase> Children { get; set; }
    }

    /// <summary>
    /// A group of items on a ribbon page.
    /// </summary>
    public class ARibbonGroup : ARibbonBase
    {
        public ARibbonGroup()
        {
            Items = new ObservableCollection<ARibbonBase>();
        }

        public ARibbonGroup(string text) : this()
        {
            Text = text;
        }

        public ObservableCollection<ARibbonBase> Items { get; set; }
    }

    /// <summary>
    /// A ribbon tab.
    /// </summary>
    public class ARibbonPage : ARibbonBase
    {
        public ARibbonPage()
        {
            Groups = new ObservableCollection<ARibbonGroup>();
        }

        public ARibbonPage(string text, bool isExpanded = false) : this()
        {
            Text = text;
            IsExpanded = isExpanded;
        }

        private bool m_IsSelected;

        public bool IsExpanded { get; set; }

        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { Set(() => IsSelected, ref m_IsSelected, value); }
        }

        public ObservableCollection<ARibbonGroup> Groups { get; set; }
    }

    /// <summary>
    /// The ribbon's fixed pages (home, data).
    /// </summary>
    public class ASRibbonPageGroup : ObservableObject
    {
        public ASRibbonPageGroup()
        {
            Pages = new ObservableCollection<ARibbonPage>();
        }

        public ObservableCollection<ARibbonPage> Pages { get; set; }
    }

    /// <summary>
    /// The context pages a module adds to the ribbon while its tab is selected, under a coloured
    /// header.
    /// </summary>
    public class ASRibbonContextPageGroup : ASRibbonPageGroup
    {
        private Visibility m_Visibility;

        public string Header { get; set; }

        public Color ContextColor { get; set; }

        public Visibility Visibility
        {
            get { return m_Visibility; }
            set { Set(() => Visibility, ref m_Visibility, value); }
        }
    }

    public class ARibbonBigButtonItem : ARibbonBase
    {
        private ImageSource m_LargeImage;

        public ARibbonBigButtonItem()
        {
        }

        public ARibbonBigButtonItem(string text, ICommand command, ImageSource largeImage) : base(text, command)
        {
            m_LargeImage = largeImage;
        }

        public ImageSource LargeImage
        {
            get { return m_LargeImage; }
            set { Set(() => LargeImage, ref m_LargeImage, value); }
        }
    }

    /// <summary>
    /// A big button that stays pressed while IsCheckedBinding is true.
    /// </summary>
    public class ARibbonBigToggleButtonItem : ARibbonBigButtonItem
    {
        public ARibbonBigToggleButtonItem(string text, ICommand command, ImageSource largeImage, Binding isCheckedBinding)
            : base(text, command, largeImage)
        {
            IsCheckedBinding = isCheckedBinding;
        }

        public Binding IsCheckedBinding { get; set; }
    }

    public class ARibbonSmallButtonItem : ARibbonBase
    {
        private ImageSource m_SmallImage;

        public ARibbonSmallButtonItem()
        {
        }

        public ARibbonSmallButtonItem(string text, ICommand command, ImageSource smallImage) : base(text, command)
        {
            m_SmallImage = smallImage;
        }

        /// <summary>
        /// The image is the application's resource Images/&lt;imageName&gt;.
        /// </summary>
        public ARibbonSmallButtonItem(string text, ICommand command, string imageName)
            : this(text, command, new BitmapImage(new Uri("pack://application:,,,/Images/" + imageName, UriKind.Absolute)))
        {
        }

        public ImageSource SmallImage
        {
            get { return m_SmallImage; }
            set { Set(() => SmallImage, ref m_SmallImage, value); }
        }
    }

    public class ASRibbonCheckBoxItem : ARibbonBase
    {
        public ASRibbonCheckBoxItem()
        {
        }

        public ASRibbonCheckBoxItem(string text, Binding isCheckedBinding, Binding isEnabledBinding)
        {
            Text = text;
            IsCheckedBinding = isCheckedBinding;
            IsEnabledBinding = isEnabledBinding;
        }

        public Binding IsCheckedBinding { get; set; }
    }

    /// <summary>
    /// A big button that opens a menu of its Children.
    /// </summary>
    public class ASRibbonMenuButton : ARibbonBase
    {
        public ASRibbonMenuButton(string text)
        {
            Text = text;
        }

        public Binding LargeImageBinding { get; set; }
    }

    /// <summary>
    /// A labelled text box with an apply button, shown in a menu.
    /// </summary>
    public class ASRibbonPromptTextBox : ARibbonBase
    {
        public Binding TextBinding { get; set; }

        public string Label { get; set; }

        public double Height { get; set; }

        public double Width { get; set; }

        public TextWrapping TextWrapping { get; set; }

        public string ButtonLabel { get; set; }

        public Binding ButtonEnabledBinding { get; set; }

        public ICommand ButtonCommand { get; set; }
    }

    public class ARibbonRadioButtonItem : ARibbonBase
    {
        public ARibbonRadioButtonItem(string text, Binding isCheckedBinding)
        {
            Text = text;
            IsCheckedBinding = isCheckedBinding;
        }

        public Binding IsCheckedBinding { get; set; }

        public ImageSource SmallImageSource { get; set; }

        public Brush BackgroundColor { get; set; }

        public Brush BorderColor { get; set; }

        /// <summary>
        /// BackgroundColor and BorderColor are applied only when these are set.
        /// </summary>
        public bool SetBackgroundColor { get; set; }

        public bool SetBorderColor { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }
    }

    /// <summary>
    /// Radio buttons of which one is chosen.
    /// </summary>
    public class ARibbonRadioButtonCollectionItem : ARibbonBase
    {
        public ARibbonRadioButtonCollectionItem()
        {
            RadioButtonsCollection = new ObservableCollection<ARibbonRadioButtonItem>();
        }

        public ObservableCollection<ARibbonRadioButtonItem> RadioButtonsCollection { get; private set; }
    }

    public class ASRibbonComboBox : ARibbonBase
    {
        public ObservableCollection<string> Items { get; set; }

        public Binding SelectedItemBinding { get; set; }
    }
}
