/*
 * Gives each module its own SimpleInjector container, holding the module, its user, the wrapper
 * view and view model, and the inter-module communication handler; subclasses add the module's own
 * parts through the abstract steps.
 */
using System.Windows.Controls;
using ASInterfaces.UserInterfaces;
using MvvmFoundation.ModuleIntegration.InterModuleCommunicationHandling;
using SelnoTix.UIInfrastructure.Interfaces;
using SimpleInjector;

namespace MvvmFoundation.ModuleIntegration
{
    /// <summary>
    /// Builds a module from its container: the module, its user, the wrapper view and the
    /// inter-module communication are registered here, the module's own parts by the subclass.
    /// </summary>
    public abstract class AbstractModuleDependencyInjector
    {
        /// <summary>
        /// One container per injector, so each singleton here exists once per module, not once for
        /// all modules.
        /// </summary>
        protected readonly Container _container = new Container();

        protected AbstractModuleDependencyInjector(IModule module, IUser user)
        {
            _container.RegisterInstance<IModule>(module);
            _container.RegisterInstance<IUser>(user);
            _container.Register<MvvmModuleWrapperViewModel>(Lifestyle.Singleton);
            _container.Register<MvvmModuleWrapperView>(Lifestyle.Singleton);
            // The handler takes IModule in its constructor, so it is built with this module and
            // raises its events through it.
            _container.Register<IInterModuleCommunicationHandler, InterModuleCommunicationHandler>(Lifestyle.Singleton);
        }

        /// <summary>
        /// SimpleInjector locks a container at its first resolve, so every registration must come
        /// before that.
        /// </summary>
        public abstract void PerformInjections();

        public abstract void VerifyContainer();

        public abstract void PerformLateBinding();

        public abstract void PopulateDataTemplateCollection(UserControl mainView, DataTemplateManager dataTemplateManager);

        public abstract void PopulateViewModelCollection(ViewModelCollection viewModelCollection);

        public abstract MvvmModuleWrapperView InitializeAsPPSModule();

        public abstract UserControl InitializeMainView();
    }
}
