/*
 * Wires up the aircraft configuration module and builds its views in a fixed order. The
 * constructor registers every service as a singleton and then verifies the container. For PPS use,
 * the wrapper and aircraft view models are switched to PPS mode first. The main view is then
 * built: a fresh banner messenger is installed, the aircraft view model is added to the view model
 * collection, and its data template is mapped to the aircraft configuration view. Only after that
 * does the main view pick its initial view model. Finally the wrapper view model is initialised
 * with the module, the main view and the title, and the wrapper view is returned.
 */
using System.Windows.Controls;
using AircraftConfiguration.BannerHandling;
using AircraftConfiguration.Converters;
using AircraftConfiguration.DataAccess;
using AircraftConfiguration.ViewModels;
using SelnoTix.UIInfrastructure.Interfaces;
using ASInterfaces.UserInterfaces;
using MvvmFoundation;
using MvvmFoundation.ModuleIntegration;
using SimpleInjector;

namespace AircraftConfiguration
{
   internal class DependencyInjector : AbstractModuleDependencyInjector
   {
      public DependencyInjector(IModule module, IUser user) : base(module, user)
      {
         // Registrations must come before verification, because Simple Injector locks the
         // container once it is verified or first resolved, and any later Register call throws.
         PerformInjections();

         VerifyContainer();
      }

      #region Overrides of AbstractModuleDependencyInjector

      public override void PerformInjections()
      {
         //MvvmFramework
         _container.Register<MainView>(Lifestyle.Singleton);
         // Singleton lifestyle matters here: every GetInstance call returns the same instance, so
         // state set on one resolved instance is seen by every other consumer.
         _container.Register(typeof(IMainViewModel), typeof(MainViewModel), Lifestyle.Singleton);
         _container.Register<ExitHandler>(Lifestyle.Singleton);
         _container.Register<ViewModelCollection>(Lifestyle.Singleton);
         _container.Register<DataTemplateManager>(Lifestyle.Singleton);

         //DataAccess
	      _container.Register<IDataAccessManager, DataAccessManager>(Lifestyle.Singleton);
         _container.Register<IDataProvider, DataProvider>(Lifestyle.Singleton);

         //Converters
	      _container.Register<AircraftDataConverter>(Lifestyle.Singleton);

         //ViewModels
         _container.Register<AircraftConfigurationViewModel>(Lifestyle.Singleton);
      }

      public override void VerifyContainer()
      {
         _container.Verify();
      }

      public override void PerformLateBinding()
      {
      }

      public override void PopulateDataTemplateCollection(UserControl mainView, DataTemplateManager dataTemplateManager)
      {
         // The manager is initialised with the main view before any template is registered.
         dataTemplateManager.Init(mainView);

         dataTemplateManager.RegisterDataTemplate(typeof(AircraftConfigurationViewModel), typeof(Views.AircraftConfigurationView));
      }

      public override void PopulateViewModelCollection(ViewModelCollection viewModelCollection)
      {
         // Because the view model is a singleton, this is the same instance whose ModuleMode was
         // set by InitializeAsPPSModule.
         viewModelCollection.AddViewModel(_container.GetInstance<AircraftConfigurationViewModel>());
      }

      public override MvvmModuleWrapperView InitializeAsPPSModule()
      {
         _container.GetInstance<MvvmModuleWrapperViewModel>().ModuleMode = EModuleMode.PPS;
         // The modes are set before the views are built, so the view models already carry PPS mode
         // when they are first shown.
         _container.GetInstance<AircraftConfigurationViewModel>().ModuleMode = EModuleMode.PPS;

         return InitializeModuleWrapperView();
      }

      private MvvmModuleWrapperView InitializeModuleWrapperView()
      {
         InitializeMainView();

         _container.GetInstance<MvvmModuleWrapperViewModel>().Init(
            _container.GetInstance<IModule>(),
            _container.GetInstance<MainView>(),
            Resources.TextResources.WrapperViewTitle);

         return _container.GetInstance<MvvmModuleWrapperView>();
      }

      public override UserControl InitializeMainView()
      {
         PerformLateBinding();  
         
         // Each call replaces the shared static messenger with a new one that has its own newly
         // generated Guid.
         BannerLocator.BannerMessenger = new BannerMessenger(System.Guid.NewGuid());

         var viewModelCollection = _container.GetInstance<ViewModelCollection>();

         PopulateViewModelCollection(viewModelCollection);

         var dataTemplateManager = _container.GetInstance<DataTemplateManager>();
         var mainView = _container.GetInstance<MainView>();

         PopulateDataTemplateCollection(mainView, dataTemplateManager);
         // Runs last, once both the view model collection and the data templates are filled.
         mainView.SetInitialViewModel();


         return mainView;
      }

      #endregion
   }
}
