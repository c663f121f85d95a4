using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;

namespace Infrastructure.BaseClasses
{
    /// <summary>
    /// A module whose content the shell shows as a tab, with the ribbon context pages shown
    /// while that tab is selected.
    /// </summary>
    public abstract class ModuleBase : DependencyObject, IModule, INotifyPropertyChanged
    {
        protected ObservableCollection<ASRibbonContextPageGroup> _RibbonContent;
        private UserControl m_Content;
        private string m_RibbonContextTitle;

        protected ModuleBase(IModuleSpecification specification)
        {
            ModuleSpecification = specification;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event ApplicationEventHandler ApplicationEvent;

        public IModuleSpecification ModuleSpecification { get; private set; }

        public bool ShutdownStateNotOk { get; set; }

        /// <summary>
        /// Identifies the module's data (see <see cref="IUniqueDataModule"/>).
        /// </summary>
        public string Key { get; protected set; }

        public virtual UserControl Content
        {
            get { return m_Content; }
            set { m_Content = value; RaisePropertyChanged("Content"); }
        }

        public ObservableCollection<ASRibbonContextPageGroup> RibbonContent
        {
            get { return _RibbonContent; }
            set { _RibbonContent = value; RaisePropertyChanged("RibbonContent"); }
        }

        /// <summary>
        /// Title of the ribbon's context pages; the specification's title until the module sets one.
        /// </summary>
        public string RibbonContextTitle
        {
            get { return m_RibbonContextTitle ?? ModuleSpecification?.RibbonContextTitle; }
            set { m_RibbonContextTitle = value; RaisePropertyChanged("RibbonContextTitle"); }
        }

        public void RaiseApplicationEvent(IApplicationEvent applicationEvent)
        {
            ApplicationEvent?.Invoke(this, applicationEvent);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// A module that works for one user.
    /// </summary>
    public abstract class BaseUserDependentModule : ModuleBase, IUserDependentModule
    {
        protected BaseUserDependentModule(IModuleSpecification specification) : base(specification)
        {
        }

        protected BaseUserDependentModule(IModuleSpecification specification, IUser user) : base(specification)
        {
            AssociatedUser = user;
        }

        public IUser AssociatedUser { get; set; }
    }

    /// <summary>
    /// A module of which the shell opens one tab per key: a second module with the same type and
    /// key brings the open tab to the front.
    /// </summary>
    public interface IUniqueDataModule
    {
        string Key { get; }
    }

    public class ApplicationEvent : IApplicationEvent
    {
        public string EventIdentifier { get; set; }

        public object Data { get; set; }
    }
}
