using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;
using Infrastructure.Interfaces;
using MvvmFoundation.ModuleIntegration;
using SelnoTix.UIInfrastructure.Ribbon;

namespace SelnoTix.UIInfrastructure.Interfaces
{
    /// <summary>
    /// Handler of the events a module raises to the shell and, through the shell, to the
    /// subscribers registered by the module specifications.
    /// </summary>
    public delegate void ApplicationEventHandler(object sender, IApplicationEvent ev);

    /// <summary>
    /// An event that a module raises: "OpenModule", "CloseModule", "FlightLogCreated", "EditFlight"...
    /// </summary>
    public interface IApplicationEvent
    {
        string EventIdentifier { get; }

        object Data { get; }
    }

    /// <summary>
    /// A specification's subscription to the application events with the given identifier.
    /// </summary>
    public interface IApplicationEventRegistration
    {
        string Identifier { get; }

        Action<object, IApplicationEvent> Handler { get; }
    }

    /// <summary>
    /// A module: the content the shell shows in a tab, with its ribbon context pages.
    /// </summary>
    public interface IModule : IDisposable
    {
        UserControl Content { get; }

        ObservableCollection<ASRibbonContextPageGroup> RibbonContent { get; }

        IModuleSpecification ModuleSpecification { get; }

        /// <summary>
        /// Set when the module was closed without its work being shut down properly.
        /// </summary>
        bool ShutdownStateNotOk { get; set; }

        event ApplicationEventHandler ApplicationEvent;

        void RaiseApplicationEvent(IApplicationEvent applicationEvent);
    }

    /// <summary>
    /// A module that works for one user.
    /// </summary>
    public interface IUserDependentModule : IModule
    {
        IUser AssociatedUser { get; }
    }

    /// <summary>
    /// A user-dependent module that works on the data shared between the users of an account.
    /// </summary>
    public interface ISharedDataDependentModule : IUserDependentModule
    {
    }

    /// <summary>
    /// What the shell knows of a module before it exists: how to launch it and what it listens to.
    /// </summary>
    public interface IModuleSpecification
    {
        ModuleLaunchDefinition LaunchDefintion { get; }

        bool CanExecute { get; }

        bool IsSingleton { get; }

        string RibbonContextTitle { get; }

        string PPS8ProgramVersion { get; set; }

        IEnumerable<IApplicationEventRegistration> ApplicationEventRegistrations { get; }

        event EventHandler<ApplicationActionEventArgs> RequestApplicationAction;
    }

    public interface IUserDependentModuleSpecification : IModuleSpecification
    {
        bool StartAsMultipleUsers { get; }

        IEnumerable<IEnviromenteCheck> GenerateEnviromenteChecks(IUser user);

        IModule CreateModule(IUser user);
    }

    public interface INonUserDependentModuleSpecification : IModuleSpecification
    {
        IEnumerable<IEnviromenteCheck> GenerateEnviromenteChecks();

        IModule CreateModule();
    }

    /// <summary>
    /// A module shown in a child window over another module rather than in a tab of its own.
    /// </summary>
    public interface IModuleRunAsChildWindowSpecification : IModuleSpecification
    {
        MvvmModuleWrapperView CreateChildWindowView(IUser user, string icao, DateTime time);
    }
}
