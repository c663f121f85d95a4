using System;
using System.Windows;
using GalaSoft.MvvmLight;

namespace MVVMWizard
{
    /// <summary>
    /// A page of a wizard: its header, step name, button texts and which buttons are allowed.
    /// The wizard raises Initialize when it enters the page and Commit when Next leaves it; a page
    /// moves the wizard itself with NavigateForward and NavigateBack (a NavigateBack during Commit
    /// keeps the wizard on the page).
    /// </summary>
    public abstract class WizardPageViewModelBase : ViewModelBase
    {
        private string m_Header;
        private string m_StepName;
        private string m_NextButtonContent;
        private string m_BackButtonContent;
        private string m_CancelButtonContent;
        private string m_FinishButtonContent;
        private bool m_AllowNext = true;
        private bool m_AllowCancel = true;
        private bool m_Initialized;

        /// <summary>
        /// The page asks the wizard to go to the next page.
        /// </summary>
        public event EventHandler NavigateForwardRequested;

        /// <summary>
        /// The page asks the wizard to go back, or to stay on it while it commits.
        /// </summary>
        public event EventHandler NavigateBackRequested;

        public string Header
        {
            get { return m_Header; }
            set { Set(() => Header, ref m_Header, value); }
        }

        public string StepName
        {
            get { return m_StepName; }
            set { Set(() => StepName, ref m_StepName, value); }
        }

        public string NextButtonContent
        {
            get { return m_NextButtonContent; }
            set { Set(() => NextButtonContent, ref m_NextButtonContent, value); }
        }

        public string BackButtonContent
        {
            get { return m_BackButtonContent; }
            set { Set(() => BackButtonContent, ref m_BackButtonContent, value); }
        }

        public string CancelButtonContent
        {
            get { return m_CancelButtonContent; }
            set { Set(() => CancelButtonContent, ref m_CancelButtonContent, value); }
        }

        public string FinishButtonContent
        {
            get { return m_FinishButtonContent; }
            set { Set(() => FinishButtonContent, ref m_FinishButtonContent, value); }
        }

        public bool AllowNext
        {
            get { return m_AllowNext; }
            set { Set(() => AllowNext, ref m_AllowNext, value); }
        }

        public bool AllowCancel
        {
            get { return m_AllowCancel; }
            set { Set(() => AllowCancel, ref m_AllowCancel, value); }
        }

        /// <summary>
        /// Called when the page becomes the wizard's current page.
        /// </summary>
        public abstract void Activate();

        /// <summary>
        /// Called by the wizard when it enters the page.
        /// </summary>
        public void RaiseInitialize(object sender, RoutedEventArgs args, WizardPageViewModelBase previousViewModel)
        {
            bool isFirstInitialization = !m_Initialized;
            m_Initialized = true;
            InitializeRaised(sender, args, isFirstInitialization, this, previousViewModel);
            Activate();
        }

        /// <summary>
        /// Called by the wizard when Next leaves the page.
        /// </summary>
        public void RaiseCommit(object sender, RoutedEventArgs args)
        {
            CommitRaised(sender, args, this);
        }

        protected virtual void InitializeRaised(object sender, RoutedEventArgs args, bool isFirstInitialization,
            WizardPageViewModelBase viewModel, WizardPageViewModelBase previousViewModel)
        {
        }

        protected virtual void CommitRaised(object sender, RoutedEventArgs args, WizardPageViewModelBase viewModel)
        {
        }

        protected void NavigateForward()
        {
            NavigateForwardRequested?.Invoke(this, EventArgs.Empty);
        }

        protected void NavigateBack()
        {
            NavigateBackRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
