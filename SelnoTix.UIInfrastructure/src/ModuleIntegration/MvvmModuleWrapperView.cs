/*
 * Hosts a module's main view inside a shell control. The wrapper view model holds the module, its
 * main view and the title, which Init sets together. The wrapper view uses the view model as its
 * DataContext and binds a ContentControl to MainView, so the displayed content follows the view
 * model. It also keeps the exit handler the shell gives it.
 */
using System.Windows.Controls;
using System.Windows.Data;
using SelnoTix.UIInfrastructure.Interfaces;

namespace MvvmFoundation.ModuleIntegration
{
    /// <summary>
    /// How a module built on the MVVM framework runs.
    /// </summary>
    public enum EModuleMode
    {
        /// <summary>
        /// The enum values are used as they are; this code gives them no further meaning.
        /// </summary>
        Standalone,
        PPS
    }

    public interface IViewModelWithModuleMode
    {
        /// <summary>
        /// Lets code check a view model's mode without knowing its concrete type.
        /// </summary>
        EModuleMode ModuleMode { get; }
    }

    /// <summary>
    /// Hosts a module's main view in the shell (a tab or a child window).
    /// </summary>
    public class MvvmModuleWrapperViewModel : NotifyPropertyChanged, IViewModelWithModuleMode
    {
        private MainView m_MainView;
        private string m_Title;

        public EModuleMode ModuleMode { get; set; }

        public IModule Module { get; private set; }

        public MainView MainView
        {
            get { return m_MainView; }
            private set { Set(() => MainView, ref m_MainView, value); }
        }

        public string Title
        {
            get { return m_Title; }
            private set { Set(() => Title, ref m_Title, value); }
        }

        /// <summary>
        /// The only way to set these values from outside, since the setters are private; MainView
        /// and Title raise change notifications, but Module does not.
        /// </summary>
        public void Init(IModule module, MainView mainView, string title)
        {
            Module = module;
            MainView = mainView;
            Title = title;
        }
    }

    public class MvvmModuleWrapperView : UserControl
    {
        public MvvmModuleWrapperView(MvvmModuleWrapperViewModel viewModel, ExitHandler exitHandler)
        {
            ExitHandler = exitHandler;
            DataContext = viewModel;
            var content = new ContentControl();
            // The binding path resolves against the DataContext set above, so a later change to
            // MainView replaces the shown content.
            content.SetBinding(ContentControl.ContentProperty, new Binding("MainView"));
            Content = content;
        }

        public ExitHandler ExitHandler { get; private set; }
    }
}
