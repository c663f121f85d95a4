using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace MvvmFoundation
{
    public interface IViewModel
    {
        void BuildUpViewModel();

        void TearDownViewModel();
    }

    /// <summary>
    /// The view model of a module's main view: it shows one of the module's view models at a time.
    /// </summary>
    public interface IMainViewModel : IViewModel
    {
        IViewModel CurrentViewModel { get; set; }

        void SetInitialViewModel();
    }

    /// <summary>
    /// The view models of a module, one per type.
    /// </summary>
    public class ViewModelCollection
    {
        private readonly List<object> m_ViewModels = new List<object>();

        public void AddViewModel(object viewModel)
        {
            m_ViewModels.Add(viewModel);
        }

        public object GetViewModel(Type viewModelType)
        {
            return m_ViewModels.FirstOrDefault(viewModelType.IsInstanceOfType);
        }
    }

    public abstract class AbstractMainViewModel : NotifyPropertyChanged, IMainViewModel
    {
        private IViewModel m_CurrentViewModel;

        protected AbstractMainViewModel(ViewModelCollection viewModels)
        {
            ViewModels = viewModels;
        }

        public ViewModelCollection ViewModels { get; private set; }

        /// <summary>
        /// The view model shown; the one it replaces is torn down and the new one built up.
        /// </summary>
        public IViewModel CurrentViewModel
        {
            get { return m_CurrentViewModel; }
            set
            {
                if (ReferenceEquals(m_CurrentViewModel, value))
                {
                    return;
                }
                m_CurrentViewModel?.TearDownViewModel();
                m_CurrentViewModel = value;
                m_CurrentViewModel?.BuildUpViewModel();
                RaisePropertyChanged(() => CurrentViewModel);
            }
        }

        public abstract void BuildUpViewModel();

        public abstract void SetInitialViewModel();

        public abstract void TearDownViewModel();
    }

    /// <summary>
    /// A module's main view: it shows the main view model's current view model through the data
    /// template registered for its type.
    /// </summary>
    public class MainView : UserControl
    {
        private readonly IMainViewModel m_ViewModel;

        public MainView(IMainViewModel viewModel)
        {
            m_ViewModel = viewModel;
            DataContext = viewModel;
            var content = new ContentControl();
            content.SetBinding(ContentControl.ContentProperty, new Binding("CurrentViewModel"));
            Content = content;
        }

        public void SetInitialViewModel()
        {
            m_ViewModel.SetInitialViewModel();
        }
    }

    /// <summary>
    /// Registers in a view's resources which view shows a view model type.
    /// </summary>
    public class DataTemplateManager
    {
        private FrameworkElement m_View;

        public void Init(FrameworkElement view)
        {
            m_View = view;
        }

        public void RegisterDataTemplate(Type viewModelType, Type viewType)
        {
            var template = new DataTemplate(viewModelType) { VisualTree = new FrameworkElementFactory(viewType) };
            m_View.Resources.Add(template.DataTemplateKey, template);
        }
    }

    public delegate void ExitEventDelegate(object sender);

    /// <summary>
    /// Tells the host that the module wants to be closed.
    /// </summary>
    public class ExitHandler
    {
        public event ExitEventDelegate Exit;

        public void RaiseExit(object sender)
        {
            Exit?.Invoke(sender);
        }
    }
}
